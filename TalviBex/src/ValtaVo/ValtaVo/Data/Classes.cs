using System;
using System.Collections;
using System.Collections.Generic;
using TalviBex;

namespace ValtaVo.ValtaVo.Data
{
	/// <summary>
	/// The collection of classes in a map database
	/// </summary>
	/// <remarks>
	/// <para>This collection appears as the <see cref="Classes"/> property of the <see cref="Map"/> object.</para>
	/// <para>Instances of this class implement the <see cref="IEnumerable"/> and <see cref="IEnumerable{Class}"/> interfaces.</para>
	/// </remarks>
	public class Classes : MapDependent, IStringKeyCollectionR<Class>, INumericKeyCollectionR<Class>, IEnumerable<Class>
	{
		internal Classes(IXgoApi xgoApi, GEOMAP mapID)
			: base(xgoApi, mapID) { }


		#region Adding a class

		/// <summary>
		/// Add a new class to the database, or a new subclass to an existing class.
		/// </summary>
		/// <param name="strClass">The class name for the class.</param>
		/// <param name="strSubClass">The subclass name for the subclass.</param>
		/// <param name="subclassKind">The subclassKind for the subclass, as described in <see cref="Subclass.SubclassKind"/>.</param>
		/// <returns>If a new class was added to the database, returns its class ID. If the class already exists, returns 0.</returns>
		public uint AddClass(string strClass, string strSubClass, Subclass.SubclassKind subclassKind)
		{
			uint uiClassID = 0;
			// When the class name already exists, the native call is skipped and 0 is returned, so
			// no subclass is added to an existing class through this path.
			if(!Contains(strClass))
			{
				GEOADDTSTF[] tstfs = new GEOADDTSTF[1];
				// Init runs before the fields are assigned, so it cannot overwrite the names and
				// kind set below.
				tstfs[0].Init();

				tstfs[0].xatSubTypeName = strSubClass;
				tstfs[0].xatTypeName = strClass;
				tstfs[0].xatKind = (int)subclassKind;

				// The array is passed by reference, and the native call writes its results back
				// into element 0. Both xatFlags and xatType are read from that element afterwards.
				Api.AddTypeSubTypeFields(MapID, ref tstfs);
				// Any flag other than ADDED leaves the result at 0. Callers therefore cannot tell
				// "already existed" from "not added".
				if(tstfs[0].xatFlags == TSTF_ADD_FLAG.ADDED)
				{
					uiClassID = tstfs[0].xatType;
				}
			}

			return uiClassID;
		}

		#endregion

		#region Accessing a class by name

		/// <summary>
		/// Get the <see cref="Class"/> object corresponding to the specified class name
		/// </summary>
		/// <remarks>If the class name does not exist in the database, return a <c>null</c> reference</remarks>
		/// <param name="strClassName">The class name</param>
		/// <returns>The corresponding <see cref="Class"/> object; or <c>null</c> if no class with that name exists in the database.</returns>
		public Class this[string strClassName]
		{
			get
			{
				Class theClass = null;

				// A type number of 0 means the name was not found. Each lookup builds a new Class
				// object, so two lookups of the same name give different instances.
				uint uiClassID = this.Api.GetTypeNumber(this.MapID, strClassName);
				if (uiClassID != 0)
				{
					theClass = new Class(this.Api, this.MapID, uiClassID);
				}

				return theClass;
			}
		}

		/// <summary>
		/// Test whether a class with the specified class name exists in the database
		/// </summary>
		/// <param name="strClassName">The class name</param>
		/// <returns><c>True</c> if a class with the specified name exists in the database, false otherwise</returns>
		public bool Contains(string strClassName)
		{
			return this.Api.GetTypeNumber(this.MapID, strClassName) != 0;
		}

		#endregion

		#region Accessing a class by class ID

