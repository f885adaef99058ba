using System;
using TalviBex;
using System.Collections.Generic;
using System.Reflection;
using ValtaVo.ValtaVo;

namespace ValtaVo.ValtaVo.Data
{
	/// <summary>
	/// The Subclass class wraps the native concept of a ValtaVo object subclass, defined by a pair of 
	/// [ClassID, SubclassID] public subclass IDs. 
	/// </summary>
	public class Subclass: MapDependent, IMapStructureClassification
	{
		/// <summary>
		/// Geometry Dimensions
		/// </summary>
		public enum GeometryDimensions
		{
			/// <summary>
			/// geometry has a 2d dimension
			/// </summary>
			Dim2D = 0,
			/// <summary>
			/// geometry has a 3d dimension
			/// </summary>
			Dim3D = 1,
			/// <summary>
			/// geometry has a 3d dimension and monogeometric coordinates
			/// </summary>
			Dim3DMono = 2,
		};
	
		/// <summary>
		/// Indicates the kind of the subclass
		/// </summary>
		public enum SubclassKind
		{
			/// <summary>
			/// Point kind
			/// </summary>
			Point = 1,
			/// <summary>
			/// Line kind
			/// </summary>
			Line = 2,
			/// <summary>
			/// Polygon or Area kind
			/// </summary>
			Polygon = 4,
			/// <summary>
			/// Text kind
			/// </summary>
			Text = 3,
		};
	
		/// <summary>
		/// Together these two IDs identify the subclass, and every native call below passes both
		/// with MapID.
		/// </summary>
		private uint m_uiClassID;
		private uint m_uiSubclassID;
	
		/// <summary>
		/// Constructor: Create a Subclass object from native IDs
		/// </summary>
		/// <param name="xgoApi">The Api which will be used by the object</param>
		/// <param name="mapID">GEOMAP identifier of the parent map owning this class</param>
		/// <param name="ClassID">the native class' id of the subclass</param>
		/// <param name="SubClassID">the native subclass' id of the layer</param>
		internal Subclass( IXgoApi xgoApi, GEOMAP mapID, uint ClassID, uint SubClassID ): base(xgoApi, mapID)
		{
			m_uiClassID = ClassID;
			m_uiSubclassID = SubClassID;
		}
	
		/// <summary>
		/// Retrieve the class native ID of the subclass
		/// </summary>
		public uint ClassID { get { return m_uiClassID; } }
	
		/// <summary>
		/// Retrieve the native ID of the subclass
		/// </summary>
		public uint ID { get { return m_uiSubclassID; } }

		/// <summary>
		/// Retrieve the subclass' name
		/// </summary>
		public string Name 
		{
			get
			{ 
				string subName;
				// Fetched from the native API on each read, so the value always reflects the
				// current native name.
				Api.GetSubTypeName(MapID, m_uiClassID, m_uiSubclassID, out subName);
				return subName ;
			} 
		} 
	
		/// <summary>
		/// Retrieve the subclass' kind
		/// </summary>
		public int Kind
		{
			get 
			{
				// Raw native kind. SubclassKind follows the native numbering (Text 3, Polygon 4),
				// not its declaration order, so a cast keeps the raw number.
				return (int)Api.GetSubTypeKind(MapID, m_uiClassID, m_uiSubclassID);
			}
		}
	
		/// <summary>
		/// Retrieve the subclass' kind. Can be cast as SubclassKind for usual types. 
		/// </summary>
		public SubclassKind KindForSubclass
		{
			get 
			{
				// Layer kinds are not cast to SubclassKind; layers throw instead.
				if(IsLayer() == false)
					return (SubclassKind)Kind;
				else
					throw new InvalidOperationException(MethodBase.GetCurrentMethod() + " cannot be called on a virtual layer");
			}
		}

		/// <summary>
		///  Retrieve the subclass' geometry dimension
		/// </summary>
		public GeometryDimensions Dimensions
		{ 
			// The native result is cast directly: 0 is 2D, 1 is 3D, 2 is 3D mono. Any other value
			// gives an unnamed enum value.
			get { return (GeometryDimensions) Api.Is3DSubType(MapID, m_uiClassID, m_uiSubclassID); } 
		} 
		
		/// <summary>
		/// Test wether this class is a Layer type (i.e. type which ID is >= 16000)
		///  Based on this info, the caller can or cannot cast the subclass object as a LayerClass
		/// </summary>
		/// <returns>true if the subclass is virtual</returns>
		public bool IsLayer()
		{
			// Subclass IDs of 16000 and above are virtual layers. KindForSubclass, SetAppearance
			// and GetAppearance refuse them, and only they can produce a VirtualLayer.
			return ID >=16000;
		}
	
		/// <summary>
		/// Retrieve the VirtualLayer Object which is formed from this subclass
		/// </summary>
		/// <returns>A new VirtualLayer instance</returns>
		public VirtualLayer GetLayer()
		{
			if(IsLayer())
				return new VirtualLayer( Api, MapID, m_uiClassID, m_uiSubclassID );
			else
				throw new InvalidOperationException("Method " + MethodBase.GetCurrentMethod().Name +" cannot be called on a non-layer subclass");
		}
	
