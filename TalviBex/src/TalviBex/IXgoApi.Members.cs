#pragma warning disable 1591
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;

namespace TalviBex
{
    /// <summary>
    /// GCNetsrv interface.
    /// To be used only when the add-on is run inside ValtaVo
    /// To see the pinvoke signature of the functions that you use, use the Class View window
    /// and go to ValtaVo/ValtaVo/Addons/GCCXgoAddonInterface/IXgoAddOnSinks/IXgoAddOnSinks
    /// </summary>
    public partial interface IXgoApi
    {
        #region NETSRV-1.0 compilability functions
        /// <summary>
        /// Retrieve information about current version of ValtaVo
        /// </summary>
        /// <param name="versionInfo">a GEOVERSIONINFO structure to be filled in</param>
        bool GetVersionInfos(ref TalviBex.GEOVERSIONINFO versionInfo);		
        #endregion
        #region Constraints management
		#region Points computation
		/// <summary>
		/// This function computes the points related to a constraint
		/// </summary>
		bool Constraint_GetPoint(GEOMAP geoMap, ushort wMode, out GEOPOINT3D lpxgoPointToTransform, out GEOPOINT3D lpxgoPreviousPoint, out GEOPOINT3D lpxgoTransformedPoint, out GEOPOINT3D lpxgoMorePoints);
		#endregion
        #region Creation / suppression / modification

        /// <summary>
        /// Looks up a constraint instance by its name. The GEOCONSTRAINTINST it returns is the
        /// handle that Constraint_GetName, Constraint_IsActive, Constraint_Activate and
        /// Constraint_Setup take.
        /// </summary>
        GEOCONSTRAINTINST Constraint_Get(string szConstraintName);

        /// <summary>
        /// Starts an enumeration of constraint instances. Constraint_GetNext also takes lFlags, so
        /// a loop passes its flags on every step, not only on this first call.
        /// </summary>
        GEOCONSTRAINTINST Constraint_GetFirst(int lFlags);
  
        /// <summary>
        /// Continues from the instance given as the previous one. Because the position is carried
        /// in the argument rather than hidden in a cursor, two loops can walk the constraints side
        /// by side without disturbing each other.
        /// </summary>
        GEOCONSTRAINTINST Constraint_GetNext(GEOCONSTRAINTINST xgoPrevConstraintInst, int lFlags);

        /// <summary>
        /// Returns a uint together with the name. Because szName is an out parameter, an
        /// implementation has to assign it before returning normally, so the caller's variable is
        /// always overwritten.
        /// </summary>
        uint Constraint_GetName(GEOCONSTRAINTINST xgoConstraintInst, out string szName);

        /// <summary>
        /// Reads the state that Constraint_Activate writes. Use it to check the effect of an
        /// activation, or to save the state before changing it and restore it afterwards.
        /// </summary>
        bool Constraint_IsActive(GEOCONSTRAINTINST xgoConstraintInst);

        /// <summary>
        /// A single call both switches a constraint on and switches it off: bActivate picks the
        /// direction.
        /// </summary>
        bool Constraint_Activate(GEOCONSTRAINTINST xgoConstraintInst, bool bActivate);
		#endregion
        #region Constraints application
        /// <summary>
        /// This function is obsolete and has no equivalent for the moment
        /// </summary>
        [Obsolete("Obsolete method, no equivalent for the moment")]
        bool Constraint_Apply(GEOCONSTRAINTINST xgoConstraintInst, GEOMAP geoMap, ref GEOPOINT3D lpxgoPoint, ref GEOPOINT3D lpPreviousPoint, ref GEOPOINT3D lpPoints, ref uint pdwNrPoints, int lFlags);
		#endregion
        
        /// <summary>
        /// Configures a constraint instance for a given map from a setup string. The flags argument
        /// follows the same int convention as the enumeration calls above.
        /// </summary>
        bool Constraint_Setup(GEOCONSTRAINTINST xgoConstraintInst, GEOMAP geoMap, String szSetupString, int lFlags);
        #endregion
        #region Map Projection management
		#region Projection using GEOPROJECTIONINFO handle
		
        /// <summary>
        /// Returns a projection handle for an existing map. Projection_Do, Projection_Reverse,
        /// Projection_ToText and Projection_FromText take this kind of handle as their first
        /// argument.
        /// </summary>
        GEOPROJECTIONINFO StartMapProjection(GEOMAP geoMap);

        // stick with the new version, which provides support for things like UTM projections with their extra params
        int Projection_GetExtraInfo(GEOPROJECTIONINFO lpProjection, ref GEOVALUE lpParams);

        /// <summary>
        /// Gets the UTM projection extra parameters
        /// </summary>
        /// <param name="gcProjection"></param>
        /// <param name="utmInfo"></param>
        /// <returns></returns>
        bool Projection_GetExtraInfo(GEOPROJECTIONINFO gcProjection, ref GEOPROJECTIONPARAM_UTM utmInfo);

        /// <summary>
        /// The GEOLIB variant of the extra-info query. Overload resolution picks between this and
        /// the UTM variant by the struct type passed. Since the struct is passed by ref, the caller
        /// must hold an initialised variable, and a default instance is enough.
        /// </summary>
        bool Projection_GetExtraInfo(GEOPROJECTIONINFO gcProjection, ref GEOPROJECTIONPARAM_GEOLIB geolibInfo);
        /// <summary>
        /// This function is obsolete, use the specialized versions of this method to add
        /// new projections
        /// </summary>        
        [Obsolete("Use specialized methods instead")]
        GEOPROJECTIONINFO Projection_Create(int wProjection, GEOVALUE lpParam);

        /// <summary>
        /// Creates a projection from typed UTM parameters. The struct is passed by value, so the
        /// caller's copy is not changed by the call.
        /// </summary>
        GEOPROJECTIONINFO Projection_Create(int wProjection, GEOPROJECTIONPARAM_UTM utmParam);
        /// <summary>
        /// Creates a projection from GEOLIB parameters. Together with the UTM overload, this
        /// replaces the obsolete form that takes a GEOVALUE.
        /// </summary>
        GEOPROJECTIONINFO Projection_Create(int wProjection, GEOPROJECTIONPARAM_GEOLIB geolibParam);

        /// <summary>
        /// The release call declared for GEOPROJECTIONINFO handles, such as those returned by
        /// Projection_Create.
        /// </summary>
        bool Projection_Destroy(GEOPROJECTIONINFO xgoProjectionInfo);

        /// <summary>
        /// Takes the GEOPROJECTION by ref. The caller's struct is therefore both the input and the
        /// place any result is written, so keep a separate copy if the original values are still
        /// needed afterwards.
        /// </summary>
        bool Projection_Do(GEOPROJECTIONINFO xgoProjectionInfo, ref GEOPROJECTION lpxgoProjection);
  
        /// <summary>
        /// Has the same ref shape as Projection_Do and takes the same handle, so one GEOPROJECTION
        /// variable can be passed through both calls.
        /// </summary>
        bool Projection_Reverse(GEOPROJECTIONINFO xgoProjectionInfo, ref GEOPROJECTION lpxgoProjection);

        /// <summary>
        /// Renders the projection struct as text into an out string. Projection_FromText is the
        /// matching call that parses such text back into a ref struct.
        /// </summary>
        bool Projection_ToText(GEOPROJECTIONINFO xgoProjectionInfo, ref GEOPROJECTION lpxgoProjection, out string lpszText);

        /// <summary>
        /// Parses lpszText into the ref GEOPROJECTION, using the given projection handle as
        /// context.
        /// </summary>
        bool Projection_FromText(GEOPROJECTIONINFO xgoProjectionInfo, ref GEOPROJECTION lpxgoProjection, String lpszText);

		#endregion
		#region Projections available
		/// <summary>
		/// Takes no argument. The point Projection_GetNext continues from can therefore only be
		/// kept by the implementation between calls, so call this method first and do not
		/// interleave two loops over the projections.
		/// </summary>
		int Projection_GetFirst();

		/// <summary>
		/// Has no previous-value parameter, unlike most GetNext calls in this interface. It
		/// continues from the position set up by Projection_GetFirst.
		/// </summary>
		int Projection_GetNext();

		/// <summary>
		/// Takes a projection number of the kind returned by Projection_GetFirst or
		/// Projection_GetNext, and fills the out parameter struct.
		/// </summary>
		bool Projection_GetInfo(int wProjection, out GEOPROJECTIONPARAMS lpProjParams);

		/// <summary>
		/// Recovers the projection number behind a handle. Projection_GetIDFromMap does the same
		/// starting from a map.
		/// </summary>
		bool Projection_GetID(GEOPROJECTIONINFO lpProjection, out int lpwProjID);

		/// <summary>
		/// Gives the projection number of a map without creating a GEOPROJECTIONINFO handle first.
		/// </summary>
		bool Projection_GetIDFromMap(GEOMAP geoMap, out int lpwProjID);
		#endregion
		#endregion
		#region Map Geodetic management
		/// <summary>
		/// Takes a ushort identifier, while Geodetic_GetFirst and Geodetic_GetNext return int. An
		/// enumerated value therefore needs an explicit cast before it is passed here or to
		/// Geodetic_GetInfo.
		/// </summary>
		GEOGEODETICINFO Geodetic_Create(ushort wGeodeticID);

		/// <summary>
		/// The counterpart of Geodetic_Create for a GEOGEODETICINFO handle.
		/// </summary>
		bool Geodetic_Destroy(GEOGEODETICINFO xgoGeodeticInfo);

		/// <summary>
		/// Converts the ref GEOGEODETIC struct, using the geodetic handle as context.
		/// Geodetic_ToWGS84 has the same shape for the opposite direction.
		/// </summary>
		bool Geodetic_FromWGS84(GEOGEODETICINFO xgoGeodetic, ref GEOGEODETIC lpXgoGeodetic);
  
		/// <summary>
		/// The reverse of Geodetic_FromWGS84. It works on the caller's struct by ref, in the same
		/// way.
		/// </summary>
		bool Geodetic_ToWGS84(GEOGEODETICINFO xgoGeodeticInfo, ref GEOGEODETIC lpXgoGeodetic);

        /// <summary>
        /// Like the projection enumeration, it takes no cursor argument. Geodetic_GetNext continues
        /// from state kept between calls, so begin each loop here.
        /// </summary>
        int Geodetic_GetFirst();

		/// <summary>
		/// Continues the enumeration started by Geodetic_GetFirst. It returns int, while the
		/// identifiers taken elsewhere in this region are ushort.
		/// </summary>
		int Geodetic_GetNext();

		/// <summary>
		/// Returns the description of a geodetic system as an out string, looked up by its ushort
		/// identifier.
		/// </summary>
		bool Geodetic_GetInfo(ushort wGeodeticID, out String lpGeodeticParams);

		/// <summary>
		/// Gives the ushort identifier behind a geodetic handle, the same kind of value that
		/// Geodetic_Create takes.
		/// </summary>
		bool Geodetic_GetID(GEOGEODETICINFO xgoGeodeticInfo, out ushort lpwGeodID);
		#endregion
        #region MessageBox utilities
        /// <summary>
        /// The untyped form of SetMessageBoxBehaviour. The overload with MESSAGEBOX_BEHAVIOUR is
        /// chosen when an enum value is passed, and it returns its result in the enum type as well.
        /// </summary>
        ushort SetMessageBoxBehaviour(ushort wNewBehaviour);

        /// <summary>
        /// The enum-typed overload. Passing a MESSAGEBOX_BEHAVIOUR value selects it over the ushort
        /// form.
        /// </summary>
        MESSAGEBOX_BEHAVIOUR SetMessageBoxBehaviour(MESSAGEBOX_BEHAVIOUR wNewBehaviour);
        #endregion
        /// <summary>
        /// Returns the map the application currently treats as current. ActivateMap is the call
        /// that changes which map that is.
        /// </summary>
        GEOMAP GetCurrentMapID();

        /// <summary>
        /// Starts a walk over the open maps. GetNextMap is then given each map in turn as the
        /// previous one.
        /// </summary>
        GEOMAP GetFirstMap();
        /// <summary>
        /// The position comes from previousMap, so any map already obtained can be used to restart
        /// the walk from that point.
        /// </summary>
        GEOMAP GetNextMap(GEOMAP previousMap);

        /// <summary>
        /// Opens a map file and returns its handle. LoadMapExt adds a view name, and CloseMap takes
        /// the handle back.
        /// </summary>
        GEOMAP LoadMap(string szFileName);
  
        /// <summary>
        /// Closes a map handle obtained from LoadMap or LoadMapExt.
        /// </summary>
        bool CloseMap(GEOMAP geoMap);

        /// <summary>
        /// Reloads a map that is already open, given its handle, without going through a file name.
        /// </summary>
        bool ReLoadMap(GEOMAP geoMap);

        /// <summary>
        /// Like LoadMap, but also names a view to open with the map.
        /// </summary>
        GEOMAP LoadMapExt(string szFileName, string szViewName);

        /// <summary>
        /// Loads a set of objects described by an iterator. UnloadObjectsFromMap takes the same
        /// kind of iterator to undo it.
        /// </summary>
        bool LoadObjectsInMap(GEOMAP geoMap, GEOITERATOR xgoIterator);

        /// <summary>
        /// Takes a GEOOBJECTID, while UnloadObjectFromMap takes a GEOOBJECT. GetObjectID and
        /// GetObjectFromID convert between the two.
        /// </summary>
        bool LoadObjectInMap(GEOMAP geoMap, GEOOBJECTID xgoObjectID);

        /// <summary>
        /// The iterator-based counterpart of LoadObjectsInMap.
        /// </summary>
        bool UnloadObjectsFromMap(GEOMAP geoMap, GEOITERATOR xgoIterator);

        /// <summary>
        /// Takes a live GEOOBJECT rather than the GEOOBJECTID used by LoadObjectInMap.
        /// </summary>
        bool UnloadObjectFromMap(GEOMAP geoMap, GEOOBJECT xgoObject);

        /// <summary>
        /// Makes the given map the active one. GetCurrentMapID reads this state back.
        /// </summary>
        bool ActivateMap(GEOMAP geoMap);

        /// <summary>
        /// Compacts a map, given only its handle. The bool result is the only outcome reported.
        /// </summary>
        bool CompactMap(GEOMAP geoMap);

        /// <summary>
        /// Recomputes the extent of a map. UpdateGlobalView, declared next to it, takes the same
        /// map handle.
        /// </summary>
        bool ComputeMapLimits(GEOMAP geoMap);
        /// <summary>
        /// Refreshes the global view of a map. It takes the same single handle as ComputeMapLimits,
        /// which is declared just before it.
        /// </summary>
        bool UpdateGlobalView(GEOMAP geoMap);

        /// <summary>
        /// Reads information from a map file by its path, without a GEOMAP. GetMapInfos fills the
        /// same struct type for a map that is already open.
        /// </summary>
        bool GetMapFileInfos(string szMapFile, out GEOMAP_INFORMATIONS lpMapInfos);
  
        /// <summary>
        /// The open-map form of GetMapFileInfos. Both return GEOMAP_INFORMATIONS through an out
        /// parameter.
        /// </summary>
        bool GetMapInfos (GEOMAP geoMap , out GEOMAP_INFORMATIONS lpMapInfos);

        #region Raster Management
        /// <summary>
        /// Takes the map version by ref, so the caller must initialise a uint before the call even
        /// though the method reports a version back through it.
        /// </summary>
        bool IsValtaVoMap(String szFileName, ref uint lpMapVer);

        /// <summary>
        /// Creates a raster handle from an image file. Raster_Delete is the release call declared
        /// for GEORASTER.
        /// </summary>
        GEORASTER Raster_CreateFromFile(String lpszName);

        /// <summary>
        /// Creates a raster handle from a map object, so it needs both the map and the object.
        /// </summary>
        GEORASTER Raster_CreateFromObject(GEOMAP geoMap, GEOOBJECT xgoObject);

        /// <summary>
        /// The counterpart of Raster_CreateFromFile and Raster_CreateFromObject.
        /// </summary>
        bool Raster_Delete(GEORASTER xgoRaster);

        /// <summary>
        /// Returns an int next to the out name, in the same style as the other name getters here
        /// that report a number alongside their text.
        /// </summary>
        int Raster_GetName (GEORASTER xgoRaster, out String lpName);

        /// <summary>
        /// Copies a source rectangle of the raster, from xgoSrcPoint, into lpDestBuffer at
        /// xgoDestPoint. The buffer is passed by ref, so the callee may replace the array itself.
        /// lDestByte describes the destination format.
        /// </summary>
        bool Raster_GetRectExt(GEORASTER xgoRaster, ref GEOPOINT xgoSrcPoint, int lSrcWidth, int lSrcHeight, ref GEOPOINT xgoDestPoint, int lDestWidth, int lDestHeight, ref byte[] lpDestBuffer, int lDestByte);

        /// <summary>
        /// The colour table comes back as an out Color[], so the callee allocates the array and the
        /// caller gets no say in its length.
        /// </summary>
        bool Raster_GetColorTableExt(GEORASTER xgoRaster, out Color[] lpxgoColors);
        /// <summary>
        /// Draws into a device context passed as an int handle. It takes two ref rectangles, one
        /// for the target area of the device context and one for the image area, so both must be
        /// initialised before the call.
        /// </summary>
        bool Raster_DrawInDC(GEORASTER xgoRaster, int hDC, ref Rectangle lphDCRect, ref Rectangle lpDIBRect);

        /// <summary>
        /// Converts a map point to a raster pixel. The raster and the map are both needed, and
        /// Raster_PixelToMap is the same conversion in the other direction.
        /// </summary>
        bool Raster_MapToPixel(GEORASTER xgoRaster, GEOMAP geoMap, ref GEOPOINT lpxgoPoint, ref Point lpPoint);

        /// <summary>
        /// The inverse of Raster_MapToPixel. Both take their input and their output by ref.
        /// </summary>
        bool Raster_PixelToMap(GEORASTER xgoRaster, GEOMAP geoMap, ref Point lpPoint, ref GEOPOINT lpxgoPoint);

        /// <summary>
        /// Receives a colour count and a single ref Color. bIndex changes how those colours are
        /// read, so the count and the element have to agree.
        /// </summary>
        bool Raster_InitTransparency(GEORASTER xgoRaster, int lNrColors, ref Color lpColors, bool bIndex);

        /// <summary>
        /// Undoes the effect of Raster_InitTransparency on the same raster handle.
        /// </summary>
        bool Raster_ResetTransparency(GEORASTER xgoRaster);
        #endregion
        #region Update / Import
		#region Configurations and connections management
		// configurations
		uint DataExchange_GetLastError();
        /// <summary>
        /// Counts the data exchange configurations of a map. Together with
        /// DataExchange_GetConfigID, this forms a count-and-index walk rather than a first-and-next
        /// one.
        /// </summary>
        uint DataExchange_GetConfigCount(GEOMAP geoMap);
        /// <summary>
        /// Returns the configuration at a given index, in the range given by
        /// DataExchange_GetConfigCount for the same map.
        /// </summary>
        GEODATAEXCHANGECONFIGID DataExchange_GetConfigID(GEOMAP geoMap, uint dwIndex0);
        /// <summary>
        /// Gets the name of a configuration into an out string. The uint result follows the same
        /// convention as the other name getters here.
        /// </summary>
        uint DataExchange_GetConfigName(GEODATAEXCHANGECONFIGID xgoConfigID, out String szConfigName);
        /// <summary>
        /// Removes a configuration by its identifier. Any index obtained before the removal may no
        /// longer match DataExchange_GetConfigID afterwards, so read the count again.
        /// </summary>
        bool DataExchange_DeleteConfig(GEODATAEXCHANGECONFIGID xgoConfigID);
        /// <summary>
        /// Uses one flag to both activate and deactivate a configuration.
        /// DataExchange_IsConfigActive reads the state back.
        /// </summary>
        bool DataExchange_ActivateConfig(GEODATAEXCHANGECONFIGID xgoConfigID, bool bActivate);
        /// <summary>
        /// Reports the state that DataExchange_ActivateConfig sets.
        /// </summary>
        bool DataExchange_IsConfigActive(GEODATAEXCHANGECONFIGID xgoConfigID);
        /// <summary>
        /// Runs a single configuration. DataExchange_ExportConfigs and DataExchange_ImportConfigs
        /// work on XML files of configurations instead.
        /// </summary>
        bool DataExchange_ExecuteConfig(GEODATAEXCHANGECONFIGID xgoConfigID, uint dwFlags);
        /// <summary>
        /// Reads configurations for a map from an XML file, which is the direction opposite to
        /// DataExchange_ExportConfigs.
        /// </summary>
        bool DataExchange_ImportConfigs(GEOMAP geoMap, String szXMLFileName, uint dwFlags);

		// connections
		uint DataExchange_GetConnectCount(GEOMAP geoMap);
        /// <summary>
        /// Index-based access to connections, paired with DataExchange_GetConnectCount in the same
        /// way as the configuration calls.
        /// </summary>
        GEODATAEXCHANGECONNECTID DataExchange_GetConnectID(GEOMAP geoMap, uint dwIndex0);
        /// <summary>
        /// Gets the name of a connection into an out string.
        /// </summary>
        uint DataExchange_GetConnectName(GEODATAEXCHANGECONNECTID xgoConnectID, out String szConfigName);
        /// <summary>
        /// Removes a connection. As with configurations, read the count again before indexing after
        /// a removal.
        /// </summary>
        bool DataExchange_DeleteConnect(GEODATAEXCHANGECONNECTID xgoConnectID);
		#endregion
		#region Users configuration management
		// configuration
        GEODATAEXCHANGECONFIG DataExchangeConfig_Get(GEODATAEXCHANGECONFIGID xgoConfigID);
        /// <summary>
        /// Releases a GEODATAEXCHANGECONFIG obtained from DataExchangeConfig_Get. That object is
        /// separate from the GEODATAEXCHANGECONFIGID it was read from.
        /// </summary>
        void DataExchangeConfig_Destroy(GEODATAEXCHANGECONFIG xgoConfig);
        /// <summary>
        /// Stores the changes made to a configuration object, for instance through
        /// DataExchangeConfig_SetProperty. Call it before DataExchangeConfig_Destroy, because after
        /// that the handle is gone.
        /// </summary>
        bool DataExchangeConfig_Save(GEODATAEXCHANGECONFIG xgoConfig);

        // connection
        GEODATAEXCHANGECONNECT DataExchangeConnect_Get(GEODATAEXCHANGECONNECTID xgoConnectID);
        /// <summary>
        /// Releases a connection object obtained from DataExchangeConnect_Get.
        /// </summary>
        void DataExchangeConnect_Destroy(GEODATAEXCHANGECONNECT xgoConfig);
        /// <summary>
        /// Stores a connection object. Like the configuration form, it has to come before the
        /// Destroy call for the same handle.
        /// </summary>
        bool DataExchangeConnect_Save(GEODATAEXCHANGECONNECT xgoConnect);
		#endregion
        #region Topographical update
		/// <summary>
		/// since v10, this is just a modified text import, lpszConfigName being the path
		/// of an xml file of type DATABASEUPDATE
		/// </summary>
		bool UpdateFile(GEOMAP geoMap, string szImportFile, ushort wFormat, string szConfigName);

		/// <summary>
		/// Takes the field separator as a single char and identifies the target by type, subtype,
		/// field id and key column, all as plain numbers.
		/// </summary>
		bool UpdateTextFile(GEOMAP geoMap, string szImportFile, int lFlags, char szFieldSep, uint wType, uint wSubType, int xgoFieldID, int lKeyCol);
        
        /// <summary>
        /// This function has no effect
        /// </summary>
        [Obsolete("Use the DataExchange_... methods instead")]
        bool UpdateObjectFromDB(GEOMAP geoMap, String szTextKey, int lFlags);
		#endregion
        #region External Database Bidirectional Interface
        #region DB_UpdateObject
        /// <summary>
        /// This function has no effect and will be removed from future versions
        /// </summary>
        [Obsolete("Use the DataExchange_... methods instead")]
        bool DB_UpdateObject(GEOMAP geoMap, String szTextKey, int lFlags);
        #endregion
        #region DB_Update and DB_ExecConfig
        /// <summary>
        /// This function has no effect and will be removed from future versions
        /// </summary>
        [Obsolete("Use the DataExchange_... methods instead")]
        int DB_Update(GEOMAP geoMap, String lpConfigName, String lpTableName, String lpKeyValue, int lObjectID, int lActionKind);

        /// <summary>
        /// Marked obsolete, so any call to it produces a compiler warning that points to the
        /// DataExchange_ members.
        /// </summary>
        [Obsolete("Use the DataExchange_... methods instead")]
        int DB_ExecConfig(GEOMAP geoMap, int lSource, String lpConfigName);
        #endregion
        #region DB_ExecQuery and DB_ExecQueryText
        /// <summary>
        /// Not marked obsolete, unlike its text-parameter sibling DB_ExecQueryText. It returns a
        /// GEOLIST.
        /// </summary>
        GEOLIST DB_ExecQuery(GEOMAP geoMap, int lSource, String lpQueryName);

        /// <summary>
        /// Obsolete. It takes a parameter count next to a single string, which carries all the
        /// parameters.
        /// </summary>
        [Obsolete("Use the DataExchange_... methods instead")]
        GEOLIST DB_ExecQueryText(GEOMAP geoMap, int lSource, String lpQueryName, int lNbParams, String lpParameters);

        /// <summary>
        /// Obsolete. It takes a key count and returns the keys through a single out string.
        /// </summary>
        [Obsolete("Use the DataExchange_... methods instead")]
        GEOLIST DB_TransferToXgoList(GEOMAP geoMap, int lNbKeys, out String lpKeys);
        #endregion
        #region DB_BeginUpdate and DB_EndUpdate
        /// <summary>
        /// Obsolete. It takes no arguments and is declared as the opening half of a pair with
        /// DB_EndUpdate.
        /// </summary>
        [Obsolete("Use the DataExchange_... methods instead")]
        bool DB_BeginUpdate();

