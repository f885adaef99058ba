using System;
using TalviBex;
using ValtaVo.ValtaVo.Data;
using System.Reflection;

namespace ValtaVo.ValtaVo
{
	/// <summary>
	/// This class is used to create ValtaVo objects, such as iterators or lists. Objects files are built in a
	/// hierarchical manner. Each file is attached to a given document and each document is attached to a given
	/// ValtaVo XGoApi instance
	/// </summary>
	public class Factory: XgoApiDependent
	{
		/// <summary>
		/// Constructor: Create a factory object attached to the given instance of the ValtaVo API.
		/// </summary>
		/// <param name="xgoApi">The ValtaVo API the factory will build objects for.</param>
		internal Factory( IXgoApi xgoApi ) : base(xgoApi)
		{
		}

		/// <summary>
		/// Create an iterator attached to the given document for scanning the ValtaVo document file's contents.
		/// </summary>
		/// <param name="mapID">The map ID used to attach the created object to the corresponding document.</param>
		/// <returns>The object created</returns>
		public ValtaVo.Data.ObjectsIterator CreateObjectsIterator( GEOMAP mapID )
		{
			// Using properties of inherited class XgoApiDependent
			return new ValtaVo.Data.ObjectsIterator(Api, mapID);
		}
	
		/// <summary>
		/// Create an iterator attached to the given document.
		/// </summary>
		/// <param name="mapDocument">The document the iterator will be attached to.</param>
		/// <returns>The object created</returns>
		public ValtaVo.Data.ObjectsIterator CreateObjectsIterator( ValtaVo.Data.Document mapDocument )
		{
			return CreateObjectsIterator(mapDocument.MapID);
		}
	
		/// <summary>
		///  Method called to create a new ObjectsList object.
		/// </summary>
		/// <param name="mapID">The map ID used to attach the created object to the corresponding document.</param>
		/// <returns>The object created</returns>
		public ValtaVo.Data.ObjectsList CreateObjectsList( GEOMAP mapID )
		{
			// Using properties of inherited class XgoApiDependent
			return new ValtaVo.Data.ObjectsList(Api, mapID, Api.CreateNewList(mapID));
		}
	
		/// <summary>
		///  Create an objects list object, which fills it with the given list issued from a query on the ValtaVo map
		/// </summary>
		/// <param name="mapDocument">The document from which the objects come from.</param>
		/// <returns>The list created.</returns>
		public ValtaVo.Data.ObjectsList CreateObjectsList( ValtaVo.Data.Document mapDocument )
		{
			return CreateObjectsList(mapDocument.MapID);
		}
	
		/// <summary>
		/// Create an objects list object. This object can be automatically disposed if specified
		/// (in this case you cannot attach any other ValtaVo object to it)
		/// </summary>
		/// <param name="mapID">The map ID used to attach the created object to the corresponding document.</param>
		/// <param name="objectsList">The list of objects to attach to the new object.</param>
		/// <param name="bListIsOwnedByNewObject">Use 'true' if you want the object to be automatically disposed.</param>
		/// <returns>The list created.</returns>
		public ValtaVo.Data.ObjectsList CreateObjectsList( GEOMAP mapID, GEOLIST objectsList, bool bListIsOwnedByNewObject )
		{
			if( mapID.IsValid() == true && objectsList.IsValid() == true )
				return new ValtaVo.Data.ObjectsList(Api, mapID, objectsList, bListIsOwnedByNewObject);
			else
			{
				string str = "mapID";
				
				if(!objectsList.IsValid())
					str = "objectsList";
					
				throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod(), str);
			}
		}
	
