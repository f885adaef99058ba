using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for GCSubClass.
/// </summary>
 public class GCSubClass : wGCBase
 {
   /// <summary>
   /// Class and subclass ids together identify the subclass; neither is checked here.
   /// </summary>
   private uint m_iClass;
   private uint m_iSubClass;
   public GCSubClass(IXgoApi xgoApi, GEOMAP mapID, uint ClassID, uint SubClassID) : base(xgoApi, mapID)
   {
     m_iClass = ClassID;
     m_iSubClass = SubClassID;
   }

   /// <summary>
   /// Returns the identifier of the class of this subclass.
   /// </summary>
   public uint ClassID
   {
     get{return m_iClass;}
   }

   /// <summary>
   /// Returns the identifier of the subclass.
   /// </summary>
   public uint ID
   {
     get{return m_iSubClass;}
   }

   /// <summary>
   /// Gets or sets the name of the subclass.
   /// </summary>
   public string Name
   {
     get
     {
       string strName;
       Api.GetSubTypeName(MapID, m_iClass, m_iSubClass, out strName);
       return strName;
     }
     set
     {
       string strClass;
       // The native rename works by names, so the class name is fetched and the current name read
       // before the change.
       Api.GetTypeName(MapID, m_iClass, out strClass);
       // Name here reads the current subclass name, which becomes the old name in the rename.
       Api.ChangeSubTypeName(MapID, strClass, Name, value);
     }
   }

   /// <summary>
   /// Returns an enumeration of the objects of this subclass.
   /// </summary>
   public GCObjects Objects
   {
     get
     {
       // Class and subclass ids are packed into one int to pick the iterator target; the caller
       // must Release the result.
       int lID = wGCTools.MakeLong((int)m_iClass, (int)m_iSubClass);
       return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.TYPESUBTYPE, lID);
     }
   }

   /// <summary>
   /// Returns the fields of this subclass.
   /// </summary>
   public GCFields Fields
   {
     get{return new GCFields(Api, MapID, m_iClass, m_iSubClass);}
   }

   /// <summary>
   /// Returns the virtual layers associated with this subclass.
   /// </summary>
   public GCVirtualLayers VLayersAssociated
   {
     // The associated layers are read from the session through the class and subclass ids.
     get{return new wGCVLayersFromAsso(Api, MapID, ClassID, ID);}
   }

   /// <summary>
   /// Creates a new set of field values for this subclass.
   /// </summary>
   /// <returns>The field values, or null on failure.</returns>
   public GCFieldValues Create_FieldValues()
   {
     // Field values are created in the session for this class and subclass; null means creation
     // failed.
     GEOHFIELD hFields = Api.Fields_Create(MapID, ClassID, ID);
     if (hFields.IsValid())
     {
       return new GCFieldValues(Api, MapID, ClassID, ID, hFields);
     }
     return null;
   }

   /// <summary>
   /// Creates an object of this subclass at the given position.
   /// </summary>
   /// <returns>The new object, or null on failure.</returns>
   public GCObject Create_Object(int xPosition, int yPosition)
   {
     // Null is returned when the native create yields no valid object.
     GEOOBJECT hObject = Api.CreateObject(MapID, ClassID, ID, xPosition, yPosition);
     if (hObject.IsValid())
     {
       return new GCObject(Api, MapID, hObject);
     }
     return null;
   }

   /// <summary>
   /// Creates an object of this subclass at the given position with the given field values.
   /// If the field values hold a geometry, that geometry is used instead of the position.
   /// </summary>
   /// <returns>The new object, or null on failure.</returns>
   public GCObject Create_Object(int xPosition, int yPosition, GCFieldValues fields)
   {
     // A geometry held by the field values takes priority, and then the x and y arguments are
     // ignored.
     if (fields.Geometry != null)
     {
       return Create_Object(fields.Geometry, fields);
     }
     // Without a geometry the object is placed at the given position with these field values.
     GEOOBJECT hObject = Api.CreateObjectWithFields(MapID, ClassID, ID, xPosition, yPosition, fields.Handle);
     if (hObject.IsValid())
     {
       return new GCObject(Api, MapID, hObject);
     }
     return null;
   }

   /// <summary>
   /// Creates an object of this subclass with the given geometry and field values.
   /// </summary>
   /// <returns>The new object, or null on failure.</returns>
   public GCObject Create_Object(GCGeometry geometry, GCFieldValues fields)
   {
     // Both the geometry and the field values are passed by handle; this call does not change who
     // owns them.
     GEOOBJECT hObject = Api.CreateObjectExtWithFields(MapID, ClassID, ID, geometry.Handle, fields.Handle);
     if (hObject.IsValid())
     {
       return new GCObject(Api, MapID, hObject);
     }
     return null;
   }
 }
}