        /// <summary>
        /// Obsolete counterpart of DB_BeginUpdate.
        /// </summary>
        [Obsolete("Use the DataExchange_... methods instead")]
        bool DB_EndUpdate();
        #endregion
        #region DB_ExecuteConfig and DB_ExecuteQuery
        /// <summary>
        /// Obsolete. Parameter names and values are each passed as one string, together with a
        /// count.
        /// </summary>
        [Obsolete("Use the DataExchange_... methods instead")]
        int DB_ExecuteConfig(GEOMAP geoMap, int lSource, String lpConfigName, int lNrParams, String lpParamNames, String lpParamValues);

        /// <summary>
        /// The query form of DB_ExecuteConfig, with the same count, names and values arguments. It
        /// is not marked obsolete and returns a GEOLIST.
        /// </summary>
        GEOLIST DB_ExecuteQuery(GEOMAP geoMap, int lSource, String lpQueryName, int lNrParams, String lpParamNames, String lpParamValues);
        #endregion
        #endregion
        #region File Import / Export
        #region Import / Export with/without custom field sets
		/// <summary>
		/// Imports a file in a given format with no field set. ImportFileExt adds the field set and
		/// text options.
		/// </summary>
		bool ImportFile(GEOMAP geoMap, string szImportFile, ushort wFormat);
        /// <summary>
        /// Exports in a given format. The range is a ushort, while ExportObjectsExt uses an
        /// iterator kind and id pair instead.
        /// </summary>
        bool ExportObjects(GEOMAP geoMap, string szExportFile, ushort wFormat, ushort wRange);
        /// <summary>
        /// Takes the text options by ref, so an initialised GEOTEXTOPTIONS is needed even when the
        /// format is not a text format.
        /// </summary>
        bool ImportFileExt(GEOMAP geoMap, string szImportFile, ushort wFormat, string szImportFieldSet, ref GEOTEXTOPTIONS lpxgoTextOptions);
        /// <summary>
        /// wIteratorKind and lIteratorID form the same kind-and-id pair that Iterator_Create takes,
        /// to choose which objects are exported.
        /// </summary>
        bool ExportObjectsExt(GEOMAP geoMap, string szExportFile, ushort wFormat, string szExportFieldSet, ushort wIteratorKind, int lIteratorID, ref GEOTEXTOPTIONS lpxgoTextOptions);

        #region XML Import/Export
        /// <summary>
        /// Exports the whole map to a path, driven by a ref GEOXMLEXPORT struct.
        /// </summary>
        bool XML_ExportAll( GEOMAP geoMap, string szOutputPath, ref GEOXMLEXPORT lpxgoXMLExport);
        /// <summary>
        /// Exports only the database structure. The two trailing int parameters are named reserved.
        /// </summary>
        bool XML_ExportDbStructure ( GEOMAP geoMap, string szOutputPath, ref GEOXMLEXPORT lpxgoXMLExport, int lReserved, int lReserved2 );
		/// <summary>
		/// Imports XML into a map. The ref struct and the reserved ints follow the same shape as
		/// the export calls.
		/// </summary>
		bool XML_Import( GEOMAP geoMap, string szInput, ref GEOXMLIMPORT lpxgoXMLImport, int lReserved, int lReserved2 );
		#endregion
		#endregion
        #region Import field sets managemengt
		/// <summary>
		/// The sized overload. It returns the first import field set name through an out string and
		/// also takes a length.
		/// </summary>
		bool ImportFieldSets_GetFirst(GEOMAP geoMap, out string szImportSet, int lSize);
		/// <summary>
		/// The unsized overload of the same enumeration start.
		/// </summary>
		bool ImportFieldSets_GetFirst(GEOMAP geoMap, out string szImportSet);
        /// <summary>
        /// The ref string is both the previous name going in and the next name coming out, so keep
        /// a copy if the previous value is still needed. This sized form returns an int.
        /// </summary>
        int ImportFieldSets_GetNext(GEOMAP geoMap, ref string szImportSet, int lSize);
        /// <summary>
        /// The unsized form returns bool, which ends a while loop over the field sets directly.
        /// </summary>
        bool ImportFieldSets_GetNext(GEOMAP geoMap, ref string szImportSet);
		/// <summary>
		/// Marks one field node of a field set as imported or not imported.
		/// ImportFieldSets_IsImported reads the flag back.
		/// </summary>
		bool ImportFieldSets_SetImported(GEOMAP geoMap, string szImportSet, GEOTSTFNODE lpxgoTSTFNode, bool bImported);
		/// <summary>
		/// Reads the flag set by ImportFieldSets_SetImported for one node.
		/// </summary>
		bool ImportFieldSets_IsImported(GEOMAP geoMap, string szImportSet, GEOTSTFNODE lpxgoTSTFNode);

		/// <summary>
		/// Copies the moved node next to the insert node. bInsertAfter chooses which side it goes
		/// on.
		/// </summary>
		bool ImportFieldSets_CopyField(GEOMAP geoMap, string szImportSet, GEOTSTFNODE lpxgoTSTFMovedNode, GEOTSTFNODE lpxgoTSTFInsertNode, bool bInsertAfter);
        /// <summary>
        /// Removes one field node from the named import set.
        /// </summary>
        bool ImportFieldSets_RemoveField(GEOMAP geoMap, string szImportSet, GEOTSTFNODE lpxgoTSTFRemoveNode);
		/// <summary>
		/// Creates a new import set from a model set, named by string.
		/// </summary>
		bool ImportFieldSets_Create(GEOMAP geoMap, string szNewImportSet, string szModel);
        /// <summary>
        /// Deletes an import set by name. ImportFieldSets_Exists can check for the name before or
        /// after the call.
        /// </summary>
        bool ImportFieldSets_Delete(GEOMAP geoMap, string szImportSet);
		/// <summary>
		/// Checks whether an import set name exists in the map.
		/// </summary>
		bool ImportFieldSets_Exists(GEOMAP geoMap, string szImportSet);

		#endregion
        #region Export field sets managemengt
		/// <summary>
		/// Mirrors ImportFieldSets_GetFirst for export sets, in its sized form.
		/// </summary>
		bool ExportFieldSets_GetFirst(GEOMAP geoMap, out string szExportSet, int lSize);
		/// <summary>
		/// The unsized start of the export set enumeration.
		/// </summary>
		bool ExportFieldSets_GetFirst(GEOMAP geoMap, out string szExportSet);
        /// <summary>
        /// Like its import twin, the ref string carries the previous name in and the next name out.
        /// </summary>
        int ExportFieldSets_GetNext(GEOMAP geoMap, ref string szExportSet, int lSize);
        /// <summary>
        /// Returns bool so that it can end the enumeration loop directly.
        /// </summary>
        bool ExportFieldSets_GetNext(GEOMAP geoMap, ref string szExportSet);
		/// <summary>
		/// Export counterpart of ImportFieldSets_SetImported.
		/// </summary>
		bool ExportFieldSets_SetExported(GEOMAP geoMap, string szExportSet, GEOTSTFNODE lpxgoTSTFNode, bool bExported);
		/// <summary>
		/// Reads the exported flag of one node.
		/// </summary>
		bool ExportFieldSets_IsExported(GEOMAP geoMap, string szExportSet, GEOTSTFNODE lpxgoTSTFNode);
		/// <summary>
		/// Copies a node before or after another, as chosen by bInsertAfter.
		/// </summary>
		bool ExportFieldSets_CopyField(GEOMAP geoMap, string szExportSet, GEOTSTFNODE lpxgoTSTFMovedNode, GEOTSTFNODE lpxgoTSTFInsertNode, bool bInsertAfter);
        /// <summary>
        /// Removes one node from the export set.
        /// </summary>
        bool ExportFieldSets_RemoveField(GEOMAP geoMap, string szExportSet, GEOTSTFNODE lpxgoTSTFRemoveNode);
		/// <summary>
		/// Creates an export set from a model set.
		/// </summary>
		bool ExportFieldSets_Create(GEOMAP geoMap, string szNewExportSet, string szModel);
        /// <summary>
        /// Deletes an export set by name.
        /// </summary>
        bool ExportFieldSets_Delete(GEOMAP geoMap, string szExportSet);
		/// <summary>
		/// Checks whether an export set name exists.
		/// </summary>
		bool ExportFieldSets_Exists(GEOMAP geoMap, string szExportSet);
		#endregion
        #endregion
        #endregion
		#region Retrieve map information

		/// <summary>
		/// Returns the name of the map as an out string, alongside a bool result.
		/// </summary>
		bool GetMapName (GEOMAP geoMap, out string szMapName);

		/// <summary>
		/// Returns the file path of the map, as distinct from its name.
		/// </summary>
		bool GetMapFileName (GEOMAP geoMap, out string szMapFileName);

		bool IsMapMacCompatible (GEOMAP geoMap);
		
		/// <summary>
		/// Fills the out rectangle with the bounds of the map. ComputeMapLimits, declared above,
		/// recomputes those bounds.
		/// </summary>
		bool GetMapRect (GEOMAP geoMap, out GEORECT lpxgoRect);

		int GetMapColorPalette (GEOMAP geoMap);

		#endregion
        #region General utilities
        /// <summary>
        /// Sends a message to another add-on, addressed by its name. GetMessageDefaultReturn gives
        /// a default int for a message number of the same ushort type.
        /// </summary>
        int SendAddonMessage(string szAddOnName, ushort wMsg, int lParam);

		/// <summary>
		/// Takes the same ushort message number that SendAddonMessage sends.
		/// </summary>
		int GetMessageDefaultReturn (ushort wMsg);

		int GetVersion();

		/// <summary>
		/// Returns a printer device context as an int. IsPrinterDC tests any int handle of that
		/// kind.
		/// </summary>
		int GetPrinterDC();

		bool IsPrinterDC(int hDC);

		/// <summary>
		/// Takes the size by ref and the point by value, so only the size can be written back to
		/// the caller.
		/// </summary>
		bool ScrollOffScreen (GEOMAP geoMap,ref Size lpSize, GEOPOINT xgoPoint);

		/// <summary>
		/// Parses text into the uint held by ref. Note the asymmetry with DistToString, which takes
		/// a signed int distance.
		/// </summary>
		void StringToDist (GEOMAP geoMap, String szText, ref uint lplDist, uint wTransform);

		/// <summary>
		/// Formats an int distance into an out string. wTransform is the same selector that
		/// StringToDist takes.
		/// </summary>
		void DistToString (GEOMAP geoMap, int lDist, out string szText, uint wTransform);

		/// <summary>
		/// Converts between real and internal distances, both held by ref doubles. DistToDouble
		/// lists the same two values in the opposite order.
		/// </summary>
		void DoubleToDist (GEOMAP geoMap, ref double lpfRealDist, ref double lpfInternalDist, uint wTransform);
 
		/// <summary>
		/// Swaps the parameter roles of DoubleToDist: the internal value comes first and the real
		/// value second.
		/// </summary>
		void DistToDouble (GEOMAP geoMap, ref double lpfInternalDist, ref double lpfRealDist, uint wTransform);
		#endregion
        #region Palette functions
        /// <summary>
        /// Shows a palette by number. HidePalette takes the same map and number.
        /// </summary>
        uint ShowPalette(GEOMAP geoMap, uint wPaletteNr);

        /// <summary>
        /// Hides a palette by number. Like ShowPalette, it returns a uint.
        /// </summary>
        uint HidePalette(GEOMAP geoMap, uint wPaletteNr);
        #endregion
		#region Synchronous message
		/// <summary>
		/// Displays a message for a map as a box. DisplayMessage is the other display form, and
		/// EnableMessage switches message kinds on or off.
		/// </summary>
		void DisplayMessageInBox (GEOMAP geoMap, String szMessage);

		void DisplayMessage (GEOMAP geoMap, String szMessage);

		/// <summary>
		/// Enables or disables one kind of message for a map, selected by an int.
		/// </summary>
		void EnableMessage (GEOMAP geoMap, int lMessageKind, bool bEnable);

		/// <summary>
		/// Flashes an arrow at a map point the given number of times.
		/// </summary>
		void FlashArrow (GEOMAP geoMap, GEOPOINT xgoPoint, ushort wNrTimes);
		#endregion
        #region Coordinates conversion
        /// <summary>
        /// The screen point is passed by value and the map point by ref. The caller supplies an
        /// initialised GEOPOINT to receive the result.
        /// </summary>
        void ScreenToMap(GEOMAP geoMap, Point Point, ref GEOPOINT lpXgoPoint);

		/// <summary>
		/// Works with real-valued screen coordinates, which is the variant of ScreenToMap for
		/// fractional positions. Both structs are passed by ref.
		/// </summary>
		void ScreenToMapReal (GEOMAP geoMap, ref GEOREALPOINT lpxgoRealPoint, ref GEOPOINT lpXgoPoint);
		
		/// <summary>
		/// The inverse of ScreenToMap. Both points are passed by ref here.
		/// </summary>
		void MapToScreen (GEOMAP geoMap, ref GEOPOINT lpXgoPoint, ref Point lpPoint);

		/// <summary>
		/// The real-valued inverse of ScreenToMapReal.
		/// </summary>
		void MapToScreenReal (GEOMAP geoMap, ref GEOPOINT lpxgoPoint, ref GEOREALPOINT lpxgoRealPoint);
		
		/// <summary>
		/// Converts a whole rectangle from screen to map. MapToScreenRect goes back the other way.
		/// </summary>
		void ScreenToMapRect (GEOMAP geoMap, ref Rectangle lpRect, ref GEORECT lpXgoRect);
		
		/// <summary>
		/// Rectangle form of MapToScreen. Both rectangles are passed by ref.
		/// </summary>
		void MapToScreenRect (GEOMAP geoMap, ref GEORECT lpXgoRect, ref Rectangle lpRect);

		/// <summary>
		/// Reports the screen width and height through two out uints.
		/// </summary>
		bool GetScreenSizes (out uint lpWidth, out uint lpHeight);
        #endregion
		#region Z Information
		/// <summary>
		/// Fills an out GEOZINFO for the map.
		/// </summary>
		void GetZInfo(GEOMAP geoMap, out GEOZINFO lpxgoZInfo);

        /// <summary>
        /// Mark here for an error:
        /// the lpxgoOrgPoint here should be a GEORealPoint. Since the corresponding
        /// entry point is in native code and there is no way to know what structures
        /// are inside, we cannot do the transition for the moment
        /// </summary>
        /// <param name="geoMap"></param>
        /// <param name="lpxgoOrgPoint"></param>
        /// <param name="lDistance"></param>
        /// <param name="lFlags"></param>
        /// <returns></returns>
        GEOOBJECT FindPoint(GEOMAP geoMap, ref GEOPOINT lpxgoOrgPoint, int lDistance, int lFlags);

        /// <summary>
        /// Mark here for an error: 
        /// the lpxgoOrgPoint3D here should be a GEORealPoint3D. Since the corresponding
        /// entry point is in native code, we cannot do the transition. 
        /// </summary>
        GEOOBJECT FindPoint3D(GEOMAP geoMap, ref GEOPOINT3D lpxgoOrgPoint3D, int lDistance, int lFlags);
		#endregion
        #region Geometric operations
        /// <summary>
        /// Both rectangles are passed by ref but only read as geometry, so a caller can hand in the
        /// same variable twice.
        /// </summary>
        bool RectInRect(ref GEORECT lpxgoRect1, ref GEORECT lpxgoRect2);

        /// <summary>
        /// Same shape as RectInRect. It tests for overlap rather than containment.
        /// </summary>
        bool RectIntersectRect(ref GEORECT lpxgoRect1, ref GEORECT lpxgoRect2);

        /// <summary>
        /// Tests one point against one rectangle, both passed by ref.
        /// </summary>
        bool PtInRect(ref GEOPOINT lpxgoPoint, ref GEORECT lpxgoRect);
 
        /// <summary>
        /// The fifth ref point receives the intersection of segment 1–2 and segment 3–4.
        /// </summary>
        bool SegmentIntersectSegment(ref GEOPOINT lpxgoPoint1, ref GEOPOINT lpxgoPoint2, ref GEOPOINT lpxgoPoint3, ref GEOPOINT lpxgoPoint4, ref GEOPOINT lpxgoIntersection);

        /// <summary>
        /// Checks for holes in an object. NumberOfHolesInObject returns the count for the same map
        /// and object.
        /// </summary>
        bool IsHoleInObject(GEOMAP geoMap, GEOOBJECT xgoObject);

        /// <summary>
        /// Returns the number of holes as a ushort.
        /// </summary>
        ushort NumberOfHolesInObject(GEOMAP geoMap, GEOOBJECT xgoObject);
        #endregion
        #region Topologic operations
		#region Topologic boolean operations on two objects
		/// <summary>
		/// Builds the union of two polygons as a GEOLIST. wType and wSubType name the type and
		/// subtype the result is created under.
		/// </summary>
		GEOLIST Topo_PolygonUnion(GEOMAP geoMap, uint wType, uint wSubType, GEOOBJECT xgoObject1, GEOOBJECT xgoObject2);

		/// <summary>
		/// Same arguments as Topo_PolygonUnion, but it builds the intersection.
		/// </summary>
		GEOLIST Topo_PolygonIntersection(GEOMAP geoMap, uint wType, uint wSubType, GEOOBJECT xgoObject1, GEOOBJECT xgoObject2);

		/// <summary>
		/// The difference depends on the order of the arguments: xgoObject1 comes first and
		/// xgoObject2 second.
		/// </summary>
		GEOLIST Topo_PolygonDifference(GEOMAP geoMap, uint wType, uint wSubType, GEOOBJECT xgoObject1, GEOOBJECT xgoObject2);
        #endregion
        #region Topologic boolean operations on multiple objects
        /// <summary>
        /// The list form of the union, taking a GEOLIST of polygons instead of two objects.
        /// </summary>
        GEOLIST Topo_PolygonListUnion(GEOMAP geoMap, uint wType, uint wSubType, GEOLIST xgoList);

        /// <summary>
        /// List form of the intersection.
        /// </summary>
        GEOLIST Topo_PolygonListIntersection(GEOMAP geoMap, uint wType, uint wSubType, GEOLIST xgoList);
        #endregion
        #region Cutting operations
        /// <summary>
        /// Cuts the objects of a list by an object. bDissoc and bDeleteOrg are flags passed
        /// alongside a message string.
        /// </summary>
        GEOLIST Topo_PolyListCutting(GEOMAP geoMap, GEOLIST xgoList, GEOOBJECT xgoObject, String lpszMessage, bool bDissoc, bool bDeleteOrg);

		/// <summary>
		/// Cuts a polygon by a line into a new GEOLIST of the given type and subtype.
		/// </summary>
		GEOLIST Topo_CutPolygonByLine(GEOMAP geoMap, uint wType, uint wSubType, GEOOBJECT xgoPolygon, GEOOBJECT xgoLine);

		/// <summary>
		/// An error getter for the Topo_ calls, separate from DataExchange_GetLastError.
		/// </summary>
		int Topo_GetLastError();

		/// <summary>
		/// Reduces the number of points of an object in place, with a ushort tolerance.
		/// </summary>
		bool Topo_ReduceNumberOfPoints(GEOMAP geoMap, GEOOBJECT xgoObject, ushort wTolerance);

		/// <summary>
		/// Writes the centroid into the ref point, so the caller needs an initialised GEOPOINT.
		/// </summary>
		bool Topo_GetPolygonCentroid(GEOMAP geoMap, GEOOBJECT xgoObject, ref GEOPOINT lpxgoCentroid);

        /// <summary>
        /// Intersects two layers, each given as a list and a kind. The results go into the
        /// caller-supplied xgoResList.
        /// </summary>
        int Topo_IntersectLayers(GEOMAP geoMap,
            GEOLIST FirstLayer, ushort wFirstLayerKind, GEOLIST SecondLayer, ushort SecondLayerKind, String lpszConfigName, GEOLIST xgoResList, int lFlags);
        #endregion
        #region Buffering and related operations
        /// <summary>
        /// Creates buffers of size fSize around each object in the list, under the given type and
        /// subtype.
        /// </summary>
        GEOLIST Topo_CreateBuffers(GEOMAP geoMap, uint wType, uint wSubType, GEOLIST xgoInList, double fSize);

        /// <summary>
        /// Simplifies the objects reached by an iterator that pass a filter, using a distance and a
        /// reduce mode.
        /// </summary>
        bool Topo_SimplifyGeometries(GEOMAP geoMap, GEOITERATOR xgoIterator, GEOFILTER xgoFilter, int lDist, ushort wReduceMode);

        /// <summary>
        /// Like ExportObjectsExt, it selects objects by iterator kind and id. The result list and
        /// the tolerance are both passed by ref.
        /// </summary>
        bool Topo_CreateIntersections(GEOMAP geoMap, ushort wIteratorKind, int lIteratorID, uint wType, uint wSubType, 
            ref GEOLIST lpxgoResultList, int lFlags, ref GEOUNIT lpxgoTolValue);

		/// <summary>
		/// Starts an enumeration of GEOLINTINFOID values for a map. GetNextLIntInfo is given the
		/// previous value.
		/// </summary>
		GEOLINTINFOID GetFirstLIntInfo(GEOMAP geoMap);

		/// <summary>
		/// Continues the enumeration from the previous identifier.
		/// </summary>
		GEOLINTINFOID GetNextLIntInfo(GEOMAP geoMap, GEOLINTINFOID liiID);

		/// <summary>
		/// Gets the name of one GEOLINTINFOID.
		/// </summary>
		bool GetLIntInfoName(GEOMAP geoMap, GEOLINTINFOID liiID, out string lpszName);
        #endregion
        #region Union based on attribute fields
        /// <summary>
        /// Runs the union described by a union info identifier. Such an identifier comes from
        /// Topo_GetFirstUnionInfo or Topo_GetNextUnionInfo.
        /// </summary>
        GEOLIST Topo_ObjectListUnion(GEOMAP geoMap, GEOLUNIINFOID lid);

        /// <summary>
        /// Starts the enumeration of union info identifiers for a map.
        /// </summary>
        GEOLUNIINFOID Topo_GetFirstUnionInfo(GEOMAP geoMap);

        /// <summary>
        /// Continues from lPrevUnionID.
        /// </summary>
        GEOLUNIINFOID Topo_GetNextUnionInfo(GEOMAP geoMap, GEOLUNIINFOID lPrevUnionID);

        /// <summary>
        /// Gets the name of one union info.
        /// </summary>
        bool Topo_UIGetName(GEOMAP geoMap, GEOLUNIINFOID lUnionID, out string lpszName);

        /// <summary>
        /// Returns an int list identifier for a union info.
        /// </summary>
        int Topo_UIGetList(GEOMAP geoMap, GEOLUNIINFOID lUnionID);

        /// <summary>
        /// Returns a ushort type and subtype through out parameters. Topo_UIGetTypeSubType has the
        /// same shape.
        /// </summary>
        bool Topo_UIGetFilter(GEOMAP geoMap, GEOLUNIINFOID lUnionID, out ushort lpwType, out ushort lpwSubType);

        /// <summary>
        /// The second type and subtype getter, with the same out pair as Topo_UIGetFilter.
        /// </summary>
        bool Topo_UIGetTypeSubType(GEOMAP geoMap, GEOLUNIINFOID lUnionID, out ushort lpwType, out ushort lpwSubType);
        
        /// <summary>
        /// Returns the field id that belongs to a union info.
        /// </summary>
        int Topo_UIGetFieldID(GEOMAP geoMap, GEOLUNIINFOID lUnionID);
        #endregion
        #region Flood Fill
        /// <summary>
        /// Starts a flood-fill session over a rectangle with a filter. FloodFill_Do works within
        /// that session and FloodFill_End closes it.
        /// </summary>
        GEOFLOODFILL FloodFill_Start(GEOMAP geoMap, ref GEORECT lpxgoRect, GEOFILTER xgoFilter);

        /// <summary>
        /// Runs within a session from FloodFill_Start. The seed point is passed by ref, and the
        /// method returns the object it created.
        /// </summary>
        GEOOBJECT FloodFill_Do(GEOFLOODFILL xgoFloodFill, ref GEOPOINT lpxgoPoint, uint wType, uint wSubType, int lFlags);

        /// <summary>
        /// Ends a session begun with FloodFill_Start. After this, do not pass the handle to
        /// FloodFill_Do.
        /// </summary>
        void FloodFill_End(GEOFLOODFILL xgoFloodFill);

        /// <summary>
        /// A one-shot form that takes the map, rectangle and point directly, with no session handle
        /// to start or end.
        /// </summary>
        GEOOBJECT FloodFill_Create(GEOMAP geoMap, ref  GEORECT lpxgoRect, ref  GEOPOINT lpxgoPoint, uint wType, uint wSubType, int lFlags);
        #endregion
        #endregion
        #region Mouse management
        /// <summary>
        /// Sets a mouse mode by id, with an int parameter. GetMouseMode reads the current mode
        /// back.
        /// </summary>
        bool SetMouseMode(int lModeID, int lParam);

        int GetMouseMode();
        #endregion
        #region Menu management
        /// <summary>
        /// Obsolete in favour of adding menus through the add-on class. Each use produces a
        /// compiler warning.
        /// </summary>
        [Obsolete("Add menus through the TalteVel.defAddon class")]
        uint InsertAddonMenu (int hXgoInst, string szMenuText, uint wInsertPos, uint wMenuItem, int lFlags);

        /// <summary>
        /// Deletes a menu item by the uint item number that the insert calls return.
        /// </summary>
        bool Menu_DeleteItem(uint wMenuItem);

        /// <summary>
        /// Invokes a menu item without a parent window.
        /// </summary>
        bool Menu_Call(uint wMenuItem);
        /// <summary>
        /// The same call, with an explicit parent window passed as an IntPtr.
        /// </summary>
        bool Menu_Call(uint wMenuItem, IntPtr hWndParent);

