/*
 * Walks the API's map list and wraps each map as a GCDocument. GetFirst and GetNext form a cursor
 * that keeps the last wrapped map in m_currentDoc, and GetNext can only advance once GetFirst has
 * succeeded. Release ends the walk. Count, the indexer, Current and Load query the API directly
 * and never move that cursor.
 */
using ValtaVo.ValtaVo.Data;
using System;
namespace TalviBex
{
   [Obsolete("Use ValtaVo.ValtaVo.GCDocuments instead")]
  public class GCDocuments: wGCEntitiesEnum
  {
    public GCDocuments(IXgoApi xgoApi):base(xgoApi)
    {
      m_currentDoc = null;
    }
    public override bool Ready => m_currentDoc != null;

    public override bool GetFirst()
    {
      bool bRes = false;
      GEOMAP map = Api.GetFirstMap();
      if (map.IsValid())
      {
        m_currentDoc = new GCDocument(Api, map);
        bRes = true;
      }
      return bRes;
    }
    public override bool GetNext()
    {
      bool bRes = false;
      if (Ready)
      {
        // Advances from the current document's ID. When no next map exists, m_currentDoc keeps the
        // last map, so Ready stays true.
        GEOMAP map = Api.GetNextMap(m_currentDoc.ID);
        if (map.IsValid())
        {
          m_currentDoc = new GCDocument(Api, map);
          bRes = true;
        }
      }
      return bRes;
    }
    public override void Release()
    {
      m_currentDoc = null;
    }
    public override object GetCurrentObject()
    {
      return m_currentDoc;
    }
    public virtual uint Count
    {
      get
      {
        uint res = 0;
        // Each read re-walks the whole map list, so its cost grows with the number of maps.
        for (GEOMAP map = Api.GetFirstMap(); map.IsValid(); map = Api.GetNextMap(map))
          res++;
        return res;
      }
    }
    /// <summary>
    /// The ID is wrapped without checking IsValid, unlike Current and Load.
    /// </summary>
    public GCDocument this[GEOMAP mapID] => new GCDocument(Api, mapID);

    public GCDocument Current
    {
      get
      {
        GEOMAP m = new GEOMAP();
        m.val = 0;
        if (Api != null)
        {
          m = Api.GetCurrentMapID();
        }
        if (m.IsValid())
          return new GCDocument(Api, m);
        else
          return null;
      }
    }

    /// <summary>
    /// Returns null rather than throwing when the API reports an invalid map for the file.
    /// </summary>
    public GCDocument Load(string strFileURL)
    {
      GEOMAP map = Api.LoadMap(strFileURL);
      if (map.IsValid())
        return new GCDocument(Api, map);
      else
        return null;
    }
    private GCDocument m_currentDoc;
  }
}