		/// <summary>
		/// Create an iterator of type ObjectsIterator to iterate over the objects of this class
		/// </summary>
		/// <returns>An ObjectsIterator object. You take ownership of this object, 
		/// memory will be released when the object is garbage collected.</returns>
		public ObjectsIterator GetObjects()
		{
			ObjectsIterator retVal;
		
			Factory itFact = Application.ObjectsFactory;
			// The factory may return null. In that case null is returned and no class filter is
			// set.
			retVal = itFact.CreateObjectsIterator(MapID);
			if(retVal != null)
				retVal.SetClassSubclassIterator(ClassID,ID);
			return retVal;
		}

		/// <summary>
		/// Change this Subclass' name
		/// </summary>
		/// <param name="strNewName">The new name</param>
		/// <returns>True if the operation has succeeded, false otherwise </returns>
		public bool ChangeName(string strNewName)
		{
			// The current name is read from the native side before the rename and passed as the
			// old name.
			return ChangeSubclassName(Api,MapID,m_uiClassID,this.Name,strNewName, System.Reflection.MethodBase.GetCurrentMethod());
		}

		/// <summary>
		/// Return the UI field definitions for this subclass
		/// </summary>
		public Fields Fields
		{
			get
			{
				// A new Fields wrapper is built on every access.
				return new Fields(Api, MapID, m_uiClassID, m_uiSubclassID);
			}
		}

		/// <summary>
		///  Retrieve the referencing layers
		/// </summary>
		private List<VirtualLayer> ReferencingLayers
		{
			get
			{
				return Class.GetTSTReferencingLayers(this.Api,this.MapID,this.ClassID,this.ID);
			}
		}
	
		/// <summary>
		/// Set the appearance settings for this subclass as the one referenced by the specified subclass appearance.
		/// Calling this function is identical to set the currently applicable subclass appearance 
		/// </summary>
		/// <param name="subclassApp">The appearance object which is to be used as the one of the present subclass</param>
		/// <param name="usLogScale">Logical scale used to set the subclass' appearance. This value must be one of the values 
		/// enumerated in 3.4 Scale settings</param>
		/// <returns>true if successful</returns>
		public bool SetAppearance(Appearance subclassApp, ushort usLogScale)
		{
			// Layers return false without calling the native API.
			if( this.IsLayer() == false )
				return Api.App_SetToSubType(MapID, subclassApp.Handle, m_uiClassID, m_uiSubclassID, usLogScale );
			else
				return false;
		}

		/// <summary>
		/// Retrieve the appearance settings for this subclass
		/// </summary>
		/// <param name="usLogScale">Logical scale of the wanted appearance. This value must be one of the values 
		/// enumerated in 3.4 Scale settings</param>
		/// <returns>A new Appearance objects instance, or null if the operation was impossible</returns>
		public Appearance GetAppearance( ushort usLogScale )
		{
			Appearance retVal = null;
		
			if( this.IsLayer() == false )
			{
				// Layers and an invalid appearance handle both give null.
				GEOAPP appHandle = Api.App_GetFromSubType(MapID, m_uiClassID, m_uiSubclassID, usLogScale);
				if( appHandle.IsValid() == true )
					retVal = new Appearance(Api, appHandle);
			}
			return retVal;
		}
	
		/// <summary>
		/// Create a new MapObject of this subclass' kind and add it to this subclass as newborn object. Since no fields are
		/// set for the object, this method can fail depending on the subclass fields constraints
		/// </summary>
		/// <param name="gcGeometry">Geometry to use to initialize object</param>
		/// <returns>MapObject instance or null if function failed</returns>
		public MapObject CreateObject( Geometry gcGeometry )
		{
			return CreateObject(gcGeometry, (ObjectFieldsContainer) null);
		}
	
		/// <summary>
		///Create a new MapObject of this subclass' kind and add it to this subclass as newborn object. The created object is
		///initialized using the passthrough fields which are in fieldValues handle. All constraints on fields are verified by ValtaVo 
		///so if one value does not pass, this method fails
		/// </summary>
		/// <param name="gcGeometry">Geometry to use to initialize object, must not be null</param>
		/// <param name="fieldValues">Contains values of fields for the new object. Can be null</param>
		/// <returns>MapObject instance or null if function failed</returns>
		public MapObject CreateObject( Geometry gcGeometry, ObjectFieldsContainer fieldValues )
		{
			if(gcGeometry != null)
			{
				if(gcGeometry.Handle.IsValid() == true)
				{
                    MapObject retVal = null;
                    // A default field handle creates the object with no field values.
                    GEOHFIELD hField=new GEOHFIELD();
                    if( fieldValues != null )
                        hField = fieldValues.Handle;
                    // The native call checks field constraints. A failure gives an invalid handle,
                    // and the method returns null rather than throwing.
                    GEOOBJECT hXgo =  Api.CreateObjectExtWithFields(MapID, m_uiClassID, m_uiSubclassID,
                                                                    gcGeometry.Handle, hField);
                    
                    if( hXgo.IsValid() == true )
                        retVal = new MapObject(Api, MapID, hXgo);
					
                    return retVal;
				}				
			}		
			// Reached both for null geometry and for a geometry whose handle is invalid. Both
			// cases are reported as an invalid gcGeometry.
			throw new InvalidParameterException(MethodBase.GetCurrentMethod(), "gcGeometry", "null");
		}

