/*
 * Declares the contract through which callers drive a map engine: opening and walking maps,
 * reading and editing objects with their fields, geometries and appearances, running queries,
 * formulas and topology operations, and drawing or printing. Members are chained by opaque handles
 * such as GEOMAP, GEOOBJECT, GEOLIST or GEOHFIELD, so data flows from a loader, finder or
 * enumerator, through getters and setters, into save, draw or destroy members that accept the same
 * handle type. Sequences are walked in three ways: GetFirst/GetNext pairs fed the previous result,
 * count-and-index pairs, and parameterless GetNext members whose position sits behind the
 * interface. Many handle kinds come from a Create or Get member and go back to a Destroy, Free,
 * Delete or Release member typed for them. Richer results come back through out parameters, which
 * the implementer must assign, and ref parameters, which the caller must initialize first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Drawing;

namespace MiteZo
{
    /// <summary>
    /// The interface declares no state, so anything that lasts between calls, such as an open map
    /// or a walk position, is held by the implementer; callers keep the handles and IDs they were
    /// given and pass them back in.
    /// </summary>
    public interface IXgoApi
    {                
        // Xgo
		//-------
		bool GetVersionInfos(ref GEOVERSIONINFO versionInfo);

		//Map
		//------
        bool Constraint_GetPoint(GEOMAP xgoMap, UInt16 wMode, out GEOPOINT3D lpxgoPointToTransform, out GEOPOINT3D lpxgoPreviousPoint, out GEOPOINT3D lpxgoTransformedPoint, out GEOPOINT3D lpxgoMorePoints);		

        /// <summary>
        /// Reaches a constraint by name, as an alternative to walking Constraint_GetFirst and
        /// Constraint_GetNext. The GEOCONSTRAINTINST it returns is the handle that GetName,
        /// IsActive, Activate, Apply and Setup take.
        /// </summary>
        GEOCONSTRAINTINST Constraint_Get(string szConstraintName);

        /// <summary>
        /// To walk constraints, call Constraint_GetFirst once, then pass each result back into
        /// Constraint_GetNext as xgoPrevConstraintInst. Both steps also take an lFlags value.
        /// </summary>
        GEOCONSTRAINTINST Constraint_GetFirst(Int32 lFlags);
        GEOCONSTRAINTINST Constraint_GetNext(GEOCONSTRAINTINST xgoPrevConstraintInst, Int32 lFlags);

        /// <summary>
        /// The name arrives through the out string. The UInt32 result is not a bool, and C# will
        /// not accept it as an if condition, so a caller checking it must compare it explicitly.
        /// </summary>
        UInt32 Constraint_GetName(GEOCONSTRAINTINST xgoConstraintInst, out string szName);

        bool Constraint_IsActive(GEOCONSTRAINTINST xgoConstraintInst);

        /// <summary>
        /// Activation goes through one member with bActivate set to true or false, and
        /// Constraint_IsActive reads the state back.
        /// </summary>
        bool Constraint_Activate(GEOCONSTRAINTINST xgoConstraintInst, bool bActivate);

        /// <summary>
        /// Every point and the count are ref, so xgoPoint, the previous point, lpPoints and
        /// pdwNrPoints must all hold values before the call, and the implementer may write new ones
        /// back, including a changed count. lpPoints is a single GEOPOINT3D passed by ref next to a
        /// count, the same shape GetObjectsInPoly uses for its vertices.
        /// </summary>
        bool Constraint_Apply(GEOCONSTRAINTINST xgoConstraintInst, GEOMAP xgoMapID, 
                              ref GEOPOINT3D lpxgoPoint, ref GEOPOINT3D lpPreviousPoint, 
                              ref GEOPOINT3D lpPoints, ref UInt32 pdwNrPoints, 
                              Int32 lFlags);

        /// <summary>
        /// Setup ties szSetupString and lFlags to one map through xgoMapID, the same map parameter
        /// that Constraint_Apply takes.
        /// </summary>
        bool Constraint_Setup(GEOCONSTRAINTINST xgoConstraintInst, GEOMAP xgoMapID, 
                              string szSetupString, Int32 lFlags);

        /// <summary>
        /// Yields a GEOPROJECTIONINFO for a loaded map, the same type Projection_Create returns, so
        /// either source can feed Projection_Do, Reverse, ToText, FromText, GetExtraInfo and GetID.
        /// </summary>
        GEOPROJECTIONINFO StartMapProjection(GEOMAP xgoMapID);

        /// <summary>
        /// Fills a caller-initialized GEOVALUE through ref and reports an Int32, unlike the bool
        /// results of the neighbouring Projection_ members.
        /// </summary>
        Int32 Projection_GetExtraInfo(GEOPROJECTIONINFO lpProjection, ref GEOVALUE lpParams);

        /// <summary>
        /// The Int32 projection number matches what Projection_GetFirst and Projection_GetNext
        /// return and what Projection_GetInfo accepts, so an enumerated number can be passed
        /// straight in. The GEOVALUE goes by value.
        /// </summary>
        GEOPROJECTIONINFO Projection_Create(Int32 wProjection, GEOVALUE lpParam);

        /// <summary>
        /// Takes the GEOPROJECTIONINFO handle type that Projection_Create and StartMapProjection
        /// return.
        /// </summary>
        bool Projection_Destroy(GEOPROJECTIONINFO xgoProjectionInfo);

        /// <summary>
        /// Do and Reverse share one signature and work on a ref GEOPROJECTION, so the result lands
        /// in the caller's own struct rather than in a return value. Copy the struct first if the
        /// input is still needed afterwards.
        /// </summary>
        bool Projection_Do(GEOPROJECTIONINFO xgoProjectionInfo, ref GEOPROJECTION lpxgoProjection);

        bool Projection_Reverse(GEOPROJECTIONINFO xgoProjectionInfo, ref GEOPROJECTION lpxgoProjection);

        /// <summary>
        /// ToText reads the projection by ref and gives the text through out; FromText takes text
        /// in and fills the ref struct. Together they let a struct be rendered and parsed back
        /// through the same handle.
        /// </summary>
        bool Projection_ToText(GEOPROJECTIONINFO xgoProjectionInfo, ref GEOPROJECTION lpxgoProjection, out string lpszText);

        bool Projection_FromText(GEOPROJECTIONINFO xgoProjectionInfo, ref GEOPROJECTION lpxgoProjection, string lpszText);

        /// <summary>
        /// Projection_GetFirst and Projection_GetNext take no previous value, so the walk position
        /// is held by the implementer. A second walk started in the middle of the first shares that
        /// position, and restarting means calling Projection_GetFirst again.
        /// </summary>
        Int32 Projection_GetFirst();

        Int32 Projection_GetNext();

        /// <summary>
        /// Fills GEOPROJECTIONPARAMS through out for a projection number of the kind
        /// Projection_GetFirst yields.
        /// </summary>
        bool Projection_GetInfo(Int32 wProjection, out GEOPROJECTIONPARAMS lpProjParams);

        bool Projection_GetID(GEOPROJECTIONINFO lpProjection, out Int32 lpwProjID);

        /// <summary>
        /// Gives the Int32 projection number directly from a map, with no GEOPROJECTIONINFO handle.
        /// </summary>
        bool Projection_GetIDFromMap(GEOMAP xgoMap, out Int32 lpwProjID);

        /// <summary>
        /// Takes a UInt16, while Geodetic_GetFirst and Geodetic_GetNext return Int32, so an
        /// enumerated id needs an explicit cast. In an unchecked context a value above 65535 wraps:
        /// 70000 becomes 4464, and 65536 becomes 0.
        /// </summary>
        GEOGEODETICINFO Geodetic_Create(UInt16 wGeodeticID);

        bool Geodetic_Destroy(GEOGEODETICINFO xgoGeodeticInfo);
 
        /// <summary>
        /// FromWGS84 and ToWGS84 both take the GEOGEODETIC by ref, so the conversion result lands
        /// in the caller's struct. Keep a copy if the original coordinates are still needed.
        /// </summary>
        bool Geodetic_FromWGS84(GEOGEODETICINFO xgoGeodetic, ref GEOGEODETIC lpXgoGeodetic);
 
        bool Geodetic_ToWGS84(GEOGEODETICINFO xgoGeodeticInfo, ref GEOGEODETIC lpXgoGeodetic) ;

        /// <summary>
        /// Same parameterless walk as Projection_GetFirst and Projection_GetNext, with the position
        /// held by the implementer.
        /// </summary>
        Int32 Geodetic_GetFirst();

        Int32 Geodetic_GetNext();

        bool Geodetic_GetInfo(UInt16 wGeodeticID, out string lpGeodeticParams);

        bool Geodetic_GetID(GEOGEODETICINFO xgoGeodeticInfo, out UInt16 lpwGeodID);       

        /// <summary>
        /// The UInt16 result has the same width as wNewBehaviour, so it can be handed back to this
        /// member without a cast.
        /// </summary>
        UInt16 SetMessageBoxBehaviour(UInt16 wNewBehaviour);

        /// <summary>
        /// GetCurrentMapID gives one map directly. GetFirstMap and GetNextMap walk the maps
        /// instead, with previousMap as the link between steps.
        /// </summary>
        GEOMAP GetCurrentMapID();

        GEOMAP GetFirstMap();

        GEOMAP GetNextMap(GEOMAP previousMap);

        /// <summary>
        /// LoadMap and LoadMapExt both return a GEOMAP, and the Ext form adds a view name. CloseMap
        /// and ReLoadMap take that handle back.
        /// </summary>
        GEOMAP LoadMap(string szFileName);
        
        bool CloseMap(GEOMAP xgoMapID);

        bool ReLoadMap(GEOMAP xgoMap);

        GEOMAP LoadMapExt(String szFileName, String szViewName);

        /// <summary>
        /// Loading and unloading use different types: LoadObjectInMap takes a GEOOBJECTID, while
        /// UnloadObjectFromMap takes a GEOOBJECT. GetObjectID and GetObjectFromID convert between
        /// the two.
        /// </summary>
        bool LoadObjectsInMap(GEOMAP xgoMap, GEOITERATOR xgoIterator);

        bool LoadObjectInMap(GEOMAP xgoMap, GEOOBJECTID xgoObjectID);

        bool UnloadObjectsFromMap(GEOMAP xgoMap, GEOITERATOR xgoIterator);

        bool UnloadObjectFromMap(GEOMAP xgoMap, GEOOBJECT xgoObject);

        bool ActivateMap(GEOMAP xgoMapID);
        
        bool CompactMap(GEOMAP xgoMapID);
        
        bool ComputeMapLimits(GEOMAP xgoMapID);
        
        bool UpdateGlobalView(GEOMAP xgoMapID);                
        
        /// <summary>
        /// GetMapFileInfos works from a path with no GEOMAP, while GetMapInfos works from a loaded
        /// map. Both assign the same GEOMAP_INFORMATIONS type through out.
        /// </summary>
        bool GetMapFileInfos(string szMapFile, out GEOMAP_INFORMATIONS lpMapInfos);

        bool GetMapInfos(GEOMAP xgoMap, out GEOMAP_INFORMATIONS lpMapInfos);

        /// <summary>
        /// The version goes by ref, so lpMapVer must be initialized before the call even when it is
        /// used as a result.
        /// </summary>
        bool IsValtaVoMap(string szFileName, ref UInt32 lpMapVer);

        // Raster
        GEORASTER Raster_CreateFromFile(String lpszName);

        /// <summary>
        /// A raster can come from a file or from a map object. Both return GEORASTER, and
        /// Raster_Delete takes either.
        /// </summary>
        GEORASTER Raster_CreateFromObject(GEOMAP xgoMapID, GEOOBJECT xgoObject);

        bool Raster_Delete(GEORASTER xgoRaster);

        int Raster_GetName(GEORASTER xgoRaster, out String lpName);

        /// <summary>
        /// Copies a source rectangle, from xgoSrcPoint, into a destination rectangle of the caller's
        /// buffer, at xgoDestPoint. lpDestBuffer is passed by ref, so the array reference itself may
        /// be replaced. lDestByte describes the destination buffer layout.
        /// </summary>
        bool Raster_GetRectExt(GEORASTER xgoRaster, ref GEOPOINT xgoSrcPoint, Int32 lSrcWidth, Int32 lSrcHeight, 
                                                ref GEOPOINT xgoDestPoint, Int32 lDestWidth, Int32 lDestHeight, 
                                                ref Byte[] lpDestBuffer, Int32 lDestByte);

        /// <summary>
        /// The color table comes back as an out Color[], so the implementer allocates it and its
        /// Length gives the count; no separate size argument is taken.
        /// </summary>
        bool Raster_GetColorTableExt(GEORASTER xgoRaster, out Color[] lpxgoColors);

        bool Raster_DrawInDC(GEORASTER xgoRaster, Int32 hDC, ref Rectangle lphDCRect, ref Rectangle lpDIBRect);

        /// <summary>
        /// MapToPixel and PixelToMap take both points by ref, including the result, so the output
        /// variable must be initialized, for example with new Point(), before each call.
        /// </summary>
        bool Raster_MapToPixel(GEORASTER xgoRaster, GEOMAP xgoMapID, ref GEOPOINT lpxgoPoint, ref Point lpPoint);

        bool Raster_PixelToMap(GEORASTER xgoRaster, GEOMAP xgoMapID, ref Point lpPoint, ref GEOPOINT lpxgoPoint);

        /// <summary>
        /// Takes a count with a single ref Color, the count-plus-ref shape GetObjectsInPoly also
        /// uses. Raster_ResetTransparency takes only the raster.
        /// </summary>
        bool Raster_InitTransparency(GEORASTER xgoRaster, Int32 lNrColors, ref Color lpColors, bool bIndex);

        bool Raster_ResetTransparency(GEORASTER xgoRaster);

        // DataExchange
		//------------
		UInt32 DataExchange_GetLastError();

        /// <summary>
        /// Configs are walked by count and index rather than by GetFirst/GetNext: read
        /// DataExchange_GetConfigCount, then call DataExchange_GetConfigID with each dwIndex0 below
        /// it. Both are UInt32, so with a count of 0 a bound written as count - 1 wraps to
        /// 4294967295; loop with i &lt; count instead.
        /// </summary>
        UInt32 DataExchange_GetConfigCount(GEOMAP xgoMapID);

        GEODATAEXCHANGECONFIGID DataExchange_GetConfigID(GEOMAP xgoMapID, UInt32 dwIndex0);
        
        UInt32 DataExchange_GetConfigName(GEODATAEXCHANGECONFIGID xgoConfigID, out string szConfigName);

        bool DataExchange_DeleteConfig(GEODATAEXCHANGECONFIGID xgoConfigID);

        bool DataExchange_ActivateConfig(GEODATAEXCHANGECONFIGID xgoConfigID, bool bActivate);

        bool DataExchange_IsConfigActive(GEODATAEXCHANGECONFIGID xgoConfigID);

        bool DataExchange_ExecuteConfig(GEODATAEXCHANGECONFIGID xgoConfigID, UInt32 dwFlags);

        /// <summary>
        /// Imports configs from an XML file into a map. DataExchange_ExportConfigs further down
        /// writes a chosen GEODATAEXCHANGECONFIGID array back out, again with a dwFlags value.
        /// </summary>
        bool DataExchange_ImportConfigs(GEOMAP xgoMapID, string  szXMLFileName, UInt32 dwFlags);

        /// <summary>
        /// Connections follow the config pattern: a UInt32 count, then DataExchange_GetConnectID
        /// for each dwIndex0 below it.
        /// </summary>
        UInt32 DataExchange_GetConnectCount(GEOMAP xgoMapID);

        GEODATAEXCHANGECONNECTID DataExchange_GetConnectID(GEOMAP xgoMapID, UInt32 dwIndex0);

        UInt32 DataExchange_GetConnectName(GEODATAEXCHANGECONNECTID xgoConnectID, out string szConfigName);

        bool DataExchange_DeleteConnect(GEODATAEXCHANGECONNECTID xgoConnectID);

        /// <summary>
        /// Turns a config ID from DataExchange_GetConfigID into a separate GEODATAEXCHANGECONFIG
        /// object. Save, Destroy and the GetProperty and SetProperty members below take that object
        /// type, while Delete, Activate and Execute take the ID type. Destroy returns void, so it
        /// reports no failure.
        /// </summary>
        GEODATAEXCHANGECONFIG DataExchangeConfig_Get(GEODATAEXCHANGECONFIGID xgoConfigID);

        void DataExchangeConfig_Destroy(GEODATAEXCHANGECONFIG xgoConfig);

        bool DataExchangeConfig_Save(GEODATAEXCHANGECONFIG xgoConfig);

        /// <summary>
        /// Same split as configs: GEODATAEXCHANGECONNECTID is used for lookup and delete, and
        /// GEODATAEXCHANGECONNECT for property access, save and destroy.
        /// </summary>
        GEODATAEXCHANGECONNECT DataExchangeConnect_Get(GEODATAEXCHANGECONNECTID xgoConnectID);

        void DataExchangeConnect_Destroy(GEODATAEXCHANGECONNECT xgoConfig);

        bool DataExchangeConnect_Save(GEODATAEXCHANGECONNECT xgoConnect);
        
        // Database

        bool UpdateFile(GEOMAP xgoMapID, String szImportFile, UInt16 wFormat, String szConfigName);

        /// <summary>
        /// szFieldSep is a single Char despite its prefix. Type and subtype are UInt32, the field
        /// is an Int32 (the type GetFirstField and GetFieldNumber return), and lKeyCol is an Int32.
        /// </summary>
        bool UpdateTextFile(GEOMAP xgoMapID, String szImportFile,Int32 lFlags, Char szFieldSep,
		                UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, Int32 lKeyCol);
        
        /// <summary>
        /// UpdateObjectFromDB and DB_UpdateObject have identical parameter lists, so a call can
        /// move between them without changing arguments.
        /// </summary>
        bool UpdateObjectFromDB(GEOMAP xgoMapID, String szTextKey, Int32 lFlags);

        bool DB_UpdateObject(GEOMAP xgoMapID, String szTextKey, Int32 lFlags);

        int DB_Update(GEOMAP xgoMapID, String lpConfigName, String lpTableName, String lpKeyValue, Int32 lObjectID, Int32 lActionKind);

        int DB_ExecConfig(GEOMAP xgoMapID, Int32 lSource, String lpConfigName);

        /// <summary>
        /// ExecQuery takes just a query name; ExecQueryText adds lNbParams and one lpParameters
        /// string, so its parameters arrive as one string plus a separate count.
        /// </summary>
        GEOLIST DB_ExecQuery(GEOMAP xgoMapID, Int32 lSource, String lpQueryName);

        GEOLIST DB_ExecQueryText(GEOMAP xgoMapID, Int32 lSource, String lpQueryName, Int32 lNbParams, String lpParameters);

        /// <summary>
        /// lpKeys is out, so the implementer produces the keys string. lNbKeys is passed by value
        /// and cannot carry a count back.
        /// </summary>
        GEOLIST DB_TransferToXgoList(GEOMAP xgoMapID, Int32 lNbKeys, out String lpKeys);

        /// <summary>
        /// DB_BeginUpdate and DB_EndUpdate take no arguments, so no handle ties a particular End to
        /// a particular Begin; any such pairing is tracked by the implementer.
        /// </summary>
        bool DB_BeginUpdate();

        bool DB_EndUpdate();

        /// <summary>
        /// Like DB_ExecQueryText, DB_ExecuteConfig and DB_ExecuteQuery carry parameter names and
        /// values as one string each, with lNrParams given separately.
        /// </summary>
        Int32 DB_ExecuteConfig(GEOMAP xgoMapID, Int32 lSource, String lpConfigName, Int32 lNrParams, String lpParamNames, String lpParamValues);

        GEOLIST DB_ExecuteQuery(GEOMAP xgoMapID, Int32 lSource, String lpQueryName, Int32 lNrParams, String lpParamNames, String lpParamValues);

        // IO
        bool ImportFile(GEOMAP xgoMapID, String szImportFile, UInt16 wFormat);

        /// <summary>
        /// Takes a UInt16 wRange, where ExportObjectsExt takes an iterator kind and ID pair
        /// instead.
        /// </summary>
        bool ExportObjects(GEOMAP xgoMapID, String szExportFile, UInt16 wFormat, UInt16 wRange);    

        /// <summary>
        /// Adds a named field set, as listed by ImportFieldSets_GetFirst and
        /// ImportFieldSets_GetNext, and a ref GEOTEXTOPTIONS that the caller must initialize.
        /// </summary>
        bool ImportFileExt(GEOMAP xgoMapID, String szImportFile, UInt16 wFormat, String szImportFieldSet,
                                              ref GEOTEXTOPTIONS lpxgoTextOptions);

        /// <summary>
        /// wIteratorKind and lIteratorID have the same UInt16 and Int32 types as Iterator_Create's
        /// wKind and lID. Map_SaveTo and Topo_CreateIntersections take the same pair, so these
        /// members accept the pair directly instead of a GEOITERATOR.
        /// </summary>
        bool ExportObjectsExt(GEOMAP xgoMapID, String szExportFile, UInt16 wFormat, String szExportFieldSet,
                                                UInt16 wIteratorKind, Int32 lIteratorID,
                                               ref GEOTEXTOPTIONS lpxgoTextOptions);
        // XML IO
        bool XML_ExportAll(GEOMAP xgoMap, string szOutputPath, 
                           ref GEOXMLEXPORT lpxgoXMLExport);

      
        /// <summary>
        /// Both reserved Int32 parameters must still be supplied, because the interface gives them
        /// no default value.
        /// </summary>
        bool XML_ExportDbStructure(GEOMAP xgoMap, String szOutputPath, 
                                   ref GEOXMLEXPORT lpxgoXMLExport, Int32 lReserved,Int32 lReserved2 );

        /// <summary>
        /// Takes GEOXMLIMPORT by ref, so the caller initializes it and the implementer may write it
        /// back, as with GEOXMLEXPORT in the export members.
        /// </summary>
        bool XML_Import(GEOMAP xgoMap, String szInput, ref GEOXMLIMPORT lpxgoXMLImport,Int32 lReserved,Int32 lReserved2);

        // Import field sets
        bool ImportFieldSets_GetFirst(GEOMAP xgoMap, out string szImportSet, Int32 lSize);
        /// <summary>
        /// Two overloads of ImportFieldSets_GetFirst exist, one with an lSize and one without. Both
        /// return bool and give the set name through out.
        /// </summary>
        bool ImportFieldSets_GetFirst(GEOMAP xgoMap, out string szImportSet);

        /// <summary>
        /// The set name is ref in GetNext because it carries the previous name in and the next one
        /// out. The sized overload returns Int32 and the unsized one returns bool, so switching
        /// overloads changes how the loop detects its end.
        /// </summary>
        Int32 ImportFieldSets_GetNext(GEOMAP xgoMap, ref string szImportSet, Int32 lSize);
        bool  ImportFieldSets_GetNext(GEOMAP xgoMap, ref string szImportSet);

        /// <summary>
        /// SetImported writes whether one GEOTSTFNODE belongs to a set, and IsImported reads it.
        /// The node type is shared with the TSTFCtl_ members at the end of the interface.
        /// </summary>
        bool ImportFieldSets_SetImported(GEOMAP xgoMap, String szImportSet, GEOTSTFNODE lpxgoTSTFNode,
			                             bool bImported); 

         bool ImportFieldSets_IsImported(GEOMAP xgoMap, String szImportSet, GEOTSTFNODE lpxgoTSTFNode);

         /// <summary>
         /// Places lpxgoTSTFMovedNode relative to lpxgoTSTFInsertNode, before or after it according
         /// to bInsertAfter.
         /// </summary>
         bool ImportFieldSets_CopyField(GEOMAP xgoMap, String szImportSet, GEOTSTFNODE  lpxgoTSTFMovedNode, 
                                        GEOTSTFNODE lpxgoTSTFInsertNode, bool bInsertAfter);

         bool ImportFieldSets_RemoveField(GEOMAP xgoMap, String szImportSet,
			                              GEOTSTFNODE lpxgoTSTFRemoveNode);

         /// <summary>
         /// Create takes a second string, szModel, along with the new set name; Delete and Exists
         /// take just the name.
         /// </summary>
         bool ImportFieldSets_Create(GEOMAP xgoMap, String szNewImportSet,
			                         String szModel);

         bool ImportFieldSets_Delete(GEOMAP xgoMap, String szImportSet);

         bool ImportFieldSets_Exists(GEOMAP xgoMap, String szImportSet); 

        // Export field sets
        bool ExportFieldSets_GetFirst(GEOMAP xgoMap, out string szExportSet, Int32 lSize);
        /// <summary>
        /// The export field set members mirror the eleven import members one for one, including the
        /// split between sized and unsized GetFirst and GetNext overloads.
        /// </summary>
        bool ExportFieldSets_GetFirst(GEOMAP xgoMap, out string szExportSet);

        /// <summary>
        /// As with the import version, the Int32 and bool overloads of GetNext signal the end
        /// differently, so use one overload for a whole loop.
        /// </summary>
        Int32 ExportFieldSets_GetNext(GEOMAP xgoMap, ref string szExportSet, Int32 lSize);
        bool  ExportFieldSets_GetNext(GEOMAP xgoMap, ref string szExportSet);

        bool ExportFieldSets_SetExported(GEOMAP xgoMap, string szExportSet, GEOTSTFNODE lpxgoTSTFNode,
			                             bool bExported); 

         bool ExportFieldSets_IsExported(GEOMAP xgoMap, string szExportSet, GEOTSTFNODE lpxgoTSTFNode);

         bool ExportFieldSets_CopyField(GEOMAP xgoMap, string szExportSet, GEOTSTFNODE  lpxgoTSTFMovedNode, 
                                        GEOTSTFNODE lpxgoTSTFInsertNode, bool bInsertAfter);

         bool ExportFieldSets_RemoveField(GEOMAP xgoMap, string szExportSet,
			                              GEOTSTFNODE lpxgoTSTFRemoveNode);

         bool ExportFieldSets_Create(GEOMAP xgoMap, string szNewExportSet,
			                         string szModel);

         bool ExportFieldSets_Delete(GEOMAP xgoMap, string szExportSet);

         bool ExportFieldSets_Exists(GEOMAP xgoMap, string szExportSet); 


        // Information retrieval
        bool GetMapName(GEOMAP xgoMapID, out string szMapName);

        bool GetMapFileName(GEOMAP xgoMapID, out string szMapFileName);

        bool IsMapMacCompatible(GEOMAP xgoMapID);

        /// <summary>
        /// Assigns a GEORECT through out. GetObjectsInRect takes that type by value.
        /// </summary>
        bool GetMapRect(GEOMAP xgoMapID, out GEORECT lpxgoRect);   
        
        Int32 GetMapColorPalette(GEOMAP xgoMapID);

        // Other functions
        Int32 SendAddonMessage(String szAddOnName, UInt16 wMsg, Int32 lParam);

        /// <summary>
        /// Takes the same UInt16 message type that SendAddonMessage sends, so a default can be
        /// looked up for the same wMsg.
        /// </summary>
        Int32 GetMessageDefaultReturn(UInt16 wMsg);

        Int32 GetVersion();

        /// <summary>
        /// Returns an Int32 device context, the type IsPrinterDC takes and App_Draw,
        /// Raster_DrawInDC and Symbol_DrawInDC accept as hDC.
        /// </summary>
        Int32 GetPrinterDC();

        bool IsPrinterDC(Int32 hDC);

        /// <summary>
        /// The size goes by ref and the point by value, so only the Size argument has to be an
        /// assignable variable.
        /// </summary>
        bool ScrollOffScreen(GEOMAP xgoMapID, ref Size lpSize, GEOPOINT xgoPoint);

        /// <summary>
        /// StringToDist writes a UInt32 distance by ref, while DistToString reads an Int32, so a
        /// parsed distance needs an explicit cast before it is formatted. In an unchecked context
        /// 4294967295 becomes -1, and 2147483648 becomes -2147483648.
        /// </summary>
        void StringToDist(GEOMAP xgoMapID, String szText, ref UInt32 lplDist, UInt32 wTransform);

        void DistToString(GEOMAP xgoMapID, Int32 lDist, out  String szText, UInt32 wTransform);

        /// <summary>
        /// Parameter order follows each name: DoubleToDist lists the real value first, and
        /// DistToDouble lists the internal one first. Both ref doubles must be assigned before
        /// either call.
        /// </summary>
        void DoubleToDist(GEOMAP xgoMapID, ref double lpfRealDist, ref double lpfInternalDist, UInt32 wTransform);

        void DistToDouble(GEOMAP xgoMapID, ref double lpfInternalDist, ref double lpfRealDist, UInt32 wTransform);

        UInt32 ShowPalette(GEOMAP xgoMapID, UInt32 wPaletteNr);

        UInt32 HidePalette(GEOMAP xgoMapID, UInt32 wPaletteNr);

        void DisplayMessageInBox(GEOMAP xgoMapID, String szMessage);

        void DisplayMessage(GEOMAP xgoMapID, String szMessage);

        /// <summary>
        /// Takes lMessageKind as an Int32, unlike the UInt16 message numbers of SendAddonMessage.
        /// </summary>
        void EnableMessage(GEOMAP xgoMapID, Int32 lMessageKind, bool bEnable);

        /// <summary>
        /// The flash count is a UInt16 here, whereas FlashObject, FlashSelection and FlashList take
        /// UInt32 counts.
        /// </summary>
        void FlashArrow(GEOMAP xgoMapID, GEOPOINT xgoPoint, UInt16 wNrTimes);

        /// <summary>
        /// ScreenToMap takes the screen Point by value, but MapToScreen takes both points by ref,
        /// so arguments are prepared differently in each direction. The Real variants use
        /// GEOREALPOINT on the screen side.
        /// </summary>
        void ScreenToMap(GEOMAP xgoMapID, Point Point, ref GEOPOINT lpXgoPoint);

        void ScreenToMapReal(GEOMAP xgoMapID, ref GEOREALPOINT lpxgoRealPoint, ref GEOPOINT lpXgoPoint);

        void MapToScreen(GEOMAP xgoMapID, ref GEOPOINT lpXgoPoint, ref Point  lpPoint);

        void MapToScreenReal(GEOMAP xgoMapID, ref GEOPOINT lpxgoPoint, ref GEOREALPOINT lpxgoRealPoint);

        /// <summary>
        /// ScreenToMapRect and MapToScreenRect convert between a System.Drawing Rectangle and a
        /// GEORECT, both passed by ref.
        /// </summary>
        void ScreenToMapRect(GEOMAP xgoMapID, ref Rectangle lpRect, ref GEORECT lpXgoRect);

        void MapToScreenRect(GEOMAP xgoMapID, ref GEORECT lpXgoRect, ref Rectangle lpRect);

        /// <summary>
        /// Width and height come back through out as UInt32, while Rectangle and Size use int, so
        /// combining them needs a cast.
        /// </summary>
        bool GetScreenSizes(out UInt32 lpWidth,out UInt32 lpHeight);

        void GetZInfo(GEOMAP xgoMapID, out GEOZINFO lpxgoZInfo);

        /// <summary>
        /// FindPoint and FindPoint3D share a search distance and flags. The origin goes by ref, as
        /// a GEOPOINT or a GEOPOINT3D, and a GEOOBJECT is returned.
        /// </summary>
        GEOOBJECT FindPoint(GEOMAP xgoMapID, ref GEOPOINT lpxgoOrgPoint, Int32 lDistance, Int32 lFlags);

        GEOOBJECT FindPoint3D(GEOMAP xgoMapID, ref GEOPOINT3D lpxgoOrgPoint3D, Int32 lDistance, Int32 lFlags);

        /// <summary>
        /// RectInRect, RectIntersectRect, PtInRect and SegmentIntersectSegment take no map handle
        /// and work on ref structs. Each argument must therefore be a variable or array element; C#
        /// does not allow a property or method result as a ref argument.
        /// </summary>
        bool RectInRect(ref GEORECT lpxgoRect1, ref GEORECT lpxgoRect2);
        bool RectIntersectRect(ref GEORECT lpxgoRect1, ref GEORECT lpxgoRect2);
        bool PtInRect(ref GEOPOINT lpxgoPoint, ref GEORECT lpxgoRect);
        /// <summary>
        /// Of the five ref points, lpxgoIntersection is the one named for the result, and it too
        /// must be initialized before the call.
        /// </summary>
        bool SegmentIntersectSegment(ref GEOPOINT lpxgoPoint1, ref GEOPOINT lpxgoPoint2, ref GEOPOINT lpxgoPoint3, ref GEOPOINT lpxgoPoint4, ref GEOPOINT lpxgoIntersection);

        bool IsHoleInObject(GEOMAP xgoMapID, GEOOBJECT xgoObject);

        UInt16 NumberOfHolesInObject(GEOMAP xgoMapID, GEOOBJECT xgoObject);

        /// <summary>
        /// The Topo_Polygon members take the result type and subtype as wType and wSubType and
        /// return a GEOLIST. Geom_Union, Geom_Intersection and Geom_Difference further down work on
        /// GEOGEOMETRY values with no map.
        /// </summary>
        GEOLIST Topo_PolygonUnion(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, GEOOBJECT xgoObject1, GEOOBJECT xgoObject2);

        GEOLIST Topo_PolygonIntersection(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, GEOOBJECT xgoObject1, GEOOBJECT xgoObject2);
        GEOLIST Topo_PolygonDifference(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, GEOOBJECT xgoObject1, GEOOBJECT xgoObject2);

        /// <summary>
        /// The list forms take one GEOLIST in place of two objects, with the same result type and
        /// subtype.
        /// </summary>
        GEOLIST Topo_PolygonListUnion(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, GEOLIST xgoList);

        GEOLIST Topo_PolygonListIntersection(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, GEOLIST xgoList);

        /// <summary>
        /// bDissoc, bDeleteOrg and the lpszMessage string must be given on every call; none has a
        /// default.
        /// </summary>
        GEOLIST Topo_PolyListCutting(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject, String lpszMessage, bool bDissoc, bool bDeleteOrg);

        GEOLIST Topo_CutPolygonByLine(GEOMAP xgoMap, UInt32 wType, UInt32 wSubType, GEOOBJECT xgoPolygon, GEOOBJECT xgoLine);

        Int32 Topo_GetLastError();

        /// <summary>
        /// Takes a UInt16 tolerance for one object, while Topo_SimplifyGeometries takes an Int32
        /// distance over an iterator and filter.
        /// </summary>
        bool Topo_ReduceNumberOfPoints(GEOMAP xgoMapID, GEOOBJECT xgoObject, UInt16 wTolerance);

        /// <summary>
        /// The centroid comes back by ref here but through out in Geom_GetCentroid, so this call
        /// needs an initialized GEOPOINT and that one does not.
        /// </summary>
        bool Topo_GetPolygonCentroid(GEOMAP xgoMap, GEOOBJECT xgoObject, ref GEOPOINT lpxgoCentroid);

        /// <summary>
        /// Each layer is given as a GEOLIST with a UInt16 kind. The result list is passed by value,
        /// so the call cannot replace the caller's list variable.
        /// </summary>
        Int32 Topo_IntersectLayers(GEOMAP xgoMapID, GEOLIST FirstLayer, UInt16 wFirstLayerKind, GEOLIST SecondLayer, UInt16 SecondLayerKind, String lpszConfigName, GEOLIST xgoResList, Int32 lFlags);

        /// <summary>
        /// The buffer size is a Double here, whereas Geom_Buffer takes two Int32 widths.
        /// </summary>
        GEOLIST Topo_CreateBuffers(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, GEOLIST xgoInList, Double fSize);

        bool Topo_SimplifyGeometries(GEOMAP xgoMapID, GEOITERATOR xgoIterator, GEOFILTER xgoFilter, Int32 lDist, UInt16 wReduceMode);

        /// <summary>
        /// The result list is ref here, so unlike Topo_IntersectLayers this call can replace the
        /// caller's GEOLIST variable. The tolerance also goes by ref, as a GEOUNIT.
        /// </summary>
        bool Topo_CreateIntersections(GEOMAP xgoMap, UInt16 wIteratorKind, Int32 lIteratorID, UInt32 wType, UInt32 wSubType, ref GEOLIST lpxgoResultList, Int32 lFlags, ref GEOUNIT lpxgoTolValue);

        /// <summary>
        /// LInt infos are walked per map with GetFirstLIntInfo and GetNextLIntInfo, passing the
        /// previous GEOLINTINFOID back; GetLIntInfoName gives each one's name.
        /// </summary>
        GEOLINTINFOID GetFirstLIntInfo(GEOMAP xgoMapID);

        GEOLINTINFOID GetNextLIntInfo(GEOMAP xgoMapID, GEOLINTINFOID liiID);

        bool GetLIntInfoName(GEOMAP xgoMapID, GEOLINTINFOID liiID, out string lpszName);

        /// <summary>
        /// Takes a GEOLUNIINFOID from Topo_GetFirstUnionInfo or Topo_GetNextUnionInfo. The Topo_UI
        /// members read the name, list, filter, type and subtype, and field of that same ID.
        /// </summary>
        GEOLIST Topo_ObjectListUnion(GEOMAP xgoMapID, GEOLUNIINFOID lid);

        GEOLUNIINFOID Topo_GetFirstUnionInfo(GEOMAP xgoMapID);

        GEOLUNIINFOID Topo_GetNextUnionInfo(GEOMAP xgoMapID, GEOLUNIINFOID lPrevUnionID);

        bool Topo_UIGetName(GEOMAP xgoMapID, GEOLUNIINFOID lUnionID, out string lpszName);

        Int32 Topo_UIGetList(GEOMAP xgoMapID, GEOLUNIINFOID lUnionID);

        /// <summary>
        /// Topo_UIGetFilter and Topo_UIGetTypeSubType have identical signatures, each giving a
        /// UInt16 type and subtype through out. Members such as GetTypeName take UInt32 types,
        /// which accept these values by implicit widening.
        /// </summary>
        bool Topo_UIGetFilter(GEOMAP xgoMapID, GEOLUNIINFOID lUnionID, out UInt16 lpwType, out UInt16 lpwSubType);

        bool Topo_UIGetTypeSubType(GEOMAP xgoMapID, GEOLUNIINFOID lUnionID, out UInt16 lpwType, out UInt16 lpwSubType);

        Int32 Topo_UIGetFieldID(GEOMAP xgoMapID, GEOLUNIINFOID lUnionID);

        /// <summary>
        /// FloodFill_Start returns a GEOFLOODFILL that FloodFill_Do and FloodFill_End take.
        /// FloodFill_Create combines Start's rectangle with Do's point, type, subtype and flags in
        /// one call, without a filter.
        /// </summary>
        GEOFLOODFILL FloodFill_Start(GEOMAP xgoMapID, ref GEORECT lpxgoRect, GEOFILTER xgoFilter);

        GEOOBJECT FloodFill_Do(GEOFLOODFILL xgoFloodFill, ref GEOPOINT lpxgoPoint, UInt32 wType, UInt32 wSubType, Int32 lFlags);

        void FloodFill_End(GEOFLOODFILL xgoFloodFill);

        GEOOBJECT FloodFill_Create(GEOMAP xgoMapID, ref GEORECT lpxgoRect, ref GEOPOINT lpxgoPoint, UInt32 wType, UInt32 wSubType, Int32 lFlags);

        // MouseMode
		//----------
		bool SetMouseMode(Int32 lModeID, Int32 lParam);

        /// <summary>
        /// Returns the same Int32 that SetMouseMode takes as lModeID, so a mode can be read and set
        /// again later. SetMouseMode also takes an lParam, which this member does not report.
        /// </summary>
        Int32 GetMouseMode();

        // Menu management
		//----------------
		UInt32 InsertAddonMenu(Int32 hXgoInst, String szMenuText, UInt32 wInsertPos, UInt32 wMenuItem, Int32 lFlags);

        /// <summary>
        /// Menu items are addressed by the UInt32 wMenuItem number. InsertAddonMenu and
        /// Menu_InsertItemExt return that number, and Menu_GetItemID looks it up by text.
        /// </summary>
        bool Menu_DeleteItem(UInt32 wMenuItem);

        bool Menu_Call(UInt32 wMenuItem);

        /// <summary>
        /// This overload takes hWndParent as an IntPtr, while Menu_InsertItemExt takes its hWnd as
        /// Int32, so callers hold window handles in both forms.
        /// </summary>
        bool Menu_Call(UInt32 wMenuItem, IntPtr hWndParent);

		/// <summary>
		/// The accelerator goes by ref, so a GEOACCEL variable must be assigned before the call,
		/// and dwReserved must still be supplied.
		/// </summary>
		UInt32 Menu_InsertItemExt(Int32 hXgoInst, Int32 hWnd, String szMenuText, UInt32 dwReserved, 
                                  UInt32 wInsertPos, UInt32 wMenuItem, Int32 lFlags, ref GEOACCEL lpAccel);

        bool Menu_ShowItem(UInt32 dwReserved, UInt32 wMenuItem, bool bShow);

		UInt32 Menu_GetItemID(UInt32 dwReserved, String szText);

        void Menu_Refresh();

        /// <summary>
        /// Menu_SetCurrent and Menu_GetCurrent exchange the same Int32, so the current menu can be
        /// read, changed and put back.
        /// </summary>
        void Menu_SetCurrent(Int32 lMenu);

        Int32 Menu_GetCurrent();

        /// <summary>
        /// The caller walks the menu tree: MenuItem_GetFirst for the top, MenuItem_GetNextSibling
        /// across a level, and MenuItem_GetFirstChild down a level, each taking dwFlags. A full
        /// traversal recurses through GetFirstChild.
        /// </summary>
        GEOMENUITEM MenuItem_GetFirst(UInt32 dwFlags);

        GEOMENUITEM MenuItem_GetNextSibling(GEOMENUITEM xgoPrevMenuItem, UInt32 dwFlags);
       
        GEOMENUITEM MenuItem_GetFirstChild(GEOMENUITEM xgoParentMenuItem, UInt32 dwFlags);

        /// <summary>
        /// Fills a GEOMENUITEMINFOS through out. MenuItem_Find takes that struct type by ref
        /// together with a starting item.
        /// </summary>
        bool MenuItem_GetInfos(GEOMENUITEM xgoParentMenuItem, out GEOMENUITEMINFOS pMenuItemInfos, UInt32 dwFlags);

        GEOMENUITEM MenuItem_Find(ref GEOMENUITEMINFOS pxgoMenuInfos, GEOMENUITEM xgoFromMenu);

	    // Unit management
		//----------------
        Int32 GetPrecision(GEOMAP xgoMapID);

		Int32 GetUnit(GEOMAP xgoMapID);

		/// <summary>
		/// Each step of the unit walk returns an Int32 unit number and fills a GEOUNITINFO through
		/// out. GetNextUnit takes the previous number, not the info.
		/// </summary>
		Int32 GetFirstUnit(out GEOUNITINFO lpxgoUnitInfo);

		Int32 GetNextUnit(out GEOUNITINFO lpxgoUnitInfo, Int32 lPrevUnit);

		/// <summary>
		/// Returns a UInt16 while GetUnitInfo takes an Int32. C# widens this implicitly, so no cast
		/// is needed.
		/// </summary>
		UInt16 GetUnitFromText(String szUnit);

		bool GetUnitInfo(Int32 lUnit, out GEOUNITINFO lpxgoUnitInfo);

		/// <summary>
		/// Square, angle and print units each repeat the first, next, from-text and info shape of
		/// plain units through their own members.
		/// </summary>
		Int32 GetFirstSquareUnit(out GEOUNITINFO lpxgoUnitInfo);

		Int32 GetNextSquareUnit(out GEOUNITINFO lpxgoUnitInfo, Int32 lPrevUnit);

        UInt16 GetSquareUnitFromText(String szUnit);
		
        bool GetSquareUnitInfo(Int32 lUnit, out GEOUNITINFO lpxgoUnitInfo);

		Int32 GetFirstAngleUnit(out GEOUNITINFO lpxgoUnitInfo);

		Int32 GetNextAngleUnit(out GEOUNITINFO lpxgoUnitInfo, Int32 lPrevUnit);

		UInt16 GetAngleUnitFromText(String szUnit);

		bool GetAngleUnitInfo(Int32 lUnit, out GEOUNITINFO lpxgoUnit);

		Int32 GetFirstPrintUnit(out GEOUNITINFO lpxgoUnitInfo);

		Int32 GetNextPrintUnit(out GEOUNITINFO lpxgoUnitInfo, Int32 lPrevUnit);

		UInt16 GetPrintUnitFromText(String szUnit);

		bool GetPrintUnitInfo(Int32 lUnit, out GEOUNITINFO lpxgoUnitInfo);

        // Scale
		//------
		
		UInt32 SetScale(GEOMAP xgoMapID, Double fScaleValue);

        /// <summary>
        /// Takes bRefresh as a bool, whereas ChangeLogicalScale takes it as a UInt32. A C# bool
        /// does not convert to UInt32, so that call needs an explicit conditional.
        /// </summary>
        Int32 SetScaleExt(GEOMAP xgoMapID, UInt32 wLogScale, Int32 lNewValue, bool bRefresh);

        /// <summary>
        /// Assigns the scale through out and returns void; SetScale takes a Double and returns a
        /// UInt32.
        /// </summary>
        void GetScale(GEOMAP xgoMapID, out Double lpfScaleValue);

        UInt32 GetLogicalScale(GEOMAP xgoMapID);

        UInt32 ChangeLogicalScale(GEOMAP xgoMapID, UInt32 wLogScale, UInt32 bRefresh);

        Int32 SetCurrentLogicalScaleValue(GEOMAP xgoMapID, Int32 lNewValue);

		/// <summary>
		/// Takes a wLogScale argument, while SetCurrentLogicalScaleValue takes none and works on
		/// the current one.
		/// </summary>
		Double GetLogicalScaleValue(GEOMAP xgoMapID, UInt32 wLogScale);

        /// <summary>
        /// Writes the scale through ref, so lpfScaleValue must be initialized first. The Ext form
        /// returns the scale instead and also takes a window rectangle and a destination device
        /// context.
        /// </summary>
        void ComputeScaleFromRect(GEOMAP xgoMapID, ref GEORECT lpXgoRect, ref Double lpfScaleValue);

        Double ComputeScaleFromRectExt(GEOMAP xgoMapID, ref GEORECT lpxgoRect, ref Rectangle lprcWinRect, Int32 hDCDestination);

        // Others
        bool Map_Check(string szMapPath, bool bVerbose, ref GEOCHECKSUMMARY pxgoCheck, string szCheckFilePath, Int32 lFlags);

        /// <summary>
        /// Works from a file name, with no GEOMAP handle.
        /// </summary>
        bool Map_HasCrashStatus(string szFileName);

        /// <summary>
        /// Takes an iterator kind and ID pair, like ExportObjectsExt, plus a destination path and
        /// flags.
        /// </summary>
        bool Map_SaveTo(GEOMAP xgoMap, String szCopyPath, UInt16 wIterKind, Int32 lIterID, Int32 lFlags);

        /// <summary>
        /// The center is set from two Int32 coordinates but read back as a GEOPOINT through out.
        /// </summary>
        void SetMapCenterPoint(GEOMAP xgoMapID, Int32 lX, Int32 lY);

        void GetMapCenterPoint(GEOMAP xgoMapID, out GEOPOINT lpxgoPoint);

        void RedrawMap(GEOMAP xgoMapID);

        void UpdateMap(GEOMAP xgoMapID);

        UInt32 GetMapBackGroundColor(GEOMAP xgoMapID);

        /// <summary>
        /// LockScreen and UnlockScreen share nothing but the map handle, so the caller must balance
        /// them.
        /// </summary>
        void LockScreen(GEOMAP xgoMapID);

        void UnlockScreen(GEOMAP xgoMapID);

        void FlushMap(GEOMAP xgoMapID);

        /// <summary>
        /// SetFlushMode and GetFlushMode write and read one bool per map; FlushMap is a separate
        /// void call.
        /// </summary>
        void SetFlushMode(GEOMAP xgoMapID, bool bEnable);

        bool GetFlushMode(GEOMAP xgoMap);

        void PrintMap(GEOMAP xgoMapID, GEOPOINT xgoPoint, Double fScale);

        /// <summary>
        /// Takes the client rectangle by ref and the window as an Int32.
        /// </summary>
        void ComputeDrawingParameters(GEOMAP xgoMapID, GEOPOINT xgoPoint, Double fScale, Int32 hWnd, ref Rectangle lprcClient);

        /// <summary>
        /// DrawMapInGraphics and DrawMapInGraphicsWithRatios each come in two overloads, one for a
        /// System.Drawing Graphics and one for GEORemoteGraphics. The graphics object goes by ref
        /// in both, so the implementer may replace the caller's variable itself.
        /// </summary>
        void DrawMapInGraphics(GEOMAP xgoMapID, ref Graphics graphics, Rectangle rcDraw, GEOPOINT xgoPoint, Double fScale, Int32 lFlags);
        void DrawMapInGraphics(GEOMAP xgoMapID, ref GEORemoteGraphics graphics, Rectangle rcDraw, GEOPOINT xgoPoint, Double fScale, Int32 lFlags);

        /// <summary>
        /// Adds separate X and Y ratios to the parameters of DrawMapInGraphics.
        /// </summary>
        void DrawMapInGraphicsWithRatios(GEOMAP xgoMapID, ref Graphics graphics, Rectangle rcDraw, GEOPOINT xgoPoint, Double fScale, Double fXRatio, Double fYRatio, Int32 lFlags);

        void DrawMapInGraphicsWithRatios(GEOMAP xgoMapID, ref GEORemoteGraphics graphics, Rectangle rcDraw, GEOPOINT xgoPoint, Double fScale, Double fXRatio, Double fYRatio, Int32 lFlags);

        /// <summary>
        /// GetMouse gives the coordinates as two UInt32 values, while GetMousePoint gives one Point
        /// with int fields.
        /// </summary>
        void GetMouse(GEOMAP xgoMapID, out UInt32 lpX, out UInt32 lpY);

        void GetMousePoint(GEOMAP xgoMapID, out Point lpPoint);
        
        // Pictures types and sub-types management
		//----------------------------------------
        
        bool AddType(GEOMAP xgoMapID, string szType, string szSubType, GEOMETRY_KIND wKind);

        /// <summary>
        /// The Ext forms add a GEOMETRY_3DKIND to AddType and AddSubType.
        /// </summary>
        bool AddTypeExt(GEOMAP xgoMapID, string szType, string szSubType, GEOMETRY_KIND wKind, GEOMETRY_3DKIND w3DKind);

        bool AddSubType(GEOMAP xgoMapID, string szType, string szSubType, GEOMETRY_KIND wKind);

        bool AddSubTypeExt(GEOMAP xgoMapID, string szType, string szSubType, GEOMETRY_KIND wKind, GEOMETRY_3DKIND w3DKind);

        /// <summary>
        /// Takes the moved type as UInt32 but the anchor wInsertType as UInt16, and MoveSubType
        /// does the same for subtypes, so an anchor number above 65535 needs a narrowing cast.
        /// </summary>
        bool MoveType(GEOMAP xgoMapID, UInt32 wType, UInt16 wInsertType, bool bInsertAfter);

        bool MoveSubType(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, UInt16 wInsertSubType, bool bInsertAfter);

        /// <summary>
        /// Types are walked with GetFirstType and GetNextType, passing back the previous UInt32.
        /// Subtypes are walked the same way within one type, and the Ext forms add bEnumVirtualAlso
        /// to both steps.
        /// </summary>
        UInt32 GetFirstType(GEOMAP xgoMapID);

        UInt32 GetNextType(GEOMAP xgoMapID, UInt32 wPreviousType);

        UInt32 GetFirstSubType(GEOMAP xgoMapID, UInt32 wType);

        UInt32 GetFirstSubTypeExt(GEOMAP xgoMapID, UInt32 wType, bool bEnumVirtualAlso);

        UInt32 GetNextSubType(GEOMAP xgoMapID, UInt32 wType, UInt32 wPreviousSubType);

        UInt32 GetNextSubTypeExt(GEOMAP xgoMapID, UInt32 wType, UInt32 wPreviousSubType, bool bEnumVirtualAlso);

        /// <summary>
        /// GetTypeNumber and GetSubTypeNumber turn names into numbers. GetTypeName and
        /// GetSubTypeName go the other way, returning a UInt32 and giving the name through out.
        /// </summary>
        UInt32 GetTypeNumber(GEOMAP xgoMapID, string szTypeName);

        UInt32 GetSubTypeNumber(GEOMAP xgoMapID, string szTypeName, string szSubTypeName);

        UInt32 GetTypeName(GEOMAP xgoMapID, UInt32 wType, out string szTypeName);

        UInt32 GetSubTypeName(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, out string szSubTypeName);

        UInt32 GetSubTypeKind(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType);

        UInt32 NumberOfFields(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType);

        /// <summary>
        /// Returns a UInt32 rather than a bool, so it must be compared explicitly.
        /// </summary>
        UInt32 IsKindCommon(GEOMAP xgoMapID, UInt32 wType);

        /// <summary>
        /// Counts by type alone and returns an Int32, while NumberOfFields also takes a subtype and
        /// returns a UInt32.
        /// </summary>
        Int32 NumberOfObjectsForType(GEOMAP xgoMapID, UInt32 wType);

        /// <summary>
        /// Visibility, selectability and protection each have a Get and Set pair keyed by type and
        /// subtype, carrying bool values.
        /// </summary>
        bool GetTypeSubTypeVisibility(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType);
		
        bool SetTypeSubTypeVisibility(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, bool bVisible);
		
        bool GetTypeSubTypeSelectability(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType);
		
        bool SetTypeSubTypeSelectability(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, bool bSelectable);

        bool GetTypeSubTypeProtection(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType);
		
        bool SetTypeSubTypeProtection(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, bool bVisible);
		
        /// <summary>
        /// Type and subtype renames address their targets by name, while ChangeFieldName addresses
        /// the field by type, subtype and field number.
        /// </summary>
        bool ChangeTypeName(GEOMAP xgoMapID, string szType, string szNewTypeName);
		
        bool ChangeSubTypeName(GEOMAP xgoMapID, string szType, string szSubType, string szNewSubType);
		
        bool ChangeFieldName(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoField, string szNewFieldName);

        /// <summary>
        /// Returns a UInt16, as Is3DObject does for objects.
        /// </summary>
        UInt16 Is3DSubType(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType);

        /// <summary>
        /// The spatial searches take their point, rectangle or radius by value. Each returns a
        /// GEOLIST, the handle type that DeleteList, NumberOfObjectsInList and GetObjectFromList
        /// accept.
        /// </summary>
        GEOLIST GetObjectsUnderPoint(GEOMAP xgoMap, GEOPOINT xgoPoint, Int32 lFlags);

        GEOLIST GetObjectsInRect(GEOMAP xgoMap, GEORECT xgoRect, Int32 lFlags);
        
        GEOLIST GetObjectsInCircle(GEOMAP xgoMap, GEOPOINT xgoPoint, Int32 lRadius, Int32 lFlags);

        /// <summary>
        /// lpxgoPoint is the first of the polygon's wNrPoints vertices (the first element of an
        /// array, passed by ref).
        /// </summary>
        GEOLIST GetObjectsInPoly(GEOMAP xgoMap, UInt16 wNrPoints, ref GEOPOINT lpxgoPoint, Int32 lFlags);

        // Iterator
		//---------
		GEOITERATOR Iterator_Create(GEOMAP xgoMapID, UInt16 wKind, Int32 lID);

        /// <summary>
        /// Iterator_GetFirst and Iterator_GetNext take only the iterator, so the walk position is
        /// kept with that handle rather than passed in.
        /// </summary>
        bool Iterator_Destroy(GEOITERATOR xgoIterator);

        Int32 Iterator_GetCount(GEOITERATOR xgoIterator);

        Int32 Iterator_GetSkipped(GEOITERATOR xgoIterator);

        GEOOBJECT Iterator_GetFirst(GEOITERATOR xgoIterator);

        GEOOBJECT Iterator_GetNext(GEOITERATOR xgoIterator);

        // Controls
		//----------
        bool Ctl_Width(Int32 hWndParent, ref Point lpWidthCoords, ref UInt16 lpdNewWidth);

        //Filter
		//------
		GEOFILTER Filter_Create(GEOMAP xgoMapID, UInt16 wKind, Int32 lID);

        /// <summary>
        /// Takes the handle that Filter_Create builds from a kind and ID pair, typed like
        /// Iterator_Create's pair.
        /// </summary>
        bool Filter_Destroy(GEOFILTER xgoFilter);

        // Objects management
		//-------------------
		void GetObjectName(GEOMAP xgoMapID, GEOOBJECT xgoObject, out String szObjectName);
	    
        UInt16 GetObjectKind(GEOMAP xgoMapID, GEOOBJECT xgoObject);

		bool DeleteObject(GEOMAP xgoMapID, GEOOBJECT xgoObject);
		
        /// <summary>
        /// CreateObject and CreateAnimatedObject place a new object at one lX, lY point;
        /// CreateObjectExtWithFields further down takes a whole GEOGEOMETRY instead.
        /// </summary>
        GEOOBJECT CreateObject(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lX, Int32 lY);

        GEOOBJECT CreateAnimatedObject(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lX, Int32 lY);

		GEOOBJECT DuplicateObject(GEOMAP xgoMapID, GEOOBJECT xgoObject);
		
        GEOOBJECT ImportObject(GEOMAP xgoMapID, String szLine);
       
        UInt16 Is3DObject(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        UInt16 GetObjectAltitude(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        UInt16 SetObjectAltitude(GEOMAP xgoMapID, GEOOBJECT xgoObject, UInt16 wAltitude);
       
        bool SetObjectOrientation(GEOMAP xgoMapID, GEOOBJECT xgoObject, UInt16 wOrientation);
       
        bool BringObjectInWindow(GEOMAP xgoMapID, GEOOBJECT xgoObject);
       
        bool ZoomOnObject(GEOMAP xgoMapID, GEOOBJECT xgoObject);

        void ShowObject(GEOMAP xgoMapID, GEOOBJECT xgoObject, bool bShow);
        
        /// <summary>
        /// Takes Int32 lX and lY plus bSaveToDisk and bRefresh, all required.
        /// </summary>
        bool MoveObject(GEOMAP xgoMapID, GEOOBJECT xgoObject, Int32 lX, Int32 lY, bool bSaveToDisk, bool bRefresh);
        
        void FlashObject(GEOMAP xgoMapID, GEOOBJECT xgoObject, UInt32 wNrTime);
        
        bool IsObjectVisible(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        bool IsObjectMasked(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        bool IsObjectOnScreen(GEOMAP xgoMapID, GEOOBJECT xgoObject);
       
        bool IsObjectCompound(GEOMAP xgoMapID, GEOOBJECT xgoObject);
       
        bool IsObjectSelected(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        bool IsObjectMemorized(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        bool IsObjectProtected(GEOMAP xgoMapID, GEOOBJECT xgoObject);
       
        bool IsObjectGraphicsProtected(GEOMAP xgoMapID, GEOOBJECT xgoObject);
       
        bool IsObjectDataProtected(GEOMAP xgoMapID, GEOOBJECT xgoObject);

        /// <summary>
        /// Takes the X and Y ratios and the min and max logical scales as UInt16 and the scale as a
        /// Double, whereas the VLayer_ log-scale members use UInt32.
        /// </summary>
        bool AssociatePictureToObject(GEOMAP xgoMapID, GEOOBJECT xgoObject, string szPictFileName,
                                      UInt16 wXRatio, UInt16 wYRatio, Double fScale,
                                      UInt16 wMinLogScale, UInt16 wMaxLogScale, Int32 lFlags);             
        
        bool IsObjectIncludeInSelection(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        bool IsObjectIntersectSelection(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        /// <summary>
        /// GetObjectLength and GetObjectArea assign a Double through out and return void, whereas
        /// Geom_GetLength and Geom_GetArea return the Double directly from a geometry.
        /// </summary>
        void GetObjectLength(GEOMAP xgoMapID, GEOOBJECT xgoObject, out Double lpfLength);
        
        void GetObjectArea(GEOMAP xgoMapID, GEOOBJECT xgoObject, out Double lpfArea);
        
        void GetSelectRect(GEOMAP xgoMapID, GEOOBJECT xgoObject, out GEORECT lpxgoRect);

        UInt32 GetObjectType(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        UInt32 GetObjectSubType(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        /// <summary>
        /// An object has three identities here: the GEOOBJECT handle, a GEOOBJECTID from
        /// GetObjectID, and a text key from GetObjectKey. GetObjectFromID and GetObjectFromKey lead
        /// back to the handle, and SetObjectID returns a GEOOBJECTID as well as taking the new one.
        /// </summary>
        GEOOBJECTID GetObjectID(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        GEOOBJECTID SetObjectID(GEOMAP xgoMapID, GEOOBJECT xgoObject, GEOOBJECTID xgoNewObjectID);

        GEOOBJECT GetObjectFromID(GEOMAP xgoMapID, GEOOBJECTID xgoObjectID);
        
        UInt32 GetObjectKey(GEOMAP xgoMapID, GEOOBJECT xgoObject, out String szKey);

        GEOOBJECT GetObjectFromKey(GEOMAP xgoMapID, String szKey);
       
        GEOOBJECTID GetTempObjectID(GEOMAP xgoMapID);

        /// <summary>
        /// GEOAPP handles come from an object, from a subtype at a logical scale, from an
        /// App_Create member, from App_Duplicate or from Fields_GetAppearance. App_Destroy takes
        /// them back, and App_ApplyToObject and App_SetToSubType hand them to the map.
        /// </summary>
        GEOAPP App_GetFromObject(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        GEOAPP App_GetFromSubType(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, UInt32 wLogScale);
        
        bool App_SetToSubType(GEOMAP xgoMapID, GEOAPP xgoApp, UInt32 wType, UInt32 wSubType, UInt32 wLogScale);
        
        GEOAPP App_CreateStandard(UInt16 wKind);
        
        GEOAPP App_CreateColors();
        
        GEOAPP App_CreateColor();
        
        GEOAPP App_CreatePattern();
        
        GEOAPP App_CreateWidth();
       
        bool App_Destroy(GEOAPP xgoApp);
        
        GEOAPP App_Duplicate(GEOAPP xgoApp);
       
        bool App_ApplyToObject(GEOMAP xgoMapID, GEOOBJECT xgoObject,  GEOAPP xgoApp);
        
        /// <summary>
        /// Takes the window and device context as Int32 and the clip Rectangle by ref.
        /// </summary>
        bool App_Draw(GEOAPP xgoApp, Int32 hWnd, Int32 hDC, ref Rectangle lprcClip);
        
        Int32 App_GetProperties(GEOAPP xgoApp);
        
        /// <summary>
        /// Colors and patterns are UInt32 and widths are UInt16 in the App_ color, pattern and
        /// width members. Each setter returns a bool and each getter returns the value itself.
        /// </summary>
        bool App_SetPrimaryColor(GEOAPP xgoApp, UInt32 dwColor);
        
        UInt32 App_GetPrimaryColor(GEOAPP xgoApp);
        
        bool App_SetSecondaryColor(GEOAPP xgoApp, UInt32 dwColor);
        
        UInt32 App_GetSecondaryColor(GEOAPP xgoApp);
        
        bool App_SetTernaryColor(GEOAPP xgoApp, UInt32 dwColor);
        
        UInt32 App_GetTernaryColor(GEOAPP xgoApp);
        
        bool App_SetPattern(GEOAPP xgoApp, UInt32 dwPattern);
        
        UInt32 App_GetPattern(GEOAPP xgoApp);
        
        bool App_SetPrimaryWidth(GEOAPP xgoApp, UInt16 wWidth);
        
        UInt16 App_GetPrimaryWidth(GEOAPP xgoApp);
        
        bool App_SetSecondaryWidth(GEOAPP xgoApp, UInt16 wWidth);
        
        UInt16 App_GetSecondaryWidth(GEOAPP xgoApp);
        
        /// <summary>
        /// App_SetFlags returns void while App_GetFlags returns the UInt32, so a flag change can
        /// only be checked by reading it back.
        /// </summary>
        UInt32 App_GetFlags(GEOAPP xgoApp);
        
        void App_SetFlags(GEOAPP xgoApp, UInt32 dwFlag);
        
        void App_SetRatios(GEOAPP xgoApp, Double fXRatio, Double fYRatio);
        
        bool App_GetVisibility(GEOAPP xgoApp);
        
        bool App_SetVisibility(GEOAPP xgoApp, bool bVisible);
        
        bool App_SetSymbol(GEOAPP xgoApp, Int32 lSymbolID);
        
        Int32 App_GetSymbol(GEOAPP xgoApp);
        
        bool App_SetIcon(GEOAPP xgoApp, UInt16 wIcon);
        
        UInt16 App_GetIcon(GEOAPP xgoApp);
        
        Int32 App_GetFont(GEOAPP xgoApp, out String lpFontName, Int32 lSize);
        
        bool App_SetFont(GEOAPP xgoApp, String lpFontName);
        
        bool App_SetTextAttributes(GEOAPP xgoApp, Byte bAttribs);
        
        Byte App_GetTextAttributes(GEOAPP xgoApp);
        
        UInt16 App_GetKind(GEOAPP xgoApp);
        
        bool App_SetHasInline(GEOAPP xgoApp, bool bSet);
        
        bool App_GetHasInline(GEOAPP xgoApp);
        
        /// <summary>
        /// SaveObjectAppearance and SaveObjectProtection act on one object, while the Get and Set
        /// status pairs hold one bool per map.
        /// </summary>
        bool SaveObjectAppearance(GEOMAP xgoMapID, GEOOBJECT xgoObject);

        bool GetSaveAppearancesStatus(GEOMAP xgoMapID);

        void SetSaveAppearancesStatus(GEOMAP xgoMapID, bool bSet);

        bool SaveObjectProtection(GEOMAP xgoMapID, GEOOBJECT xgoObject);

        bool GetSaveProtectionStatus(GEOMAP xgoMapID);

        void SetSaveProtectionStatus(GEOMAP xgoMapID, bool bSet);

        /// <summary>
        /// SetObjectColor takes the color by ref and returns void; GetObjectColor assigns it
        /// through out and returns a bool.
        /// </summary>
        void SetObjectColor(GEOMAP xgoMapID, GEOOBJECT xgoObject, ref GEOOBJECTCOLOR lpxgoColor);

        bool GetObjectColor(GEOMAP xgoMapID, GEOOBJECT xgoObject, out GEOOBJECTCOLOR lpxgoColor);

        bool SetLineApp(GEOMAP xgoMapID, GEOOBJECT xgoObject, ref GEOLINEAPP lpxgoLineApp);

        //Fields added dynamically
        bool AddTypeSubTypeFields(GEOMAP xgoMapID, ref  GEOADDTSTF[] lpxgoAdds);
       
        /// <summary>
        /// Removal takes a count and one ref GEOTSTFNODE, the count-plus-ref shape of
        /// GetObjectsInPoly. AddTypeSubTypeFields instead takes a ref array whose length carries
        /// the count.
        /// </summary>
        bool RemoveTypeSubTypeFields(GEOMAP xgoMapID, Int32 lNrRemoves, ref GEOTSTFNODE lpxgoRemoves);

        // Fields management
		//------------------
		bool AddField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, string szFieldName, UInt16 wFieldKind);
		
        /// <summary>
        /// Fields are walked per type and subtype with GetFirstField and GetNextField, passing the
        /// previous Int32 field ID; the Ext forms add a FIELD_LEVEL_FLAG to both steps.
        /// </summary>
        Int32 GetFirstField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType);

        Int32 GetNextField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoPreviousFieldID);

        Int32 GetFirstFieldExt(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, FIELD_LEVEL_FLAG wFlags);

        Int32 GetNextFieldExt(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoPreviousFieldID, FIELD_LEVEL_FLAG wFlags);

        /// <summary>
        /// GetFieldName and GetFieldNumber convert between a field ID and its name within one type
        /// and subtype.
        /// </summary>
        bool GetFieldName(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, out string szFieldName);
       
        /// <summary>
        /// GetFieldKind finds the field by name and GetFieldKindExt by ID; both return VALUE_KIND.
        /// </summary>
        VALUE_KIND GetFieldKind(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, string szFieldName);
        VALUE_KIND GetFieldKindExt(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFldID);

        bool IsNumericAvailable(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, String szFieldName);
        //Deprecated - Use Sheet_GetInfos( function
        UInt16 GetFieldPosition(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID);

        Int32 GetFieldNumber(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, string szFieldName);
 
        /// <summary>
        /// A GEOHFIELD comes from Fields_Get for an existing object, or from Fields_Create for a
        /// type and subtype. The setters and getters below take it with the map handle, Fields_Save
        /// and Fields_Free take it at the end, and CreateObjectWithFields accepts one too.
        /// </summary>
        GEOHFIELD Fields_Get(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        /// <summary>
        /// Values can be set generically through a GEOVALUE, as text or as a double. Each setter
        /// addresses the field by an Int32 lFieldID.
        /// </summary>
        bool Fields_SetValue(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID, GEOVALUE fieldValue);
        
        bool Fields_SetTextValue(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID, string szValue);
        
        bool Fields_SetNumericValue(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID, double fValue);
        
        bool Fields_Save(GEOMAP xgoMapID, GEOHFIELD xgohField);
        
        bool Fields_Free(GEOMAP xgoMapID, GEOHFIELD xgohField);
        
        UInt32 Fields_GetSize(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID);
       
        /// <summary>
        /// The generic getter takes the GEOVALUE by ref, so the caller supplies an initialized
        /// value. The text getters return an Int32 with the text through out, and the Ext form adds
        /// a FIELD_TEXT_FORMAT.
        /// </summary>
        bool Fields_GetValue(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID, ref GEOVALUE fieldValue);
       
        Int32 Fields_GetTextValue(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID, out string lpValue);
        Int32 Fields_GetTextValueExt(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID, out string lpValue, FIELD_TEXT_FORMAT lFlags);

        bool Fields_GetNumericValue(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID, out Double lpfValue);
        
        /// <summary>
        /// Fields_SetAppearance and Fields_GetAppearance move a GEOAPP through the field handle
        /// rather than through the object.
        /// </summary>
        bool Fields_SetAppearance(GEOMAP xgoMapID, GEOHFIELD xgohField, GEOAPP xgoApp);
        
        GEOAPP Fields_GetAppearance(GEOMAP xgoMap, GEOHFIELD xgohField);

        /// <summary>
        /// Fields_GetGeometry and Fields_SetGeometry exchange a GEOGEOMETRY, the type the Geom_
        /// members operate on.
        /// </summary>
        GEOGEOMETRY Fields_GetGeometry(GEOMAP xgoMapID, GEOHFIELD xgohField);

        bool Fields_SetGeometry(GEOMAP xgoMapID, GEOHFIELD xgohField, GEOGEOMETRY xgoNewGeometry);

        /// <summary>
        /// Takes the source handle first and the destination second, with lCopyFlags last.
        /// </summary>
        bool Fields_Copy(GEOMAP xgoMapID, GEOHFIELD hFieldsOrg, GEOHFIELD hFieldDest, Int32 lCopyFlags);

		UInt32 GetBuiltInFields(GEOMAP xgoMapID, GEOOBJECT xgoObject, out GEOBIFIELDS lpxgoBIFields);

        // Memory fields
		//--------------
		bool IsMemoryField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lFieldID);

        //To really modify persistent fields, execute XgoCommit function (in the Xgo object) after setting this property
        bool SetMemoryField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, bool bSet);
		
        /// <summary>
        /// Memory field values are addressed by object and field ID, with no GEOHFIELD. The size
        /// and text getters return Int32, and SetMemoryFieldValue takes a String with a separate
        /// UInt16 wSize.
        /// </summary>
        Int32 GetMemoryFieldSize(GEOMAP xgoMapID, GEOOBJECT xgoObject, Int32 lFieldID);
		
        Int32 GetMemoryFieldValue(GEOMAP xgoMapID, GEOOBJECT xgoObject, Int32 lFieldID, ref GEOVALUE lpValue);
		
        Int32 GetMemoryFieldTextValue(GEOMAP xgoMapID, GEOOBJECT xgoObject, Int32 lFieldID, out String lpValue);
		
        bool GetMemoryFieldNumericValue(GEOMAP xgoMapID, GEOOBJECT xgoObject, Int32 lFieldID, out Double lpfValue);
		
        bool SetMemoryFieldValue(GEOMAP xgoMapID, GEOOBJECT xgoObject, Int32 lFieldID, UInt16 wSize, String lpValue);

        /// <summary>
        /// Field_TextToNumeric writes the number by ref, so lpfValue must be assigned first;
        /// Field_NumericToText gives the text through out.
        /// </summary>
        bool Field_TextToNumeric(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, String szText, ref Double lpfValue);
        bool Field_NumericToText(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, Double fValue, out String szText);

        /// <summary>
        /// Produces a GEOHFIELD from a type and subtype rather than from an object.
        /// </summary>
        GEOHFIELD Fields_Create(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType);

        // Extra-data
		//-----------        
        
        UInt16 GetFieldExtraData(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lFieldID, out Byte[] lpExtraData);

        /// <summary>
        /// Extra data goes in as a Byte[] and comes back through an out Byte[], so the getter
        /// allocates the array. Both members return UInt16.
        /// </summary>
        UInt16 SetFieldExtraData(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lFieldID, Byte[] lpExtraData);

        UInt32 FieldExtraData_GetText(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, UInt32 dwExtraTextSize, out string szExtraText);

        bool FieldExtraData_SetText(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, string szExtraText);

        // Extra-data field item list
		//---------------------------
        
        GEOFIELDLIST_VALUES FieldList_CreateFromExtradata(Byte[] lpExtraData);

        /// <summary>
        /// FieldList_Create starts from flags alone, while FieldList_CreateFromExtradata starts
        /// from a Byte[], the type GetFieldExtraData produces. The types line up for a chain of
        /// GetFieldExtraData, CreateFromExtradata, AddItem or RemoveItem, GetDataExt,
        /// SetFieldExtraData and FieldList_Destroy.
        /// </summary>
        GEOFIELDLIST_VALUES FieldList_Create(Int32 lFlags);

        void FieldList_Destroy(GEOFIELDLIST_VALUES xgoFieldList);
        
        Int32 FieldList_GetCount(GEOFIELDLIST_VALUES xgoFieldList);
        
        Int32 FieldList_GetFlags(GEOFIELDLIST_VALUES xgoFieldList);
        
        /// <summary>
        /// Items are addressed by lIndex1, where parameters such as dwIndex0 and ulPartIndex0
        /// elsewhere carry a 0 suffix. GetItem returns the string directly, while ExtractItem gives
        /// it through out with an Int32 result.
        /// </summary>
        String FieldList_GetItem(GEOFIELDLIST_VALUES xgoFieldList, Int32 lIndex1);
        
        Int32 FieldList_ExtractItem(GEOFIELDLIST_VALUES xgoFieldList, Int32 lIndex1, out String lpItem);
        
        /// <summary>
        /// Returns an Int32 rather than a bool. FieldList_AddItem takes a bCheckExists flag with
        /// the string.
        /// </summary>
        Int32 FieldList_HasItem(GEOFIELDLIST_VALUES xgoFieldList, string lpString);
        
        bool FieldList_AddItem(GEOFIELDLIST_VALUES xgoFieldList, string lpString, bool bCheckExists);
        
        bool FieldList_RemoveItem(GEOFIELDLIST_VALUES xgoFieldList, Int32 lIndex1);
        
        Int32 FieldList_GetSize(GEOFIELDLIST_VALUES xgoFieldList);
        
        /// <summary>
        /// Gives the list as an out Byte[], the type SetFieldExtraData takes.
        /// </summary>
        bool FieldList_GetDataExt(GEOFIELDLIST_VALUES xgoFieldList, out Byte[] lpData);

        
        // Storage
        //--------
        
        bool Storage_Register(ref GEOFIELDSTORAGE lpxfsStorage);
        
        /// <summary>
        /// Takes a count and one ref GEOFIELDSTORAGEDATA, the same count-plus-ref shape used for
        /// array-like arguments elsewhere in the interface.
        /// </summary>
        bool Storage_SetFields(GEOMAP xgoMapID, UInt16 wKind, Int32 lNrFields, ref GEOFIELDSTORAGEDATA lpFieldStorageData);

        // Field controls
        //--------
     
		Int32 FieldCtl_Create(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, Int32 hWndParent, Rectangle rcWindow, UInt32 dwStyle, Int32 hInstance, UInt16 wCtlID);
     
        /// <summary>
        /// FieldCtl_Create returns an Int32, the type the other FieldCtl_ members take as hWndCtl.
        /// </summary>
        UInt16 FieldCtl_GetDataSize(GEOMAP xgoMapID, Int32 hWndCtl);
        
        /// <summary>
        /// Bounds the text with wMaxSize, a UInt16, and gives it through out.
        /// </summary>
        bool FieldCtl_GetTextValue(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, Int32 hWndCtl, out string szText, UInt16 wMaxSize);
       
        bool FieldCtl_SetTextValue(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, Int32 hWndCtl, string szText);
        
        bool FieldCtl_GetNumericValue(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, Int32 hWndCtl, out Double lpfValue);
        
        bool FieldCtl_SetNumericValue(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, Int32 hWndCtl, Double fValue);

        
        // Geocoding management
		//---------------------
		bool    Coding_IsEnabled();
        
        /// <summary>
        /// Coding_Enable and Coding_IsEnabled are global switches that take no map or handle.
        /// </summary>
        bool    Coding_Enable(bool bEnable);

        /// <summary>
        /// Starts from a file name and returns a GEOCODING. Coding_Find searches with flags and
        /// returns an Int32, the lIndice members read one entry each, and Coding_Destroy takes the
        /// handle back.
        /// </summary>
        GEOCODING   Coding_Create(String szFileName);

        Int32       Coding_Find(GEOCODING xgoCoding, String szData, Int32 lFlags);

        bool        Coding_GetItem(GEOCODING xgoCoding, Int32 lIndice, out GEOCODINGDATA lpXgoCodingData);
        
        bool    Coding_Destroy(GEOCODING xgoCoding);

        bool        Coding_IsAddress(GEOCODING xgoCoding);

        bool        Coding_SetAddressLineOffset(GEOCODING xgoCoding, UInt16 wDelta);

        bool        Coding_FoundWithNearest(GEOCODING xgoCoding);

        bool        Coding_FoundStreetNumber(GEOCODING xgoCoding);

        bool        Coding_SetDestinationMap(GEOCODING xgoCoding, GEOMAP xgoMap);

        GEOMAP      Coding_GetMap(GEOCODING xgoCoding);

        bool        Coding_GetSelectRect(GEOCODING xgoCoding, Int32 lIndice, out GEORECT lpXgoRect);

        bool        Coding_GetStreetSelectRect(GEOCODING xgoCoding, Int32 lIndice, out GEORECT lpXgoRect);

        GEOOBJECT   Coding_GetObject(GEOCODING xgoCoding, Int32 lIndice);
		
        GEOLIST     Coding_GetStreetObjects(GEOCODING xgoCoding, Int32 lIndice);

        // Digitizer
		//----------
		void OpenDigitizer(Int32 hWnd, UInt16 wFlags);
         
        void CloseDigitizer();


        // Selection management
		//---------------------
		void FlashSelection(GEOMAP xgoMapID, UInt32 wNrTime);
         
        /// <summary>
        /// These members act on the map's selection without a list handle. TransferListToSelection
        /// and DuplicateSelection move objects between the selection and a GEOLIST.
        /// </summary>
        void ClearSelection(GEOMAP xgoMapID);
         
        void AddObjectToSelection(GEOMAP xgoMapID, GEOOBJECT xgoObject);
         
        void RemoveObjectFromSelection(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        
        /// <summary>
        /// NumberOfSelectedObjects returns an Int32, the same type as GetSelectedObject's
        /// lObjectNr, so one int can count the loop.
        /// </summary>
        Int32 NumberOfSelectedObjects(GEOMAP xgoMapID);
       
        GEOOBJECT GetSelectedObject(GEOMAP xgoMapID, Int32 lObjectNr);
       
        GEOLIST DuplicateSelection(GEOMAP xgoMapID);

        void RedrawSelection(GEOMAP xgoMapID);
        
        /// <summary>
        /// Writes the distance by ref, so lpfDist must be assigned first.
        /// </summary>
        void PointToSelectionDist(GEOMAP xgoMapID, Int32 lX, Int32 lY, ref Double lpfDist);
        
        void SetSelectionProperties(GEOMAP xgoMapID, Int32 lCode);

        // Formula execution management
		//-----------------------------
		Int32 ExecuteFormula(GEOMAP xgoMapID, GEOOBJECT xgoObject, string szFormulaName, out GEOVALUE lpXgoForm);

        /// <summary>
        /// The parameter forms take a GEOVALUE[] whose length carries the count. Every execute form
        /// gives its value through an out GEOVALUE and returns an Int32.
        /// </summary>
        Int32 ExecuteFormulaParam(GEOMAP xgoMapID, GEOOBJECT xgoObject, String szFormulaName, GEOVALUE[] lpxgoParams, out GEOVALUE lpXgoForm);

        /// <summary>
        /// The Formula_Execute forms take a GEOFORMULAID, while ExecuteFormula and
        /// ExecuteFormulaParam take a name; Formula_GetID converts a name into the ID.
        /// </summary>
        Int32 Formula_Execute(GEOMAP xgoMapID, GEOOBJECT xgoObject, GEOFORMULAID xgoFormulaID, out GEOVALUE lpXgoForm);

        Int32 Formula_ExecuteParam(GEOMAP xgoMapID, GEOOBJECT xgoObject, GEOFORMULAID xgoFormulaID, GEOVALUE[] lpxgoParams, out GEOVALUE lpXgoForm);

        Int32 Formula_ExecuteTextParam(GEOMAP xgoMapID, GEOOBJECT xgoObject, GEOFORMULAID xgoFormulaID, String lpText, out GEOVALUE lpXgoForm);

        /// <summary>
        /// Formula_GetNumber counts formulas by flags. Formula_GetFirst and Formula_GetNext walk
        /// them with the previous GEOFORMULAID and the same kind of lFlags.
        /// </summary>
        Int32 Formula_GetNumber(GEOMAP xgoMapID, Int32 lFlags);

        GEOFORMULAID Formula_GetFirst(GEOMAP xgoMapID, Int32 lFlags);

        GEOFORMULAID Formula_GetNext(GEOMAP xgoMapID, GEOFORMULAID xgoPrevFormulaID, Int32 lFlags);

        Int32 Formula_GetKind(GEOMAP xgoMapID, GEOFORMULAID xgoFormulaID, out UInt32 lpKind);

        /// <summary>
        /// Formula_GetFlags gives UInt32 flags while Formula_SetFlags takes an Int32, so a value
        /// read and written back needs a cast. Unchecked, 2147483648 becomes -2147483648.
        /// </summary>
        Int32 Formula_GetFlags(GEOMAP xgoMapID, GEOFORMULAID xgoFormulaID, out UInt32 lpFlags);

        Int32 Formula_SetFlags(GEOMAP xgoMapID, GEOFORMULAID xgoFormulaID, Int32 lNewFlags);

        /// <summary>
        /// Gives the type and subtype as UInt16, which widen implicitly into the UInt32 parameters
        /// of Formula_Add and Formula_GetFromField.
        /// </summary>
        Int32 Formula_GetTypeSubType(GEOMAP xgoMapID, GEOFORMULAID xgoFormulaID, out UInt16 lpwType, out UInt16 lpwSubType);

        GEOFORMULAID Formula_GetID(GEOMAP xgoMapID, String lpFormulaName);

        /// <summary>
        /// Takes an lAllocatedSize alongside the out name.
        /// </summary>
        Int32 Formula_GetName(GEOMAP xgoMapID, GEOFORMULAID xgoFormulaID, out String lpFormulaName, Int32 lAllocatedSize);

        Int32 Formula_GetText(GEOMAP xgoMapID, GEOFORMULAID lFormulaID, out String lpFormulaText);

        bool Formula_Remove(GEOMAP xgoMapID, GEOFORMULAID formID);

        GEOFORMULAID Formula_GetFromField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFldID);

        /// <summary>
        /// Takes GEOFORMULAERROR by ref, so the caller provides an initialized struct that the
        /// implementer can fill. The returned GEOFORMULAID feeds the other Formula_ members.
        /// </summary>
        GEOFORMULAID Formula_Add(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFldID, String lpFormName, String lpFormulaText, Int32 lFlags, ref GEOFORMULAERROR lpFormError);

        /// <summary>
        /// Families are registered by ID with a name and description, walked with
        /// FormFamily_GetFirst and FormFamily_GetNext, and read through an out GEOFAMILYREG.
        /// </summary>
        bool FormFamily_Register(GEOFORMULAFAMILYID ffID, String lpszName, String lpszDescr);

        GEOFORMULAFAMILYID FormFamily_GetFirst();

        GEOFORMULAFAMILYID FormFamily_GetNext(GEOFORMULAFAMILYID ffID);

        bool FormFamily_Get(GEOFORMULAFAMILYID ffID, out GEOFAMILYREG lpFamilyReg);

        /// <summary>
        /// Takes and returns plain Int32 values, with no map handle.
        /// </summary>
        Int32 Formula_Notification(Int32 lMsg, Int32 lParam);

        // Query management
		//-----------------
        void ExecuteQuery(GEOMAP xgoMapID, String szQueryName);

        /// <summary>
        /// Takes a GEOVALUE[] for the parameters; ExecuteQueryTextParam further down takes another
        /// GEOVALUE[], named lplpParams.
        /// </summary>
        void ExecuteQueryParam(GEOMAP xgoMapID, String szQueryName, GEOVALUE[] lpxgoParams);

        /// <summary>
        /// Queries and views share one shape: an Int32 ID from a name, a name from an ID, and a
        /// walk with GetFirst and GetNext that passes the previous ID.
        /// </summary>
        Int32 GetQueryID(GEOMAP xgoMapID, String szQueryName);

        Int32 GetViewID(GEOMAP xgoMapID, String szViewName);

        bool GetQueryName(GEOMAP xgoMapID, Int32 lQueryID, out string szQueryName);

        bool GetViewName(GEOMAP xgoMapID, Int32 lViewID, out string szViewName);

        Int32 GetFirstQuery(GEOMAP xgoMapID);

        Int32 GetFirstView(GEOMAP xgoMapID);
        
        Int32 GetNextQuery(GEOMAP xgoMapID, Int32 lPreviousQueryID);
      
        Int32 GetNextView(GEOMAP xgoMapID, Int32 lPreviousViewID);


        // Query management stateless
        //---------------------------

        Int32 Query_GetID(GEOMAP xgoMapID, String szQueryName);

        /// <summary>
        /// Query_GetID and Query_GetName have the same parameters as GetQueryID and GetQueryName,
        /// grouped with the stateless members.
        /// </summary>
        bool Query_GetName(GEOMAP xgoMapID, Int32 lQueryID, out string szQueryName);

        /// <summary>
        /// Parsing reports through two ref arguments, the parser error and a UInt32 position, so
        /// both must be initialized before the call. Query_IsOK checks text with the same pair
        /// without creating a GEOQUERY.
        /// </summary>
        GEOQUERY Query_CreateFromText(GEOMAP xgoMap, string szQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref UInt32 lprqstErrorPos);

        /// <summary>
        /// A GEOQUERY comes from text or from a stored query ID; Query_Destroy takes it back and
        /// returns void.
        /// </summary>
        GEOQUERY Query_Get(GEOMAP xgoMapID, Int32 lQueryID);

        void Query_Destroy(GEOQUERY xgoQuery);

        bool Query_Execute(GEOMAP xgoMap, GEOQUERY xgoQuery);

        /// <summary>
        /// Query_Add stores a GEOQUERY under a name, and Query_Remove deletes by name alone.
        /// </summary>
        bool Query_Add(GEOMAP xgoMap, GEOQUERY xgoQuery, String szQueryName);

        bool Query_Remove(GEOMAP xgoMap, String szQueryName);

        Int32 Query_GetText(GEOMAP xgoMap, GEOQUERY hQuery, out String szQueryText);

        bool Query_IsOK(GEOMAP xgoMap, String szQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref UInt32 lprqstErrorPos);

        /// <summary>
        /// Takes the error by value and the position as an Int32, while the parsers return the
        /// position as a UInt32, so it needs an explicit cast. Unchecked, a position above
        /// 2147483647 turns negative.
        /// </summary>
        Int32 Query_GetErrorString(GEOMAP xgoMap, GEOQUERYPARSER_ERROR rqstParserError, Int32 lErrorPos, out String szError);

        /// <summary>
        /// Gives the GEOLEGENDID that the Legend_ members take.
        /// </summary>
        GEOLEGENDID Query_GetLegendID(GEOMAP xgoMapID, string szQueryName);

        // SubQuery management stateless
        //------------------------------
        GEOSUBQUERY SubQuery_CreateFromText(GEOMAP xgoMap, UInt32 wType, UInt32 wSubType, String szSubQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref UInt32 lprqstErrorPos);

        /// <summary>
        /// Subqueries follow the same text, check and destroy pattern as queries, bound to one type
        /// and subtype.
        /// </summary>
        Int32 SubQuery_GetText(GEOMAP xgoMap, GEOSUBQUERY hSubQuery, out String szSubQueryText);

        bool SubQuery_IsOK(GEOMAP xgoMap, UInt32 wType, UInt32 wSubType, String szSubQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref UInt32 lprqstErrorPos);

        void SubQuery_Destroy(GEOSUBQUERY xgoSubQuery);

        /// <summary>
        /// Returns an Int32 and gives an out array of GEOQUERYPARAMINFO that the implementer
        /// allocates.
        /// </summary>
        Int32 Query_GetParametersInfos(GEOMAP xgoMap, Int32 lQueryID, out GEOQUERYPARAMINFO[] lpxgoQPI);
        
        // List management
		//----------------
		GEOLIST CreateNewList(GEOMAP xgoMapID);

		void DeleteList(GEOMAP xgoMapID, GEOLIST xgoList);
		
        bool ClearList(GEOMAP xgoMapID, GEOLIST xgoList);
        
        bool AddObjectToList(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject);
        
        bool RemoveObjectFromList(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject);
        
        bool AddListToList(GEOMAP xgoMapID, GEOLIST xgoList, GEOLIST xgoListToAdd);
        
        bool RemoveListFromList(GEOMAP xgoMapID, GEOLIST xgoList, GEOLIST xgoListToRemove);
        
        /// <summary>
        /// Takes a field count with one ref GEOSORTFIELD, the count-plus-ref shape of
        /// GetObjectsInPoly.
        /// </summary>
        bool SortList(GEOMAP xgoMapID, GEOLIST xgoList, Int32 lNrFields,ref GEOSORTFIELD lpxgoSortFields);
        
        bool ZoomOnList(GEOMAP xgoMapID, GEOLIST xgoList);
        
        /// <summary>
        /// NumberOfObjectsInList and GetObjectFromList's wIndex are both UInt32. Loop with i &lt;
        /// count, because on an empty list a bound of count - 1 wraps to 4294967295.
        /// </summary>
        UInt32 NumberOfObjectsInList(GEOMAP xgoMapID, GEOLIST xgoList);
        
        /// <summary>
        /// Returns a UInt32 rather than a bool and needs an explicit comparison.
        /// </summary>
        UInt32 IsObjectInList(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject);
        
        GEOOBJECT GetObjectFromList(GEOMAP xgoMapID, GEOLIST xgoList, UInt32 wIndex);
        
        void FlashList(GEOMAP xgoMapID, GEOLIST xgoList, UInt32 wNrTime);
        
        void FlashListInWindow(GEOMAP xgoMapID, GEOLIST xgoList, UInt32 wNrTime, Int32 hWnd);
        
        void TransferListToSelection(GEOMAP xgoMapID, GEOLIST xgoList);
        
        /// <summary>
        /// Named lists are a second kind of list, keyed by Int32 IDs. List_GetList and
        /// List_GetSelected return a GEOLIST from one, and List_AddList and List_RemoveList take a
        /// GEOLIST into one.
        /// </summary>
        Int32 List_Create(GEOMAP xgoMapID, String szName);
        
        bool List_Destroy(GEOMAP xgoMapID, Int32 lListID);
        
        bool List_Rename(GEOMAP xgoMapID, Int32 lListID, String szNewName);
        
        /// <summary>
        /// List_GetFirst and List_GetNext walk the named lists by passing the previous ID.
        /// </summary>
        Int32 List_GetFirst(GEOMAP xgoMapID);
        
        Int32 List_GetNext(GEOMAP xgoMapID, Int32 lPreviousListID);
        
        Int32 List_GetID(GEOMAP xgoMapID, String szName);
        
        bool List_GetName(GEOMAP xgoMapID, Int32 lListID, out String szName);
        
        bool List_AddObject(GEOMAP xgoMapID, Int32 lListID, GEOOBJECT xgoObject);
        
        bool List_AddList(GEOMAP xgoMapID, Int32 lListID, GEOLIST xgoList);
        
        bool List_RemoveObject(GEOMAP xgoMapID, Int32 lListID, GEOOBJECT xgoObject);
       
        bool List_RemoveList(GEOMAP xgoMapID, Int32 lListID, GEOLIST xgoList);
        
        GEOLIST List_GetList(GEOMAP xgoMapID, Int32 lListID);
        
        bool List_Open(GEOMAP xgoMapID, Int32 lListID, UInt16 wOpenMode);
       
        GEOLIST List_GetSelected(GEOMAP xgoMapID, Int32 lListID);
        
        bool List_Save(GEOMAP xgoMapID, Int32 lListID);

        // Work
		//-----
		void OpenWork(GEOMAP xgoMapID, Int32 lMaxValue, String szProcess, bool bCancelable);

        /// <summary>
        /// Returns a bool, where OpenWork and CloseWork return void. The bCancelable choice is made
        /// at OpenWork.
        /// </summary>
        bool ProcessWork(GEOMAP xgoMapID, Int32 lAddValue, Int32 lExtraValue);

        void CloseWork(GEOMAP xgoMapID);

        void EnableWorkProgress(bool bEnable);

        // Resources management
		//---------------------
		bool CreateStrResource(GEOMAP xgoMapID, String szResource, String szResName, String szResData);

		/// <summary>
		/// Str resources are keyed by szResName, and Wrd resources by a UInt16 wResNumber with an
		/// Int32 hData value.
		/// </summary>
		bool CreateWrdResource(GEOMAP xgoMapID, String szResource, UInt16 wResNumber, Int32 hData);

		String GetStrResource(GEOMAP xgoMapID, String szResource, String szResName);

		Int32 GetWrdResource(GEOMAP xgoMapID, String szResource, UInt16 wResNumber);

		bool DeleteStrResource(GEOMAP xgoMapID, String szResource, String szResName);

		bool DeleteWrdResource(GEOMAP xgoMapID, String szResource, UInt16 wResNumber);

		/// <summary>
		/// The name found comes back through the ref parameter. Pass it unchanged to
		/// FindNextStrResource.
		/// </summary>
		bool FindFirstStrResource(GEOMAP xgoMapID, String szResource, ref String szResName);

		/// <summary>
		/// The Wrd walk passes the number by ref, the same way the Str walk passes the name.
		/// </summary>
		bool FindFirstWrdResource(GEOMAP xgoMapID, String szResource, ref UInt16 lpwResNumber);

		bool FindNextStrResource(GEOMAP xgoMapID, String szResource, ref String szResName);
 
		bool FindNextWrdResource(GEOMAP xgoMapID, String szResource, ref UInt16 lpwResNumber);

        // Registry ini file management
		//-----------------------------
		bool WriteStringParam(String szSection, String szVariable, String szValue);
        
        /// <summary>
        /// Returns an Int32 and gives the value through out, with szDefault supplied by the caller.
        /// </summary>
        Int32 GetStringParam(String szSection, String szVariable, out String szValue, String szDefault);
        
        bool WriteLongParam(String szSection, String szVariable, Int32 lValue);
       
        Int32 GetLongParam(String szSection, String szVariable, Int32 lDefault);
       
        /// <summary>
        /// WriteBooleanParam takes a UInt16, and GetBooleanParam takes a UInt16 default but returns
        /// a bool, so the two sides use different types.
        /// </summary>
        bool WriteBooleanParam(String szSection, String szVariable, UInt16 wValue);
        
        bool GetBooleanParam(String szSection, String szVariable, UInt16 wDefault);

        // Symbols
		//--------
		UInt16 Symbol_GetFirstFamily();

        /// <summary>
        /// Families are UInt16 and symbols Int32. Symbol_GetNextSymbol takes just the previous
        /// symbol ID, without the family.
        /// </summary>
        UInt16 Symbol_GetNextFamily(UInt16 wPrevFamily);

        Int32 Symbol_GetFamilyName(UInt16 wFamily, out String lpName);

        Int32 Symbol_GetFirstSymbol(UInt16 wFamily);

        Int32 Symbol_GetNextSymbol(Int32 lSymbolID);

        Int32 Symbol_GetName(Int32 lSymbolID, out String lpName);
        
        bool Symbol_IsClipart(Int32 lSymbolID);

        UInt32 Symbol_GetFullPath(GEOMAP xgoMap, Int32 lSymbolID, out String lpFullPath);

        Int32 Symbol_GetID(String szFamily, String szSymbol);

        UInt16 Symbol_GetFamilyID(Int32 lSymbolID);

        Int32 Symbol_AddClipartToMap(GEOMAP xgoMap, String szSymbolPath);

        /// <summary>
        /// Symbol_DrawInDC and Symbol_ComputeRect share the point, a UInt16 size and an Int16
        /// angle, so the rectangle can be computed with the same arguments used to draw.
        /// </summary>
        bool Symbol_DrawInDC(Int32 lSymbolID, Int32 hDC, ref Point lpPoint, UInt16 wSize, Int16 sAngle);

        bool Symbol_ComputeRect(Int32 lSymbolID, ref Point lpPoint, ref Rectangle lpRect, UInt16 wSize, Int16 sAngle);

        /// <summary>
        /// Passes the symbol ID by ref as a UInt32, while the Symbol_ members use Int32.
        /// </summary>
        bool Ctl_EditSymbol(ref UInt32 lpSymbolID);

        // Thematic mapping
		//-----------------
		GEOTHEME   Theme_AddLayer(GEOMAP XgoMap, UInt16 wAssocType, UInt16 wAssocSubType, UInt32 wType, Int32 ThemeKind);

        /// <summary>
        /// Theme_AddLayer and the Theme_GetFrom members return GEOTHEME handles. The ID forms take
        /// wLayer as a UInt16, and the Ext forms add a UInt16 logical scale.
        /// </summary>
        GEOTHEME   Theme_GetFromID(GEOMAP XgoMap, UInt32 wType, UInt16 wLayer, Int32 ThemeKind);

        GEOTHEME   Theme_GetFromName(GEOMAP XgoMap, string szType, string szLayer, Int32 ThemeKind);

        GEOTHEME   Theme_GetFromIDExt(GEOMAP XgoMap, UInt32 wType, UInt16 wLayer, Int32 ThemeKind, UInt16 wLogScale);

        GEOTHEME   Theme_GetFromNameExt(GEOMAP XgoMap, string szType, string szLayer, Int32 ThemeKind, UInt16 wLogScale);

        bool Theme_Destroy(GEOTHEME XgoTheme);

        bool Theme_RemoveLayer(GEOTHEME XgoTheme);
		
        bool Theme_SetKind(GEOTHEME XgoTheme, Int32 ThemeKind);
		
        Int32 Theme_GetKind(GEOTHEME XgoTheme);

        bool Theme_GetLayerTypeSubType(GEOTHEME XgoTheme, out UInt16 lpwType, out UInt16 lpwSubType);

        bool Theme_Apply(GEOTHEME XgoTheme);

        bool Theme_ApplyExt(GEOTHEME XgoTheme, UInt16 wMinScale, UInt16 wMaxScale);

        bool RegisterLayerThemeKind(UInt16 wKind, Int32 lNrThemeKind, ref GEOTHEME_KIND lpThemeKind);

        // Import / Exports
		//-----------------
		bool RegisterImportFilter(ref GEOIMPORTFILTER lpxgoImportFilter);

        /// <summary>
        /// The Import_SetNext members return void and each take one map and one value, so no result
        /// reports whether the value was accepted.
        /// </summary>
        void Import_SetNext3DKind(GEOMAP xgoMap, UInt16 w3DKind);

        void Import_SetNextTextOrientation(GEOMAP xgoMap, UInt16 wOrientation);

        void Import_SetNextProjection(GEOMAP xgoMap, String szPragma);

        void Import_SetNextUnit(GEOMAP xgoMap, String szPragma);

        void Import_SetNextFormat(GEOMAP xgoMap, String szPragma);

        UInt32 Import_SetLineSize(GEOMAP xgoMap, UInt32 dwSize);

        UInt32 Import_GetLineSize(GEOMAP xgoMap);

        bool Export_RegisterFilter(ref GEOEXPORTFILTER lpxgoExportFilter);

        // Legend
		//-------
	
		bool Legend_Remove(GEOMAP xgoMap, GEOLEGENDID xgoLegendID);

        /// <summary>
        /// Legends are walked with Legend_GetFirst and Legend_GetNext, passing the previous
        /// GEOLEGENDID.
        /// </summary>
        GEOLEGENDID Legend_GetFirst(GEOMAP xgoMap);

        GEOLEGENDID Legend_GetNext(GEOMAP xgoMap, GEOLEGENDID xgoLegendID);
        
        UInt16 Legend_GetKind(GEOMAP xgoMap, GEOLEGENDID xgoLegendID);

        Int32 Legend_GetDataSize(GEOMAP xgoMap, GEOLEGENDID xgoLegendID);

        /// <summary>
        /// Gives the host type and the layer ID as UInt32 through out.
        /// </summary>
        bool Legend_GetLayer(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, out UInt32 uiHostType, out UInt32 uiLayerID);

        Int32 Legend_GetQueryID(GEOMAP xgoMap, GEOLEGENDID xgoLegendID);

        /// <summary>
        /// Four Legend_DrawInGraphics overloads combine Graphics or GEORemoteGraphics with a
        /// background given as an Int32 or a Color. An argument typed Color selects the Color
        /// forms.
        /// </summary>
        bool Legend_DrawInGraphics(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, ref Graphics graphics, Rectangle lprcDraw, Double fXRatio, Double fYRatio, Int32 crBkColor);
        bool Legend_DrawInGraphics(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, ref GEORemoteGraphics graphics, Rectangle lprcDraw, Double fXRatio, Double fYRatio, Int32 crBkColor);
        
        bool Legend_DrawInGraphics(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, ref Graphics graphics, Rectangle lprcDraw, Double fXRatio, Double fYRatio, Color crBkColor);
        bool Legend_DrawInGraphics(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, ref GEORemoteGraphics graphics, Rectangle lprcDraw, Double fXRatio, Double fYRatio, Color crBkColor);

        bool Legend_SaveAsImage(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, String strFilePath, Size sDrawingSize, UInt32 uiFlags, Color crBkColor);

        /// <summary>
        /// Takes the graphics object by value, not by ref as the drawing members do, and computes
        /// for one width.
        /// </summary>
        Int32 Legend_ComputeTotalHeight(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, Graphics graphics, Int32 lWidth);
        Int32 Legend_ComputeTotalHeight(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, GEORemoteGraphics graphics, Int32 lWidth);
        
        Int32 Legend_GetName(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, out String szName);

        bool Legend_Open(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, UInt16 wOpenMode);

        // Legend - Resource callbacks
		//----------------------------
		bool RegisterLayerBitmap(UInt16 wKind, Int32 hInstance, String szBitmap);

        // Virtual layers
		//---------------
		UInt32 VLayer_Add(GEOMAP xgoMap, UInt32 wType, String szLayer, UInt32 wKind, UInt32 wAssType, UInt32 wAssSubType);

		/// <summary>
		/// Gives the associated type and subtype as UInt32 through out, the same types VLayer_Add
		/// takes as wAssType and wAssSubType.
		/// </summary>
		bool VLayer_GetAssociated(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, out UInt32 lpwType, out UInt32 lpwSubType);

		/// <summary>
		/// The kind is read and written per logical scale, as a VLAYER_KIND.
		/// </summary>
		VLAYER_KIND VLayer_GetKind(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, UInt32 wLogScale);

		bool VLayer_SetKind(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, UInt32 wLogScale, VLAYER_KIND wKind);

		bool VLayer_GetName(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, out string szLayer);

		UInt32 VLayer_GetNumber(GEOMAP xgoMap, UInt32 wType, string szLayer);

		bool VLayer_IsUnique(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer);

		bool VLayer_SetUnique(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, bool bUnique);

		/// <summary>
		/// Log scales are set as a min and max pair and read back through two out UInt32 values.
		/// </summary>
		bool VLayer_SetLogScales(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, UInt32 wMinLogScale, UInt32 wMaxLogScale);

		bool VLayer_GetLogScales(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, out UInt32 lpwMinLogScale, out UInt32 lpwMaxLogScale);

		Int32 VLayer_GetParametersSize(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, UInt32 wLogScale);

		bool VLayer_Remove(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer);

        bool VLayer_AddPropertyFields(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer);

        GEOLEGENDID VLayer_GetLegendID(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer);

        Int32 VLayer_GetPropertyField(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, GEOVLAYER_PROPID xgoVLayPropID);

        /// <summary>
        /// Takes dwNrProps but gives back a single GEOLAYERPROPERTYFIELD through out.
        /// </summary>
        UInt32 VLayer_GetPropertyFields(GEOMAP xgoMap, UInt32 wType, UInt32 wLayer, UInt32 dwNrProps, out GEOLAYERPROPERTYFIELD lpxgoLayerPropField);

        /// <summary>
        /// Returns a UInt32 count; VLayer_Get returns a UInt32 and an out GEOTYPESUBTYPE array that
        /// the implementer allocates.
        /// </summary>
        UInt32 VLayer_GetNumberOf(GEOMAP xgoMap, UInt32 wType, UInt32 wSubType);

        UInt32 VLayer_Get(GEOMAP xgoMap, UInt32 wType, UInt32 wSubType, out GEOTYPESUBTYPE[] lpxgoTypeSubType);

        bool VLayer_EditParameters(GEOMAP xgoMap, UInt32 wType, UInt32 wSubType, UInt32 wLogScale);

        // DTM
		//----
		Int32 Dtm_GetFileSpecs(out string szFileSpecs, Int32 lSize);
        
        /// <summary>
        /// Reads from a file name without a map and fills a GEODTMINFO through out.
        /// </summary>
        Int32 Dtm_GetInfoFromFile(String szFileName, out GEODTMINFO lpxgoDtmInfo);

        /// <summary>
        /// Dtm entries are walked per map with GetFirst and GetNext, passing the previous GEODTMID
        /// and lFlags.
        /// </summary>
        GEODTMID Dtm_GetFirst(GEOMAP xgoMap, Int32 lFlags);

        GEODTMID Dtm_GetNext(GEOMAP xgoMap, GEODTMID xgoPrevious, Int32 lFlags);

        /// <summary>
        /// A GEODTMID from Dtm_Create or from the walk goes to Dtm_Load, Unload, Save and Delete,
        /// each of which returns an Int32 rather than a bool.
        /// </summary>
        GEODTMID Dtm_Create(GEOMAP xgoMap, String szName, Int32 lFlags);

        Int32 Dtm_Delete(GEOMAP xgoMap, GEODTMID xgoDtmID);
        
        Int32 Dtm_GetName(GEOMAP xgoMap, GEODTMID xgoDtmID, out String szName, Int32 lSize);

        Int32 Dtm_Load(GEOMAP xgoMap, GEODTMID xgoDtmID);

        Int32 Dtm_Unload(GEOMAP xgoMap, GEODTMID xgoDtmID);

        Int32 Dtm_Save(GEOMAP xgoMap, GEODTMID xgoDtmID);

        /// <summary>
        /// Files inside one Dtm entry are added by name and then addressed by an Int32 lFile;
        /// Dtm_NumberOfFiles gives the count.
        /// </summary>
        Int32 Dtm_AddFile(GEOMAP xgoMap, GEODTMID xgoDtmID, String szFileName);

        Int32 Dtm_RemoveFile(GEOMAP xgoMap, GEODTMID xgoDtmID, Int32 lFile);

        Int32 Dtm_NumberOfFiles(GEOMAP xgoMap, GEODTMID xgoDtmID);
        
        Int32 Dtm_GetInfoFromID(GEOMAP xgoMap, GEODTMID xgoDtmID, Int32 lFile, out GEODTMINFO lpxgoDtmInfo);

        /// <summary>
        /// Returns the file as a ref UInt32, while the other Dtm_ members take lFile as an Int32,
        /// so a cast is needed.
        /// </summary>
        Int32 Dtm_FileFromPoint(GEOMAP xgoMap, GEODTMID xgoDtmID, GEOPOINT lpxgoPoint, ref UInt32 lplFile);
        
        /// <summary>
        /// X and Y of the point go in, and its Z comes back.
        /// </summary>
        Int32 Dtm_GetZ(GEOMAP xgoMap, GEODTMID xgoDtmID, ref GEOPOINT3D lpxgoPoint3D, Int32 lStrategy);

        /// <summary>
        /// Gives the height through an out Double for a GEODTMNODE.
        /// </summary>
        Int32 Dtm_GetZFromNode(GEOMAP xgoMap, GEODTMID xgoDtmID, Int32 lFile, GEODTMNODE lpxgoDtmNode, out Double pdZ);

        /// <summary>
        /// Dtm_MapToDtm and Dtm_DtmToMap convert between GEOPOINT and GEOREALPOINT for one file and
        /// write the result by ref.
        /// </summary>
        Int32 Dtm_MapToDtm(GEOMAP xgoMap, GEODTMID xgoDtmID, Int32 lFile, GEOPOINT lpxgoPoint, ref GEOREALPOINT lpxgoDtmPoint);

        Int32 Dtm_DtmToMap(GEOMAP xgoMap, GEODTMID xgoDtmID, Int32 lFile, GEOREALPOINT lpxgoDtmPoint, ref GEOPOINT lpxgoPoint);

        /// <summary>
        /// Dtm_NodeFromPoint and Dtm_PointFromNode convert between GEOREALPOINT and GEODTMNODE by
        /// ref.
        /// </summary>
        Int32 Dtm_NodeFromPoint(GEOMAP xgoMap, GEODTMID xgoDtmID, Int32 lFile, GEOREALPOINT lpxgoPoint, ref GEODTMNODE lpxgoDtmNode);

        Int32 Dtm_PointFromNode(GEOMAP xgoMap, GEODTMID xgoDtmID, Int32 lFile, GEODTMNODE lpxgoDtmNode, ref GEOREALPOINT lpxgoPoint);

        // Print
		//------
		GEOPRINTCONFIG Print_GetFirstConfig(GEOMAP xgoMap);

        /// <summary>
        /// Print configs are walked with Print_GetFirstConfig and Print_GetNextConfig over
        /// GEOPRINTCONFIG IDs; Print_GetConfigID finds one by name.
        /// </summary>
        GEOPRINTCONFIG Print_GetNextConfig(GEOMAP xgoMap, GEOPRINTCONFIG xgoPrevious);

        GEOPRINTCONFIG Print_GetConfigID(GEOMAP xgoMap, String lpszConfig);

        bool Print_OpenConfig(GEOMAP xgoMap, Int32 hWndParent, String szConfigName, Int32 lFlags);

        /// <summary>
        /// Opens a GEOPRINTCONFIG ID into a GEOPRINT. Print_GetConfigFromName and
        /// Print_CreateConfig also yield one, Print_ReleaseConfig takes it back, and
        /// Print_SaveConfig returns a GEOPRINTCONFIG.
        /// </summary>
        GEOPRINT Print_GetConfigFromID(GEOMAP xgoMap, GEOPRINTCONFIG xgoConfig);

        GEOPRINT Print_GetConfigFromName(GEOMAP xgoMap, String lpszName);

        bool Print_LoadXML(GEOPRINT xgoPrint, String szXMLConfigPath, Int32 lConfigPos0, Int32 lFlags);

        GEOPRINT Print_CreateConfig(GEOMAP xgoMap);

        bool Print_RemoveConfig(GEOMAP xgoMap, GEOPRINTCONFIG xgoPrintConfig);

        void Print_SetName(GEOPRINT xgoPrint, String szName);

        void Print_ReleaseConfig(GEOPRINT xgoPrint);

        GEOPRINTCONFIG Print_SaveConfig(GEOPRINT xgoPrint, String szConfigName);

        bool Print_SaveAsImage(GEOPRINT xgoPrint, String strImgFile, UInt32 uiPageNr, Double dRatio, UInt32 uiDrawingFlags, UInt32 uiColorDepth);

        bool Print_GetConfigName(GEOMAP xgoMap, GEOPRINTCONFIG xgoConfig, out String lpszName);

        void Print_PrintConfig(GEOPRINT xgoPrint);

        // Print device management
		//------------------------
		bool Print_SetPrinterDC(GEOPRINT xgoPrint, Int32 hPrnDC);

        // Drawing
		//--------
		bool Print_DrawInDC(GEOPRINT xgoPrint, Int32 hDC, Double fXRatio, Double fYRatio, ref  Point lpptCenter, ref  Rectangle lprcDraw, Int32 lFlags);
        /// <summary>
        /// Print_DrawInGraphics has four overloads, combining Graphics or GEORemoteGraphics with or
        /// without a background Color. Print_DrawInDC instead takes the center and rectangle by
        /// ref.
        /// </summary>
        bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref Graphics graphics, Double fXRatio, Double fYRatio, Point ptCenter, Rectangle rcDraw, Int32 lFlags);
        bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref GEORemoteGraphics graphics, Double fXRatio, Double fYRatio, Point ptCenter, Rectangle rcDraw, Int32 lFlags);
        bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref Graphics graphics, Double fXRatio, Double fYRatio, Point ptCenter, Rectangle rcDraw, Int32 lFlags, Color crBckColor);
        bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref GEORemoteGraphics graphics, Double fXRatio, Double fYRatio, Point ptCenter, Rectangle rcDraw, Int32 lFlags, Color crBckColor);

        // Print config objects count
		//---------------------------
		Int32 Print_NumberOfObjects(GEOPRINT xgoPrint);

        // Objects management
		//-------------------
		GEOPRINTOBJECT Print_ObjectFromNumber(GEOPRINT xgoPrint, Int32 lNumber);

        /// <summary>
        /// Print objects are reached by number, name or ID, and Print_CreateObject takes a kind and
        /// a ref Rectangle.
        /// </summary>
        GEOPRINTOBJECT Print_ObjectFromName(GEOPRINT xgoPrint, String lpszName);

        GEOPRINTOBJECT Print_ObjectFromID(GEOPRINT xgoPrint, Int32 lObjectID);

        GEOPRINTOBJECT Print_CreateObject(GEOPRINT xgoPrint, Int32 lKind, ref Rectangle lprcObject);

        bool Print_RemoveObject(GEOPRINT xgoPrint, Int32 lObjectID);

        Int32 Print_GetObjectKind(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject);

        Int32 Print_GetObjectID(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject);

        Int32 Print_GetObjectName(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, out String lpszName);

        Int32 Print_GetPropertySize(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, Int32 lPropID);

        // Zoom ratios
		//------------

		bool Print_SetZoomRatio(GEOPRINT xgoPrint, Double fXRatio, Double fYRatio);

        /// <summary>
        /// Returns a single Double, while Print_SetZoomRatio takes separate X and Y ratios.
        /// </summary>
        Double Print_GetZoomRatio(GEOPRINT xgoPrint);

        // Center of print page
		//---------------------
		bool Print_SetPageCenter(GEOPRINT xgoPrint, ref Point lpptCenter);

        // Pages managment
		//----------------
		bool Print_GetPageSize(GEOPRINT xgoPrint, Double fXRatio, Double fYRatio, out Size lpScreenSize);

        /// <summary>
        /// The page count is Int32 both ways. Print_GetSubPageCount gives sub-page counts as UInt32
        /// through out, while Print_SetPage takes sub-pages as Int32, so they need a cast.
        /// </summary>
        Int32 Print_GetPageCount(GEOPRINT xgoPrint);

        bool Print_SetPageCount(GEOPRINT xgoPrint, Int32 lNrPages);

        bool Print_GetSubPageCount(GEOPRINT xgoPrint, Int32 lPage, out UInt32 lplXSubPage, out UInt32 lplYSubPage);

        bool Print_SetPage(GEOPRINT xgoPrint, Int32 lPage, Int32 lXSubPage, Int32 lYSubPage);

        bool Print_SetPageName(GEOPRINT xgoPrint, Int32 lPage, String szPageName);

        bool Print_GetPageName(GEOPRINT xgoPrint, Int32 lPage, out string szPageName);

        // Views management
		//-----------------
        Int32 MapView_GetFirst(GEOMAP xgoMapID);

        /// <summary>
        /// Map views are Int32 values walked per map with MapView_GetFirst and MapView_GetNext,
        /// passing the previous one. The same Int32 goes to MapView_Close, MapView_SetActive,
        /// MapView_GetTab and Context_GetID.
        /// </summary>
        Int32 MapView_GetNext(GEOMAP xgoMapID, Int32 hWndView);

        Int32 MapView_Open(GEOMAP xgoMapID);

        void MapView_Close(GEOMAP xgoMapID, Int32 hWndView);

        Int32 MapView_GetActive(GEOMAP xgoMapID);

        void MapView_SetActive(GEOMAP xgoMapID, Int32 hWndView);

        GEOTABID MapView_GetTab(GEOMAP xgoMapID, Int32 hWndView);

        // Charts management
		//------------------
		GEOCHARTID Chart_GetFirst(GEOMAP xgoMap);

        /// <summary>
        /// Charts are walked by passing the previous GEOCHARTID; Chart_GetID finds one by name.
        /// </summary>
        GEOCHARTID Chart_GetNext(GEOMAP xgoMap, GEOCHARTID lPreviousID);

        GEOCHARTID Chart_GetID(GEOMAP xgoMap, String szName);

        /// <summary>
        /// Chart_GetName has a sized and an unsized overload; both return a bool and give the name
        /// through out.
        /// </summary>
        bool Chart_GetName(GEOMAP xgoMap, GEOCHARTID lChartID, out String szName, Int32 lLength);
        bool Chart_GetName(GEOMAP xgoMap, GEOCHARTID lChartID, out string szName);

        bool Chart_OpenExt(GEOMAP xgoMap, GEOCHARTID lChartID, UInt16 wOpenMode);

        bool Chart_IsOpen(GEOMAP xgoMap, GEOCHARTID lChartID);

        bool Chart_Open(GEOMAP xgoMap, GEOCHARTID lChartID);

        bool Chart_Close(GEOMAP xgoMap, GEOCHARTID lChartID);

        /// <summary>
        /// Takes the chart as an Int32 rather than a GEOCHARTID, and the rectangle by value.
        /// </summary>
        bool Chart_DrawInDC(GEOMAP xgoMap, Int32 lChartID, Int32 hDC, Rectangle lprcDraw, Int32 lFlags);

        // Tabs
		//-----
		GEOTABID Tabs_Create(GEOMAP xgoMapID, string szName, TAB_FLAGS lFlags);

        /// <summary>
        /// Tabs are created with TAB_FLAGS, walked with the previous GEOTABID and the same flags
        /// type, and found by name.
        /// </summary>
        bool Tabs_Delete(GEOMAP xgoMapID, GEOTABID xgoTabID);

        GEOTABID Tabs_GetID(GEOMAP xgoMapID, string szName);

        GEOTABID Tabs_GetFirst(GEOMAP xgoMapID, TAB_FLAGS lFlags);

        GEOTABID Tabs_GetNext(GEOMAP xgoMapID, GEOTABID xgoTabID, TAB_FLAGS lFlags);

        Int32 Tabs_GetName(GEOMAP xgoMapID, GEOTABID xgoTabID, out string szName);

        bool Tabs_SetName(GEOMAP xgoMapID, GEOTABID xgoTabID, string szName);

        /// <summary>
        /// Tabs_GetCurrent and Tabs_SetCurrent exchange one GEOTABID per map.
        /// </summary>
        GEOTABID Tabs_GetCurrent(GEOMAP xgoMapID);

        bool Tabs_SetCurrent(GEOMAP xgoMapID, GEOTABID xgoTabID);

        bool Tabs_Record(GEOMAP xgoMapID, GEOTABID xgoTabID);

        bool Tabs_UpdateInterface(GEOMAP xgoMapID);

        bool Tabs_Refresh(GEOMAP xgoMapID);

        bool Tabs_None(GEOMAP xgoMapID);

        /// <summary>
        /// Tab visibility is kept per tab, type and subtype; Tabs_GetVisibility reads it and
        /// Tabs_SetVisibility writes it.
        /// </summary>
        bool Tabs_GetVisibility(GEOMAP xgoMapID, GEOTABID xgoTabID, UInt32 wType, UInt32 wSubType);

        bool Tabs_SetVisibility(GEOMAP xgoMapID, GEOTABID xgoTabID, UInt32 wType, UInt32 wSubType, bool bVisible);

        bool Tabs_IsVisible(GEOMAP xgoMapID, GEOTABID xgoTabID);

        // Positions
		//----------
		GEOPOSID Pos_Create(GEOMAP xgoMapID, string szName, Double dScale, ref GEOPOINT lpOrgPoint, POS_FLAGS lFlags);

        /// <summary>
        /// Pos_Create takes the origin point by ref along with POS_FLAGS, while Pos_Change takes
        /// the point by value.
        /// </summary>
        bool Pos_Delete(GEOMAP xgoMapID, GEOPOSID posID);

        GEOPOSID Pos_GetID(GEOMAP xgoMapID, string szName);

        /// <summary>
        /// Positions are walked with POS_SEEKING_FLAGS, an enum separate from the POS_FLAGS used at
        /// create and change.
        /// </summary>
        GEOPOSID Pos_GetFirst(GEOMAP xgoMapID, POS_SEEKING_FLAGS lFlags);

        GEOPOSID Pos_GetNext(GEOMAP xgoMapID, GEOPOSID posID, POS_SEEKING_FLAGS lFlags);

        /// <summary>
        /// Pos_GetPosition and Pos_GetCurrent fill a GEOPOSITION through out; Pos_SetCurrent takes
        /// an ID.
        /// </summary>
        bool Pos_GetPosition(GEOMAP xgoMapID, GEOPOSID posID, out GEOPOSITION lpPosition);

        Int32 Pos_GetName(GEOMAP xgoMapID, GEOPOSID posID, out string szName);

        bool Pos_SetName(GEOMAP xgoMapID, GEOPOSID posID, string szName);

        bool Pos_GetCurrent(GEOMAP xgoMapID, out GEOPOSITION lpPosition);

        bool Pos_SetCurrent(GEOMAP xgoMapID, GEOPOSID posID);

        bool Pos_Change(GEOMAP xgoMapID, GEOPOSID posID, Double dScale, GEOPOINT lpOrgPoint, POS_FLAGS lFlags);


        // Windows management
		//-------------------
		GEOMAP GetMapFromWindow(Int32 hWndMap);

        /// <summary>
        /// The window members return Int32 handles, and GetMapFromWindow maps one back to a GEOMAP.
        /// </summary>
        Int32 GetMapClientWindow(GEOMAP xgoMap);

        Int32 GetValtaVoWindow();

        APPLICATIONCTX GetApplicationContext();

        Int32 GetValtaVoClientWindow();

        bool GetValtaVoClientRect(out Rectangle lpMDIClientRect);

        Int32 GetMapWindow(GEOMAP xgoMap);

        Int32 GetValtaVoInstance();

        // Color & Pattern Controls
		//--------------------------
		bool Ctl_Color(Int32 hWndParent, ref Point lpColorsCoords, ref UInt32 lpdwColor, bool bEnableTransparency);

        bool Ctl_Pattern(Int32 hWndParent, ref Point lpPatternCoords, ref UInt32 lpdwNewPattern);

        // Infobox management
		//-------------------
		bool InfoBox_SetOptions(GEOMAP xgoMap, Int32 lFlags);

        Int32 InfoBox_GetOptions(GEOMAP xgoMap);

        bool InfoBox_SetVisibility(GEOMAP xgoMap, UInt32 wType, UInt32 wSubType, Int32 lFieldID, bool bVisible);

        bool InfoBox_IsFieldVisible(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lFieldID);

        // Registration for advise
		//------------------------
		bool AddOn_RegisterAdvise(Int32 hXgoInst, Int32 lFlags);

        bool AddOn_UnRegisterAdvise(Int32 hXgoInst, Int32 lFlags);

        // Global management
		//------------------
		bool LoadVALTAVO();

        /// <summary>
        /// Ends what LoadVALTAVO started.
        /// </summary>
        bool UnloadVALTAVO();

        // Dash & dot
		//-----------
        GEODASHDOTID DashDot_GetFirst(GEOMAP xgoMap);

        GEODASHDOTID DashDot_GetNext(GEOMAP xgoMap, GEODASHDOTID lPreviousDashedLine);

        Int32 DashDot_GetDescription(GEOMAP xgoMap, GEODASHDOTID lDashedLineID, out String lpDescription, Int32 lSize);

        bool DashDot_Remove(GEOMAP xgoMap, GEODASHDOTID lDashedLineID);

        void DashDot_Empty(GEOMAP xgoMap);

        GEODASHDOTID DashDot_Add(GEOMAP xgoMap, GEODASHDOTID lDashedLineID, String lpDescription);

        GEODASHDOTID DashDot_Exists(GEOMAP xgoMap, String lpDescription);

        GEODASHDOTID DashDot_DlgCreateNew(GEOMAP xgoMap, Int32 hWndParent);

        bool DashDot_DlgModify(GEOMAP xgoMap, Int32 hWndParent, GEODASHDOTID DashID);

        // Dash lines
		//-----------
		GEODASHEDLINES DashLines_Create(GEOMAP xgoMap);

        /// <summary>
        /// A GEODASHEDLINES handle from DashLines_Create collects GEODASHEDLINEITEM values added
        /// with DashLines_Add. DashLines_NumberOfLines counts them, DashLines_Get reads one back by
        /// Int32 number through out, and DashLines_Destroy releases the handle.
        /// </summary>
        bool DashLines_Add(GEODASHEDLINES hdlData, GEODASHEDLINEITEM lpLineItem);

        Int32 DashLines_NumberOfLines(GEODASHEDLINES hdlData);

        bool DashLines_Get(GEODASHEDLINES hdlData, Int32 lNrLine, out GEODASHEDLINEITEM lpLineItem);

        void DashLines_Destroy(GEODASHEDLINES hdlData);

        // Browser and grid management
		//----------------------------
		// Fields
		bool Sheet_GetInfos(GEOMAP xgoMap, UInt32 wType, UInt32 wSubType, Int32 FieldID, out GEOSHEETFIELDINFO lpxgoSheetFieldInfos);

        /// <summary>
        /// Takes the struct by ref, so it must be filled first, for example from Sheet_GetInfos,
        /// which assigns it through out.
        /// </summary>
        bool Sheet_SetInfos(GEOMAP xgoMap, UInt32 wType, UInt32 wSubType, Int32 FieldID, ref GEOSHEETFIELDINFO lpxgoSheetFieldInfos);

        // Local fields
		void Sheet_SetLocalFieldsVisibility(GEOMAP xgoMap, bool bVisible);

        bool Sheet_GetLocalFieldsVisibility(GEOMAP xgoMap);

        // Fields default
		//---------------
		GEOFIELDSDEFAULT	FieldDefault_Create(GEOMAP xgoMap);

        /// <summary>
        /// A GEOFIELDSDEFAULT from FieldDefault_Create is read and changed by type, subtype and
        /// field, then saved with FieldDefault_Save and released with FieldDefault_Destroy, both of
        /// which return void.
        /// </summary>
        void FieldDefault_Destroy(GEOFIELDSDEFAULT xgoFldsDefault);

        void FieldDefault_Save(GEOFIELDSDEFAULT xgoFldsDefault);

        bool FieldDefault_IsUsed(GEOFIELDSDEFAULT xgoFldsDefault, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID);

        bool FieldDefault_Remove(GEOFIELDSDEFAULT xgoFldsDefault, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID);

        // Map preview
		//------------
		bool MapPreview_Exists(GEOMAP xgoMap);

        bool MapPreview_Create(GEOMAP xgoMap);

        bool MapPreview_DrawInDC(GEOMAP xgoMap, Int32 hDC, Int32 lFlags);

        // Preferences management
		//-----------------------
		GEOPREFERENCESINFO	Preferences_Create(GEOMAP xgoMap);

        void Preferences_Destroy(GEOPREFERENCESINFO lpPrefs, bool bSave);

        // Field kinds
		//------------
        Int32 FieldKind_GetName(Int32 lFieldKind, out String szName);

        /// <summary>
        /// Field kinds are walked as Int32 values, with FieldKind_GetNext taking the previous kind.
        /// </summary>
        Int32 FieldKind_GetFirst();
        
        Int32 FieldKind_GetNext(Int32 lPrevKind);

        // Subtype kinds
		//--------------
        Int32 SubTypeKind_GetName(Int32 lSTKind, out String szName);

        /// <summary>
        /// Subtype kinds follow the same Int32 walk as field kinds.
        /// </summary>
        Int32 SubTypeKind_GetFirst();
        
        Int32 SubTypeKind_GetNext(Int32 lPreviousKind);

        // Toolbars management
		//--------------------
		Int32 Toolbar_Create(string szTbName, Int32 tbFlags);

        /// <summary>
        /// Toolbar_Create returns the Int32 that the other Toolbar_ members take as hWndBar.
        /// </summary>
        void Toolbar_Delete(Int32 hWndBar);

        void Toolbar_Show(Int32 hWndBar, bool bShow);

        void Toolbar_Dock(Int32 hWndBar, UInt32 iDockSide);

        void Toolbar_Float(Int32 hWndBar, Point ptFloat);

        /// <summary>
        /// Toolbar commands are named by a string together with an Int32 add-on module, the same
        /// pair the Command_ members use.
        /// </summary>
        bool Toolbar_AddCommand(Int32 hWndBar, string szCmdName, Int32 hAddonModule, Int32 lStyle);

        bool Toolbar_RemoveCommand(Int32 hWndBar, string szCmdName, Int32 hAddonModule);

        Int32 Toolbar_GetCommandCtrl(Int32 hWndBar, string szCmdName, Int32 hAddonModule);        

        // Command & Keyboard shotcuts management
		//---------------------------------------
		bool Command_Register(ref GEOCMDINFORMATIONS lpCmdInfos);

        /// <summary>
        /// Command_Register takes a struct by ref; the other Command_ members address a command by
        /// name and module.
        /// </summary>
        bool Command_Unregister(string szCmdName, Int32 hAddonModule);

        bool Command_Execute(string szCmdName, Int32 hAddonModule);

        /// <summary>
        /// Command_ExecuteExt and Command_CanExecute both take a reference map and flags, so the
        /// check and the run can be given the same context.
        /// </summary>
        bool Command_ExecuteExt(string szCmdName, Int32 hAddonModule, Int32 hWndParent, GEOMAP xgoReferenceMap, Int32 lFlags);

        bool Command_CanExecute(string szCmdName, Int32 hAddonModule, GEOMAP xgoReferenceMap, Int32 lFlags);

        bool Command_Enable(string szCmdName, Int32 hAddonModule, bool bEnable);

        // XGo specific
		//-------------
		char Separator_Set(char cNewSeparator);

        char Separator_Get();

        // Geometry
		//---------

		// Retrieval
		GEOGEOMETRY         Geom_GetFromObject(GEOMAP xgoMapID, GEOOBJECT xgoObject);
        /// <summary>
        /// The arguments run map, geometry, then object.
        /// </summary>
        bool                Geom_SetToObject(GEOMAP xgomap, GEOGEOMETRY xgoGeometry, GEOOBJECT xgoObject);

        // Low-level management
        GEOGEOMETRY         Geom_Create(GEOMETRY_KIND kind);
        /// <summary>
        /// Geom_Create takes a GEOMETRY_KIND, the value Geom_GetKind returns; Geom_Destroy takes
        /// the handle.
        /// </summary>
        bool                Geom_Destroy(GEOGEOMETRY xgoGeometry);
        GEOMETRY_KIND       Geom_GetKind(GEOGEOMETRY xgoGeometry);

        // Parts
        UInt32              Geom_PartsCount(GEOGEOMETRY xgoGeometry);
        /// <summary>
        /// Parts are addressed by ulPartIndex0 below Geom_PartsCount. With a UInt32 count, loop
        /// with i &lt; count so that an empty geometry does not wrap a count - 1 bound to
        /// 4294967295.
        /// </summary>
        GEOGEOMETRY         Geom_GetPart(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0);
        /// <summary>
        /// Geom_AddPart takes GEOM_ADD flags, and Geom_RemovePart takes a part index.
        /// </summary>
        bool                Geom_AddPart(GEOGEOMETRY xgoGeometry, GEOGEOMETRY xgoPartGeometry, GEOM_ADD lFlags);
        bool                Geom_RemovePart(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0);

        // Points
        UInt32              Geom_PointsCount(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0);
        /// <summary>
        /// Points within a part are addressed by ulPartIndex0 and ulPointIndex0. Geom_AddPoint
        /// takes no point index, while Geom_InsertPoint takes one.
        /// </summary>
        bool                Geom_AddPoint(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0, GEOPOINT3D pXgoPoint3D);
        bool                Geom_InsertPoint(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0, UInt32 ulPointIndex0, GEOPOINT3D pXgoPoint3D);
        /// <summary>
        /// Geom_GetPoint gives one point through out. Geom_GetPoints gives an out array that the
        /// implementer allocates, and Geom_SetPoints takes an array whose length carries the count.
        /// </summary>
        bool                Geom_GetPoint(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0, UInt32 ulPointIndex0, out GEOPOINT3D lpxgo3DPoint);
        bool                Geom_GetPoints(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0, out GEOPOINT3D[] lpxgo3DPoints);
        bool                Geom_SetPoint(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0, UInt32 ulPointIndex0, GEOPOINT3D pXgoPoint3D);
        bool                Geom_SetPoints(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0, GEOPOINT3D[] lpxgo3DPoints);
        bool                Geom_RemovePoint(GEOGEOMETRY xgoGeometry, UInt32 ulPartIndex0, UInt32 ulPointIndex0);

        // Operations
        Int32               Geom_Correct(GEOGEOMETRY xgoGeometry, GEOM_CORRECT lFlags);
        /// <summary>
        /// Takes the source first and the destination second, both existing handles.
        /// </summary>
        bool                Geom_Copy(GEOGEOMETRY xgoGeometrySrc, GEOGEOMETRY xgoGeometryDest);
        bool                Geom_Reverse(GEOGEOMETRY xgoGeometry);    // Only for polylines and polygons

        // Measurements
        Double              Geom_GetArea(GEOGEOMETRY xgoGeometry);
        /// <summary>
        /// Geom_GetLength and Geom_GetArea return a Double, while Geom_Distance and
        /// Geom_DistanceToPoint return a UInt32.
        /// </summary>
        Double              Geom_GetLength(GEOGEOMETRY xgoGeometry);

        // Analysis
        bool                Geom_DoesIntersect(GEOGEOMETRY xgoGeometry1, GEOGEOMETRY xgoGeometry2);
        /// <summary>
        /// Geom_IsIncluded takes GEOM_INCLUDE flags, while Geom_DoesIntersect takes none.
        /// </summary>
        bool                Geom_IsIncluded(GEOGEOMETRY xgoGeometry1, GEOGEOMETRY xgoGeometry2, GEOM_INCLUDE lFlags);
        UInt32              Geom_Distance(GEOGEOMETRY xgoGeometry1, GEOGEOMETRY xgoGeometry2);
        UInt32              Geom_DistanceToPoint(GEOGEOMETRY xgoGeometry, GEOPOINT3D xgoPoint3D);

        // Boolean operations (only for polygons and line polygons)
        GEOGEOMETRY         Geom_Union(GEOGEOMETRY xgoGeometry1, GEOGEOMETRY xgoGeometry2);
        /// <summary>
        /// The Geom_ boolean forms take two GEOGEOMETRY values and return a GEOGEOMETRY, with no
        /// map handle.
        /// </summary>
        GEOGEOMETRY         Geom_Intersection(GEOGEOMETRY xgoGeometry1, GEOGEOMETRY xgoGeometry2);
        GEOGEOMETRY         Geom_Difference(GEOGEOMETRY xgoGeometry1, GEOGEOMETRY xgoGeometry2);

        // Buffer operation
        GEOGEOMETRY         Geom_Buffer(GEOGEOMETRY xgoGeometry, Int32 lWidth, Int32 lWidth2, GEOM_BUFFER lFlags);

        // Centroid
        bool                Geom_GetCentroid(GEOGEOMETRY xgoGeometry, out GEOPOINT lpxgoCentroid, GEOM_CENTERMODE lFlags);

        // Converts a geometry into its convex hull
        GEOGEOMETRY         Geom_ConvexHull(GEOGEOMETRY xgoGeometry);

        // Merge a set of geometries into one unique polyline
        GEOGEOMETRY         Geom_MergeIntoLine(ref GEOGEOMETRY pxgoGeometries, UInt32 dwNrGeometries, double dDistMax, int lFlags);

        // Geometry validity
        bool                Geom_IsValid(GEOGEOMETRY xgoGeometry);

        // Cut (for polygons and line strings only at present)
        UInt32              Geom_Cut(GEOGEOMETRY xgoGeometry1, GEOGEOMETRY xgoGeometry2, ref GEOGEOMETRY  tGeometries, UInt32 ulNbGeometries);

        /**** Object creation with fields ****/
		GEOOBJECT         CreateObjectWithFields(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lX, Int32 lY, GEOHFIELD xgoHF);

        /// <summary>
        /// Takes a whole GEOGEOMETRY and a GEOHFIELD, while CreateObjectWithFields takes a single
        /// lX, lY point.
        /// </summary>
        GEOOBJECT CreateObjectExtWithFields(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, GEOGEOMETRY xgoObjectGeometry, GEOHFIELD xgoHF);

        /**** Context ("map view") management ****/
		GEOCONTEXTID  Context_GetFirst(GEOMAP xgoMapID);

        /// <summary>
        /// Contexts are walked per map with Context_GetFirst and Context_GetNext, or found from a
        /// map-view window with Context_GetID.
        /// </summary>
        GEOCONTEXTID     Context_GetNext(GEOMAP xgoMapID, GEOCONTEXTID contextID);

        GEOCONTEXTID Context_GetID(GEOMAP xgoMapID, int hWndView);

        /// <summary>
        /// Scale and center are read and written on the context rather than on the map. The center
        /// is set from two Int32 values and read back as a GEOPOINT through out, as with
        /// SetMapCenterPoint and GetMapCenterPoint.
        /// </summary>
        double Context_GetScale(GEOCONTEXTID contextID);

        void Context_SetScale(GEOCONTEXTID contextID, double dScale);

        void Context_GetCenterPoint(GEOCONTEXTID contextID, out GEOPOINT lpxgoPoint);

        void Context_SetCenterPoint(GEOCONTEXTID contextID, Int32 lX, Int32 lY);

        // Selection (operates only on the current map view)
        int Context_NumberOfSelectedObjects(GEOCONTEXTID contextID);

        /// <summary>
        /// Context_TransfertListToSelection and Context_TransfertSelectionToList move objects
        /// between a GEOLIST and one context's selection.
        /// </summary>
        void Context_TransfertListToSelection(GEOCONTEXTID contextID, GEOLIST xgoList);

        GEOLIST Context_TransfertSelectionToList(GEOCONTEXTID contextID);

        void Context_ClearSelection(GEOCONTEXTID contextID);

        /**** Operations log ("accumulator pattern") ****/
		bool OperationsLog_Undo(GEOMAP xgoMapID, UInt32 dwUndoDepth);
        /// <summary>
        /// OperationsLog_Undo and OperationsLog_RemoveLast each take a UInt32 depth for one map.
        /// </summary>
        bool OperationsLog_RemoveLast(GEOMAP xgoMapID, UInt32 dwRemoveDepth);

        // Stateless raster properties
        Int32 Raster_GetProperty(GEORASTER xgoRaster, Int32 lRasterPropID, out GEOVALUE data);

        // Export the specified valtavo configuration to an GCX file
        bool DataExchange_ExportConfigs(GEOMAP xgoMapID, GEODATAEXCHANGECONFIGID[] lpConfigIDs, string szXMLFileName, UInt32 dwFlags);

        // Get configuration properties
        UInt32 DataExchangeConfig_GetProperty(GEODATAEXCHANGECONFIG xgoConfig, DATAEXCHANGE_CFG_PROPID xgoPropID, ref GEOVALUE lpData);

        // Set configuration properties
        bool DataExchangeConfig_SetProperty(GEODATAEXCHANGECONFIG xgoConfig, DATAEXCHANGE_CFG_PROPID xgoPropID, GEOVALUE lpData);

        // Get connection properties
        UInt32 DataExchangeConnect_GetProperty(GEODATAEXCHANGECONNECT xgoConnect, DATAEXCHANGE_CTN_PROPID xgoPropID, ref GEOVALUE lpData);

        // Set connection properties
        bool DataExchangeConnect_SetProperty(GEODATAEXCHANGECONNECT xgoConnect, DATAEXCHANGE_CTN_PROPID xgoPropID, GEOVALUE lpData);

        // Advanced appearances
        Int32 App_GetBlock(GEOAPP xgoApp, ref GEOVALUE lpBlock);

        // Extra-data fields (Global extradata match long or widestring type)
        UInt32 FieldExtraData_Get(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, ref GEOVALUE lpExtraData);

        /// <summary>
        /// FieldExtraData_Get takes the value by ref and FieldExtraData_Set takes it by value, the
        /// GEOVALUE pattern of the nearby property members.
        /// </summary>
        bool FieldExtraData_Set(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, GEOVALUE lpExtraData);

        // Get all data
        bool FieldCtl_GetData(GEOMAP xgoMapID, Int32 hWndCtl, ref GEOVALUE lpData);

        // Set all data
        bool FieldCtl_SetData(GEOMAP xgoMapID, Int32 hWndCtl, GEOVALUE lpData);

        // Query management (advanced)
        void ExecuteQueryTextParam(GEOMAP xgoMapID, String szQueryName, GEOVALUE[] lplpParams);

        // Binary registry storage
        Int32 GetBinaryParam(String szSection, String szVariable, ref GEOVALUE lpValue);

        /// <summary>
        /// GetBinaryParam returns an Int32 and fills a ref GEOVALUE; WriteBinaryParam takes the
        /// value by value.
        /// </summary>
        bool WriteBinaryParam(String szSection, String szVariable, GEOVALUE lpValue);

        // Thematic mapping with parameters
        Int32 Theme_GetProperty(GEOTHEME XgoTheme, GEOTHEME_PROPID XgoPropID, ref GEOVALUE lpParam);

        /// <summary>
        /// Theme properties are read into a ref GEOVALUE and written from a value, each with an
        /// Int32 result.
        /// </summary>
        Int32 Theme_SetProperty(GEOTHEME XgoTheme, GEOTHEME_PROPID XgoPropID, GEOVALUE lpParam);

        /// <summary>
        /// The class property members add an Int32 lClassIndex.
        /// </summary>
        Int32 Theme_GetClassProperty(GEOTHEME XgoTheme, Int32 lClassIndex, GEOTHEME_PROPID XgoPropID, ref GEOVALUE lpParam);

        Int32 Theme_SetClassProperty(GEOTHEME XgoTheme, Int32 lClassIndex, GEOTHEME_PROPID XgoPropID, GEOVALUE lpParam);

        // Legend with parameters
        GEOLEGENDID Legend_Add(GEOMAP xgoMap, UInt16 wKind, GEOVALUE lpParam);

        bool Legend_SetData(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, GEOVALUE lpParam);

        bool Legend_GetData(GEOMAP xgoMap, GEOLEGENDID xgoLegendID, ref GEOVALUE lpData);

        // Virtual layer parameters
        bool VLayer_GetParameters(GEOMAP xgoMap, UInt32 wType, UInt16 wLayer, UInt16 wLogScale, ref GEOVALUE lpParameters);

        /// <summary>
        /// Takes wLayer and wLogScale as UInt16, while other VLayer_ members take them as UInt32,
        /// so values from those members need a narrowing cast.
        /// </summary>
        bool VLayer_SetParameters(GEOMAP xgoMap, UInt32 wType, UInt16 wLayer, UInt16 wLogScale, GEOVALUE lpParameters);

        // Print options
        bool Print_GetProperty(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, Int32 lPropID, ref GEOVALUE lpParameters);
        /// <summary>
        /// Print_GetProperty and Print_SetProperty each have an Int32 overload and a PRINT_PROPERTY
        /// overload. An int variable or literal picks the Int32 one, and an enum value picks the
        /// other.
        /// </summary>
        bool Print_GetProperty(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, PRINT_PROPERTY lPropID, ref GEOVALUE lpParameters);

        bool Print_SetProperty(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, Int32 lPropID, GEOVALUE lpParameters);
        bool Print_SetProperty(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, PRINT_PROPERTY lPropID, GEOVALUE lpParameters);

        // Fields default (advanced)
        Int32 FieldDefault_GetValue(GEOFIELDSDEFAULT xgoFldsDefault, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, ref GEOVALUE lpData);

        /// <summary>
        /// FieldDefault_SetValue adds bUsed, while FieldDefault_GetValue returns an Int32 and fills
        /// a ref GEOVALUE.
        /// </summary>
        bool FieldDefault_SetValue(GEOFIELDSDEFAULT xgoFldsDefault, UInt32 wType, UInt32 wSubType, Int32 xgoFieldID, GEOVALUE lpData, bool bUsed);

        // Preferences with parameters
        bool Preferences_SetProperty(GEOPREFERENCESINFO lpPrefs, Int32 lPropID, GEOVALUE lpPropValue);

        /// <summary>
        /// Preferences_GetProperty reads from a GEOPREFERENCESINFO, while
        /// Preferences_GetPropertyDirect reads from a map without one.
        /// </summary>
        Int32 Preferences_GetProperty(GEOPREFERENCESINFO lpPrefs, Int32 lPropID, ref GEOVALUE lpPropValue);

        Int32 Preferences_GetPropertyDirect(GEOMAP xgoMap, Int32 lPropID, ref GEOVALUE lpPropValue);

        // Extra-data fields (variant storage for any type)
        bool Storage_SetField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lFieldID, UInt16 wKind, GEOVALUE lpData);

        /// <summary>
        /// Gives the kind through an out UInt16 and the data through a ref GEOVALUE, whereas
        /// Storage_SetField takes both by value.
        /// </summary>
        bool Storage_GetField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lFieldID, out UInt16 lpwKind, ref GEOVALUE lpData);
        
        // Filtering
		void FilterCtl_SetMap(IntPtr hWndCtl, GEOMAP lpGeoMap);

        void FilterCtl_SetFlags(IntPtr hWndCtl, Int32 lFlags);

        void FilterCtl_SetFilter(IntPtr hWndCtl, GEOFILTER filter, Int32 filterID);

        /// <summary>
        /// The filter comes by ref and its ID through out, so the GEOFILTER variable must be
        /// assigned before the call.
        /// </summary>
        void FilterCtl_GetFilter(IntPtr hWndCtl, ref GEOFILTER filter, out Int32 filterID);        

        void FilterCtl_RefreshList(IntPtr hWndCtl);

        // Fields and subtype with filtering
        Int32 TSTFCtl_Refresh(IntPtr hWndCtl);

        /// <summary>
        /// The TSTFCtl_ members that take an IntPtr return Int32, while those further down take an
        /// Int32 window and return bool.
        /// </summary>
        Int32 TSTFCtl_SetMap(IntPtr hWndCtl, GEOMAP xgoMap);

        Int32 TSTFCtl_SetFlags(IntPtr hWndCtl, Int32 lFlags);

        Int32 TSTFCtl_SetFilter(IntPtr hWndCtl, Int32 lFilter);

        Int32 TSTFCtl_SetOptions(IntPtr hWndCtl, Int32 lOptions);

        /// <summary>
        /// Both report the selection. TSTFCtl_GetSelItems gives an out array that the implementer
        /// allocates.
        /// </summary>
        Int32 TSTFCtl_GetSelCount(IntPtr hWndCtl);

        Int32 TSTFCtl_GetSelItems(IntPtr hWndCtl, out GEOTSTFNODE[] lpxgoTSTFNode);

        /// <summary>
        /// Takes an array whose length carries the count, while TSTFCtl_SelectItem and
        /// TSTFCtl_SetCurSel take one node.
        /// </summary>
        Int32 TSTFCtl_SetSelItems(IntPtr hWndCtl, GEOTSTFNODE[] lpxgoTSTFNode);

        Int32 TSTFCtl_SelectItem(IntPtr hWndCtl, GEOTSTFNODE lpxgoTSTFNode);

        Int32 TSTFCtl_SetCurSel(IntPtr hWndCtl, GEOTSTFNODE lpxgoTSTFNode);

        Int32 TSTFCtl_GetCurSel(IntPtr hWndCtl, out GEOTSTFNODE lpxgoTSTFNode);

        /// <summary>
        /// Apart from TSTFCtl_GetRect, the Int32-window members take the node by ref, so each needs
        /// an initialized GEOTSTFNODE variable.
        /// </summary>
        bool TSTFCtl_IsOpened(Int32 hWnd, ref GEOTSTFNODE lpNode);

        bool TSTFCtl_OpenClose(Int32 hWnd, ref GEOTSTFNODE lpNode);

        bool TSTFCtl_IsVisible(Int32 hWndCtl, ref GEOTSTFNODE lpItem);

        /// <summary>
        /// Gives both the node and its rectangle through out.
        /// </summary>
        bool TSTFCtl_GetRect(Int32 hWndCtl, out GEOTSTFNODE lpItem, out Rectangle lprcItem);

        bool TSTFCtl_IsAbove(Int32 hWnd, ref GEOTSTFNODE lpNode);

        bool TSTFCtl_IsBelow(Int32 hWnd, ref GEOTSTFNODE lpNode);

    }
}