        /// <summary>
        /// Obsolete. It takes an int window handle and a ref accelerator struct.
        /// </summary>
        [Obsolete("Add menus through the TalteVel.defAddon class")]
        uint Menu_InsertItemExt(int hXgoInst, int hWnd, string szMenuText, uint dwReserved, uint wInsertPos, uint wMenuItem, int lFlags, ref GEOACCEL lpAccel);

        /// <summary>
        /// Shows or hides a menu item. The first uint parameter is named reserved.
        /// </summary>
        bool Menu_ShowItem(uint dwReserved, uint wMenuItem, bool bShow);

        /// <summary>
        /// Resolves menu text to an item id.
        /// </summary>
        uint Menu_GetItemID(uint dwReserved, string szText);

        /// <summary>
        /// Refreshes the menus with no arguments.
        /// </summary>
        void Menu_Refresh();

        void Menu_SetCurrent(int lMenu);

        int Menu_GetCurrent();

        #region Menu items enumeration and parsing
        /// <summary>
        /// Starts walking the menu tree at its first item. MenuItem_GetNextSibling moves along one
        /// level and MenuItem_GetFirstChild goes down one level.
        /// </summary>
        GEOMENUITEM MenuItem_GetFirst(uint dwFlags);

        /// <summary>
        /// Moves to the next item at the same level. Use MenuItem_GetFirstChild to descend.
        /// </summary>
        GEOMENUITEM MenuItem_GetNextSibling(GEOMENUITEM xgoPrevMenuItem, uint dwFlags);

        /// <summary>
        /// Descends to the first child of an item. A full walk of the menu tree combines this
        /// method with MenuItem_GetNextSibling.
        /// </summary>
        GEOMENUITEM MenuItem_GetFirstChild(GEOMENUITEM xgoParentMenuItem, uint dwFlags);

        /// <summary>
        /// Fills an out GEOMENUITEMINFOS for one item. The same struct type is the search key for
        /// MenuItem_Find.
        /// </summary>
        bool MenuItem_GetInfos(GEOMENUITEM xgoParentMenuItem, out GEOMENUITEMINFOS pMenuItemInfos, uint dwFlags);

        /// <summary>
        /// Searches from xgoFromMenu for an item matching the ref info struct.
        /// </summary>
        GEOMENUITEM MenuItem_Find(ref GEOMENUITEMINFOS pxgoMenuInfos, GEOMENUITEM xgoFromMenu);
        #endregion
        #endregion
        #region Scale and unit utilities
        /// <summary>
        /// Returns the precision of a map as an int.
        /// </summary>
        int GetPrecision(GEOMAP geoMap);

        int GetUnit(GEOMAP geoMap);
     
        /// <summary>
        /// Starts the enumeration of linear units and returns the first unit's information through
        /// the out parameter.
        /// </summary>
        int GetFirstUnit(out GEOUNITINFO lpxgoUnitInfo);
  
        /// <summary>
        /// Takes the previous unit id and returns the next id, with its information filled into the
        /// out parameter.
        /// </summary>
        int GetNextUnit( out GEOUNITINFO lpxgoUnitInfo, int lPrevUnit );

        /// <summary>
        /// Parses unit text into a ushort. Note that the enumeration calls work with int ids.
        /// </summary>
        ushort GetUnitFromText(String szUnit);

        /// <summary>
        /// Looks up the information for one unit id.
        /// </summary>
        bool GetUnitInfo(int lUnit, out GEOUNITINFO lpxgoUnitInfo );

        /// <summary>
        /// Square units use the same first, next, from-text and info pattern as linear units.
        /// </summary>
        int GetFirstSquareUnit( out GEOUNITINFO lpxgoUnitInfo );
  
        int GetNextSquareUnit(out GEOUNITINFO lpxgoUnitInfo, int lPrevUnit );

        ushort GetSquareUnitFromText(String szUnit);

        bool GetSquareUnitInfo(int lUnit, out GEOUNITINFO lpxgoUnitInfo );

        /// <summary>
        /// Angle units follow the same enumeration pattern.
        /// </summary>
        int GetFirstAngleUnit(out GEOUNITINFO lpxgoUnitInfo);
   
        int GetNextAngleUnit(out GEOUNITINFO lpxgoUnitInfo, int lPrevUnit);
    
        ushort GetAngleUnitFromText(String szUnit);

        bool GetAngleUnitInfo(int lUnit, out GEOUNITINFO lpxgoUnit);

        /// <summary>
        /// Print units follow the same enumeration pattern.
        /// </summary>
        int GetFirstPrintUnit(out GEOUNITINFO lpxgoUnitInfo);

        int GetNextPrintUnit(out GEOUNITINFO lpxgoUnitInfo, int lPrevUnit);

        ushort GetPrintUnitFromText(String szUnit);
        
        bool GetPrintUnitInfo(int lUnit, out GEOUNITINFO lpxgoUnitInfo);
        #endregion
        #region Scale management
        /// <summary>
        /// Sets a scale value. SetScaleExt works through a logical scale and its value instead.
        /// </summary>
        uint SetScale(GEOMAP geoMap, double fScaleValue);

        /// <summary>
        /// bRefresh here is a bool. ChangeLogicalScale takes a uint with the same name.
        /// </summary>
        int SetScaleExt(GEOMAP geoMap, uint wLogScale, int lNewValue, bool bRefresh);
    
       /// <summary>
       /// Reads the scale into an out double.
       /// </summary>
       void GetScale(GEOMAP geoMap, out double lpfScaleValue); 

        /// <summary>
        /// Returns the current logical scale number.
        /// </summary>
        uint GetLogicalScale(GEOMAP geoMap);

        /// <summary>
        /// Switches the logical scale. Its refresh argument is a uint, unlike SetScaleExt's bool.
        /// </summary>
        uint ChangeLogicalScale(GEOMAP geoMap, uint wLogScale, uint bRefresh);
      
        /// <summary>
        /// Sets the value of the current logical scale.
        /// </summary>
        int SetCurrentLogicalScaleValue(GEOMAP geoMap, int lNewValue);
       
        /// <summary>
        /// Gets the value of any logical scale by its number.
        /// </summary>
        double GetLogicalScaleValue(GEOMAP geoMap, uint wLogScale);
       
        /// <summary>
        /// Computes the scale that fits a rectangle into the ref double. The caller supplies an
        /// initialised double.
        /// </summary>
        void ComputeScaleFromRect(GEOMAP geoMap, ref GEORECT lpXgoRect, ref double lpfScaleValue);

        /// <summary>
        /// Computes a scale from a map rectangle, a window rectangle and a target device context,
        /// and returns it as a double rather than through ref.
        /// </summary>
        double ComputeScaleFromRectExt( GEOMAP  geoMap, ref GEORECT lpxgoRect, ref Rectangle lprcWinRect, int hDCDestination);
        #endregion
        #region Map management
        /// <summary>
        /// Checks a map file by its path and fills a ref summary. szCheckFilePath is where the
        /// check writes to.
        /// </summary>
        bool Map_Check(String szMapPath, bool bVerbose, ref GEOCHECKSUMMARY pxgoCheck, String szCheckFilePath, int lFlags);

        /// <summary>
        /// Checks a map file by its path, without opening it.
        /// </summary>
        bool Map_HasCrashStatus( String szFileName);

        /// <summary>
        /// Saves a copy of a map, selecting the objects by iterator kind and id, the same pair that
        /// Iterator_Create uses.
        /// </summary>
        bool Map_SaveTo(GEOMAP geoMap, String szCopyPath, ushort wIterKind, int lIterID, int lFlags);

        /// <summary>
        /// Sets the centre point of the view from two ints. GetMapCenterPoint returns it as a
        /// GEOPOINT.
        /// </summary>
        void SetMapCenterPoint(GEOMAP geoMap, int lX, int lY);
       
        void GetMapCenterPoint(GEOMAP geoMap , out GEOPOINT lpxgoPoint);
    
        /// <summary>
        /// Redraws the map. UpdateMap is a separate call with the same argument.
        /// </summary>
        void RedrawMap(GEOMAP geoMap);
     
        void UpdateMap(GEOMAP geoMap);

        /// <summary>
        /// Returns the background colour of the map as a uint.
        /// </summary>
        uint GetMapBackGroundColor(GEOMAP geoMap);

        /// <summary>
        /// Locks screen updates for a map. UnlockScreen is the matching call, so code between the
        /// two should make sure the unlock still runs if an exception is thrown.
        /// </summary>
        void LockScreen(GEOMAP geoMap);
     
        /// <summary>
        /// The counterpart of LockScreen.
        /// </summary>
        void UnlockScreen(GEOMAP geoMap);

        /// <summary>
        /// Flushes the map. SetFlushMode and GetFlushMode control and report the mode.
        /// </summary>
        void FlushMap(GEOMAP geoMap);

        /// <summary>
        /// Sets the flush mode. GetFlushMode reads it back.
        /// </summary>
        void SetFlushMode(GEOMAP geoMap, bool bEnable);

        bool GetFlushMode(GEOMAP geoMap);

        /// <summary>
        /// Prints a map centred on a point at a given scale.
        /// </summary>
        void PrintMap(GEOMAP geoMap, GEOPOINT xgoPoint, double fScale);

        /// <summary>
        /// Computes drawing parameters for a window, writing into the ref client rectangle.
        /// </summary>
        void ComputeDrawingParameters(GEOMAP geoMap, GEOPOINT xgoPoint, double fScale, int hWnd, ref Rectangle lprcClient);

        /// <summary>
        /// Takes the Graphics by ref, so the callee is able to replace the caller's Graphics
        /// reference.
        /// </summary>
        void DrawMapInGraphics(GEOMAP geoMap, ref Graphics graphics, Rectangle rcDraw, GEOPOINT xgoPoint, double fScale, int lFlags);

        /// <summary>
        /// The remote-graphics overload. It is chosen when a GEORemoteGraphics is passed.
        /// </summary>
        void DrawMapInGraphics(GEOMAP geoMap, ref GEORemoteGraphics graphics, Rectangle rcDraw, GEOPOINT xgoPoint, double fScale, int lFlags);

        /// <summary>
        /// Adds X and Y ratios to the plain drawing call.
        /// </summary>
        void DrawMapInGraphicsWithRatios(GEOMAP geoMap, ref Graphics graphics, Rectangle rcDraw, GEOPOINT xgoPoint, double fScale, double fXRatio, double fYRatio, int lFlags);

        /// <summary>
        /// The remote-graphics form of the ratio overload.
        /// </summary>
        void DrawMapInGraphicsWithRatios(GEOMAP geoMap, ref GEORemoteGraphics graphics, Rectangle rcDraw, GEOPOINT xgoPoint, double fScale, double fXRatio, double fYRatio, int lFlags);

        #region Mouse coordinates

        /// <summary>
        /// return the screen coordinates of the mouse
        /// </summary>
        /// <param name="geoMap"></param>
        /// <param name="lpX"></param>
        /// <param name="lpY"></param>
        void GetMouse(GEOMAP geoMap, out uint lpX, out uint lpY);

        /// <summary>
        /// return the screen coordinates of the mouse
        /// </summary>
        /// <param name="geoMap"></param>
        /// <param name="lpPoint"></param>
        void GetMousePoint(GEOMAP geoMap, out Point lpPoint);
        #endregion
        #endregion
        #region Type / Subtype / Fields management
        #region Types and subtypes
        /// <summary>
        /// Adds a type and subtype with a geometry kind. AddTypeExt also takes a 3D kind.
        /// </summary>
        bool AddType(GEOMAP geoMap, String szType, String szSubType, GEOMETRY_KIND wKind);

        /// <summary>
        /// Extends AddType with a GEOMETRY_3DKIND.
        /// </summary>
        bool AddTypeExt(GEOMAP geoMap, String szType, String szSubType, GEOMETRY_KIND wKind, GEOMETRY_3DKIND w3DKind);

        /// <summary>
        /// Adds a subtype under an existing type name, with a geometry kind.
        /// </summary>
        bool AddSubType(GEOMAP geoMap, String szType, String szSubType, GEOMETRY_KIND wKind);

        /// <summary>
        /// AddSubType with a 3D kind.
        /// </summary>
        bool AddSubTypeExt(GEOMAP geoMap, String szType, String szSubType, GEOMETRY_KIND wKind, GEOMETRY_3DKIND w3DKind);

        /// <summary>
        /// Moves a type before or after another type. bInsertAfter chooses the side.
        /// </summary>
        bool MoveType(GEOMAP geoMap, uint wType, ushort wInsertType, bool bInsertAfter);

        /// <summary>
        /// Moves a subtype within its type, before or after another subtype.
        /// </summary>
        bool MoveSubType(GEOMAP geoMap, uint wType, uint wSubType, ushort wInsertSubType, bool bInsertAfter);

        /// <summary>
        /// Starts the enumeration of types. For example, pass its result to GetNextType, pass that
        /// result to GetNextType again, and so on.
        /// </summary>
        uint GetFirstType(GEOMAP geoMap);
       
        /// <summary>
        /// Continues from wPreviousType.
        /// </summary>
        uint GetNextType(GEOMAP geoMap, uint wPreviousType);
       
        /// <summary>
        /// Starts the enumeration of subtypes within a type.
        /// </summary>
        uint GetFirstSubType(GEOMAP geoMap, uint wType);
       
        /// <summary>
        /// Like GetFirstSubType, with a flag for also enumerating virtual subtypes.
        /// GetNextSubTypeExt takes the same flag.
        /// </summary>
        uint GetFirstSubTypeExt(GEOMAP geoMap, uint wType, bool bEnumVirtualAlso);
     
        /// <summary>
        /// Continues the subtype enumeration from the previous subtype.
        /// </summary>
        uint GetNextSubType(GEOMAP geoMap, uint wType, uint wPreviousSubType);

        /// <summary>
        /// The Ext continuation. Pass the same bEnumVirtualAlso that was given to
        /// GetFirstSubTypeExt.
        /// </summary>
        uint GetNextSubTypeExt(GEOMAP geoMap, uint wType, uint wPreviousSubType, bool bEnumVirtualAlso);
     
        /// <summary>
        /// Resolves a type name to its number.
        /// </summary>
        uint GetTypeNumber(GEOMAP geoMap, String szTypeName);
       
        /// <summary>
        /// Resolves a subtype by its type name and subtype name.
        /// </summary>
        uint GetSubTypeNumber(GEOMAP geoMap, String szTypeName, String szSubTypeName);
       
        /// <summary>
        /// Returns the name of a type through an out string.
        /// </summary>
        uint GetTypeName(GEOMAP geoMap, uint wType, out string szTypeName);
        
        /// <summary>
        /// Returns the name of a subtype.
        /// </summary>
        uint GetSubTypeName(GEOMAP geoMap, uint wType, uint wSubType, out string szSubTypeName);
       
        /// <summary>
        /// Returns the kind of a subtype as a uint.
        /// </summary>
        uint GetSubTypeKind(GEOMAP geoMap, uint wType, uint wSubType);
        
        /// <summary>
        /// Counts the fields of a type and subtype.
        /// </summary>
        uint NumberOfFields(GEOMAP geoMap, uint wType, uint wSubType);
      
        uint IsKindCommon(GEOMAP geoMap, uint wType);
       
        /// <summary>
        /// Counts the objects of a type.
        /// </summary>
        int NumberOfObjectsForType(GEOMAP geoMap, uint wType);
       
        /// <summary>
        /// Reads visibility. SetTypeSubTypeVisibility writes it.
        /// </summary>
        bool GetTypeSubTypeVisibility(GEOMAP geoMap, uint wType, uint wSubType);
       
        /// <summary>
        /// Sets the visibility of a type and subtype.
        /// </summary>
        bool SetTypeSubTypeVisibility(GEOMAP geoMap, uint wType, uint wSubType, bool bVisible);
       
        /// <summary>
        /// Reads selectability.
        /// </summary>
        bool GetTypeSubTypeSelectability(GEOMAP geoMap, uint wType, uint wSubType);
        
        /// <summary>
        /// Sets selectability.
        /// </summary>
        bool SetTypeSubTypeSelectability(GEOMAP geoMap, uint wType, uint wSubType, bool bSelectable);
        
        /// <summary>
        /// Reads protection. SetTypeSubTypeProtection writes it.
        /// </summary>
        bool GetTypeSubTypeProtection(GEOMAP geoMap, uint wType, uint wSubType);
       
        /// <summary>
        /// Sets protection. The bool argument is the new protection state.
        /// </summary>
        bool SetTypeSubTypeProtection(GEOMAP geoMap, uint wType, uint wSubType, bool bVisible);
        
        /// <summary>
        /// Renames a type identified by its current name.
        /// </summary>
        bool ChangeTypeName(GEOMAP geoMap, String szType, String szNewTypeName);
       
        /// <summary>
        /// Renames a subtype identified by its type name and subtype name.
        /// </summary>
        bool ChangeSubTypeName(GEOMAP geoMap, String szType, String szSubType, String szNewSubType);
      
        /// <summary>
        /// Renames a field identified by type, subtype and field id.
        /// </summary>
        bool ChangeFieldName(GEOMAP geoMap, uint wType, uint wSubType, int xgoField, String szNewFieldName);

        /// <summary>
        /// Returns a ushort rather than a bool for a 3D check on a subtype.
        /// </summary>
        ushort Is3DSubType(GEOMAP geoMap, uint wType, uint wSubType);
        #endregion
        #region Objects: search based on existing objects geometry
		#region GEOLIST-based feedback
		/// <summary>
		/// This method return a GEOLIST containing all the (visible/not masked) objects at a specific point. 
		/// The list should be destroyed with DeleteList when it is not in usea anymore. 
		/// </summary>
		/// <param name="geoMap"></param>
		/// <param name="xgoPoint"></param>
		/// <returns>A list containing the found objects or null</returns>
		GEOLIST GetObjectsUnderPoint(GEOMAP geoMap, GEOPOINT xgoPoint, int lFlags);

        /// <summary>
        /// The typed overload. GETOBJECTFLAGS together with a type and subtype narrows the search,
        /// while the other overload takes an int flags value only.
        /// </summary>
        GEOLIST GetObjectsUnderPoint(GEOMAP geoMap, GEOPOINT xgoPoint,
			GETOBJECTFLAGS searchFlags, uint wType, uint wSubType);

		/// <summary>
		/// Finds objects in a rectangle with int flags.
		/// </summary>
		GEOLIST GetObjectsInRect(GEOMAP geoMap, GEORECT xgoRect, int lFlags);

        /// <summary>
        /// The typed rectangle search, with a type and subtype filter.
        /// </summary>
        GEOLIST GetObjectsInRect(GEOMAP geoMap, GEORECT xgoRect, 
			GETOBJECTFLAGS searchFlags,	uint wType, uint wSubType);

		/// <summary>
		/// Finds objects in a circle around a point, with an int radius.
		/// </summary>
		GEOLIST GetObjectsInCircle(GEOMAP geoMap, GEOPOINT xgoPoint, int lRadius, int lFlags);

        /// <summary>
        /// The typed circle search.
        /// </summary>
        GEOLIST GetObjectsInCircle(GEOMAP geoMap, GEOPOINT xgoPoint, int lRadius, 
			GETOBJECTFLAGS searchFlags, uint wType, uint wSubType);

		/// <summary>
		/// This overload takes the point count and the first point by ref (the first element of an
		/// array of wNrPoints). The array overloads below take a GEOPOINT[] instead.
		/// </summary>
		GEOLIST GetObjectsInPoly(GEOMAP geoMap, ushort wNrPoints, ref GEOPOINT lpxgoPoint, int lFlags);

		/// <summary>
		/// The array overload, which takes the polygon as a GEOPOINT[] with int flags.
		/// </summary>
		GEOLIST GetObjectsInPoly(GEOMAP geoMap, GEOPOINT[] xgoPoints, int lFlags);

        /// <summary>
        /// The typed array overload with a type and subtype filter.
        /// </summary>
        GEOLIST GetObjectsInPoly(GEOMAP geoMap, GEOPOINT[] xgoPoints,
			GETOBJECTFLAGS searchFlags, uint wType, uint wSubType);
		#endregion
		#endregion
		#region Iterators on map objects
		/// <summary>
		/// This function allows for the creation of an iterator on the objects of a ValtaVo map
		/// </summary>
		GEOITERATOR Iterator_Create(GEOMAP geoMap, ushort wKind, int lID);

		/// <summary>
		/// Releases an iterator from Iterator_Create.
		/// </summary>
		bool Iterator_Destroy (GEOITERATOR xgoIterator);

		/// <summary>
		/// Returns the number of objects the iterator covers.
		/// </summary>
		int Iterator_GetCount (GEOITERATOR xgoIterator);

		/// <summary>
		/// Returns the number of objects skipped by the iterator.
		/// </summary>
		int Iterator_GetSkipped (GEOITERATOR xgoIterator);

		/// <summary>
		/// Starts iteration. The position is kept in the iterator handle, so Iterator_GetNext needs
		/// no previous object.
		/// </summary>
		GEOOBJECT Iterator_GetFirst (GEOITERATOR xgoIterator);

		/// <summary>
		/// Continues from the state held in the iterator handle.
		/// </summary>
		GEOOBJECT Iterator_GetNext (GEOITERATOR xgoIterator);
		#endregion
		#region Filters on objects : type, subtype, import set, Y filtering...
		/// <summary>
		/// Opens a width control under a parent window. Both the coordinates and the width are
		/// passed by ref.
		/// </summary>
		bool Ctl_Width(int hWndParent, ref Point lpWidthCoords, ref ushort lpdNewWidth);
      
		/// <summary>
		/// Creates a filter with a ushort kind. The FILTER_KIND overload is used when an enum value
		/// is passed.
		/// </summary>
		GEOFILTER Filter_Create(GEOMAP geoMap, ushort wKind, int lID);
		/// <summary>
		/// The enum-typed filter creation.
		/// </summary>
		GEOFILTER Filter_Create(GEOMAP geoMap, FILTER_KIND fKind, int lID);

		/// <summary>
		/// Releases a filter.
		/// </summary>
		bool Filter_Destroy(GEOFILTER xgoFilter);

		/// <summary>
		/// Tests one object against a filter.
		/// </summary>
		bool Filter_IsObjectOk(GEOFILTER xgoFilter, GEOOBJECT xgoObject);
		#endregion
		#region Object management
		#region Retrieving information on GEOOBJECTs
		/// <summary>
		/// Returns an object's name through an out string.
		/// </summary>
		void GetObjectName(GEOMAP geoMap, GEOOBJECT xgoObject, out string szObjectName);

		/// <summary>
		/// Returns the kind of an object.
		/// </summary>
		ushort GetObjectKind(GEOMAP geoMap, GEOOBJECT xgoObject);
		#endregion
		#region Creation / Suppression / Duplication
			/// <summary>
			/// Deletes an object from a map.
			/// </summary>
			bool DeleteObject(GEOMAP geoMap, GEOOBJECT xgoObject);

			/// <summary>
			/// Creates an object of a type and subtype at an integer point.
			/// </summary>
			GEOOBJECT CreateObject(GEOMAP geoMap, uint wType, uint wSubType, int lX, int lY);

			/// <summary>
			/// Creates an animated object with the same arguments as CreateObject.
			/// </summary>
			GEOOBJECT CreateAnimatedObject(GEOMAP geoMap, uint wType, uint wSubType, int lX, int lY);

			/// <summary>
			/// Returns a new object copied from the given one.
			/// </summary>
			GEOOBJECT DuplicateObject(GEOMAP geoMap, GEOOBJECT xgoObject);

			/// <summary>
			/// Creates an object from one text line.
			/// </summary>
			GEOOBJECT ImportObject(GEOMAP geoMap, string szLine);
		#endregion
		#region 3D relative
			/// <summary>
			/// A 3D check on an object, returning ushort. Is3DSubType does the same for a subtype.
			/// </summary>
			ushort Is3DObject(GEOMAP geoMap, GEOOBJECT xgoObject);
			/// <summary>
			/// Reads an object's altitude as a ushort.
			/// </summary>
			ushort GetObjectAltitude(GEOMAP geoMap, GEOOBJECT xgoObject);
			/// <summary>
			/// Writes an object's altitude and returns a ushort.
			/// </summary>
			ushort SetObjectAltitude(GEOMAP geoMap, GEOOBJECT xgoObject, ushort wAltitude);
			/// <summary>
			/// Sets orientation from a ushort.
			/// </summary>
			bool SetObjectOrientation(GEOMAP geoMap, GEOOBJECT xgoObject, ushort wOrientation);
			/// <summary>
			/// Enum overload. Passing an OBJECT_ORIENTATION selects it.
			/// </summary>
			bool SetObjectOrientation(GEOMAP geoMap, GEOOBJECT xgoObject, OBJECT_ORIENTATION orientation);

        #endregion
		#region VISIBILITY
        /// <summary>
        /// Brings an object into the window.
        /// </summary>
        bool BringObjectInWindow(GEOMAP geoMap, GEOOBJECT xgoObject);

        /// <summary>
        /// Zooms onto an object.
        /// </summary>
        bool ZoomOnObject(GEOMAP geoMap, GEOOBJECT xgoObject);

        /// <summary>
        /// Shows or hides an object.
        /// </summary>
        void ShowObject(GEOMAP geoMap, GEOOBJECT xgoObject, bool bShow);

        /// <summary>
        /// Moves an object to a point. bSaveToDisk and bRefresh are separate flags.
        /// </summary>
        bool MoveObject(GEOMAP geoMap, GEOOBJECT xgoObject, int lX, int lY, bool bSaveToDisk, bool bRefresh);

		/// <summary>
		/// Flashes an object.
		/// </summary>
		void FlashObject(GEOMAP geoMap, GEOOBJECT xgoObject, uint wNrTime);

