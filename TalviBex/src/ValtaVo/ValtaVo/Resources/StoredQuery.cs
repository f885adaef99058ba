/*
 * Refers to a query stored in a map by its ID and lets callers run it, read its name and text, and
 * replace its text. A new text is compiled into m_hQuery, which stays unsaved until Save puts it
 * into the map under the same name. While that edit is held, Modified is true and Execute and Text
 * use it instead of the stored query. When no edit is held, they fetch a temporary handle to the
 * stored query and destroy it after use.
 */
using System;
using System.Reflection;
using TalviBex;
using ValtaVo.ValtaVo.Data;

namespace ValtaVo.ValtaVo.Resources
{
	public class StoredQuery : MapDependent, IDisposable
	{
		private int m_queryID;
		private GEOQUERY m_hQuery;
		private string m_strLastError = "";

		internal StoredQuery(IXgoApi xgoApi, GEOMAP mapID, int iQueryID) : base(xgoApi, mapID)
		{
			m_queryID=iQueryID;
			m_hQuery.val=0;
		}

		internal StoredQuery(IXgoApi xgoApi, GEOMAP mapID, string strQueryName) : base(xgoApi, mapID)
		{
			m_queryID=Api.Query_GetID(MapID,strQueryName);
			m_hQuery.val=0;
		}

		/// <summary>
		/// Releases an edit that was neither saved nor disposed.
		/// </summary>
		~StoredQuery()
		{
			if(m_hQuery.IsValid())
				Dispose();
		}

		public bool Modified
		{
			get{return m_hQuery.IsValid();}
		}

		public bool Execute()
		{
			bool bSuccess = false;
			GEOQUERY hQuery = m_hQuery.IsValid() ? m_hQuery : Api.Query_Get(MapID,ID);
			if(hQuery.IsValid())
				bSuccess=Api.Query_Execute(MapID,hQuery);
			// Only a temporary handle differs in value from m_hQuery, so a held edit is never
			// destroyed here.
			if(hQuery.val != m_hQuery.val)
				Api.Query_Destroy(hQuery);
			return bSuccess;
		}

		public int ID
		{
			get{return m_queryID;}
		}

		public string Name
		{
			get
			{
				string strText;
				Api.Query_GetName(MapID,ID,out strText);
				return strText;
			}
		}

		public string Text
		{
			get
			{
				string strText;
				GEOQUERY hQuery = m_hQuery.IsValid() ? m_hQuery : Api.Query_Get(MapID,ID);
				Api.Query_GetText(MapID,hQuery,out strText);
				if(hQuery.val != m_hQuery.val)
					Api.Query_Destroy(hQuery);
				return strText;
			}
			set
			{
				m_strLastError = "";
				// On a compile failure the previous edit is kept, and the error text filled in by
				// CreateQuery is thrown with the exception.
				GEOQUERY queryHandle = FreeQuery.CreateQuery(Api, MapID, value, ref m_strLastError);
				if(queryHandle.IsValid())
				{
					this.Dispose();
					m_hQuery = queryHandle;
				}
				else
					throw new ErrorInQueryStatementException(MethodInfo.GetCurrentMethod(),
						m_strLastError);
			}
		}

		public bool Save()
		{
			bool bResult = false;
			if(this.Modified)
			{
				string strName = this.Name;
				// An empty name or a failed removal leaves the edit held and returns false. After
				// the old stored query is removed, the edit is added under the same name and the
				// ID is read again if the add succeeds. Dispose then runs whether or not the add
				// succeeded, so Modified becomes false.
				if ( strName != "" && Api.Query_Remove(this.MapID,strName))
				{
					bResult=Api.Query_Add(MapID,m_hQuery,strName);
					if(bResult)
						m_queryID=Api.Query_GetID(MapID,strName);
					Dispose();
				}
			}

			return bResult;
		}

		public void Dispose()
		{
			if(m_hQuery.IsValid())
				Api.Query_Destroy(m_hQuery);
			m_hQuery.val=0;
		}
	}
}