		/// <summary>
		/// Create an objects list object. This object can be automatically disposed if specified 
		/// (in this case you cannot attach any other ValtaVo object to it)
		/// </summary>
		/// <param name="document">The document the new object will be attached to.</param>
		/// <param name="objectsList">The list of objects to attach to the new object.</param>
		/// <param name="bListIsOwnedByNewObject">Use 'true' if you want the object to be automatically disposed.</param>
		///  <returns>The list created.</returns>
		public ValtaVo.Data.ObjectsList  CreateObjectsList( ValtaVo.Data.Document document, GEOLIST objectsList, bool bListIsOwnedByNewObject ) 
		{
			if(document != null)
				return CreateObjectsList(document.MapID, objectsList, bListIsOwnedByNewObject);
			else
				throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod(), "document");
		}

		/// <summary>
		/// Create an appearance class (point, line, polygon, label).
		/// </summary>
		/// <param name="appKind">The kind of appearance to create.</param>
		/// <returns>An appearance object.</returns>
		public ValtaVo.Data.Appearance CreateAppearance(ValtaVo.Data.Appearance.StandardAppearanceKind appKind)
		{
			return new ValtaVo.Data.Appearance(Api, appKind);
		}


		/// <summary>
		/// Create a class wrapper around a standard Geometry of the given type. Standard geometries are not 
		///  attached to any particular map.
		/// </summary>
		/// <param name="geomKind">kind of geometry to create.</param>
		/// <returns>A class wrapper for a geometry handle</returns>
		public ValtaVo.Data.Geometry CreateGeometry(ValtaVo.Data.Geometry.GeometryKind geomKind)
		{
			ValtaVo.Data.Geometry res= null;
			GEOGEOMETRY unmannedHGeom;
		
			// Ask TalviBex to create (will fail if geomKind is unknown):
			unmannedHGeom = Api.Geom_Create(ValtaVo.Data.Geometry.SDKToGCGeometryKind(geomKind));
			if(unmannedHGeom.IsValid() == true)
			{
				res = new ValtaVo.Data.Geometry(Api, unmannedHGeom);
			}
		
			// returns res
			return res;
		}

		/// <summary>
		/// Create a class wrapper around a standard Geometry of the given type, attached to the
		/// specified map.
		/// </summary>
		/// <param name="geomKind">kind of geometry to create.</param>
		/// <param name="mapID">The map ID used to attach the created object to the corresponding document.</param>
		/// <returns>A class wrapper for a geometry handle</returns>
		public ValtaVo.Data.Geometry CreateGeometry(ValtaVo.Data.Geometry.GeometryKind geomKind, GEOMAP mapID)
		{
			ValtaVo.Data.Geometry res=null;
		
			if(mapID.IsValid() == true)
			{
				GEOGEOMETRY geom;
				geom = Api.Geom_Create(ValtaVo.Data.Geometry.SDKToGCGeometryKind(geomKind));
				res = new ValtaVo.Data.Geometry(Api, geom, mapID);
			}
			else
				throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod(), "mapID");
		
			return res;
		}

		/// <summary>
		/// Create a class wrapper around a standard Geometry of the given type, attached to the
		/// specified document.
		/// </summary>
		/// <param name="geomKind">kind of geometry to create.</param>
		/// <param name="mapDocument">Document to which the geometry will be attached.</param>
		/// <returns>A class wrapper for a geometry handle</returns>
		public ValtaVo.Data.Geometry CreateGeometry(ValtaVo.Data.Geometry.GeometryKind geomKind, ValtaVo.Data.Document mapDocument)
		{
			ValtaVo.Data.Geometry res = null;
			if( mapDocument != null )
				res = CreateGeometry(geomKind, mapDocument.MapID);
			else
				throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod(), "mapDocument");
		
			return res;
		}
	
		/// <summary>
		///  Create a fields container.
		/// </summary>
		/// <param name="mapID">Map the fields container belongs to.</param>
		/// <param name="uiClass">Class code of the fields.</param>
		/// <param name="uiSubclass">Subclass code of the fields.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public ValtaVo.Data.ObjectFieldsContainer CreateFieldsContainer(GEOMAP mapID, uint uiClass, uint uiSubclass)
		{
			GEOHFIELD hFields;
		
			if(mapID.IsValid() == true  &&  uiClass != 0  &&  uiSubclass != 0)
			{
				hFields = Api.Fields_Create(mapID, uiClass, uiSubclass);
				if(  hFields.IsValid() == true )
					return new ValtaVo.Data.ObjectFieldsContainer(Api, mapID, hFields);
				else
					return null;
			}
			else
			{
				string str = "mapID";
				
				if(uiClass == 0)
					str = "uiClass";
				else if(uiSubclass == 0)
					str = "uiSubclass";
					
				throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod(), str);
			}
		}
	
		/// <summary>
		///  Create a fields container.
		/// </summary>
		/// <param name="mapDocument">Document the fields container belongs to.</param>
		/// <param name="uiClass">Class code of the fields.</param>
		/// <param name="uiSubclass">Subclass code of the fields.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public ValtaVo.Data.ObjectFieldsContainer CreateFieldsContainer(ValtaVo.Data.Document mapDocument, uint uiClass, uint uiSubclass)
		{
			if( mapDocument != null )
				return CreateFieldsContainer(mapDocument.MapID, uiClass, uiSubclass);
			else
				throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod(), "mapDocument");
		}
	
		/// <summary>
		/// Creates a new fields container, using an existing native fields object handle.
		/// </summary>
		/// <param name="mapID">The parent map ID.</param>
		/// <param name="fieldsHandle">A fields handle.</param>
		/// <param name="bIsOwnedByNewObject">A Boolean value, set to true if it is to be owned by the new object.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public ValtaVo.Data.ObjectFieldsContainer CreateFieldsContainer(GEOMAP mapID, GEOHFIELD fieldsHandle, bool bIsOwnedByNewObject)
		{
			if(mapID.IsValid() && fieldsHandle.IsValid())
			{
				ValtaVo.Data.Document parentDoc = this.CreateDocument(mapID);
				return CreateFieldsContainer(parentDoc, fieldsHandle, bIsOwnedByNewObject);
			}
			else
			{
				string str = "mapID";
				if(!fieldsHandle.IsValid())
					str = "fieldsHandle";
					
				throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod(), str);
			}
		}

		/// <summary>
		/// Creates a new fields container, using an existing native fields object handle.
		/// </summary>
		/// <param name="document">The parent document.</param>
		/// <param name="fieldsHandle">A fields handle.</param>
		/// <param name="bIsOwnedByNewObject">A Boolean value, set to true if it is to be owned by the new object.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public ValtaVo.Data.ObjectFieldsContainer CreateFieldsContainer(ValtaVo.Data.Document document, GEOHFIELD fieldsHandle, bool bIsOwnedByNewObject)
		{
			ValtaVo.Data.ObjectFieldsContainer returned= null;
			
			if( document != null  &&  fieldsHandle.IsValid() == true )
				returned = new ValtaVo.Data.ObjectFieldsContainer(Api, document.MapID, fieldsHandle, bIsOwnedByNewObject);
	        
			return returned;
		}

		/// <summary>
		///  Create a map object object.
		/// </summary>
		/// <param name="mapID">Map the map object belongs to.</param>
		/// <param name="objectHandle">The valtavo object handle.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public ValtaVo.Data.MapObject CreateMapObject(GEOMAP mapID, GEOOBJECT objectHandle)
		{
			ValtaVo.Data.MapObject retVal= null;
		
			if(objectHandle.IsValid() == true  &&  mapID.IsValid() == true)
				retVal = new ValtaVo.Data.MapObject(Api, mapID, objectHandle);
		
			return retVal;
		}
	
		/// <summary>
		///  Create a map object object.
		/// </summary>
		/// <param name="mapDocument">Document the map object belongs to.</param>
		/// <param name="objectHandle">The valtavo object handle.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public ValtaVo.Data.MapObject CreateMapObject(ValtaVo.Data.Document mapDocument, GEOOBJECT objectHandle)
		{
			ValtaVo.Data.MapObject retVal = null;
		
			if( mapDocument != null )
				retVal = CreateMapObject(mapDocument.MapID, objectHandle);
		
			return retVal;
		}
	
		/// <summary>
		/// Create a document object. The document object will allow to retrieve the valtavo map's content.
		/// </summary>
		/// <param name="mapID">The map ID will allow you to attach the later-created document to the native map.</param>
		/// <returns>The object created</returns>
		public ValtaVo.Data.Document CreateDocument(GEOMAP mapID)
		{
			ValtaVo.Data.Document retVal = null;
		
			if(mapID.IsValid() == true)
				retVal = new ValtaVo.Data.Document(Api, mapID);
		
			// return what has been build
			return retVal;
		}
	
		/// <summary>
		/// Create a free query object.
		/// </summary>
		/// <param name="mapID">Map to retrieve objects from.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public ValtaVo.Data.FreeQuery CreateFreeQuery(GEOMAP mapID)
		{
			ValtaVo.Data.FreeQuery retVal= null;
		
			if(mapID.IsValid() == true)
				retVal = new ValtaVo.Data.FreeQuery(Api, mapID);
		
			return retVal;
		}
	
		/// <summary>
		/// Create a free query object.
		/// </summary>
		/// <param name="mapDocument">Document to retrieve objects from.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public ValtaVo.Data.FreeQuery CreateFreeQuery(ValtaVo.Data.Document mapDocument)
		{
			ValtaVo.Data.FreeQuery retVal= null;
		
			if(mapDocument != null )
				retVal = CreateFreeQuery(mapDocument.MapID);
		
			return retVal;
		}
	}
}