		/// <summary>
		/// Get the <see cref="Class"/> object corresponding to the specified class ID
		/// </summary>
		/// <remarks>If the class ID does not exist in the database, return a <c>null</c> reference</remarks>
		/// <param name="uiClassID">The class ID of the class</param>
		/// <returns>The corresponding <see cref="Class"/> object; or <c>null</c> if no class with that class ID exists in the database.</returns>
		public Class this[uint uiClassID]
		{
			get
			{
				Class theClass = null;

				String strUselessReturn = "";
				// Only the nonzero return value is used as the existence test. The name written to
				// the out parameter is discarded.
				if (this.Api.GetTypeName(this.MapID, uiClassID, out strUselessReturn) != 0)
				{
					theClass = new Class(this.Api, this.MapID, uiClassID);
				}

				return theClass;
			}
		}

		/// <summary>
		/// Test whether a class with the specified class ID exists in the database
		/// </summary>
		/// <param name="uiClassID">The class ID</param>
		/// <returns><c>True</c> if a class with the specified class ID exists in the database, false otherwise</returns>
		public bool Contains(uint uiClassID)
		{
			string strUselessReturn = "";
			return this.Api.GetTypeName(this.MapID, uiClassID, out strUselessReturn) != 0;
		}

		#endregion

		#region Enumerating the classes

		/// <summary>
		/// Class IEnumerator implementation.
		/// </summary>
		class IntlClassesEnumerator : IEnumerator<Class>
		{
			private Classes m_classes;

			/// <summary>
			/// An ID of 0 means the enumerator is before the first class, and it also marks the
			/// end.
			/// </summary>
			private uint m_uiEnumClassID = 0;

			internal IntlClassesEnumerator(Classes classes)
			{
				m_classes = classes;
			}

			/// <summary>
			/// Gets the current element in the collection
			/// </summary>
			Class IEnumerator<Class>.Current
			{
				get
				{
					Class theClass = null;
					// Reading Current before the first MoveNext, or after the end, yields null
					// rather than throwing.
					if (this.m_uiEnumClassID != 0)
					{
						theClass = new Class(this.m_classes.Api, this.m_classes.MapID, this.m_uiEnumClassID);
					}

					return theClass;
				}
			}

			/// <summary>
			/// Sets the enumerator to its initial position, which is before the first element in the collection.
			/// </summary>
			void IDisposable.Dispose()
			{
				// Dispose sets the enumerator back to its start position, the same as Reset.
				this.m_uiEnumClassID = 0;
			}

			/// <summary>
			/// Gets the current element in the collection
			/// </summary>
			object IEnumerator.Current
			{
				get { return ((IEnumerator<Class>)this).Current; }
			}

			/// <summary>
			/// Advances the enumerator to the next element in the collection.
			/// </summary>
			/// <returns><c>true</c> if the enumerator was successfully advanced to the next element; <c>false</c> if the enumerator has passed the end of the collection.</returns>
			bool IEnumerator.MoveNext()
			{
				// The end of the enumeration also sets the ID back to 0. So calling MoveNext again
				// after it returned false restarts from the first class.
				if (this.m_uiEnumClassID == 0)
				{
					this.m_uiEnumClassID = this.m_classes.Api.GetFirstType(this.m_classes.MapID);
				}
				else
				{
					this.m_uiEnumClassID = this.m_classes.Api.GetNextType(this.m_classes.MapID, this.m_uiEnumClassID);
				}

				return m_uiEnumClassID != 0;
			}

			/// <summary>
			/// Sets the enumerator to its initial position, which is before the first element in the collection.
			/// </summary>
			void IEnumerator.Reset()
			{
				this.m_uiEnumClassID = 0;
			}
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
		/// </returns>
		IEnumerator<Class> IEnumerable<Class>.GetEnumerator()
		{
			// Each call returns a separate enumerator with its own position.
			return new IntlClassesEnumerator(this);
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return new IntlClassesEnumerator(this);
		}

		#endregion

	}
}
