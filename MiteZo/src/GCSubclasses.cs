using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for wGCSubClasses.
/// </summary>
 public class GCSubClasses : wGCEntitiesEnum
 {
   private GCSubClass m_currentSubClass;
   private uint m_iClass;
   public GCSubClasses(IXgoApi xgoApi, GEOMAP mapID, uint classID) : base(xgoApi, mapID)
   {
     m_iClass = classID;
     m_currentSubClass = null;
   }
   public override bool Ready{ get{return (m_currentSubClass != null);}}
   public override bool GetFirst()
   {
     bool bRes = false;
     // A subclass id of 0 ends the walk.
     uint subClassID = Api.GetFirstSubType(MapID, m_iClass);
     if (subClassID != 0)
     {
       m_currentSubClass = new GCSubClass(Api, MapID, m_iClass, subClassID);
       bRes = true;
     }
     return bRes;
   }
   public override bool GetNext()
   {
     bool bRes = false;
     if (Ready)
     {
       // Walking is keyed by the previous subclass id within the same class.
       uint subClassID = Api.GetNextSubType(MapID, m_iClass, m_currentSubClass.ID);
       if (subClassID != 0)
       {
         // At the end the last subclass stays current and Ready stays true.
         m_currentSubClass = new GCSubClass(Api, MapID, m_iClass, subClassID);
         bRes = true;
       }
     }
     return bRes;
   }

   public override void Release()
   {
     m_currentSubClass = null;
   }
   public override object GetCurrentObject()
   {
     return m_currentSubClass;
   }
   /// <summary>
   /// Returns the number of subclasses of a given class.
   /// </summary>
   public virtual uint Count
   {
           get 
		   { 
			  uint count = 0;
			  // Each call walks all subclasses of the class again.
			  uint subClassID = Api.GetFirstSubType(MapID, m_iClass);
			  while (subClassID != 0)
			  {
				  count++;
				  subClassID = Api.GetNextSubType(MapID, m_iClass, subClassID);
			  }
			  return count; 	 
           }
   }

   /// <summary>
   /// Returns the information about a subclass.
   /// </summary>
       public virtual GCSubClass this[uint subClassID]
       {
           // The id is not checked against the session.
           get { return new GCSubClass(Api, MapID, m_iClass, subClassID); }
       }

       public GCSubClass this[string strSubClass]
       {
           get
           {
               string strClass;
               // The native lookup takes names, so the class name is fetched from its id first.
               Api.GetTypeName(MapID, m_iClass, out strClass);
               uint subClassID = Api.GetSubTypeNumber(MapID, strClass, strSubClass);
               // Id 0 means the name was not found, and null is returned.
               if (subClassID != 0)
                   return new GCSubClass(Api, MapID, m_iClass, subClassID);
               else
                   return null;
           }
       }

   /// <summary>
   /// Adds a new subclass to map.
   /// </summary>
   /// <param name="strSubClass">The subclass name.</param>
   /// <param name="Kind">The subtype kind. Can be the combination of any of the following values:
   ///  wGEOMETRY_POINT, wGEOMETRY_ARC, wGEOMETRY_RECTANGLE, wGEOMETRY_CIRCLE, 
   /// wGEOMETRY_POLYLINE, wGEOMETRY_ELLIPSE, wGEOMETRY_TEXT,or wGEOMETRY_PIXMAP.</param>
   /// <returns>TRUE if successful, otherwise FALSE.</returns>
   ///<remarks>If the specified subclass kind is a subset of the subclass kind, the result will be a success
   /// with the flag TSTF_ADD_FLAG.EXISTING_SUBSET (XGO 4.3). If the specified kind is superset of the existing, the result 
   /// wll be be a success with the flag TSTF_ADD_FLAG.EXISTING_SUPERSET (XGO 4.3). If the two kind have 
   /// some elements in common (but none a superset of each other) then the function adds the requested
   ///  subclass type and returns the flag TSTF_ADD_FLAG.ADDED (XGO 4.3).</remarks>
   public bool Add(string strSubClass, GEOMETRY_KIND Kind)
   {
     bool bRes=false;
     // The native call takes a table; a single entry adds one subclass.
     GEOADDTSTF[] typeTable = new GEOADDTSTF[1];
     // Init prepares the entry before its fields are set.
     typeTable[0].Init();
     // The class id is narrowed to ushort; ids above 65535 would lose their high bits.
     typeTable[0].xatType = (ushort)m_iClass;
     typeTable[0].xatSubTypeName = strSubClass;
     typeTable[0].xatKind = (int)Kind;
     // The native call writes its result flag back into the table entry.
     Api.AddTypeSubTypeFields(MapID, ref typeTable);
     // Only a truly new subclass counts as success; an existing subset or superset returns false.
     if (typeTable[0].xatFlags == TSTF_ADD_FLAG.ADDED)
       bRes=true;
     return bRes;
   }
 }
}