		/// <summary>
		/// Visibility query on one object.
		/// </summary>
		bool IsObjectVisible(GEOMAP geoMap, GEOOBJECT xgoObject);

		bool IsObjectMasked(GEOMAP geoMap, GEOOBJECT xgoObject);

		bool IsObjectOnScreen(GEOMAP geoMap, GEOOBJECT xgoObject);

		bool IsObjectCompound(GEOMAP geoMap, GEOOBJECT xgoObject);

        /// <summary>
        /// Selection state of one object.
        /// </summary>
        bool IsObjectSelected(GEOMAP geoMap, GEOOBJECT xgoObject);
        /// <summary>
        /// Memorized state of one object.
        /// </summary>
        bool IsObjectMemorized(GEOMAP geoMap, GEOOBJECT xgoObject);
        /// <summary>
        /// Protection state of one object. IsObjectGraphicsProtected and IsObjectDataProtected ask
        /// about graphics and data separately.
        /// </summary>
        bool IsObjectProtected(GEOMAP geoMap, GEOOBJECT xgoObject);
        bool IsObjectGraphicsProtected(GEOMAP geoMap, GEOOBJECT xgoObject);
        bool IsObjectDataProtected(GEOMAP geoMap, GEOOBJECT xgoObject);
        #endregion
        #region PICTURES
        #region Picture associations to symbols
        /// <summary>
        /// Takes the flags as a plain int. The PICTUREOBJECT_FLAGS overload is chosen when that
        /// enum is passed.
        /// </summary>
        bool AssociatePictureToObject(GEOMAP geoMap, GEOOBJECT xgoObject, String szPictFileName,
            ushort wXRatio, ushort wYRatio, double fScale, ushort wMinLogScale, ushort wMaxLogScale, int lFlags);

        /// <summary>
        /// The enum-typed overload with the same ratios, scale and logical scale bounds.
        /// </summary>
        bool AssociatePictureToObject(GEOMAP geoMap, GEOOBJECT xgoObject, String szPictFileName, 
			ushort wXRatio, ushort wYRatio, double fScale, ushort wMinLogScale, ushort wMaxLogScale, PICTUREOBJECT_FLAGS flags);
		#endregion
		#endregion
		#region SELECTION
		/// <summary>
		/// Inclusion test against the current selection.
		/// </summary>
		bool IsObjectIncludeInSelection(GEOMAP geoMap, GEOOBJECT xgoObject);

        /// <summary>
        /// Intersection test against the current selection.
        /// </summary>
        bool IsObjectIntersectSelection(GEOMAP geoMap, GEOOBJECT xgoObject);
		#endregion
        #region MEASURE functions : length, area, etc
        /// <summary>
        /// Writes the length into an out double.
        /// </summary>
        void GetObjectLength(GEOMAP geoMap, GEOOBJECT xgoObject, out double lpfLength);

        /// <summary>
        /// Writes the area into an out double.
        /// </summary>
        void GetObjectArea(GEOMAP geoMap, GEOOBJECT xgoObject, out double lpfArea);

        /// <summary>
        /// Obsolete. It returns no result, while GetSelectRectExt returns a bool.
        /// </summary>
        [Obsolete("Use GetSelectRectExt instead")]
		void GetSelectRect(GEOMAP geoMap, GEOOBJECT xgoObject, out GEORECT lpxgoRect);

        /// <summary>
        /// The replacement for GetSelectRect. Its bool result reports whether the call succeeded.
        /// </summary>
        bool GetSelectRectExt(GEOMAP geoMap, GEOOBJECT xgoObject, out GEORECT lpxgoRect);
        #endregion
        #region GEOOBJECTID utilities
		/// <summary>
		/// Returns the type of an object.
		/// </summary>
		uint GetObjectType (GEOMAP geoMap, GEOOBJECT xgoObject);
   
        /// <summary>
        /// Returns the subtype of an object.
        /// </summary>
        uint GetObjectSubType(GEOMAP geoMap, GEOOBJECT xgoObject);

		/// <summary>
		/// Converts a live object to its identifier. GetObjectFromID goes back the other way.
		/// </summary>
		GEOOBJECTID GetObjectID(GEOMAP geoMap, GEOOBJECT xgoObject);

        /// <summary>
        /// Obsolete with the message that it has no effect, so calls produce warnings.
        /// </summary>
        [Obsolete("This function has no effect anymore")]
        GEOOBJECTID SetObjectID(GEOMAP geoMap, GEOOBJECT xgoObject, GEOOBJECTID xgoNewObjectID);

        /// <summary>
        /// Resolves an identifier to a live object.
        /// </summary>
        GEOOBJECT GetObjectFromID(GEOMAP geoMap, GEOOBJECTID xgoObjectID);

        /// <summary>
        /// Returns the key text of an object. GetObjectFromKey resolves the key back to the object.
        /// </summary>
        uint GetObjectKey(GEOMAP geoMap, GEOOBJECT xgoObject, out string szKey);

        /// <summary>
        /// The inverse of GetObjectKey.
        /// </summary>
        GEOOBJECT GetObjectFromKey(GEOMAP geoMap, string szKey);

        /// <summary>
        /// Returns a temporary object identifier for a map.
        /// </summary>
        GEOOBJECTID GetTempObjectID(GEOMAP geoMap);
        #endregion
        #endregion
        #region Appeareance definition and management
		#region Obtention of an handle on a GEOAPP
		/// <summary>
		/// original meth
		/// </summary>
		GEOAPP App_GetFromObject(GEOMAP geoMap, GEOOBJECT xgoObject);

		/// <summary>
		/// allow for getting the GEOAPP of a subtype
		/// </summary>
		GEOAPP App_GetFromSubType(GEOMAP geoMap, uint wType, uint wSubType, uint wLogScale);

		/// <summary>
		/// The setter matching App_GetFromSubType, with the same type, subtype and logical scale
		/// arguments.
		/// </summary>
		bool App_SetToSubType(GEOMAP geoMap, GEOAPP xgoApp, uint wType, uint wSubType, uint wLogScale);
		#endregion
		#region Creation, destruction ...
		/// <summary>
		/// Creates an appearance for the desired kind. Returns the handle to the created appearance
		/// </summary>
		GEOAPP App_CreateStandard(ushort wKind);
        
        /// <summary>
        /// obsolete: call App_CreateStandard instead
        /// </summary>
        [Obsolete("Obsolete, use App_CreateStandard instead")]
        GEOAPP App_CreateColors();

        /// <summary>
        /// obsolete: call App_CreateStandard instead
        /// </summary>
        [Obsolete("Obsolete, use App_CreateStandard instead")]
        GEOAPP App_CreateColor();

        /// <summary>
        /// obsolete: call App_CreateStandard instead
        /// </summary>
        [Obsolete("Obsolete, use App_CreateStandard instead")]
        GEOAPP App_CreatePattern();

        /// <summary>
        /// obsolete: call App_CreateStandard instead
        /// </summary>
        [Obsolete("Obsolete, use App_CreateStandard instead")]
        GEOAPP App_CreateWidth();

		/// <summary>
		/// Releases an appearance.
		/// </summary>
		bool App_Destroy(GEOAPP xgoApp);

		/// <summary>
		/// Returns a new appearance copied from the given one.
		/// </summary>
		GEOAPP App_Duplicate(GEOAPP xgoApp);
		#endregion
        #region Application on objects and drawing
        /// <summary>
        /// Applies an appearance to an object.
        /// </summary>
        bool App_ApplyToObject(GEOMAP geoMap, GEOOBJECT xgoObject, GEOAPP xgoApp);
        
        /// <summary>
        /// Draws an appearance into a device context. The clip rectangle is passed by ref.
        /// </summary>
        bool App_Draw(GEOAPP xgoApp, int hWnd, int hDC, ref Rectangle lprcClip);
        #endregion
        #region Properties Management
        #region Global properties (colors, patterns, widths, etc)
		/// <summary>
		/// Return the temrs declared in the interface
		/// </summary>
		int App_GetProperties(GEOAPP xgoApp);
		#endregion
		#region Colors
		/// <summary>
		/// Colours are uints. Each Set call has a matching Get call.
		/// </summary>
		bool App_SetPrimaryColor(GEOAPP xgoApp, uint dwColor);

		uint App_GetPrimaryColor(GEOAPP xgoApp);

		bool App_SetSecondaryColor(GEOAPP xgoApp, uint dwColor);

		uint App_GetSecondaryColor(GEOAPP xgoApp);

		bool App_SetTernaryColor(GEOAPP xgoApp, uint dwColor);

		uint App_GetTernaryColor(GEOAPP xgoApp);
		#endregion
		#region Patterns
		/// <summary>
		/// Sets the pattern as a uint.
		/// </summary>
		bool App_SetPattern(GEOAPP xgoApp, uint dwPattern);

		uint App_GetPattern(GEOAPP xgoApp);

		#endregion
		#region Widths
		/// <summary>
		/// Widths are ushorts. There is a primary and a secondary width.
		/// </summary>
		bool App_SetPrimaryWidth(GEOAPP xgoApp, ushort wWidth);

		ushort App_GetPrimaryWidth(GEOAPP xgoApp);

		bool App_SetSecondaryWidth(GEOAPP xgoApp, ushort wWidth);

		ushort App_GetSecondaryWidth(GEOAPP xgoApp);
		#endregion
		#region Flags and other stuff
		/// <summary>
		/// General flags handling for the appearance.
		/// </summary>        
		uint App_GetFlags(GEOAPP xgoApp);
		
		/// <summary>
		/// Sets the flags. App_GetFlags reads them back.
		/// </summary>
		void App_SetFlags(GEOAPP xgoApp, uint dwFlag);

        /// <summary>
        /// Sets X and Y ratios on an appearance.
        /// </summary>
        void App_SetRatios( GEOAPP xgoApp, double fXRatio, double fYRatio);
		#endregion
		#region Visibility of the appearance object
		/// <summary>
		/// Visibility of an appearance.
		/// </summary>
		bool App_GetVisibility(GEOAPP xgoApp);

		bool App_SetVisibility(GEOAPP xgoApp, bool bVisible);
		#endregion
		#region Symbols
		/// <summary>
		/// Sets the symbol by its int id, the same id the Symbol_ calls use.
		/// </summary>
		bool App_SetSymbol(GEOAPP xgoApp, int lSymbolID);
	

		int App_GetSymbol(GEOAPP xgoApp);
		#endregion
		#region Icons
		
        /// <summary>
        /// Sets an icon by a ushort.
        /// </summary>
        bool App_SetIcon(GEOAPP xgoApp, ushort wIcon);


		ushort App_GetIcon(GEOAPP xgoApp);
		#endregion
		#region Font and text handling
		/// <summary>
		/// Returns an int and an out font name, with an explicit size.
		/// </summary>
		int App_GetFont(GEOAPP xgoApp, out string lpFontName, int lSize);

		/// <summary>
		/// Sets the font by name.
		/// </summary>
		bool App_SetFont(GEOAPP xgoApp, string lpFontName);

		/// <summary>
		/// Text attributes as a single byte. App_GetTextAttributes returns the same byte.
		/// </summary>
		bool App_SetTextAttributes(GEOAPP xgoApp, byte bAttribs);

		byte App_GetTextAttributes(GEOAPP xgoApp);
		#endregion
		#endregion
		#region App Kind Management
		/// <summary>
		/// Returns the kind of an appearance.
		/// </summary>
		ushort App_GetKind (GEOAPP xgoApp);

		/// <summary>
		/// Sets the inline flag. App_GetHasInline reads it.
		/// </summary>
		bool App_SetHasInline (GEOAPP xgoApp, bool bSet);

		bool App_GetHasInline (GEOAPP xgoApp);

		#endregion
		#region Saving of appearance status
		/// <summary>
		/// Saves an object's appearance. GetSaveAppearancesStatus and SetSaveAppearancesStatus
		/// handle the map-wide switch.
		/// </summary>
		bool SaveObjectAppearance(GEOMAP geoMap, GEOOBJECT xgoObject);

		/// <summary>
		/// Reads the map-wide appearance-saving switch.
		/// </summary>
		bool GetSaveAppearancesStatus(GEOMAP geoMap);

		void SetSaveAppearancesStatus(GEOMAP geoMap, bool bSet);
		#endregion
		#region Saving of  protection status
		/// <summary>
		/// Saves an object's protection. Next to it sit a map-wide get and set pair.
		/// </summary>
		bool SaveObjectProtection(GEOMAP geoMap, GEOOBJECT xgoObject);

		bool GetSaveProtectionStatus(GEOMAP geoMap);

		void SetSaveProtectionStatus(GEOMAP geoMap, bool bSet);
		#endregion
		#region COLORS management

		/// <summary>
		/// Sets an object's colour from a ref struct. GetObjectColor returns it through out.
		/// </summary>
		void SetObjectColor(GEOMAP geoMap, GEOOBJECT xgoObject, ref GEOOBJECTCOLOR lpxgoColor);

		/// <summary>
		/// Returns an object's colour through an out struct.
		/// </summary>
		bool GetObjectColor(GEOMAP geoMap, GEOOBJECT xgoObject, out GEOOBJECTCOLOR lpxgoColor);
		#endregion
        #region LINES management
        /// <summary>
        /// Sets an object's line appearance from a ref struct.
        /// </summary>
        bool SetLineApp(GEOMAP geoMap, GEOOBJECT xgoObject, ref GEOLINEAPP lpxgoLineApp);
        #endregion
        #endregion
        #region Fields management
        #region Types and subtypes management
        /// <summary>
        /// Adds a number of fields to a ValtaVo map
        /// </summary>
        /// <param name="lpxgoAdds">an array containing the information about the field to be added</param>
        bool AddTypeSubTypeFields(GEOMAP geoMap, ref GEOADDTSTF[] lpxgoAdds);

        /// <summary>
        /// Obsolete count plus ref-first-element form. The array overload below is the replacement.
        /// </summary>
        [Obsolete("Use RemoveTypeSubTypeFields(GEOMAP , GEOTSTFNODE[] ) instead")]
        bool RemoveTypeSubTypeFields(GEOMAP geoMap, int lNrRemoves, ref GEOTSTFNODE lpxgoRemoves);
        /// <summary>
        /// The array form. Its length takes the place of lNrRemoves.
        /// </summary>
        bool RemoveTypeSubTypeFields(GEOMAP geoMap, GEOTSTFNODE[] lpxgoRemoves);
        #endregion
        #region Field management
        #region Creation of a field

        /// <summary>
        /// This function allows for adding a field to a type or a subtype of a ValtaVo map
        /// </summary>
        bool AddField(GEOMAP geoMap, uint wType, uint wSubType, string szFieldName, ushort wFieldKind);

		#endregion
        #region Fields enumeration
		/// <summary>
		/// This function returns the XgoFieldID of the first field of a ValtaVo map type or subtype
		/// </summary>
		/// <param name="geoMap">GEOMAP handle</param>
		/// <param name="wType">Handle to the desired type</param>
		/// <param name="wSubType">Handle to the desired subtype</param>
		/// <returns>a valid field id or FLDID_UNDEFINED (0) if there are no more fields</returns>
		int GetFirstField (GEOMAP geoMap, uint wType, uint wSubType);

        /// <summary>
        /// This function returns the XgoFieldID of the next field of a ValtaVo map type or subtype
        /// </summary>
        /// <param name="geoMap">GEOMAP handle</param>
        /// <param name="wType">Handle to the desired type</param>
        /// <param name="wSubType">Handle to the desired subtype</param>
        /// <param name="xgoPreviousFieldID"></param>
        /// <returns>a valid field id or FLDID_UNDEFINED (0) if there are no more fields</returns>
        int GetNextField (GEOMAP geoMap, uint wType, uint wSubType, int xgoPreviousFieldID);

		/// <summary>
		/// New behaviour
		/// This function returns the XgoFieldID of the first field of a ValtaVo map type or subtype
		/// </summary>
		/// <param name="geoMap">GEOMAP handle</param>
		/// <param name="wType">Handle to the desired type</param>
		/// <param name="wSubType">Handle to the desired subtype</param>
		/// <param name="wFlags"></param>
		/// <returns>a valid field id or FLDID_UNDEFINED (0) if there are no more fields</returns>
		int GetFirstFieldExt (GEOMAP geoMap, uint wType, uint wSubType, FIELD_LEVEL_FLAG wFlags);

        /// <summary>
        /// new behaviour
        /// This function returns the XgoFieldID of the next field of a ValtaVo map type or subtype
        /// </summary>
        /// <param name="geoMap">GEOMAP handle</param>
        /// <param name="wType">Handle to the desired type</param>
        /// <param name="wSubType">Handle to the desired subtype</param>
        /// <param name="xgoPreviousFieldID"></param>
        /// <param name="wFlags"></param>
        /// <returns>a valid field id or FLDID_UNDEFINED (0) if there are no more fields</returns>
        int GetNextFieldExt (GEOMAP geoMap, uint wType, uint wSubType, int xgoPreviousFieldID, FIELD_LEVEL_FLAG wFlags);
		#endregion
        #region Fields information retrieval
		/// <summary>
		/// Gets the name of a field by its id.
		/// </summary>
		bool GetFieldName (GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, out string szFieldName);

		/// <summary>
		/// Looks up the kind of a field by its name. GetFieldKindExt looks it up by id.
		/// </summary>
		VALUE_KIND GetFieldKind (GEOMAP geoMap, uint wType, uint wSubType, string szFieldName);

		/// <summary>
		/// Id-based variant of GetFieldKind.
		/// </summary>
		VALUE_KIND GetFieldKindExt (GEOMAP geoMap, uint wType, uint wSubType, int xgoFldID);

		/// <summary>
		/// Returns the kind as an int rather than VALUE_KIND.
		/// </summary>
		int GetFieldKindAny (GEOMAP geoMap, uint wType, uint wSubType, int xgoFldID);

		/// <summary>
		/// Numeric availability of a named field.
		/// </summary>
		bool IsNumericAvailable (GEOMAP geoMap, uint wType, uint wSubType, string szFieldName);
   
		/// <summary>
		/// Returns the position of a field as a ushort.
		/// </summary>
		ushort GetFieldPosition (GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID);

		/// <summary>
		/// Resolves a field name to its number.
		/// </summary>
		int GetFieldNumber (GEOMAP geoMap, uint wType, uint wSubType, string szFieldName);
		#endregion
        #region Management of field values

		/// <summary>
		/// Load a GEOHFIELD (a Box which wrappes the field(s)) of an object.
		/// Every GEOHFIELD MUST have a matching call to Fields_Free
		/// </summary>
		GEOHFIELD Fields_Get(GEOMAP geoMap, GEOOBJECT xgoObject);

		/// <summary>
		/// Sets a field value from a GEOVALUE on a field box obtained from Fields_Get or
		/// Fields_Create. The change goes through Fields_Save.
		/// </summary>
		bool Fields_SetValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, GEOVALUE fieldValue);

