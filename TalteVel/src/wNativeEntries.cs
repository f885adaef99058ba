/*
 * Stores the host's module handle and the callback values the host registers, keyed by
 * CALLBACK_KIND in a Hashtable; GetCallBack returns 0 for a kind that was never set.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Collections;
using TalviBex;

namespace TalteVel
{
	public class wNativeEntries
	{
		unsafe private HINSTANCE__* m_hXgoInst;
		private Hashtable m_hTableCallBack;
		private String m_strLayerClassName;
		
		public wNativeEntries()
		{
			m_hTableCallBack = new Hashtable(10);
		}
		
        unsafe public void SetXgoHinstance(IntPtr hXgoInst)
		{
			m_hXgoInst = (HINSTANCE__*)((void*)hXgoInst);
		}
		
		unsafe public HINSTANCE__* GetXgoHinstance()
		{
			return this.m_hXgoInst;
		}
		
        [return:MarshalAs(UnmanagedType.U1)]
        public bool SetCallBack(CALLBACK_KIND iPosition, int iCallBack)
        {
			// Hashtable.Add throws ArgumentException if the kind is already present, so each kind
			// can be set only once; the Contains check after a successful add always gives true.
			m_hTableCallBack.Add(iPosition, iCallBack);
			return m_hTableCallBack.Contains(iPosition);
        }

		public int GetCallBack(CALLBACK_KIND iPosition)
		{
			int result = 0;
			if (m_hTableCallBack.Contains(iPosition))
			{
				result = (int)m_hTableCallBack[iPosition];
			}
			return result;
		}
	}
}
