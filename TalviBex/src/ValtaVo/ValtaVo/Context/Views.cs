/*
 * Presents the views of one map as a counted, indexable and enumerable collection by walking the
 * API's first/next view handle chain, where a zero handle ends the chain. Count and ItemAt each
 * re-walk the chain from the start on every call, so their cost grows with the number of views.
 * The nested enumerator keeps only the current handle and asks the API for the next one on each
 * step.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using TalviBex;


namespace ValtaVo.ValtaVo.Context {
	public class Views: MapDependent, IIndexableCollection<View>, IEnumerable<View> {
		internal Views(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID) {
		}

		public uint Count {
			get {
				return GetViewsCount();
			}
		}

		/// <summary>
		/// The index is zero-based and is resolved by walking the chain. For example, with three
		/// views, index 2 returns the third handle, while index 3 runs off the chain, the count of
		/// 3 is not above it, and the call throws.
		/// </summary>
		public View ItemAt(uint uiIndex0) {
			View newView = null;
			int iFoundView;
			if (GetViewAt(uiIndex0, out iFoundView)) {
				newView = new View(Api, MapID, new IntPtr(iFoundView));
			}
			else if (uiIndex0 >= GetViewsCount()) {
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
			}

			return newView;
		}

		/// <summary>
		/// Returns null when the API reports a zero handle, meaning no view is active.
		/// </summary>
		public View Active {
			get {
				View activeView = null;
				int iActiveView = Api.MapView_GetActive(MapID);
				if (iActiveView != 0) {
					activeView = new View(Api, MapID, new IntPtr(iActiveView));
				}
				return activeView;
			}
		}

		private uint GetViewsCount() {
			uint uiViewsCount = 0;
			for (int iView = Api.MapView_GetFirst(MapID); iView != 0; iView = Api.MapView_GetNext(MapID, iView)) {
				uiViewsCount++;
			}
			return uiViewsCount;
		}

		/// <summary>
		/// Counts the index down once per handle visited and stops at the handle where the counter
		/// reaches zero; it returns false if the chain ends first.
		/// </summary>
		private bool GetViewAt(uint uiIndex0, out int iFoundViewHandle) {
			bool bResult = false;
			iFoundViewHandle = 0;
			uint uiCountDown = uiIndex0;
			for (int iView = Api.MapView_GetFirst(MapID); iView != 0; iView = Api.MapView_GetNext(MapID, iView)) {
				if (uiCountDown == 0) {
					iFoundViewHandle = iView;
					bResult = true;
				}
				if (uiCountDown == 0) {
					break;
				}
				else {
					uiCountDown--;
				}
			}

			return bResult;
		}

		System.Collections.Generic.IEnumerator<View> System.Collections.Generic.IEnumerable<View>.GetEnumerator() {
			return new IntlViewsEnumerator(Api, MapID);
		}

		IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return new IntlViewsEnumerator(Api, MapID);
		}

		private class IntlViewsEnumerator: MapDependent, IEnumerator<View> {
			/// <summary>
			/// Zero means enumeration has not started or has passed the last view.
			/// </summary>
			int m_iEnumViewHandle = 0;

			internal IntlViewsEnumerator(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID) {
			}

			View IEnumerator<View>.Current {
				get {
					View theCurrentView = null;
					if (m_iEnumViewHandle != 0) {
						theCurrentView = new View(Api, MapID, new IntPtr(m_iEnumViewHandle));
					}
					return theCurrentView;
				}
			}

			Object IEnumerator.Current {
				get {
					return ((IEnumerator<View>)this).Current;
				}
			}

			/// <summary>
			/// A zero handle makes this fetch the first view; otherwise it follows the chain from
			/// the current handle. It reports false once the API returns zero.
			/// </summary>
			bool IEnumerator.MoveNext() {
				if (m_iEnumViewHandle == 0) {
					m_iEnumViewHandle = Api.MapView_GetFirst(MapID);
				}
				else {
					m_iEnumViewHandle = Api.MapView_GetNext(MapID, m_iEnumViewHandle);
				}
				return (m_iEnumViewHandle != 0);
			}

			void IEnumerator.Reset() {
				m_iEnumViewHandle = 0;
			}

			void IDisposable.Dispose() {
				m_iEnumViewHandle = 0;
			}
		}
	}
}