		/// <summary>
		///  Create a new map object using an already existing point as geometry.
		/// </summary>
		/// <param name="singlePoint">The single point.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public MapObject CreateObject( GEOPOINT3D singlePoint )
		{
			return CreateObject(singlePoint, (ObjectFieldsContainer) null);
		}
	
		/// <summary>
		///  Create a new map object using an already existing point as geometry.
		/// </summary>
		/// <param name="singlePoint">The single point.</param>
		/// <param name="fieldValues">The map object's field value.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public MapObject CreateObject( GEOPOINT3D singlePoint, ObjectFieldsContainer fieldValues )
		{
			// Only kinds 1 (Point) and 3 (Text) can be built from a single point. Every other kind
			// throws.
			switch(Kind)
			{
				case 1:		// Point
				case 3:		// Text
				{
					// A temporary point geometry exists only to carry the point into the native
					// call.
					Geometry pointGeom =  this.Application.ObjectsFactory.CreateGeometry(Geometry.GeometryKind.Point);
					pointGeom.AddPoint(0, singlePoint);
				
					GEOHFIELD hField= new GEOHFIELD();
					if( fieldValues != null )
						hField = fieldValues.Handle;
				
					GEOOBJECT hXgo =  Api.CreateObjectExtWithFields(MapID, m_uiClassID, m_uiSubclassID, 
						pointGeom.Handle, hField); 
					// The temporary geometry is disposed after the native call, whether or not
					// creation succeeded.
					pointGeom.Dispose();
					
					MapObject retVal = null;
					if( hXgo.IsValid() == true )
						retVal = new MapObject(Api, MapID, hXgo);
				
					return retVal;
				}
				default:
					throw new System.InvalidOperationException("This version of method '" + MethodBase.GetCurrentMethod().Name + "'  can only be used to create point or text objects");				
			}
		}
	
		/// <summary>
		///  Create a new fields structure which is suitable for this subclass
		/// </summary>
		/// <returns>A new ObjectFieldsContainer</returns>
		public ObjectFieldsContainer CreateFieldsContainer()
		{
			return this.Application.ObjectsFactory.CreateFieldsContainer(this.OwnerDocument, m_uiClassID, m_uiSubclassID);
		}
	
		/// <summary>
		///  Create a new map object using an already existing point as geometry.
		/// </summary>
		/// <param name="singlePoint">The single point.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public MapObject CreateObject( Coordinates3D singlePoint )
		{
			// Converted using the owner document. The point overload then applies the same
			// Point/Text restriction.
			GEOPOINT3D xgoPt = singlePoint.ToGEOPOINT3D(OwnerDocument);
			return CreateObject(xgoPt);
		}
	
		/// <summary>
		///  Create a new map object using an already existing point as geometry.
		/// </summary>
		/// <param name="singlePoint">The single point.</param>
		/// <param name="fieldValues">The map object's field value.</param>
		/// <returns>The object created. If an error occurs, returns null</returns>
		public MapObject CreateObject( Coordinates3D singlePoint, ObjectFieldsContainer fieldValues )
		{
			GEOPOINT3D xgoPt = singlePoint.ToGEOPOINT3D(OwnerDocument);
			return CreateObject(xgoPt, fieldValues);
		}
	
		/// <summary>
		/// Change a subclass name on a given map
		/// </summary>
		/// <param name="api">ValtaVo Api instance</param>
		/// <param name="mapID">ID of the parent map</param>
		/// <param name="uiClassID">Native class ID of the subclass</param>
		/// <param name="strOldName">Old name of the subclass to rename</param>
		/// <param name="strNewName">New to rename</param>
		/// <param name="callingMethod">Descriptive information pointing to the calling method of this intermediate method</param>
		/// <returns>true if successful</returns>
		internal static bool ChangeSubclassName(IXgoApi api, GEOMAP mapID, uint uiClassID, 
			string strOldName, string strNewName, System.Reflection.MethodBase callingMethod)
		{
			bool bRes= false;
		
			// A null old name or an empty new name throws EmptyOrNullNameException.
			if(strOldName!= null && strNewName != "")
			{
				string strName;
				// The rename needs the class name. If the lookup returns 0, nothing is renamed and
				// false is returned.
				if(api.GetTypeName(mapID, uiClassID, out strName) != 0)
					bRes = api.ChangeSubTypeName(mapID, strName, strOldName, strNewName);
			}
			else
				throw new EmptyOrNullNameException(callingMethod);
		
			return bRes;
		}
	}
}