		/// <summary>
		/// Sets a text value.
		/// </summary>
		bool Fields_SetTextValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, string szValue);
  
		/// <summary>
		/// Sets a numeric value.
		/// </summary>
		bool Fields_SetNumericValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, double fValue);
        
		/// <summary>
		/// Saves the field box. Call it before Fields_Free on the same box.
		/// </summary>
		bool Fields_Save(GEOMAP geoMap, GEOHFIELD xgohField);

		/// <summary>
		/// Releases the box. After this call, the box must not be passed to any other Fields_ call.
		/// </summary>
		bool Fields_Free(GEOMAP geoMap, GEOHFIELD xgohField);

		/// <summary>
		/// Returns the size of one field in the box.
		/// </summary>
		uint Fields_GetSize(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID);   
      
		/// <summary>
		/// Reads into a ref GEOVALUE that the caller initialises.
		/// </summary>
		bool Fields_GetValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, ref GEOVALUE fieldValue);
      
		/// <summary>
		/// Reads text into an out string and returns an int.
		/// </summary>
		int Fields_GetTextValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, out string lpValue);
        
		/// <summary>
		/// Adds a FIELD_TEXT_FORMAT to Fields_GetTextValue.
		/// </summary>
		int Fields_GetTextValueExt(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, out string lpValue, FIELD_TEXT_FORMAT lFlags);
      
		/// <summary>
		/// Reads a numeric value into an out double.
		/// </summary>
		bool Fields_GetNumericValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, out double lpfValue);
        
		/// <summary>
		/// Sets an appearance on the field box.
		/// </summary>
		bool Fields_SetAppearance(GEOMAP geoMap, GEOHFIELD xgohField, GEOAPP xgoApp);
        
		/// <summary>
		/// Gets the appearance of the field box.
		/// </summary>
		GEOAPP Fields_GetAppearance(GEOMAP geoMap, GEOHFIELD xgohField);

        /// <summary>
        /// Gets the geometry of the field box.
        /// </summary>
        GEOGEOMETRY Fields_GetGeometry(GEOMAP geoMap, GEOHFIELD xgohField);

        /// <summary>
        /// Sets a new geometry on the field box.
        /// </summary>
        bool Fields_SetGeometry(GEOMAP geoMap, GEOHFIELD xgohField, GEOGEOMETRY xgoNewGeometry);

        /// <summary>
        /// Copies from one field box to another, controlled by copy flags.
        /// </summary>
        bool Fields_Copy(GEOMAP geoMap, GEOHFIELD hFieldsOrg, GEOHFIELD hFieldDest, int lCopyFlags);

		/// <summary>
		/// Gets the type and subtype of a field box.
		/// </summary>
		void Fields_GetTypeSubType(GEOMAP geoMapID, GEOHFIELD hFields, out uint uiType, out uint uiSubType);

		/// <summary>
		/// Gets the object behind a field box.
		/// </summary>
		GEOOBJECT Fields_GetObject(GEOMAP geoMapID, GEOHFIELD hField);

		
		#endregion
        #region Miscellanneaous field functions
        #region Instrinsic fields
		/// <summary>
		/// This function allows for retrieving the standard field of an object. The ordering and the 
		/// semantics are defined in the SDK documentation
		/// </summary>
		uint GetBuiltInFields(GEOMAP geoMap, GEOOBJECT xgoObject, out GEOBIFIELDS lpxgoBIFields);
		#endregion
        #region Memory fields
		/// <summary>
		/// Memory field flag for a type, subtype and field.
		/// </summary>
		bool IsMemoryField (GEOMAP geoMap, uint wType, uint wSubType, int lFieldID);

		/// <summary>
		/// Sets or clears the memory field flag.
		/// </summary>
		bool SetMemoryField (GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, bool bSet);

		/// <summary>
		/// Size of the memory field value.
		/// </summary>
		int GetMemoryFieldSize (GEOMAP geoMap, GEOOBJECT xgoObject, int lFieldID);

		/// <summary>
		/// Reads the memory field value into a ref GEOVALUE.
		/// </summary>
		int GetMemoryFieldValue (GEOMAP geoMap, GEOOBJECT xgoObject, int lFieldID, ref GEOVALUE lpValue);

		/// <summary>
		/// Reads the memory field value as text.
		/// </summary>
		int GetMemoryFieldTextValue (GEOMAP geoMap, GEOOBJECT xgoObject, int lFieldID, out string lpValue);

		/// <summary>
		/// Reads the memory field value as a double.
		/// </summary>
		bool GetMemoryFieldNumericValue (GEOMAP geoMap, GEOOBJECT xgoObject, int lFieldID, out double lpfValue);

        /// <summary>
        /// Writes a memory field value as a string with an explicit ushort size.
        /// </summary>
        bool SetMemoryFieldValue(GEOMAP geoMap, GEOOBJECT xgoObject, int lFieldID, ushort wSize, string lpValue);
		#endregion
        #region Field conversions
		/// <summary>
		/// Converts text to a number into the ref double, following the field's kind.
		/// </summary>
		bool Field_TextToNumeric (GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, string szText, ref double lpfValue);
		
		/// <summary>
		/// Converts a number to text into the out string.
		/// </summary>
		bool Field_NumericToText (GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, double fValue, out string szText);

		#endregion
		#endregion
		#region Field declaration
		/// <summary>
		/// Creates an empty field box for a type and subtype. CreateObjectWithFields takes such a
		/// box.
		/// </summary>
		GEOHFIELD Fields_Create(GEOMAP geoMap, uint wType, uint wSubType);
		#endregion
		#region Extra data
		/// <summary>
		/// Returns extra data into an out byte[] that the callee allocates.
		/// </summary>
		ushort GetFieldExtraData (GEOMAP geoMap, uint wType, uint wSubType, int lFieldID, out byte[] lpExtraData);

		/// <summary>
		/// Writes extra data from a byte array.
		/// </summary>
		ushort SetFieldExtraData (GEOMAP geoMap, uint wType, uint wSubType, int lFieldID, byte[] lpExtraData);

		/// <summary>
		/// Returns extra text. dwExtraTextSize comes before the out string.
		/// </summary>
		uint FieldExtraData_GetText (GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, uint dwExtraTextSize, out string szExtraText);

		/// <summary>
		/// Writes extra text.
		/// </summary>
		bool FieldExtraData_SetText (GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, string szExtraText);
		#endregion
		#region Field value lists
        #region fieldList object handling
		/// <summary>
		/// Builds a value list from an extra-data byte array, the format read by GetFieldExtraData.
		/// </summary>
		GEOFIELDLIST_VALUES FieldList_CreateFromExtradata (byte[] lpExtraData);

		/// <summary>
		/// Creates an empty value list. FieldList_Destroy releases it.
		/// </summary>
		GEOFIELDLIST_VALUES FieldList_Create (int lFlags);

		/// <summary>
		/// Releases a value list.
		/// </summary>
		void FieldList_Destroy (GEOFIELDLIST_VALUES xgoFieldList);

		/// <summary>
		/// Number of items in the list.
		/// </summary>
		int FieldList_GetCount (GEOFIELDLIST_VALUES xgoFieldList);

		/// <summary>
		/// Flags of the list.
		/// </summary>
		int FieldList_GetFlags (GEOFIELDLIST_VALUES xgoFieldList);
    
		/// <summary>
		/// Returns one item directly as a string.
		/// </summary>
		string FieldList_GetItem(GEOFIELDLIST_VALUES xgoFieldList, int lIndex1);

		/// <summary>
		/// Returns the same kind of item through out, plus an int.
		/// </summary>
		int FieldList_ExtractItem(GEOFIELDLIST_VALUES xgoFieldList, int lIndex1, out string lpItem);

		/// <summary>
		/// Checks for a string in the list.
		/// </summary>
		int FieldList_HasItem(GEOFIELDLIST_VALUES xgoFieldList, string lpString);

		/// <summary>
		/// Adds a string. bCheckExists asks the list to check for the string first.
		/// </summary>
		bool FieldList_AddItem(GEOFIELDLIST_VALUES xgoFieldList, string lpString, bool bCheckExists);
  
		/// <summary>
		/// Removes one item by index.
		/// </summary>
		bool FieldList_RemoveItem(GEOFIELDLIST_VALUES xgoFieldList, int lIndex1);		
		#endregion
        #region fieldList extradata handling
		/// <summary>
		/// Size of the list's extra data.
		/// </summary>
		int FieldList_GetSize(GEOFIELDLIST_VALUES xgoFieldList);
  
		/// <summary>
		/// Writes the list's extra data into an out byte[], the input form for SetFieldExtraData.
		/// </summary>
		bool FieldList_GetDataExt(GEOFIELDLIST_VALUES xgoFieldList, out byte[] lpData);
		#endregion
		#endregion
		#region Field storage
		#region Storage registration

		/// <summary>
		/// Registers a storage through a ref struct.
		/// </summary>
		bool Storage_Register (ref GEOFIELDSTORAGE lpxfsStorage);
        #endregion
		#region Storage : notification routine when a field is about to be changed
		/// <summary>
		/// Passes lNrFields storage entries through a single ref element.
		/// </summary>
		bool Storage_SetFields(GEOMAP geoMap, ushort wKind, int lNrFields, ref GEOFIELDSTORAGEDATA lpFieldStorageData);
		#endregion
		#endregion
		#region Field Control management
        #region Field control creation
        /// <summary>
        /// Creates a field control under a parent window and returns its handle as an int.
        /// </summary>
        int FieldCtl_Create(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndParent,
            Rectangle rcWindow, uint dwStyle, int hInstance, ushort wCtlID);
		#endregion		
        #region Field control get/set values
        /// <summary>
        /// Returns the data size of a control as a ushort.
        /// </summary>
        ushort FieldCtl_GetDataSize(GEOMAP geoMap, int hWndCtl);
		
		/// <summary>
		/// Gets a text value with a ushort maximum size.
		/// </summary>
		bool FieldCtl_GetTextValue(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, out String szText, ushort wMaxSize);

		/// <summary>
		/// Sets a text value on a control.
		/// </summary>
		bool FieldCtl_SetTextValue(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, String szText);

		/// <summary>
		/// Gets a numeric value from a control.
		/// </summary>
		bool FieldCtl_GetNumericValue(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, out double lpfValue);

		/// <summary>
		/// Sets a numeric value on a control.
		/// </summary>
		bool FieldCtl_SetNumericValue(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, double fValue);
		#endregion
		#endregion
        #endregion
        #endregion
        #endregion
        #region Geocoding
        #region Geocoding Control
        /// <summary>
        /// Reads the global geocoding switch. Coding_Enable writes it.
        /// </summary>
        bool Coding_IsEnabled();
        /// <summary>
        /// Turns geocoding on or off.
        /// </summary>
        bool Coding_Enable(bool bEnable);
        #endregion
        #region Geocoding Objects
        /// <summary>
        /// Creates a geocoding session from a file. Coding_Destroy releases it.
        /// </summary>
        GEOCODING Coding_Create(String szFileName);
        /// <summary>
        /// Runs a search and returns an int. Coding_GetItem then reads results by index.
        /// </summary>
        int Coding_Find(GEOCODING xgoCoding, String szData, int lFlags);
        /// <summary>
        /// Reads one result into an out struct.
        /// </summary>
        bool Coding_GetItem(GEOCODING xgoCoding, int lIndice, out GEOCODINGDATA lpXgoCodingData);
        /// <summary>
        /// Releases the session.
        /// </summary>
        bool Coding_Destroy(GEOCODING xgoCoding);
        #endregion
        #region Geocoding Operations
        bool Coding_IsAddress(GEOCODING xgoCoding);
        bool Coding_SetAddressLineOffset(GEOCODING xgoCoding, ushort wDelta);
        bool Coding_FoundWithNearest(GEOCODING xgoCoding);
        bool Coding_FoundStreetNumber(GEOCODING xgoCoding);
        /// <summary>
        /// Sets the destination map. Coding_GetMap reads it back.
        /// </summary>
        bool Coding_SetDestinationMap(GEOCODING xgoCoding, GEOMAP geoMap);
        GEOMAP Coding_GetMap(GEOCODING xgoCoding);
        /// <summary>
        /// Bounds of one result.
        /// </summary>
        bool Coding_GetSelectRect(GEOCODING xgoCoding, int lIndice, out GEORECT lpXgoRect);
        bool Coding_GetStreetSelectRect(GEOCODING xgoCoding, int lIndice, out GEORECT lpXgoRect);
        /// <summary>
        /// The object for one result.
        /// </summary>
        GEOOBJECT Coding_GetObject(GEOCODING xgoCoding, int lIndice);
        /// <summary>
        /// Street objects for one result as a GEOLIST.
        /// </summary>
        GEOLIST Coding_GetStreetObjects(GEOCODING xgoCoding, int lIndice);
        #endregion
        #endregion
        #region Coordinates utilities
        /// <summary>
        /// Opens the digitizer with a window and flags.
        /// </summary>
        void OpenDigitizer(int hWnd, ushort wFlags);

		/// <summary>
		/// Closes the digitizer with no arguments.
		/// </summary>
		void CloseDigitizer();
        #endregion
        #region Selection São Paulo management
        /// <summary>
        /// Flashes the current selection a number of times.
        /// </summary>
        void FlashSelection(GEOMAP geoMap, uint wNrTime);
        /// <summary>
        /// Empties the selection.
        /// </summary>
        void ClearSelection(GEOMAP geoMap);
        /// <summary>
        /// Adds one object to the selection.
        /// </summary>
        void AddObjectToSelection(GEOMAP geoMap, GEOOBJECT xgoObject);
        /// <summary>
        /// Removes one object from the selection.
        /// </summary>
        void RemoveObjectFromSelection(GEOMAP geoMap, GEOOBJECT xgoObject);
        /// <summary>
        /// Number of selected objects, the bound for GetSelectedObject.
        /// </summary>
        int NumberOfSelectedObjects(GEOMAP geoMap);
        /// <summary>
        /// Gets a selected object by number.
        /// </summary>
        GEOOBJECT GetSelectedObject(GEOMAP geoMap, int lObjectNr);
        /// <summary>
        /// Copies the selection into a new GEOLIST.
        /// </summary>
        GEOLIST DuplicateSelection(GEOMAP geoMap);
        /// <summary>
        /// Redraws the selection.
        /// </summary>
        void RedrawSelection(GEOMAP geoMap);
        #endregion
        #region selection only, not Sao Paulo
        /// <summary>
        /// Distance from a point to the selection, returned through a ref double.
        /// </summary>
        void PointToSelectionDist(GEOMAP geoMap, int lX, int lY, ref double lpfDist);

		/// <summary>
		/// Sets selection properties from an int code.
		/// </summary>
		void SetSelectionProperties(GEOMAP geoMap, int lCode);
		#endregion
        #region FORMULA management
		#region Formula execution
		/// <summary>
		/// Runs a formula by name and returns the result through an out GEOVALUE.
		/// </summary>
		int ExecuteFormula(GEOMAP geoMap, GEOOBJECT xgoObject, String szFormulaName, out GEOVALUE lpXgoForm);

		/// <summary>
		/// Passes parameters as a GEOVALUE array.
		/// </summary>
		int ExecuteFormulaParam(GEOMAP geoMap, GEOOBJECT xgoObject, String szFormulaName, GEOVALUE[] lpxgoParams, out GEOVALUE lpXgoForm);

		// V10 notation with formula handle
		int Formula_Execute(GEOMAP geoMap, GEOOBJECT xgoObject, GEOFORMULAID xgoFormulaID, out GEOVALUE lpXgoForm);

		/// <summary>
		/// Identifier-based parameter form.
		/// </summary>
		int Formula_ExecuteParam(GEOMAP geoMap, GEOOBJECT xgoObject, GEOFORMULAID xgoFormulaID, GEOVALUE[] lpxgoParams, out GEOVALUE lpXgoForm);

		/// <summary>
		/// Passes the parameters as one text string.
		/// </summary>
		int Formula_ExecuteTextParam (GEOMAP geoMap, GEOOBJECT xgoObject, GEOFORMULAID xgoFormulaID, String lpText, out GEOVALUE lpXgoForm);
		#endregion
		#region Formulas enumeration and identification
		/// <summary>
		/// Counts formulas with flags.
		/// </summary>
		int Formula_GetNumber (GEOMAP geoMap, int lFlags);

		/// <summary>
		/// Starts the formula enumeration.
		/// </summary>
		GEOFORMULAID Formula_GetFirst (GEOMAP geoMap, int lFlags);

		/// <summary>
		/// Continues from the previous formula. Pass the same flags as to Formula_GetFirst.
		/// </summary>
		GEOFORMULAID Formula_GetNext (GEOMAP geoMap, GEOFORMULAID xgoPrevFormulaID, int lFlags);

		/// <summary>
		/// Returns the kind through an out uint plus an int.
		/// </summary>
		int Formula_GetKind (GEOMAP geoMap, GEOFORMULAID xgoFormulaID, out uint lpKind);

		/// <summary>
		/// Returns the flags through an out uint.
		/// </summary>
		int Formula_GetFlags (GEOMAP geoMap, GEOFORMULAID xgoFormulaID, out uint lpFlags);
     
		/// <summary>
		/// Sets the flags. Note that it takes an int, while Formula_GetFlags returns a uint.
		/// </summary>
		int Formula_SetFlags (GEOMAP geoMap, GEOFORMULAID xgoFormulaID, int lNewFlags);

		/// <summary>
		/// Type and subtype through two out ushorts.
		/// </summary>
		int Formula_GetTypeSubType (GEOMAP geoMap, GEOFORMULAID xgoFormulaID, out ushort lpwType, out ushort lpwSubType);

		/// <summary>
		/// Resolves a formula name to its identifier.
		/// </summary>
		GEOFORMULAID Formula_GetID (GEOMAP geoMap, string lpFormulaName);

		/// <summary>
		/// Returns the name, with an allocated size argument.
		/// </summary>
		int Formula_GetName (GEOMAP geoMap, GEOFORMULAID xgoFormulaID, out String lpFormulaName, int lAllocatedSize);

		/// <summary>
		/// Returns the formula text.
		/// </summary>
		int Formula_GetText (GEOMAP geoMap, GEOFORMULAID lFormulaID, out String lpFormulaText);

		/// <summary>
		/// Removes a formula.
		/// </summary>
		bool Formula_Remove(GEOMAP geoMap, GEOFORMULAID formID);
        #endregion
		#region Addition and suppression of formulas
        /// <summary>
        /// Gets the formula behind a field.
        /// </summary>
        GEOFORMULAID Formula_GetFromField (GEOMAP geoMap, uint wType, uint wSubType, int xgoFldID);
		
        /// <summary>
        /// Adds a formula to a field. Parse errors come back in the ref error struct.
        /// </summary>
        GEOFORMULAID Formula_Add (GEOMAP geoMap, uint wType, uint wSubType, int xgoFldID, String lpFormName, String lpFormulaText, int lFlags, ref GEOFORMULAERROR lpFormError);
		#endregion
		#region Formula Families
		/// <summary>
		/// Registers a formula family.
		/// </summary>
		bool FormFamily_Register (GEOFORMULAFAMILYID ffID, String lpszName, String lpszDescr);

		/// <summary>
		/// Starts the family enumeration.
		/// </summary>
		GEOFORMULAFAMILYID FormFamily_GetFirst ();

		/// <summary>
		/// Continues from the previous family.
		/// </summary>
		GEOFORMULAFAMILYID FormFamily_GetNext (GEOFORMULAFAMILYID ffID);

		/// <summary>
		/// Reads the registration of a family.
		/// </summary>
		bool FormFamily_Get (GEOFORMULAFAMILYID ffID, out GEOFAMILYREG lpFamilyReg);
		#endregion
		#region Formula Notifications
        /// <summary>
        /// Passes a formula notification message and parameter.
        /// </summary>
        int Formula_Notification (int lMsg, int lParam);
        #endregion
        #endregion
        #region QUERIES management
		#region Executes or not the query
		/// <summary>
		/// Allows for executing a query
		/// </summary>
		void ExecuteQuery(GEOMAP geoMap, String szQueryName);

		/// <summary>
		/// Runs a query with GEOVALUE parameters.
		/// </summary>
		void ExecuteQueryParam(GEOMAP geoMap, String szQueryName, GEOVALUE[] lpxgoParams);
		#endregion
		#region Identification
		/// <summary>
		/// Resolves a query name to its id.
		/// </summary>
		int GetQueryID(GEOMAP geoMap, String szQueryName);

		/// <summary>
		/// Resolves a view name to its id.
		/// </summary>
		int GetViewID(GEOMAP geoMap, String szViewName);

		/// <summary>
		/// Gets the name of a query.
		/// </summary>
		bool GetQueryName(GEOMAP geoMap, int lQueryID, out string szQueryName);

		/// <summary>
		/// Gets the name of a view.
		/// </summary>
		bool GetViewName(GEOMAP geoMap, int lViewID, out string szViewName);
		#endregion
		#region Enumeration
		/// <summary>
		/// Starts the query enumeration.
		/// </summary>
		int GetFirstQuery(GEOMAP geoMap);

		/// <summary>
		/// Starts the view enumeration.
		/// </summary>
		int GetFirstView(GEOMAP geoMap);
   
		/// <summary>
		/// Continues from the previous query id.
		/// </summary>
		int GetNextQuery(GEOMAP geoMap, int lPreviousQueryID);

		/// <summary>
		/// Continues from the previous view id.
		/// </summary>
		int GetNextView(GEOMAP geoMap, int lPreviousViewID);
		#endregion
		#region Query Management (Requetes object)
		#region QUERY OBJECT MANAGEMENT
		/// <summary>
		/// Gets a query object. Query_Destroy releases it.
		/// </summary>
		GEOQUERY Query_Get(GEOMAP geoMap, int lQueryID);
		/// <summary>
		/// Releases a query object.
		/// </summary>
		void Query_Destroy(GEOQUERY xgoQuery);
		/// <summary>
		/// Runs a query object.
		/// </summary>
		bool Query_Execute(GEOMAP geoMap, GEOQUERY xgoQuery);
		/// <summary>
		/// Adds a query object under a name.
		/// </summary>
		bool Query_Add(GEOMAP geoMap, GEOQUERY xgoQuery, string szQueryName);
		/// <summary>
		/// Removes a query by name.
		/// </summary>
		bool Query_Remove(GEOMAP geoMap, string szQueryName);
		/// <summary>
		/// Returns a query's text.
		/// </summary>
		int Query_GetText(GEOMAP geoMap, GEOQUERY hQuery, out string szQueryText);
		/// <summary>
		/// Resolves a query name to its id.
		/// </summary>
		int Query_GetID(GEOMAP geoMap, String szQueryName);
		/// <summary>
		/// Gets a query name by id.
		/// </summary>
		bool Query_GetName(GEOMAP geoMap, int lQueryID, out string szQueryName);
		/// <summary>
		/// Parses query text. The parser error and error position come back through ref, so both
		/// must be initialised.
		/// </summary>
		GEOQUERY Query_CreateFromText(GEOMAP geoMap, String szQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref uint lprqstErrorPos);
		/// <summary>
		/// Checks the text without creating a query object. It uses the same ref error and
		/// position.
		/// </summary>
		bool Query_IsOK(GEOMAP geoMap, String szQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref uint lprqstErrorPos);


		/// <summary>
		/// Takes the parser error and position. The position here is an int, while the parser
		/// reports it as a uint, so a cast is needed.
		/// </summary>
		int Query_GetErrorString(GEOMAP geoMap, GEOQUERYPARSER_ERROR rqstParserError, int lErrorPos, out String szError);

		/// <summary>
		/// Gets the legend of a named query.
		/// </summary>
		GEOLEGENDID Query_GetLegendID(GEOMAP geoMap, String szQueryName);
		#endregion
		#region Subquery management
		/// <summary>
		/// Parses subquery text for a type and subtype.
		/// </summary>
		GEOSUBQUERY SubQuery_CreateFromText(GEOMAP geoMap, uint wType, uint wSubType, String szSubQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref uint lprqstErrorPos);

		/// <summary>
		/// Returns a subquery's text.
		/// </summary>
		int SubQuery_GetText(GEOMAP geoMap, GEOSUBQUERY hSubQuery, out string szSubQueryText);

		/// <summary>
		/// Checks subquery text, with the same ref error pair.
		/// </summary>
		bool SubQuery_IsOK(GEOMAP geoMap, uint wType, uint wSubType, String szSubQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref uint lprqstErrorPos);

		/// <summary>
		/// Releases a subquery from SubQuery_CreateFromText.
		/// </summary>
		void SubQuery_Destroy(GEOSUBQUERY xgoSubQuery);
		#endregion
		#endregion
		#region Parameters
		/// <summary>
		/// Returns the query parameter information as an out array.
		/// </summary>
		int Query_GetParametersInfos(GEOMAP geoMap, int lQueryID, out GEOQUERYPARAMINFO[] lpxgoQPI);
		#endregion
		#region Query MFC functions
		/// <summary>
		/// Creates an empty list. DeleteList releases it.
		/// </summary>
		GEOLIST CreateNewList (GEOMAP geoMap);

		/// <summary>
		/// Releases a list.
		/// </summary>
		void DeleteList (GEOMAP geoMap, GEOLIST xgoList);

		/// <summary>
		/// Empties a list without deleting it.
		/// </summary>
		bool ClearList (GEOMAP geoMap, GEOLIST xgoList);

		/// <summary>
		/// Adds one object to a list.
		/// </summary>
		bool AddObjectToList (GEOMAP geoMap, GEOLIST xgoList, GEOOBJECT xgoObject);

		/// <summary>
		/// Removes one object from a list.
		/// </summary>
		bool RemoveObjectFromList (GEOMAP geoMap, GEOLIST xgoList, GEOOBJECT xgoObject);

		/// <summary>
		/// Appends the objects of one list to another.
		/// </summary>
		bool AddListToList (GEOMAP geoMap, GEOLIST xgoList, GEOLIST xgoListToAdd);

		/// <summary>
		/// Removes the objects of one list from another.
		/// </summary>
		bool RemoveListFromList (GEOMAP geoMap, GEOLIST xgoList, GEOLIST xgoListToRemove);

		/// <summary>
		/// Obsolete. It takes a count and the first sort field by ref.
		/// </summary>
		[Obsolete("Obsolete method, use the other versions of this method instead")]
		bool SortList(GEOMAP geoMap, GEOLIST xgoList, int lNrFields, ref GEOSORTFIELD lpxgoSortFields);

		/// <summary>
		/// The array form of SortList.
		/// </summary>
		bool SortList (GEOMAP geoMap, GEOLIST xgoList, GEOSORTFIELD[] lstSortFields);

		/// <summary>
		/// Zooms onto a list.
		/// </summary>
		bool ZoomOnList (GEOMAP geoMap, GEOLIST xgoList);

		/// <summary>
		/// Number of objects, the bound for GetObjectFromList.
		/// </summary>
		uint NumberOfObjectsInList (GEOMAP geoMap, GEOLIST xgoList);

		/// <summary>
		/// Returns a uint for an object in a list.
		/// </summary>
		uint IsObjectInList(GEOMAP geoMap, GEOLIST xgoList, GEOOBJECT xgoObject);

		/// <summary>
		/// Gets an object by index.
		/// </summary>
		GEOOBJECT GetObjectFromList(GEOMAP geoMap, GEOLIST xgoList, uint wIndex);

		/// <summary>
		/// Flashes the objects of a list.
		/// </summary>
		void FlashList(GEOMAP geoMap, GEOLIST xgoList, uint wNrTime);

		/// <summary>
		/// Flashes the list in a given window.
		/// </summary>
		void FlashListInWindow(GEOMAP geoMap, GEOLIST xgoList, uint wNrTime, int hWnd);

		/// <summary>
		/// Moves a list into the selection.
		/// </summary>
		void TransferListToSelection(GEOMAP geoMap, GEOLIST xgoList);
		
		#endregion
        #region Lists of objects
        /// <summary>
        /// Creates a named list and returns an int id.
        /// </summary>
        int List_Create(GEOMAP geoMap, string szName);
        /// <summary>
        /// Releases a named list by id.
        /// </summary>
        bool List_Destroy(GEOMAP geoMap, int lListID);
        /// <summary>
        /// Renames a named list.
        /// </summary>
        bool List_Rename(GEOMAP geoMap, int lListID, string szNewName);
        /// <summary>
        /// Starts the named list enumeration.
        /// </summary>
        int List_GetFirst(GEOMAP geoMap);
        /// <summary>
        /// Continues from the previous id.
        /// </summary>
        int List_GetNext(GEOMAP geoMap, int lPreviousListID);
        /// <summary>
        /// Resolves a list name to its id.
        /// </summary>
        int List_GetID(GEOMAP geoMap , string szName);
        /// <summary>
        /// Gets a list name by id.
        /// </summary>
        bool List_GetName(GEOMAP geoMap, int lListID, out string szName);
      
        /// <summary>
        /// Adds an object to a named list.
        /// </summary>
        bool List_AddObject(GEOMAP geoMap, int lListID, GEOOBJECT xgoObject);
        /// <summary>
        /// Adds a GEOLIST to a named list.
        /// </summary>
        bool List_AddList(GEOMAP geoMap, int lListID, GEOLIST xgoList);
        /// <summary>
        /// Removes an object from a named list.
        /// </summary>
        bool List_RemoveObject(GEOMAP  geoMap, int lListID, GEOOBJECT xgoObject);
        /// <summary>
        /// Removes a GEOLIST from a named list.
        /// </summary>
        bool List_RemoveList(GEOMAP geoMap, int lListID, GEOLIST xgoList);
        /// <summary>
        /// Returns the contents of a named list as a GEOLIST.
        /// </summary>
        GEOLIST List_GetList(GEOMAP geoMap, int lListID);
        #endregion
		#region Specific query subscription
		/// <summary>
		/// Opens a named list with a mode.
		/// </summary>
		bool List_Open(GEOMAP geoMap, int lListID, ushort wOpenMode);

        /// <summary>
        /// Gets the selected objects of a named list.
        /// </summary>
        GEOLIST List_GetSelected(GEOMAP geoMap, int lListID);
        
        /// <summary>
        /// Saves a named list.
        /// </summary>
        bool List_Save (GEOMAP geoMap, int lListID);
		#endregion
        #endregion
        #region WORK MANAGEMENT
       
        /// <summary>
        /// Opens a progress work with a maximum value and a cancel flag. CloseWork ends it.
        /// </summary>
        void OpenWork(GEOMAP geoMap, int lMaxValue, String szProcess, bool bCancelable);

        /// <summary>
        /// Advances the progress and returns a bool.
        /// </summary>
        bool ProcessWork(GEOMAP geoMap, int lAddValue, int lExtraValue);
    
        /// <summary>
        /// Ends the work begun by OpenWork. Call it even when the loop ends early.
        /// </summary>
        void CloseWork(GEOMAP geoMap);

        /// <summary>
        /// Globally enables or disables progress display.
        /// </summary>
        void EnableWorkProgress(bool bEnable);
        #endregion
        #region RESOURCE MANAGEMENT
		/// <summary>
		/// Creates a named string resource.
		/// </summary>
		bool CreateStrResource(GEOMAP geoMap, String szResource, String szResName, String szResData);

		/// <summary>
		/// Creates a numbered resource from an int handle.
		/// </summary>
		bool CreateWrdResource(GEOMAP geoMap, String szResource, ushort wResNumber, int hData);

		/// <summary>
		/// Reads a string resource directly as a string.
		/// </summary>
		String GetStrResource(GEOMAP geoMap, String szResource, String szResName);

		/// <summary>
		/// Reads a numbered resource as an int.
		/// </summary>
		int GetWrdResource(GEOMAP geoMap, String szResource, ushort wResNumber);

		/// <summary>
		/// Deletes a string resource.
		/// </summary>
		bool DeleteStrResource(GEOMAP geoMap, String szResource, String szResName);
  
		/// <summary>
		/// Deletes a numbered resource.
		/// </summary>
		bool DeleteWrdResource(GEOMAP geoMap, String szResource, ushort wResNumber);

		/// <summary>
		/// Starts searching string resources. The name found is written into the ref argument.
		/// Continue with FindNextStrResource.
		/// </summary>
		bool FindFirstStrResource(GEOMAP geoMap, String szResource, ref String szResName);

		/// <summary>
		/// The numbered form of the enumeration. The ref ushort carries the current number.
		/// </summary>
		bool FindFirstWrdResource(GEOMAP geoMap, String szResource, ref ushort lpwResNumber);

		/// <summary>
		/// The ref string carries the previous name in and the next name out.
		/// </summary>
		bool FindNextStrResource(GEOMAP geoMap, String szResource, ref String szResName);
  
		/// <summary>
		/// Continues the numbered enumeration through the ref ushort.
		/// </summary>
		bool FindNextWrdResource(GEOMAP geoMap, String szResource, ref ushort lpwResNumber);
        #endregion
        #region PROFILE MANAGEMENT
        /// <summary>
        /// Writes a string parameter.
        /// </summary>
        bool WriteStringParam(String szSection, String szVariable, String szValue);
        /// <summary>
        /// Reads a string parameter, falling back to the given default. It returns an int.
        /// </summary>
        int GetStringParam(String szSection, String szVariable, out string szValue, String szDefault);
        /// <summary>
        /// Writes an int parameter.
        /// </summary>
        bool WriteLongParam(String szSection, String szVariable, int lValue);
        /// <summary>
        /// Reads an int parameter, with a default.
        /// </summary>
        int GetLongParam(String szSection, String szVariable, int lDefault);
        /// <summary>
        /// Writes a boolean parameter as a ushort.
        /// </summary>
        bool WriteBooleanParam(String szSection, String szVariable, ushort wValue);
        /// <summary>
        /// Reads a boolean parameter, with a ushort default, and returns a bool.
        /// </summary>
        bool GetBooleanParam(String szSection, String szVariable, ushort wDefault);
        #endregion
        #region SYMBOLS management
		#region Symbol families management
		/// <summary>
		/// Starts the enumeration of symbol families.
		/// </summary>
		ushort Symbol_GetFirstFamily();

		/// <summary>
		/// Continues from the previous family.
		/// </summary>
		ushort Symbol_GetNextFamily(ushort wPrevFamily);

		/// <summary>
		/// Gets a family name.
		/// </summary>
		int Symbol_GetFamilyName(ushort wFamily, out string lpName);
		#endregion
		#region Symbols (in families) management
		/// <summary>
		/// Starts the symbol enumeration inside a family.
		/// </summary>
		int Symbol_GetFirstSymbol(ushort wFamily);

		/// <summary>
		/// Continues from the previous symbol. It takes no family argument.
		/// </summary>
		int Symbol_GetNextSymbol(int lSymbolID);
  
		/// <summary>
		/// Gets a symbol name.
		/// </summary>
		int Symbol_GetName(int lSymbolID, out string lpName);
   
		/// <summary>
		/// Clipart check for a symbol.
		/// </summary>
		bool Symbol_IsClipart(int lSymbolID);

		/// <summary>
		/// Returns the full path of a symbol for a map.
		/// </summary>
		uint Symbol_GetFullPath(GEOMAP geoMap, int lSymbolID, out string lpFullPath);

		/// <summary>
		/// Resolves a family name and symbol name to a symbol id.
		/// </summary>
		int Symbol_GetID(String szFamily, String szSymbol);

		/// <summary>
		/// Gets the family of a symbol.
		/// </summary>
		ushort Symbol_GetFamilyID(int lSymbolID);

		/// <summary>
		/// Adds a clipart file to a map and returns a symbol id.
		/// </summary>
		int Symbol_AddClipartToMap(GEOMAP geoMap, String szSymbolPath);
		#endregion
        #region Drawing and computing functions
		
        /// <summary>
        /// Draws a symbol at a point with a size and angle.
        /// </summary>
        bool Symbol_DrawInDC(int lSymbolID, int hDC, ref Point lpPoint, ushort wSize, short sAngle);
  
		/// <summary>
		/// Computes the bounds of a symbol into a ref rectangle.
		/// </summary>
		bool Symbol_ComputeRect(int lSymbolID, ref Point lpPoint, ref Rectangle lpRect, ushort wSize, short sAngle);
		#endregion
		/// <summary>
		/// Opens the symbol editor. The symbol id is passed in and out by ref.
		/// </summary>
		bool Ctl_EditSymbol(ref uint lpSymbolID);
		#endregion
        #region THEME management
		/// <summary>
		/// Adds a theme layer to a map and returns a GEOTHEME. Theme_Destroy releases it.
		/// </summary>
		GEOTHEME Theme_AddLayer(GEOMAP XgoMap, ushort wAssocType, ushort wAssocSubType, uint   wType, int ThemeKind);

		/// <summary>
		/// Gets a theme by type and layer.
		/// </summary>
		GEOTHEME Theme_GetFromID(GEOMAP XgoMap, uint wType, ushort wLayer, int ThemeKind);

		/// <summary>
		/// Gets a theme by type name and layer name.
		/// </summary>
		GEOTHEME Theme_GetFromName(GEOMAP XgoMap, string szType, string szLayer, int ThemeKind);

		/// <summary>
		/// The id lookup for a given logical scale.
		/// </summary>
		GEOTHEME Theme_GetFromIDExt(GEOMAP XgoMap, uint wType, ushort wLayer, int ThemeKind, ushort wLogScale);

		/// <summary>
		/// The name lookup for a given logical scale.
		/// </summary>
		GEOTHEME Theme_GetFromNameExt(GEOMAP XgoMap, string szType, string szLayer, int ThemeKind, ushort wLogScale);

		/// <summary>
		/// Releases a theme handle.
		/// </summary>
		bool Theme_Destroy(GEOTHEME XgoTheme);

		/// <summary>
		/// Removes the layer behind a theme.
		/// </summary>
		bool Theme_RemoveLayer(GEOTHEME XgoTheme);

		/// <summary>
		/// Sets the theme kind.
		/// </summary>
		bool Theme_SetKind(GEOTHEME XgoTheme, int ThemeKind);

		/// <summary>
		/// Gets the theme kind.
		/// </summary>
		int Theme_GetKind(GEOTHEME XgoTheme);

		/// <summary>
		/// Type and subtype of the theme layer.
		/// </summary>
		bool Theme_GetLayerTypeSubType(GEOTHEME XgoTheme, out ushort lpwType, out ushort lpwSubType);

		/// <summary>
		/// Applies a theme.
		/// </summary>
		bool Theme_Apply(GEOTHEME XgoTheme);

		/// <summary>
		/// Applies a theme within a scale range.
		/// </summary>
		bool Theme_ApplyExt(GEOTHEME XgoTheme, ushort wMinScale, ushort wMaxScale);


		/// <summary>
		/// Registers lNrThemeKind theme kinds through one ref element.
		/// </summary>
		bool RegisterLayerThemeKind(ushort wKind, int lNrThemeKind, ref GEOTHEME_KIND lpThemeKind );

		/// <summary>
		/// Registers an import filter through a ref struct.
		/// </summary>
		bool RegisterImportFilter( ref GEOIMPORTFILTER lpxgoImportFilter);
		#endregion
		#region Import/Export management
		#region Import management
		/// <summary>
		/// Sets the 3D kind for the next import.
		/// </summary>
		void Import_SetNext3DKind(GEOMAP geoMap, ushort w3DKind);

		/// <summary>
		/// Sets the text orientation for the next import.
		/// </summary>
		void Import_SetNextTextOrientation(GEOMAP geoMap, ushort wOrientation);

		// currently supporting
		void Import_SetNextProjection(GEOMAP geoMap, String szPragma);

		/// <summary>
		/// Sets the unit for the next import.
		/// </summary>
		void Import_SetNextUnit(GEOMAP geoMap, String szPragma);

		/// <summary>
		/// Sets the format for the next import.
		/// </summary>
		void Import_SetNextFormat(GEOMAP geoMap, String szPragma);

		/// <summary>
		/// Sets the line size and returns a uint.
		/// </summary>
		uint Import_SetLineSize(GEOMAP geoMap, uint dwSize);

		/// <summary>
		/// Reads the line size.
		/// </summary>
		uint Import_GetLineSize(GEOMAP geoMap);
		#endregion
		#region Export management
		/// <summary>
		/// Registers an export filter through a ref struct.
		/// </summary>
		bool Export_RegisterFilter(ref GEOEXPORTFILTER lpxgoExportFilter);
		#endregion
		#endregion
        #region LEGEND management
		/// <summary>
		/// Removes a legend.
		/// </summary>
		bool Legend_Remove(GEOMAP geoMap, GEOLEGENDID xgoLegendID);

		/// <summary>
		/// Starts the legend enumeration.
		/// </summary>
		GEOLEGENDID Legend_GetFirst(GEOMAP geoMap);

		/// <summary>
		/// Continues from the previous legend.
		/// </summary>
		GEOLEGENDID Legend_GetNext(GEOMAP geoMap, GEOLEGENDID xgoLegendID);

		/// <summary>
		/// Gets the kind of a legend.
		/// </summary>
		ushort Legend_GetKind(GEOMAP geoMap, GEOLEGENDID xgoLegendID);

		/// <summary>
		/// Size of a legend's data.
		/// </summary>
		int Legend_GetDataSize(GEOMAP geoMap, GEOLEGENDID xgoLegendID);

		/// <summary>
		/// Host type and layer of a legend.
		/// </summary>
		bool Legend_GetLayer(GEOMAP geoMap, GEOLEGENDID xgoLegendID, out uint uiHostType, out uint uiLayerID);

		/// <summary>
		/// Query id of a legend.
		/// </summary>
		int Legend_GetQueryID(GEOMAP geoMap, GEOLEGENDID xgoLegendID);

		/// <summary>
		/// Draws a legend. The Graphics is passed by ref and the background colour as an int.
		/// </summary>
		bool Legend_DrawInGraphics(GEOMAP geoMap, GEOLEGENDID xgoLegendID, ref Graphics graphics, 
			Rectangle lprcDraw, double fXRatio, double fYRatio, int crBkColor);

        /// <summary>
        /// The GEORemoteGraphics form with an int colour.
        /// </summary>
        bool Legend_DrawInGraphics(GEOMAP geoMap, GEOLEGENDID xgoLegendID, ref GEORemoteGraphics graphics,
			Rectangle lprcDraw, double fXRatio, double fYRatio, int crBkColor);

        /// <summary>
        /// Takes a Color for the background instead of an int.
        /// </summary>
        bool Legend_DrawInGraphics(GEOMAP geoMap, GEOLEGENDID xgoLegendID, ref Graphics graphics,
			Rectangle lprcDraw, double fXRatio, double fYRatio, System.Drawing.Color crBkColor);

        /// <summary>
        /// The remote form with a Color.
        /// </summary>
        bool Legend_DrawInGraphics(GEOMAP geoMap, GEOLEGENDID xgoLegendID, ref GEORemoteGraphics graphics,
			Rectangle lprcDraw, double fXRatio, double fYRatio, System.Drawing.Color crBkColor);

		/// <summary>
		/// Saves a legend as an image of a given size.
		/// </summary>
		bool Legend_SaveAsImage(GEOMAP geoMap, GEOLEGENDID xgoLegendID, String strFilePath, 
			Size sDrawingSize, uint uiFlags, Color crBkColor);

		/// <summary>
		/// Computes the height for a given width. The Graphics is passed by value here.
		/// </summary>
		int Legend_ComputeTotalHeight(GEOMAP geoMap, GEOLEGENDID xgoLegendID, Graphics graphics, int lWidth);
		/// <summary>
		/// The remote-graphics form of the height calculation.
		/// </summary>
		int Legend_ComputeTotalHeight(GEOMAP geoMap, GEOLEGENDID xgoLegendID, GEORemoteGraphics graphics, int lWidth);

        // obsolete
		int Legend_GetName(GEOMAP geoMap, GEOLEGENDID xgoLegendID, out string szName);

        // lists of definitions

        bool Legend_Open(GEOMAP geoMap, GEOLEGENDID xgoLegendID, ushort wOpenMode);

        #endregion
        #region THEME Management support
        /// <summary>
        /// Registers a layer bitmap for a kind.
        /// </summary>
        bool RegisterLayerBitmap(ushort wKind, int hInstance, String szBitmap);
        #endregion
        #region VLAYER Management

		/// <summary>
		/// Adds a virtual layer and returns its uint number.
		/// </summary>
		uint VLayer_Add(GEOMAP geoMap, uint wType, String szLayer, uint wKind, uint wAssType, uint wAssSubType);

		/// <summary>
		/// Associated type and subtype of a layer.
		/// </summary>
		bool VLayer_GetAssociated(GEOMAP geoMap, uint wType, uint wLayer, out uint lpwType, out uint lpwSubType);

		/// <summary>
		/// Gets the kind of a layer at a logical scale.
		/// </summary>
		VLAYER_KIND VLayer_GetKind(GEOMAP geoMap, uint wType, uint wLayer, uint wLogScale);

		/// <summary>
		/// Sets the kind of a layer at a logical scale.
		/// </summary>
		bool VLayer_SetKind(GEOMAP geoMap, uint wType, uint wLayer, uint wLogScale, VLAYER_KIND wKind);

		/// <summary>
		/// Gets a layer name.
		/// </summary>
		bool VLayer_GetName(GEOMAP geoMap, uint wType, uint wLayer, out string szLayer);

		/// <summary>
		/// Resolves a layer name to its number.
		/// </summary>
		uint VLayer_GetNumber(GEOMAP geoMap, uint wType, String szLayer);

		/// <summary>
		/// Uniqueness check for a layer.
		/// </summary>
		bool VLayer_IsUnique(GEOMAP geoMap, uint wType, uint wLayer);

		/// <summary>
		/// Sets the uniqueness of a layer.
		/// </summary>
		bool VLayer_SetUnique(GEOMAP geoMap, uint wType, uint wLayer, bool bUnique);

		/// <summary>
		/// Sets the logical scale bounds of a layer.
		/// </summary>
		bool VLayer_SetLogScales(GEOMAP geoMap, uint wType, uint wLayer, uint wMinLogScale, uint wMaxLogScale);

		/// <summary>
		/// Reads the logical scale bounds of a layer.
		/// </summary>
		bool VLayer_GetLogScales(GEOMAP geoMap, uint wType, uint wLayer, out uint lpwMinLogScale, out uint lpwMaxLogScale);

		/// <summary>
		/// Size of a layer's parameters.
		/// </summary>
		int VLayer_GetParametersSize(GEOMAP geoMap, uint wType, uint wLayer, uint wLogScale);

		/// <summary>
		/// Removes a layer.
		/// </summary>
		bool VLayer_Remove(GEOMAP geoMap, uint wType, uint wLayer);

		/// <summary>
		/// Adds property fields to a layer.
		/// </summary>
		bool VLayer_AddPropertyFields(GEOMAP geoMap, uint wType, uint wLayer);

		/// <summary>
		/// Gets the legend of a layer.
		/// </summary>
		GEOLEGENDID VLayer_GetLegendID(GEOMAP geoMap, uint wType, uint wLayer);

		/// <summary>
		/// Gets one property field.
		/// </summary>
		int VLayer_GetPropertyField(GEOMAP geoMap, uint wType, uint wLayer, GEOVLAYER_PROPID xgoVLayPropID);

		/// <summary>
		/// Get the names and kinds of the business fields linked to a vlayer. 
		/// <para>Obsolete, use version which returns a simple array of structs</para>
		/// </summary>
		uint VLayer_GetPropertyFields(GEOMAP geoMap, uint wType, uint wLayer, uint dwNrProps, 
			out GEOLAYERPROPERTYFIELD lpxgoLayerPropField);

		/// <summary>
		/// Get the names and kinds of the business fields linked to a vlayer
		/// </summary>		
		uint VLayer_GetPropertyFields(GEOMAP geoMap, uint wType, uint wLayer, out GEOLAYERPROPERTYFIELD[] xgoLayerPropFields);

		/// <summary>
		/// Number of virtual layers of a type and subtype.
		/// </summary>
		uint VLayer_GetNumberOf(GEOMAP geoMap, uint wType, uint wSubType);

		/// <summary>
		/// Returns the type and subtype pairs as an out array.
		/// </summary>
		uint VLayer_Get(GEOMAP geoMap, uint wType, uint wSubType, out GEOTYPESUBTYPE[] lpxgoTypeSubType);

		/// <summary>
		/// Opens the parameter editing for a layer.
		/// </summary>
		bool VLayer_EditParameters(GEOMAP geoMap, uint wType, uint wSubType, uint wLogScale);
		
		#endregion
        #region DTM support
		#region DTM files management
		/// <summary>
		/// Returns the file specification string of the DTM, with a size.
		/// </summary>
		int Dtm_GetFileSpecs(out string szFileSpecs, int lSize);

		/// <summary>
		/// Reads DTM information from a file.
		/// </summary>
		int Dtm_GetInfoFromFile(String szFileName, out GEODTMINFO lpxgoDtmInfo);
		#endregion
		#region DTM Objects management
		/// <summary>
		/// Starts the DTM enumeration.
		/// </summary>
		GEODTMID Dtm_GetFirst(GEOMAP geoMap, int lFlags);

		/// <summary>
		/// Continues from the previous DTM.
		/// </summary>
		GEODTMID Dtm_GetNext(GEOMAP geoMap, GEODTMID xgoPrevious, int lFlags);

		/// <summary>
		/// Creates a named DTM. Dtm_Delete removes it.
		/// </summary>
		GEODTMID Dtm_Create(GEOMAP geoMap, String szName, int lFlags);

		/// <summary>
		/// Deletes a DTM.
		/// </summary>
		int Dtm_Delete(GEOMAP geoMap, GEODTMID xgoDtmID);

		/// <summary>
		/// Gets a DTM name with a size.
		/// </summary>
		int Dtm_GetName(GEOMAP geoMap, GEODTMID xgoDtmID, out string szName, int lSize);

		/// <summary>
		/// Loads a DTM. Dtm_Unload is the matching call.
		/// </summary>
		int Dtm_Load(GEOMAP geoMap, GEODTMID xgoDtmID);

		/// <summary>
		/// Unloads a DTM.
		/// </summary>
		int Dtm_Unload(GEOMAP geoMap, GEODTMID xgoDtmID);

		/// <summary>
		/// Saves a DTM.
		/// </summary>
		int Dtm_Save(GEOMAP geoMap, GEODTMID xgoDtmID);
		#endregion
		#region File <--> Objects
		/// <summary>
		/// Adds a file to a DTM.
		/// </summary>
		int Dtm_AddFile(GEOMAP geoMap, GEODTMID xgoDtmID, String szFileName);

		/// <summary>
		/// Removes a file by number.
		/// </summary>
		int Dtm_RemoveFile(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile);

		/// <summary>
		/// Number of files in a DTM.
		/// </summary>
		int Dtm_NumberOfFiles(GEOMAP geoMap, GEODTMID xgoDtmID);

		/// <summary>
		/// Reads DTM information by file number.
		/// </summary>
		int Dtm_GetInfoFromID(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, out GEODTMINFO lpxgoDtmInfo);
		#endregion
		#region File & Z
		/// <summary>
		/// Finds the file for a point, through a ref uint.
		/// </summary>
		int Dtm_FileFromPoint(GEOMAP geoMap, GEODTMID xgoDtmID, GEOPOINT lpxgoPoint, ref uint lplFile);

		/// <summary>
		/// X and Y of the point go in, and its Z comes back. lStrategy selects how Z is computed.
		/// </summary>
		int Dtm_GetZ(GEOMAP geoMap, GEODTMID xgoDtmID, ref GEOPOINT3D lpxgoPoint3D, int lStrategy);
		#endregion
		#region Transparent Nodes management
		/// <summary>
		/// Returns Z for a node through an out double.
		/// </summary>
		int Dtm_GetZFromNode(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEODTMNODE lpxgoDtmNode, out double pdZ);

		/// <summary>
		/// Converts a map point to a DTM point.
		/// </summary>
		int Dtm_MapToDtm(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEOPOINT lpxgoPoint, ref GEOREALPOINT lpxgoDtmPoint);

		/// <summary>
		/// Converts a DTM point to a map point.
		/// </summary>
		int Dtm_DtmToMap(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEOREALPOINT lpxgoDtmPoint, ref GEOPOINT lpxgoPoint);

		/// <summary>
		/// Finds the node for a point.
		/// </summary>
		int Dtm_NodeFromPoint (GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEOREALPOINT lpxgoPoint, ref GEODTMNODE lpxgoDtmNode);

		/// <summary>
		/// Gets the point for a node.
		/// </summary>
		int Dtm_PointFromNode (GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEODTMNODE lpxgoDtmNode, ref GEOREALPOINT lpxgoPoint);
		#endregion		
		#endregion
		#region PRINT Management
		#region PRINT Configuration
		#region Enumeration of print configuration(s)
		/// <summary>
		/// Starts the enumeration of print configurations.
		/// </summary>
		GEOPRINTCONFIG Print_GetFirstConfig(GEOMAP geoMap);

		/// <summary>
		/// Continues from the previous configuration.
		/// </summary>
		GEOPRINTCONFIG Print_GetNextConfig(GEOMAP geoMap, GEOPRINTCONFIG xgoPrevious);

		/// <summary>
		/// Resolves a configuration name to its identifier.
		/// </summary>
		GEOPRINTCONFIG Print_GetConfigID(GEOMAP geoMap, string lpszConfig);
		#endregion
		#region Config opening and data retrieval
		/// <summary>
		/// Opens a configuration under a parent window.
		/// </summary>
		bool Print_OpenConfig(GEOMAP geoMap, int hWndParent, String szConfigName, int lFlags);

		/// <summary>
		/// Gets a GEOPRINT from a configuration identifier. Print_ReleaseConfig releases it.
		/// </summary>
		GEOPRINT Print_GetConfigFromID(GEOMAP geoMap, GEOPRINTCONFIG xgoConfig);

		/// <summary>
		/// Gets a GEOPRINT from a configuration name.
		/// </summary>
		GEOPRINT Print_GetConfigFromName(GEOMAP geoMap, string lpszName);
		#endregion
		#region Loading / saving methods
		// Load
  
		bool Print_LoadXML(GEOPRINT xgoPrint, string szXMLConfigPath, int lConfigPos0, int lFlags);

		// Save to GEOPRINTCONFIG
		GEOPRINT Print_CreateConfig(GEOMAP geoMap);

		/// <summary>
		/// Removes a configuration identifier.
		/// </summary>
		bool Print_RemoveConfig(GEOMAP geoMap, GEOPRINTCONFIG xgoPrintConfig);

		/// <summary>
		/// Sets the name of a GEOPRINT.
		/// </summary>
		void Print_SetName(GEOPRINT xgoPrint, string szName);

		/// <summary>
		/// Releases a GEOPRINT.
		/// </summary>
		void Print_ReleaseConfig(GEOPRINT xgoPrint);
		#endregion
		#endregion
		#region Print from GEOPRINT (enumeration, object creation, etc)
		/// <summary>
		/// Saves a GEOPRINT as a configuration under a name.
		/// </summary>
		GEOPRINTCONFIG Print_SaveConfig(GEOPRINT xgoPrint, string strConfigName);

		/// <summary>
		/// Saves one page as an image with a ratio, flags and colour depth.
		/// </summary>
		bool Print_SaveAsImage(GEOPRINT xgoPrint, String strImgFile, uint uiPageNr, double dRatio, uint uiDrawingFlags, uint uiColorDepth);

		/// <summary>
		/// Gets a configuration name.
		/// </summary>
		bool Print_GetConfigName (GEOMAP geoMap, GEOPRINTCONFIG xgoConfig, out string lpszName);

		/// <summary>
		/// Prints a GEOPRINT.
		/// </summary>
		void Print_PrintConfig(GEOPRINT xgoPrint);
		#endregion
		#region Object enumeration, properties, etc.
		/// <summary>
		/// Sets the printer device context.
		/// </summary>
		bool Print_SetPrinterDC(GEOPRINT xgoPrint, int hPrnDC);

        /// <summary>
        /// Draws into a device context. The centre point and the draw rectangle are passed by ref.
        /// </summary>
        bool Print_DrawInDC(GEOPRINT xgoPrint, int hDC, double fXRatio, double fYRatio,
            ref Point lpptCenter, ref Rectangle lprcDraw, int lFlags);

        /// <summary>
        /// Draws into a ref Graphics.
        /// </summary>
        bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref Graphics graphics, double fXRatio, double fYRatio,
                Point ptCenter, Rectangle rcDraw, int lFlags);

        /// <summary>
        /// Probably obsolete
        /// </summary>
        bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref GEORemoteGraphics graphics, double fXRatio, double fYRatio,
                Point ptCenter, Rectangle rcDraw, int lFlags);

        /// <summary>
        /// Adds a background colour to the Graphics form.
        /// </summary>
        bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref Graphics graphics, double fXRatio, double fYRatio,
                Point ptCenter, Rectangle rcDraw, int lFlags, Color crBckColor);

        /// <summary>
        /// The remote form with a background colour.
        /// </summary>
        bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref GEORemoteGraphics graphics, double fXRatio, double fYRatio, 
                Point ptCenter, Rectangle rcDraw, int lFlags, Color crBckColor);

		/// <summary>
		/// Number of print objects, the bound for Print_ObjectFromNumber.
		/// </summary>
		int Print_NumberOfObjects(GEOPRINT xgoPrint);

		/// <summary>
		/// Gets a print object by number.
		/// </summary>
		GEOPRINTOBJECT Print_ObjectFromNumber(GEOPRINT xgoPrint, int lNumber);

		/// <summary>
		/// Gets a print object by name.
		/// </summary>
		GEOPRINTOBJECT Print_ObjectFromName(GEOPRINT xgoPrint, string lpszName);

		/// <summary>
		/// Gets a print object by id.
		/// </summary>
		GEOPRINTOBJECT Print_ObjectFromID(GEOPRINT xgoPrint, int lObjectID);

		/// <summary>
		/// Creates a print object of a kind in a ref rectangle.
		/// </summary>
		GEOPRINTOBJECT Print_CreateObject(GEOPRINT xgoPrint, int lKind, ref Rectangle lprcObject);

		/// <summary>
		/// Removes a print object by id.
		/// </summary>
		bool Print_RemoveObject(GEOPRINT xgoPrint, int lObjectID);

		/// <summary>
		/// Gets the kind of a print object.
		/// </summary>
		int Print_GetObjectKind(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject);

		/// <summary>
		/// Gets the id of a print object.
		/// </summary>
		int Print_GetObjectID(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject);

		/// <summary>
		/// Gets the name of a print object.
		/// </summary>
		int Print_GetObjectName (GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, out string lpszName);

		/// <summary>
		/// Size of a property of a print object.
		/// </summary>
		int Print_GetPropertySize (GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, int lPropID);
		#endregion
		#region Page & scale management
		/// <summary>
		/// Sets the zoom ratios.
		/// </summary>
		bool Print_SetZoomRatio(GEOPRINT xgoPrint, double fXRatio, double fYRatio);

		/// <summary>
		/// Reads the zoom ratio as a single double.
		/// </summary>
		double Print_GetZoomRatio(GEOPRINT xgoPrint);

		/// <summary>
		/// Sets the page centre through a ref point.
		/// </summary>
		bool Print_SetPageCenter(GEOPRINT xgoPrint, ref Point lpptCenter);

		/// <summary>
		/// Page size at the given ratios.
		/// </summary>
		bool Print_GetPageSize(GEOPRINT xgoPrint, double fXRatio, double fYRatio, out Size lpScreenSize);

		/// <summary>
		/// Number of pages.
		/// </summary>
		int Print_GetPageCount(GEOPRINT xgoPrint);

		/// <summary>
		/// Sets the number of pages.
		/// </summary>
		bool Print_SetPageCount(GEOPRINT xgoPrint, int lNrPages);

		/// <summary>
		/// Sub-page counts of a page.
		/// </summary>
		bool Print_GetSubPageCount(GEOPRINT xgoPrint, int lPage, out uint lplXSubPage, out uint lplYSubPage);

		/// <summary>
		/// Selects a page and sub-page.
		/// </summary>
		bool Print_SetPage(GEOPRINT xgoPrint, int lPage, int lXSubPage, int lYSubPage);

		/// <summary>
		/// Sets a page name.
		/// </summary>
		bool Print_SetPageName(GEOPRINT xgoPrint, int lPage, string szPageName);
		/// <summary>
		/// Gets a page name.
		/// </summary>
		bool Print_GetPageName(GEOPRINT xgoPrint, int lPage, out string szPageName);
		#endregion
		#endregion
		#region WINDOWS/CHARTS/TABS/POSITIONS Management
        #region Map Views / Multiview management
		#region Enumeration of an opening of map views
		/// <summary>
		/// Starts the view enumeration. Views are int window handles.
		/// </summary>
		int MapView_GetFirst(GEOMAP geoMap);

		/// <summary>
		/// Continues from the previous view handle.
		/// </summary>
		int MapView_GetNext(GEOMAP geoMap, int hWndView);

		/// <summary>
		/// Opens a new view.
		/// </summary>
		int MapView_Open(GEOMAP geoMap);
			  
		/// <summary>
		/// Closes a view.
		/// </summary>
		void MapView_Close(GEOMAP geoMap, int hWndView);
		#endregion
		#region MapView management
		/// <summary>
		/// Gets the active view.
		/// </summary>
		int MapView_GetActive(GEOMAP geoMap);

		/// <summary>
		/// Sets the active view.
		/// </summary>
		void MapView_SetActive(GEOMAP geoMap, int hWndView);

		/// <summary>
		/// Gets the tab of a view.
		/// </summary>
		GEOTABID MapView_GetTab(GEOMAP geoMap, int hWndView);
		#endregion
		#endregion
		#region Charts Management
		#region Charts enumeration and identification
		/// <summary>
		/// Starts the chart enumeration.
		/// </summary>
		GEOCHARTID Chart_GetFirst(GEOMAP geoMap);

		/// <summary>
		/// Continues from the previous chart.
		/// </summary>
		GEOCHARTID Chart_GetNext(GEOMAP geoMap, GEOCHARTID lPreviousID);

		/// <summary>
		/// Resolves a chart name to its id.
		/// </summary>
		GEOCHARTID Chart_GetID(GEOMAP geoMap, string szName);

		/// <summary>
		/// Gets a chart name with a length.
		/// </summary>
		bool Chart_GetName(GEOMAP geoMap, GEOCHARTID lChartID, out string szName, int lLength);

		/// <summary>
		/// Gets a chart name without a length.
		/// </summary>
		bool Chart_GetName(GEOMAP geoMap, GEOCHARTID lChartID, out string szName);
		#endregion
		#region Chart opening and closing
		/// <summary>
		/// Opens a chart with a mode.
		/// </summary>
		bool Chart_OpenExt(GEOMAP geoMap, GEOCHARTID lChartID, ushort wOpenMode);

		/// <summary>
		/// Checks whether a chart is open.
		/// </summary>
		bool Chart_IsOpen(GEOMAP geoMap, GEOCHARTID lChartID);

		/// <summary>
		/// Opens a chart.
		/// </summary>
		bool Chart_Open(GEOMAP geoMap, GEOCHARTID lChartID);

		/// <summary>
		/// Closes a chart.
		/// </summary>
		bool Chart_Close(GEOMAP geoMap, GEOCHARTID lChartID);
		#endregion
        #region Chart drawing
        /// <summary>
        /// Draws a chart. The chart id is an int here rather than a GEOCHARTID.
        /// </summary>
        bool Chart_DrawInDC(GEOMAP geoMap, int lChartID, int hDC, Rectangle lprcDraw, int lFlags);
        #endregion
		#endregion
		#region Tabs management
		#region TAB/Tab control creation and deletion
		/// <summary>
		/// Creates a tab. Tabs_Delete removes it.
		/// </summary>
		GEOTABID Tabs_Create(GEOMAP geoMap, String szName, TAB_FLAGS lFlags);

		/// <summary>
		/// Deletes a tab.
		/// </summary>
		bool Tabs_Delete(GEOMAP geoMap, GEOTABID xgoTabID);
		#endregion
		#region TAB enumeration and identification
		/// <summary>
		/// Resolves a tab name to its id.
		/// </summary>
		GEOTABID Tabs_GetID(GEOMAP geoMap, string szName);

		/// <summary>
		/// Starts the tab enumeration with flags.
		/// </summary>
		GEOTABID Tabs_GetFirst(GEOMAP geoMap, TAB_FLAGS lFlags);

		/// <summary>
		/// Continues with the same flags.
		/// </summary>
		GEOTABID Tabs_GetNext(GEOMAP geoMap, GEOTABID xgoTabID, TAB_FLAGS lFlags);
		#endregion
		#region Access and modification of TAB information
		/// <summary>
		/// Gets a tab name.
		/// </summary>
		int Tabs_GetName(GEOMAP geoMap, GEOTABID xgoTabID, out string szName);

		/// <summary>
		/// Sets a tab name.
		/// </summary>
		bool Tabs_SetName(GEOMAP geoMap, GEOTABID xgoTabID, String szName);

		/// <summary>
		/// Gets the current tab.
		/// </summary>
		GEOTABID Tabs_GetCurrent(GEOMAP geoMap);

		/// <summary>
		/// Sets the current tab.
		/// </summary>
		bool Tabs_SetCurrent(GEOMAP geoMap, GEOTABID xgoTabID);
		#endregion		
		#region Actual physical Tab management
		/// <summary>
		/// Records a tab.
		/// </summary>
		bool Tabs_Record(GEOMAP geoMap, GEOTABID xgoTabID);

		/// <summary>
		/// Updates the tab interface.
		/// </summary>
		bool Tabs_UpdateInterface(GEOMAP geoMap);

		/// <summary>
		/// Refreshes the tabs.
		/// </summary>
		bool Tabs_Refresh(GEOMAP geoMap);

		/// <summary>
		/// A tab call that takes only the map.
		/// </summary>
		bool Tabs_None(GEOMAP geoMap);
		#endregion
		#region TAB <--> LAYERS Management
		/// <summary>
		/// Visibility of a type in a tab.
		/// </summary>
		bool Tabs_GetVisibility(GEOMAP geoMap, GEOTABID xgoTabID, uint wType, uint wSubType);

		/// <summary>
		/// Sets the visibility of a type in a tab.
		/// </summary>
		bool Tabs_SetVisibility(GEOMAP geoMap, GEOTABID xgoTabID, uint wType, uint wSubType, bool bVisible);

		/// <summary>
		/// Visibility of a tab.
		/// </summary>
		bool Tabs_IsVisible(GEOMAP geoMap, GEOTABID xgoTabID);
		#endregion
		#endregion
		#region Positions management
		/// <summary>
		/// Creates a position with a scale and a ref origin.
		/// </summary>
		GEOPOSID Pos_Create(GEOMAP geoMap, string szName, double dScale, ref GEOPOINT lpOrgPoint, POS_FLAGS lFlags);

		/// <summary>
		/// Deletes a position.
		/// </summary>
		bool Pos_Delete(GEOMAP geoMap, GEOPOSID posID);

		/// <summary>
		/// Resolves a position name to its id.
		/// </summary>
		GEOPOSID Pos_GetID(GEOMAP geoMap, string szName);

		/// <summary>
		/// Starts the position enumeration.
		/// </summary>
		GEOPOSID Pos_GetFirst(GEOMAP geoMap, POS_SEEKING_FLAGS lFlags);

		/// <summary>
		/// Continues with the same flags.
		/// </summary>
		GEOPOSID Pos_GetNext(GEOMAP geoMap, GEOPOSID posID, POS_SEEKING_FLAGS lFlags);

		/// <summary>
		/// Reads a position into an out struct.
		/// </summary>
		bool Pos_GetPosition(GEOMAP geoMap, GEOPOSID posID, out GEOPOSITION lpPosition);

		/// <summary>
		/// Gets a position name.
		/// </summary>
		int Pos_GetName(GEOMAP geoMap, GEOPOSID posID, out string szName);
    
		/// <summary>
		/// Sets a position name.
		/// </summary>
		bool Pos_SetName(GEOMAP geoMap, GEOPOSID posID, String szName);

		/// <summary>
		/// Reads the current position.
		/// </summary>
		bool Pos_GetCurrent(GEOMAP geoMap, out GEOPOSITION lpPosition);
     
		/// <summary>
		/// Sets the current position.
		/// </summary>
		bool Pos_SetCurrent(GEOMAP geoMap, GEOPOSID posID);

		/// <summary>
		/// Changes a position. The origin is passed by value here.
		/// </summary>
		bool Pos_Change(GEOMAP geoMap, GEOPOSID posID, double dScale, GEOPOINT lpOrgPoint, POS_FLAGS lFlags);
		#endregion
		#endregion
        #region Windows and window information
		#region Getting information on ValtaVo windows and layout
		/// <summary>
		/// Gets the map of a window.
		/// </summary>
		GEOMAP GetMapFromWindow(int hWndMap);

		/// <summary>
		/// Gets the client window of a map.
		/// </summary>
		int GetMapClientWindow(GEOMAP geoMap);

		/// <summary>
		/// Return the main ValtaVo window 
		/// </summary>
		int GetValtaVoWindow();

		/// <summary>
		/// Return the different HWNDs of the application context
		/// </summary>
        APPLICATIONCTX GetApplicationContext();

		/// <summary>
		/// return the hwnd of the MDI client
		/// </summary>
		int GetValtaVoClientWindow();

		/// <summary>
		/// Client rectangle through an out parameter.
		/// </summary>
		bool GetValtaVoClientRect(out Rectangle lpMDIClientRect);

		/// <summary>
		/// Gets the window of a map.
		/// </summary>
		int GetMapWindow(GEOMAP geoMap);

		/// <summary>
		/// Gets the application instance as an int.
		/// </summary>
		int GetValtaVoInstance();
		#endregion
		#region Retrieving / setting various handles in the ValtaVo window hierarchy
        /// <summary>
        /// Opens a colour control. The coordinates and the colour are passed by ref.
        /// </summary>
        bool Ctl_Color(int hWndParent, ref Point lpColorsCoords, ref uint lpdwColor, bool bEnableTransparency);

        /// <summary>
        /// Opens a pattern control. The coordinates and the pattern are passed by ref.
        /// </summary>
        bool Ctl_Pattern(int hWndParent, ref Point lpPatternCoords, ref uint lpdwNewPattern);
        #endregion
		#region Info box
		/// <summary>
		/// Sets the info box options.
		/// </summary>
		bool InfoBox_SetOptions (GEOMAP geoMap, int lFlags);

		/// <summary>
		/// Gets the info box options.
		/// </summary>
		int InfoBox_GetOptions (GEOMAP geoMap);
		
		/// <summary>
		/// Sets the visibility of a field in the info box.
		/// </summary>
		bool InfoBox_SetVisibility (GEOMAP geoMap, uint wType, uint wSubType, int lFieldID, bool bVisible);

		/// <summary>
		/// Checks the visibility of a field in the info box.
		/// </summary>
		bool InfoBox_IsFieldVisible (GEOMAP geoMap, uint wType, uint wSubType, int lFieldID);
		#endregion
		#region ADVISES management
		/// <summary>
		/// Registers advises with an int instance and flags. AddOn_UnRegisterAdvise is the matching
		/// call.
		/// </summary>
		bool AddOn_RegisterAdvise(int hXgoInst, int lFlags);

		/// <summary>
		/// Unregisters advises.
		/// </summary>
		bool AddOn_UnRegisterAdvise(int hXgoInst, int lFlags);
		#endregion
		#region Miscellanneaous
		/// <summary>
		/// Obsolete, coming from internals
		/// make-up function for avoiding calling VALTAVO via the TASKMGR
		/// </summary>
        [Obsolete("ValtaVo internal function. DO NOT USE.", true)]
        bool LoadVALTAVO();

		/// <summary>
		/// Obsolete, coming from internals
		/// </summary>
		[Obsolete("ValtaVo internal function. DO NOT USE.", true)]
        bool UnloadVALTAVO();
		#endregion
		#endregion
		#region UTILITIES
        #region DASHED LINES management
        /// <summary>
        /// Starts the dash enumeration.
        /// </summary>
        GEODASHDOTID DashDot_GetFirst(GEOMAP geoMap);

        /// <summary>
        /// Continues from the previous dash.
        /// </summary>
        GEODASHDOTID DashDot_GetNext(GEOMAP geoMap, GEODASHDOTID lPreviousDashedLine);

        /// <summary>
        /// Gets a dash description with a size.
        /// </summary>
        int DashDot_GetDescription(GEOMAP geoMap, GEODASHDOTID lDashedLineID, out String lpDescription, int lSize);

        /// <summary>
        /// Removes a dash.
        /// </summary>
        bool DashDot_Remove(GEOMAP geoMap, GEODASHDOTID lDashedLineID);

        /// <summary>
        /// Empties all dashes for a map.
        /// </summary>
        void DashDot_Empty(GEOMAP geoMap);

        /// <summary>
        /// Adds a dash from a description.
        /// </summary>
        GEODASHDOTID DashDot_Add(GEOMAP geoMap, GEODASHDOTID lDashedLineID, String lpDescription);

        /// <summary>
        /// Looks up a dash by its description.
        /// </summary>
        GEODASHDOTID DashDot_Exists(GEOMAP geoMap, string lpDescription);

        /// <summary>
        /// Opens a dialog that creates a dash.
        /// </summary>
        GEODASHDOTID DashDot_DlgCreateNew(GEOMAP geoMap, int hWndParent);

        /// <summary>
        /// Opens a dialog that modifies a dash.
        /// </summary>
        bool DashDot_DlgModify(GEOMAP geoMap, int hWndParent, GEODASHDOTID DashID);
        #endregion
        #region DASHED LINES Utilities
        /// <summary>
        /// Creates a dashed-line container. DashLines_Destroy releases it.
        /// </summary>
        GEODASHEDLINES DashLines_Create(GEOMAP geoMap);
        
        /// <summary>
        /// Adds an item to the container.
        /// </summary>
        bool DashLines_Add(GEODASHEDLINES hdlData, GEODASHEDLINEITEM lpLineItem);
        
        /// <summary>
        /// Number of lines, the bound for DashLines_Get.
        /// </summary>
        int DashLines_NumberOfLines(GEODASHEDLINES hdlData);
        
        /// <summary>
        /// Gets a line into an out struct.
        /// </summary>
        bool DashLines_Get(GEODASHEDLINES hdlData, int lNrLine, out GEODASHEDLINEITEM lpLineItem);
        
        /// <summary>
        /// Releases the container.
        /// </summary>
        void DashLines_Destroy(GEODASHEDLINES hdlData);
        #endregion
        #region FIELD BOX
        /// <summary>
        /// Gets sheet information into an out struct.
        /// </summary>
        bool Sheet_GetInfos(GEOMAP geoMap, uint wType, uint wSubType, int FieldID, out GEOSHEETFIELDINFO lpxgoSheetFieldInfos);

        /// <summary>
        /// Sets sheet information from a ref struct.
        /// </summary>
        bool Sheet_SetInfos(GEOMAP geoMap, uint wType, uint wSubType, int FieldID, ref GEOSHEETFIELDINFO lpxgoSheetFieldInfos);

        /// <summary>
        /// Sets the visibility of local fields.
        /// </summary>
        void Sheet_SetLocalFieldsVisibility(GEOMAP geoMap, bool bVisible);

        /// <summary>
        /// Gets the visibility of local fields.
        /// </summary>
        bool Sheet_GetLocalFieldsVisibility(GEOMAP geoMap);
        #endregion
        #region FIELD DEFAULT
        /// <summary>
        /// Creates the field defaults. FieldDefault_Destroy releases them.
        /// </summary>
        GEOFIELDSDEFAULT FieldDefault_Create(GEOMAP geoMap);

        /// <summary>
        /// Releases the field defaults.
        /// </summary>
        void FieldDefault_Destroy(GEOFIELDSDEFAULT xgoFldsDefault);

        /// <summary>
        /// Saves the field defaults.
        /// </summary>
        void FieldDefault_Save(GEOFIELDSDEFAULT xgoFldsDefault);

        /// <summary>
        /// Checks whether a default is in use.
        /// </summary>
        bool FieldDefault_IsUsed(GEOFIELDSDEFAULT xgoFldsDefault, uint wType, uint wSubType, int xgoFieldID);

        /// <summary>
        /// Removes a default.
        /// </summary>
        bool FieldDefault_Remove(GEOFIELDSDEFAULT xgoFldsDefault, uint wType, uint wSubType, int xgoFieldID);

        /// <summary>
        /// Reads a default into a ref GEOVALUE.
        /// </summary>
        int FieldDefault_GetValue(GEOFIELDSDEFAULT xgoFldsDefault , uint wType , uint wSubType , int xgoFieldID , ref GEOVALUE lpData);

        /// <summary>
        /// Sets a default and marks it used or not used.
        /// </summary>
        bool FieldDefault_SetValue(GEOFIELDSDEFAULT xgoFldsDefault , uint wType , uint wSubType , int xgoFieldID , GEOVALUE lpData , bool bUsed);
        #endregion
        #region MAPS PREVIEWS
        /// <summary>
        /// Checks whether a map preview exists.
        /// </summary>
        bool MapPreview_Exists(GEOMAP geoMap);

        /// <summary>
        /// Creates a map preview.
        /// </summary>
        bool MapPreview_Create(GEOMAP geoMap);

        /// <summary>
        /// Draws a map preview into a device context.
        /// </summary>
        bool MapPreview_DrawInDC(GEOMAP geoMap, int hDC, int lFlags);
        #endregion
        #region PREFERENCES Management
        /// <summary>
        /// Creates a preferences object. Preferences_Destroy releases it and can save.
        /// </summary>
        GEOPREFERENCESINFO Preferences_Create(GEOMAP geoMap);

        /// <summary>
        /// Releases the preferences. bSave chooses whether they are saved.
        /// </summary>
        void Preferences_Destroy(GEOPREFERENCESINFO lpPrefs, bool bSave);

        /// <summary>
        /// Sets a preference property.
        /// </summary>
        bool Preferences_SetProperty(GEOPREFERENCESINFO lpPrefs, int lPropID, GEOVALUE lpPropValue);

        /// <summary>
        /// Reads a property into a ref GEOVALUE.
        /// </summary>
        int Preferences_GetProperty(GEOPREFERENCESINFO lpPrefs , int lPropID , ref GEOVALUE lpPropValue);

        /// <summary>
        /// Reads a property by map, with no preferences object.
        /// </summary>
        int Preferences_GetPropertyDirect(GEOMAP geoMap , int lPropID , ref GEOVALUE lpPropValue);
        #endregion
        #region FIELDS KIND & SUBTYPE KIND UTILITIES
        #region FieldKind handling procs
        /// <summary>
        /// Get the name of a field kind
        /// </summary>
        /// <param name="lFieldKind">A valid field kind (i.e., VK_xxx)</param>
        /// <param name="szName">The name of the FieldKind in English</param>
        /// <returns>length of the name of the Field Kind or a negative number if an error occured</returns>
        int FieldKind_GetName(int lFieldKind, out string szName);

        /// <summary>
        /// Starts the field-kind enumeration.
        /// </summary>
        int FieldKind_GetFirst();

        /// <summary>
        /// Continues from the previous kind.
        /// </summary>
        int FieldKind_GetNext(int lPrevKind);
        #endregion

        #region SubtypeKind handling procs
        /// <summary>
        /// Gets a subtype-kind name.
        /// </summary>
        int SubTypeKind_GetName(int lSTKind, out string szName);

        /// <summary>
        /// Starts the subtype-kind enumeration.
        /// </summary>
        int SubTypeKind_GetFirst();

        /// <summary>
        /// Continues from the previous subtype kind.
        /// </summary>
        int SubTypeKind_GetNext(int lPreviousKind);
        #endregion
        #endregion
        #region TOOLBAR MANAGEMENT
        /// <summary>
        /// Creates a toolbar and returns an int window handle.
        /// </summary>
        int Toolbar_Create(String szTbName , int tbFlags);

        /// <summary>
        /// Deletes a toolbar.
        /// </summary>
        void Toolbar_Delete(int hWndBar);

        /// <summary>
        /// Shows or hides a toolbar.
        /// </summary>
        void Toolbar_Show(int hWndBar, bool bShow);
   
        /// <summary>
        /// Docks a toolbar to a side.
        /// </summary>
        void Toolbar_Dock(int hWndBar , uint iDockSide);

        /// <summary>
        /// Floats a toolbar at a point.
        /// </summary>
        void Toolbar_Float(int hWndBar , Point ptFloat);

        /// <summary>
        /// Adds a command to a toolbar.
        /// </summary>
        bool Toolbar_AddCommand(int hWndBar , String szCmdName , int hAddonModule , int lStyle);

        /// <summary>
        /// Removes a command from a toolbar.
        /// </summary>
        bool Toolbar_RemoveCommand(int hWndBar , String szCmdName , int hAddonModule);

        /// <summary>
        /// Gets the control of a command on a toolbar.
        /// </summary>
        int Toolbar_GetCommandCtrl(int hWndBar , String szCmdName , int hAddonModule);
        #endregion
        #region COMMAND MANAGEMENT
        /// <summary>
        /// Registers a command through a ref struct. Command_Unregister is the matching call.
        /// </summary>
        bool Command_Register(ref GEOCMDINFORMATIONS lpCmdInfos);

        /// <summary>
        /// Unregisters a command by name and module.
        /// </summary>
        bool Command_Unregister(String szCmdName , int hAddonModule);

        /// <summary>
        /// Runs a command.
        /// </summary>
        bool Command_Execute(String szCmdName , int hAddonModule);

        /// <summary>
        /// Runs a command with a parent window, a map and flags.
        /// </summary>
        bool Command_ExecuteExt(String szCmdName , int hAddonModule ,
            int hWndParent , GEOMAP xgoReferenceMap , int lFlags);
        
        /// <summary>
        /// Checks whether a command can run.
        /// </summary>
        bool Command_CanExecute(String szCmdName , int hAddonModule ,
            GEOMAP xgoReferenceMap , int lFlags);

        /// <summary>
        /// Enables a command.
        /// </summary>
        bool Command_Enable(String szCmdName , int hAddonModule , bool bEnable);
        
        /// <summary>
        /// Sets the separator character and returns a char.
        /// </summary>
        char Separator_Set(char cNewSeparator);

        /// <summary>
        /// Gets the separator character.
        /// </summary>
        char Separator_Get();
        #endregion
        #endregion
    #region API Kernel V11 functions
        #region Geometry Management
        #region GEOGEOMETRY object management
        /// <summary>
        /// Gets the geometry of an object. Geom_SetToObject writes a geometry back to an object.
        /// </summary>
        GEOGEOMETRY Geom_GetFromObject(GEOMAP geoMap, GEOOBJECT xgoObject);
        /// <summary>
        /// Writes a geometry to an object.
        /// </summary>
        bool Geom_SetToObject(GEOMAP xgomap, GEOGEOMETRY geoGeometry, GEOOBJECT xgoObject);
        /// <summary>
        /// Creates an empty geometry of a kind. Geom_Destroy releases it.
        /// </summary>
        GEOGEOMETRY Geom_Create(GEOMETRY_KIND kind);
        /// <summary>
        /// Releases a geometry.
        /// </summary>
        bool Geom_Destroy(GEOGEOMETRY geoGeometry);
        /// <summary>
        /// Gets the kind of a geometry.
        /// </summary>
        GEOMETRY_KIND Geom_GetKind(GEOGEOMETRY geoGeometry);
        #endregion
        #region Geometry management: parts management
        /// <summary>
        /// Number of parts, the bound for Geom_GetPart and Geom_RemovePart.
        /// </summary>
        uint Geom_PartsCount(GEOGEOMETRY geoGeometry);
        

        /// <summary>
        /// Gets a part as its own geometry.
        /// </summary>
        GEOGEOMETRY Geom_GetPart(GEOGEOMETRY geoGeometry, uint ulPartIndex0);
        /// <summary>
        /// Adds a part with flags.
        /// </summary>
        bool Geom_AddPart(GEOGEOMETRY geoGeometry, GEOGEOMETRY xgoPartGeometry, GEOM_ADD lFlags);
        /// <summary>
        /// Removes a part by index.
        /// </summary>
        bool Geom_RemovePart(GEOGEOMETRY geoGeometry, uint ulPartIndex0);
        #endregion
        #region Geometries: points management
        /// <summary>
        /// Number of points in one part.
        /// </summary>
        uint Geom_PointsCount(GEOGEOMETRY geoGeometry, uint ulPartIndex0);
        /// <summary>
        /// Appends a point to a part.
        /// </summary>
        bool Geom_AddPoint(GEOGEOMETRY geoGeometry, uint ulPartIndex0, GEOPOINT3D pXgoPoint3D);
        /// <summary>
        /// Inserts a point at an index.
        /// </summary>
        bool Geom_InsertPoint(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex0, GEOPOINT3D pXgoPoint3D);

        // new version
        bool Geom_GetPoint(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex0, out GEOPOINT3D lpxgo3DPoint);
        /// <summary>
        /// Gets the points of a geometry. Invalidates the invoking geometry parameter. 
        /// </summary>
        bool Geom_GetPoints(GEOGEOMETRY geoGeometry, uint ulPartIndex0, out GEOPOINT3D[] lpxgo3DPoints);
        // old version
        bool Geom_SetPoint(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex0, GEOPOINT3D pXgoPoint3D);
        /// <summary>
        /// Writes all points of a part from an array.
        /// </summary>
        bool Geom_SetPoints(GEOGEOMETRY geoGeometry, uint ulPartIndex0, GEOPOINT3D[] lpxgo3DPoints);

        /// <summary>
        /// Removes a point.
        /// </summary>
        bool Geom_RemovePoint(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex0);
        #endregion
        #region Geometries: utility functions
        /// <summary>
        /// version using interface flags. prefer the version sporting the ability to pass internal flags
        /// use this version for backward compatibility
        /// </summary>
        int Geom_Correct(GEOGEOMETRY geoGeometry, GEOM_CORRECT lFlags);

        /// <summary>
        /// Copies one geometry into another.
        /// </summary>
        bool Geom_Copy(GEOGEOMETRY geoGeometrySrc, GEOGEOMETRY geoGeometryDest);

        /// <summary>
        /// Reverses a geometry.
        /// </summary>
        bool Geom_Reverse(GEOGEOMETRY geoGeometry);
        #endregion
        #region GEOGEOMETRY based interrogation functions
        /// <summary>
        /// Area as a double.
        /// </summary>
        double Geom_GetArea(GEOGEOMETRY geoGeometry);

        /// <summary>
        /// Length as a double.
        /// </summary>
        double Geom_GetLength(GEOGEOMETRY geoGeometry);
        /// <summary>
        /// Intersection test between two geometries.
        /// </summary>
        bool Geom_DoesIntersect(GEOGEOMETRY geoGeometry1, GEOGEOMETRY geoGeometry2);

        /// <summary>
        /// Inclusion test with flags.
        /// </summary>
        bool Geom_IsIncluded(GEOGEOMETRY geoGeometry1, GEOGEOMETRY geoGeometry2, GEOM_INCLUDE lFlags);

        /// <summary>
        /// Distance as a uint.
        /// </summary>
        uint Geom_Distance(GEOGEOMETRY geoGeometry1, GEOGEOMETRY geoGeometry2);
        /// <summary>
        /// The ref bool bTouch must be initialised before the call.
        /// </summary>
        bool Geom_IsPointIncluded(GEOGEOMETRY geoGeometry, GEOPOINT3D xgoPoint3D, ref bool bTouch);
        /// <summary>
        /// The form without the touch flag.
        /// </summary>
        bool Geom_IsPointIncluded(GEOGEOMETRY geoGeometry, GEOPOINT3D xgoPoint3D);
        /// <summary>
        /// Distance from a geometry to a point.
        /// </summary>
        uint Geom_DistanceToPoint(GEOGEOMETRY geoGeometry, GEOPOINT3D xgoPoint3D);
        #endregion
        #region GEOGEOMETRY exploitation functions
        /// <summary>
        /// Union of two geometries as a new geometry.
        /// </summary>
        GEOGEOMETRY Geom_Union(GEOGEOMETRY geoGeometry1, GEOGEOMETRY geoGeometry2);

        /// <summary>
        /// Intersection as a new geometry.
        /// </summary>
        GEOGEOMETRY Geom_Intersection(GEOGEOMETRY geoGeometry1, GEOGEOMETRY geoGeometry2);

        /// <summary>
        /// Difference. The order of the two geometries matters.
        /// </summary>
        GEOGEOMETRY Geom_Difference(GEOGEOMETRY geoGeometry1, GEOGEOMETRY geoGeometry2);

        /// <summary>
        /// Buffer with two widths and flags.
        /// </summary>
        GEOGEOMETRY Geom_Buffer(GEOGEOMETRY geoGeometry, int lWidth, int lWidth2, GEOM_BUFFER lFlags);

        /// <summary>
        /// Centroid through an out point with a centre mode.
        /// </summary>
        bool Geom_GetCentroid(GEOGEOMETRY geoGeometry, out GEOPOINT lpxgoCentroid, GEOM_CENTERMODE lFlags);

        /// <summary>
        /// Hole check for a part.
        /// </summary>
        bool Geom_IsHole(GEOGEOMETRY geoGeometry, uint ulPartIndex0);

        /// <summary>
        /// Finds a point at an abscissa. The information and the error code come back through ref.
        /// </summary>
        bool Geom_GetPointAtAbscissa(GEOGEOMETRY geoGeometry, SearchPointAtAbscissa searchFlags, double dAbscissa,
            double dOffset, bool bAtRight, GEOMAP geoMap, ref GEOGEOMETRY_POINTATABSCISSA geoProjectedInfo, 
            ref SearchPointAtAbscissaErrors searchErrorCode);

        /// <summary>
        /// Projects a point onto a geometry.
        /// </summary>
        bool Geom_GetProjectedPoint(GEOGEOMETRY geoGeometry, ProjectedPointOption projOptions, GEOREALPOINT geoPoint, GEOMAP geoMap, ref GEOGEOMETRY_PROJECTEDPOINTINFO geoProjectedInfo);

        /// <summary>
        /// Sets the type of a point.
        /// </summary>
        bool Geom_SetPointType(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex, GeometryPointType ptType);

        /// <summary>
        /// Gets the type of a point.
        /// </summary>
        GeometryPointType Geom_GetPointType(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex);

        /// <summary>
        /// Convex hull as a new geometry.
        /// </summary>
        GEOGEOMETRY Geom_ConvexHull(GEOGEOMETRY geoGeometry);

        /// <summary>
        /// The count plus ref-first-element form of the merge.
        /// </summary>
        GEOGEOMETRY Geom_MergeIntoLine(ref GEOGEOMETRY pxgoGeometries, uint dwNrGeometries, double dDistMax, int lFlags);

        /// <summary>
        /// The array form of the merge.
        /// </summary>
        GEOGEOMETRY Geom_MergeIntoLine(GEOGEOMETRY[] xgoGeometries, double dDistMax, int lFlags);

        /// <summary>
        /// Validity check for a geometry.
        /// </summary>
        bool Geom_IsValid(GEOGEOMETRY geoGeometry);

        /// <summary>
        /// Cuts into the ref array slot, with the count passed as ulNbGeometries.
        /// </summary>
        uint Geom_Cut(GEOGEOMETRY geoGeometry1, GEOGEOMETRY geoGeometry2, ref GEOGEOMETRY tGeometries, uint ulNbGeometries);
        #endregion
        #endregion
        #region Object creation with geometry and fields
        /// <summary>
        /// Creates an object at a point with a field box from Fields_Create.
        /// </summary>
        GEOOBJECT CreateObjectWithFields(GEOMAP geoMap, uint wType, uint wSubType, int lX, int lY, GEOHFIELD xgoHF);

        /// <summary>
        /// Creates an object with a geometry and a field box.
        /// </summary>
        GEOOBJECT CreateObjectExtWithFields(GEOMAP geoMap, uint wType, uint wSubType, GEOGEOMETRY xgoObjectGeometry, GEOHFIELD xgoHF);
        #endregion
        #region CONTEXT and MAP management
        #region CONTEXTID related functions
        /// <summary>
        /// Starts the context enumeration.
        /// </summary>
        GEOCONTEXTID Context_GetFirst(GEOMAP geoMap);

        /// <summary>
        /// Continues from the previous context.
        /// </summary>
        GEOCONTEXTID Context_GetNext(GEOMAP geoMap, GEOCONTEXTID contextID);

        /// <summary>
        /// Gets the context of a view.
        /// </summary>
        GEOCONTEXTID Context_GetID(GEOMAP geoMap, int hWndView);

        /// <summary>
        /// Reads the scale of a context.
        /// </summary>
        double Context_GetScale(GEOCONTEXTID contextID);

        /// <summary>
        /// Sets the scale of a context.
        /// </summary>
        void Context_SetScale(GEOCONTEXTID contextID, double dScale);

        /// <summary>
        /// Reads the centre of a context through an out point.
        /// </summary>
        void Context_GetCenterPoint(GEOCONTEXTID contextID, out GEOPOINT lpxgoPoint);

        /// <summary>
        /// Sets the centre of a context from two ints.
        /// </summary>
        void Context_SetCenterPoint(GEOCONTEXTID contextID, int lX, int lY);

        #region Selection list management
        /// <summary>
        /// Number of selected objects in a context.
        /// </summary>
        int Context_NumberOfSelectedObjects(GEOCONTEXTID contextID);

        /// <summary>
        /// Moves a list into the selection of a context.
        /// </summary>
        void Context_TransfertListToSelection(GEOCONTEXTID contextID, GEOLIST xgoList);

        /// <summary>
        /// Returns the selection of a context as a GEOLIST.
        /// </summary>
        GEOLIST Context_TransfertSelectionToList(GEOCONTEXTID contextID);
        #endregion

        /// <summary>
        /// Clears the selection of a context.
        /// </summary>
        void Context_ClearSelection(GEOCONTEXTID contextID);


        #endregion
        #endregion
        #region BACKUP management
        #region lowlevel API functions
        /// <summary>
        /// This function allows for reviving the previous state of a ValtaVo map. 
        /// </summary>
        /// <param name="geoMap">a valid GEOMAP</param>
        /// <param name="dwUndoDepth">a number of undos to be performed.</param>
        /// <returns></returns>
        bool OperationsLog_Undo(GEOMAP geoMap, uint dwUndoDepth);

        /// <summary>
        /// Removes recent operations from the log by depth.
        /// </summary>
        bool OperationsLog_RemoveLast(GEOMAP geoMap, uint dwRemoveDepth);
        #endregion
        #endregion
        #region Raster computer vision V11
        /// <summary>
        /// Get the value of a particular property for a raster object.
        /// Note: the property should be released with the SystemFreeMemory method in versions prior to V8
        /// In versions after V8, there is no need to call the SystemFreeMemory i.e. 
        /// use it only if your app manages a datablock allocated in stdcall for rasters and
        /// you need to free it
        /// </summary>
        /// <param name="xgoRaster">a valid GEORASTER</param>
        /// <param name="lRasterPropID"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        int Raster_GetProperty(GEORASTER xgoRaster, int lRasterPropID, out GEOVALUE data);
        #endregion
        #region Update / Import V11
		/// <summary>
		/// This function allows for executing a set of configurations in a row
		/// </summary>
		/// <param name="geoMap"></param>
		/// <param name="lpConfigIDs"></param>
		/// <param name="szXMLFileName"></param>
		/// <param name="dwFlags"></param>
		bool DataExchange_ExportConfigs(GEOMAP geoMap, GEODATAEXCHANGECONFIGID[] lpConfigIDs, String szXMLFileName, uint dwFlags);

		#region Users configuration management V11 only
		// configuration
        uint DataExchangeConfig_GetProperty(GEODATAEXCHANGECONFIG xgoConfig, DATAEXCHANGE_CFG_PROPID xgoPropID , ref GEOVALUE lpData);
        
        /// <summary>
        /// Sets a configuration property. DataExchangeConfig_Save then stores it.
        /// </summary>
        bool DataExchangeConfig_SetProperty(GEODATAEXCHANGECONFIG xgoConfig, DATAEXCHANGE_CFG_PROPID xgoPropID , GEOVALUE lpData);


        // connection
        uint DataExchangeConnect_GetProperty(GEODATAEXCHANGECONNECT xgoConnect, DATAEXCHANGE_CTN_PROPID xgoPropID , ref GEOVALUE lpData);

        /// <summary>
        /// Sets a connection property. DataExchangeConnect_Save stores it.
        /// </summary>
        bool DataExchangeConnect_SetProperty(GEODATAEXCHANGECONNECT xgoConnect, DATAEXCHANGE_CTN_PROPID xgoPropID , GEOVALUE lpData);
		#endregion
        #endregion
        #region Appearance statistics functions
        /// <summary>
        /// Reads the block of an appearance into a ref GEOVALUE.
        /// </summary>
        int App_GetBlock(GEOAPP xgoApp , ref GEOVALUE lpBlock);
        #endregion
        #region Fields management V11
        #region Field extradata
        /// <summary>
        /// Reads extra data into a ref GEOVALUE.
        /// </summary>
        uint FieldExtraData_Get(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, ref GEOVALUE lpExtraData);

        /// <summary>
        /// Writes extra data from a GEOVALUE.
        /// </summary>
        bool FieldExtraData_Set(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, GEOVALUE lpExtraData);
        #endregion

        #region Field control management

        #region Getting values / GEOVALUE
        /// <summary>
        /// Reads control data into a ref GEOVALUE.
        /// </summary>
        bool FieldCtl_GetData(GEOMAP geoMap, int hWndCtl, ref GEOVALUE lpData);

        /// <summary>
        /// Writes control data from a GEOVALUE.
        /// </summary>
        bool FieldCtl_SetData(GEOMAP geoMap, int hWndCtl, GEOVALUE lpData);
        #endregion

        #endregion
        #endregion
        #region FORMULA management V11
		/// <summary>
		/// Runs a query with string parameters.
		/// </summary>
		void ExecuteQueryTextParam (GEOMAP geoMap, String szQueryName, string[] lstParams);

		/// <summary>
		/// Runs a query with GEOVALUE parameters.
		/// </summary>
		void ExecuteQueryTextParam (GEOMAP geoMap, String szQueryName, GEOVALUE[] lplpParams);		
        #endregion
        #region Box Management
        /// <summary>
        /// Reads a binary parameter into a ref GEOVALUE.
        /// </summary>
        int GetBinaryParam(String szSection, String szVariable, ref GEOVALUE lpValue);

        /// <summary>
        /// Writes a binary parameter.
        /// </summary>
        bool WriteBinaryParam(string szSection, string szVariable, GEOVALUE lpValue);
        #endregion
        #region THEME management V11
        /// <summary>
        /// Reads a theme property.
        /// </summary>
        int Theme_GetProperty(GEOTHEME XgoTheme, GEOTHEME_PROPID XgoPropID, ref GEOVALUE lpParam);

        /// <summary>
        /// Writes a theme property.
        /// </summary>
        int Theme_SetProperty(GEOTHEME XgoTheme, GEOTHEME_PROPID XgoPropID, GEOVALUE lpParam);

        /// <summary>
        /// Reads a property of one class of a theme.
        /// </summary>
        int Theme_GetClassProperty(GEOTHEME XgoTheme, int lClassIndex, GEOTHEME_PROPID XgoPropID, ref GEOVALUE lpParam);

        /// <summary>
        /// Writes a property of one class of a theme.
        /// </summary>
        int Theme_SetClassProperty(GEOTHEME XgoTheme, int lClassIndex, GEOTHEME_PROPID XgoPropID, GEOVALUE lpParam);

        #endregion
        #region LEGEND management V11

        /// <summary>
        /// Adds a legend of a kind with parameters.
        /// </summary>
        GEOLEGENDID Legend_Add(GEOMAP geoMap, ushort wKind, GEOVALUE lpParam);

        /// <summary>
        /// Sets the data of a legend.
        /// </summary>
        bool Legend_SetData(GEOMAP geoMap, GEOLEGENDID xgoLegendID, GEOVALUE lpParam);

        /// <summary>
        /// Reads the data of a legend into a ref GEOVALUE.
        /// </summary>
        bool Legend_GetData(GEOMAP geoMap, GEOLEGENDID xgoLegendID, ref GEOVALUE lpData);
        #endregion
        #region VLAYER Management V11
        /// <summary>
        /// Reads layer parameters. The layer and logical scale are ushorts here.
        /// </summary>
        bool VLayer_GetParameters(GEOMAP geoMap, uint wType, ushort wLayer, ushort wLogScale, ref GEOVALUE lpParameters);

        /// <summary>
        /// Writes layer parameters.
        /// </summary>
        bool VLayer_SetParameters(GEOMAP geoMap, uint wType, ushort wLayer, ushort wLogScale, GEOVALUE lpParameters);

        #endregion
        #region PRINT Management V11
        /// <summary>
        /// Reads a print property by int id.
        /// </summary>
        bool Print_GetProperty(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, int lPropID, ref GEOVALUE lpParameters);

        /// <summary>
        /// Reads a print property by PRINT_PROPERTY.
        /// </summary>
        bool Print_GetProperty(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, PRINT_PROPERTY lPropID, ref GEOVALUE lpParameters);

        /// <summary>
        /// Writes a print property by int id.
        /// </summary>
        bool Print_SetProperty(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, int lPropID, GEOVALUE lpParameters);

        /// <summary>
        /// Writes a print property by PRINT_PROPERTY.
        /// </summary>
        bool Print_SetProperty(GEOPRINT xgoPrint , GEOPRINTOBJECT xgoPrintObject , PRINT_PROPERTY lPropID , GEOVALUE lpParameters);

        #endregion
        #region Storage extension system
        /// <summary>
        /// Writes a stored field.
        /// </summary>
        bool Storage_SetField(GEOMAP geoMap, uint wType, uint wSubType, int lFieldID, ushort wKind, GEOVALUE lpData);

        /// <summary>
        /// Reads a stored field. The kind comes back through out and the data through ref.
        /// </summary>
        bool Storage_GetField(GEOMAP geoMap, uint wType, uint wSubType, int lFieldID, out ushort lpwKind, ref GEOVALUE lpData);
        #endregion
        #region Common controls
        #region FIELD FILTERS MANAGEMENT
        /// <summary>
        /// Sets the map of a filter control, addressed by an IntPtr handle.
        /// </summary>
        void FilterCtl_SetMap(IntPtr hWndCtl, GEOMAP lpGeoMap);

        /// <summary>
        /// Sets the flags of a filter control.
        /// </summary>
        void FilterCtl_SetFlags(IntPtr hWndCtl, int lFlags);

        /// <summary>
        /// Sets the filter of a control.
        /// </summary>
        void FilterCtl_SetFilter(IntPtr hWndCtl, GEOFILTER filter, int filterID);

        /// <summary>
        /// Reads the filter through ref and the id through out.
        /// </summary>
        void FilterCtl_GetFilter(IntPtr hWndCtl, ref GEOFILTER filter, out int filterID);

        /// <summary>
        /// Refreshes the list of a filter control.
        /// </summary>
        void FilterCtl_RefreshList(IntPtr hWndCtl);
        #endregion

        #region TYPES & SUBTYPES FILTERS MANAGEMENT
        #region Control interface
        /// <summary>
        /// Refreshes a type and subtype control.
        /// </summary>
        int TSTFCtl_Refresh(IntPtr hWndCtl);

        /// <summary>
        /// Sets the map of the control.
        /// </summary>
        int TSTFCtl_SetMap(IntPtr hWndCtl, GEOMAP geoMap);

        /// <summary>
        /// Sets the flags of the control.
        /// </summary>
        int TSTFCtl_SetFlags(IntPtr hWndCtl, int lFlags);

        /// <summary>
        /// Sets the filter of the control.
        /// </summary>
        int TSTFCtl_SetFilter(IntPtr hWndCtl, int lFilter);

        /// <summary>
        /// Sets the options of the control.
        /// </summary>
        int TSTFCtl_SetOptions(IntPtr hWndCtl, int lOptions);
        #endregion
        #region SELECTION
        /// <summary>
        /// Number of selected nodes.
        /// </summary>
        int TSTFCtl_GetSelCount(IntPtr hWndCtl);
        /// <summary>
        /// Returns the selected nodes as an out array.
        /// </summary>
        int TSTFCtl_GetSelItems(IntPtr hWndCtl, out GEOTSTFNODE[] lpxgoTSTFNode);


        /// <summary>
        /// Selects the nodes in an array.
        /// </summary>
        int TSTFCtl_SetSelItems(IntPtr hWndCtl, GEOTSTFNODE[] lpxgoTSTFNode);


        /// <summary>
        /// Selects one node.
        /// </summary>
        int TSTFCtl_SelectItem(IntPtr hWndCtl, GEOTSTFNODE lpxgoTSTFNode);


        /// <summary>
        /// Sets the current node.
        /// </summary>
        int TSTFCtl_SetCurSel(IntPtr hWndCtl, GEOTSTFNODE lpxgoTSTFNode);


        /// <summary>
        /// Gets the current node.
        /// </summary>
        int TSTFCtl_GetCurSel(IntPtr hWndCtl, out GEOTSTFNODE lpxgoTSTFNode);
        #endregion
        #region VIEW
        /// <summary>
        /// Checks whether a node is opened. The control handle is an int here, not an IntPtr.
        /// </summary>
        bool TSTFCtl_IsOpened(int hWnd, ref GEOTSTFNODE lpNode);


        /// <summary>
        /// Opens or closes a node.
        /// </summary>
        bool TSTFCtl_OpenClose(int hWnd, ref GEOTSTFNODE lpNode);


        /// <summary>
        /// Visibility of an item.
        /// </summary>
        bool TSTFCtl_IsVisible(int hWndCtl, ref GEOTSTFNODE lpItem);


        /// <summary>
        /// Item and rectangle through out parameters.
        /// </summary>
        bool TSTFCtl_GetRect(int hWndCtl, out GEOTSTFNODE lpItem, out Rectangle lprcItem);


        /// <summary>
        /// Checks whether a node is above.
        /// </summary>
        bool TSTFCtl_IsAbove(int hWnd, ref GEOTSTFNODE lpNode);


        /// <summary>
        /// Checks whether a node is below.
        /// </summary>
        bool TSTFCtl_IsBelow(int hWnd, ref GEOTSTFNODE lpNode);
        #endregion
        #endregion
        #endregion
        #region Stable ASSERT routines
        /// <summary>
        /// return the size taken by the field
        /// </summary>
        /// <param name="geoMap"></param>
        /// <param name="geoObject"></param>
        /// <param name="lFieldID"></param>
        /// <returns></returns>
        uint GetFieldSize(GEOMAP geoMap, GEOOBJECT geoObject, int lFieldID);

        /// <summary>
        /// return the field value into a geovalue, making a copy of the value (if string)
        /// </summary>
        /// <param name="geoMap"></param>
        /// <param name="geoObject"></param>
        /// <param name="lFieldID"></param>
        /// <param name="fieldValue"></param>
        /// <returns></returns>
        bool GetFieldValue(GEOMAP geoMap, GEOOBJECT geoObject, int lFieldID, ref GEOVALUE fieldValue);
        /// <summary>
        /// Reads a field as text into an out string, by object rather than by field box.
        /// </summary>
        bool GetFieldTextValue(GEOMAP geoMap, GEOOBJECT geoObject, int lFieldID, out string strValue);

        /// <summary>
        /// Adds a text format to GetFieldTextValue.
        /// </summary>
        bool GetFieldTextValueExt(GEOMAP geoMap, GEOOBJECT geoObject, int lFieldID, out string strValue, FIELD_TEXT_FORMAT lFlags);

        /// <summary>
        /// Reads a field as a double.
        /// </summary>
        bool GetFieldNumericValue(GEOMAP geoMap, GEOOBJECT geoObject, int lFieldID, out double dValue);
        #endregion
        #region LOG support
        /// <summary>
        /// Clears the error log.
        /// </summary>
        void ErrorsLog_Clear();

        /// <summary>
        /// Adds an entry with a source, text and flags.
        /// </summary>
        bool ErrorsLog_Add(string strErrorSource, string strErrorString, ErrorLogFlags errFlags);

        /// <summary>
        /// Gets the path of the log file.
        /// </summary>
        void ErrorsLog_GetFilePath(out string strErrorLogPath);

        /// <summary>
        /// Number of entries in the log.
        /// </summary>
        uint ErrorsLog_GetCount();

        /// <summary>
        /// Reads the most recent entry.
        /// </summary>
        bool ErrorsLog_GetLast(out string strSourceString, out string strErrorString);
        /// <summary>
        /// Get the information about an error in the error log file
        /// </summary>
        /// <param name="uiIndexFromLast0">0 if the most recent error</param>
        /// <param name="strSourceString">Who run the class when the error resulted</param>
        /// <param name="strErrorString">What was the error</param>
        /// <param name="errFlags">log parameters like time stamp</param>
        /// <returns></returns>
        bool ErrorsLog_GetItemAt(uint uiIndexFromLast0,	out string strSourceString,
            out string strErrorString, out ErrorLogFlags errFlags);

        /// <summary>
        /// Sets the maximum number of entries.
        /// </summary>
        void ErrorsLog_SetMaxEntries(uint uiMaxEntries);

        /// <summary>
        /// sets the desired log file. log full path = user profile folder + '\logs\' + log_name + '.log'
        /// </summary>
        /// <param name="strLogName"></param>
        /// <returns></returns>
        bool ErrorsLog_SetCurrentLog(string strLogName);

        /// <summary>
        /// Gets the current log name, as set by ErrorsLog_SetCurrentLog.
        /// </summary>
        void ErrorsLog_GetCurrentLog(out string szLogName);
        #endregion
    #endregion
	}
}
