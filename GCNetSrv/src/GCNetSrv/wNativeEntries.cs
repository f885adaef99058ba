/*
 * Holds native hooks for the host: a module instance handle and a table of callback values keyed
 * by callback kind, set once and read back with 0 as the missing-value default.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace GCNetSrv
{
	public class wNativeEntries
	{
		private unsafe HINSTANCE__ * m_hXgoInst;

		private Hashtable m_hTableCallBack;

		private string m_strLayerClassName;

		public wNativeEntries()
		{
			m_hTableCallBack = new Hashtable(10);
		}

		public unsafe void SetXgoHinstance(HINSTANCE__ * hXgoInst)
		{
			m_hXgoInst = hXgoInst;
		}

		public unsafe HINSTANCE__ * GetXgoHinstance()
		{
			return m_hXgoInst;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetCallBack(MiteZo.CALLBACK_KIND iPosition, int iCallBack)
		{
			// Hashtable.Add throws on a kind already present, so each kind can be set once; a
			// successful add always returns true.
			m_hTableCallBack.Add(iPosition, iCallBack);
			return m_hTableCallBack.Contains(iPosition);
		}

		public int GetCallBack(MiteZo.CALLBACK_KIND iPosition)
		{
			int result = 0;
			// An unregistered kind yields 0.
			if (m_hTableCallBack.Contains(iPosition))
			{
				result = (int)m_hTableCallBack[iPosition];
			}
			return result;
		}
	}
}
