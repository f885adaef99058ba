using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TalviBex;
using ValtaVo.ValtaVo.Resources;
using ValtaVo.ValtaVo.Conversions;
using ValtaVo.ValtaVo.Context;
using ValtaVo.ValtaVo.Data;

namespace ValtaVo.ValtaVo.Data
{
    /// <summary>
	/// Represents a ValtaVo map
	/// </summary>
	public class Document : MapDependent
	{
        /// <summary>
        /// Enumeration representing the selection options
        /// </summary>
        [Flags]
        public enum SearchOptions
        {
            /// <summary>
            /// SearchOptions is a bit mask; values are combined with | and passed straight to the
            /// native search calls as an int or GETOBJECTFLAGS, so each value must keep its native
            /// bit position.
            /// </summary>
            OnlySelectable = 1,
            OnlyVisible = 2,
            OnlyIncluded = 4,
            OnlyOnScreen = 8,
            /// <summary>
            /// The value 16 is not defined here; Strict and ZOrdered sit at 32 and 64.
            /// </summary>
            Strict = 32,
            ZOrdered = 64,
        }
        MapUnitsConverter m_unitsConverter;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xgoApi">An IXgoApi instance</param>
        /// <param name="mapID">A GEOMAP structure</param>
        public Document(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
		{
            // The converter is built once per Document instance and is nulled when Close succeeds,
            // so it must not be used after a successful close.
            m_unitsConverter = new MapUnitsConverter(xgoApi, mapID);
        }
        /// <summary>
        /// Close the document
        /// </summary>
        /// <returns>
        /// True if the document is closed, false otherwise. The documente becomes unusable
        /// </returns>
        public bool Close()
        {
            // The result stays false when the handle is invalid, so closing an already invalid
            // document does nothing and reports failure.
            bool bResult = false;
            GEOMAP mapID = MapID;
            if (mapID.IsValid())
            {
                // Typically in the C API, it would be better to retest after closing....
                Api.CloseMap(mapID);
                // The map is closed if it is no more part of ptemap list
                bResult = !Documents.IsMapOpened(Api, mapID);
                if (bResult == true)
                {
                    // After this, UnitsConverter returns null and the circle searches that take a
                    // double radius will fail on this instance.
                    m_unitsConverter = null;
                }
            }
            return bResult;
        }
        #region Restricted and non restricted list requests
        public ObjectsList GetObjectsUnderPoint(GEOPOINT point, SearchOptions options)
        {
            // Every search overload returns null rather than an empty list when the native call
            // gives back an invalid list handle.
            GEOLIST list = Api.GetObjectsUnderPoint(ID, point, (int)options);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        public ObjectsList GetObjectsUnderPoint(GEOPOINT point, uint uiClassID, uint uiSubclassID, SearchOptions options)
        {
            // The class and subclass overloads cast the options to GETOBJECTFLAGS instead of int
            // to pick the filtering native overload.
            GEOLIST list = Api.GetObjectsUnderPoint(ID, point, (GETOBJECTFLAGS)options, uiClassID, uiSubclassID);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        public ObjectsList GetObjectsUnderPoint(Coordinates point, SearchOptions options)
        {
            // The Coordinates overloads convert through this document, so the point is read in
            // this map's units and precision.
            GEOLIST list = Api.GetObjectsUnderPoint(ID, point.ToGEOPOINT(this), (int)options);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        public ObjectsList GetObjectsUnderPoint(Coordinates point, uint uiClassID, uint uiSubclassID, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsUnderPoint(ID, point.ToGEOPOINT(this), (GETOBJECTFLAGS)options, uiClassID, uiSubclassID);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects inside a specific rectangle
        /// </summary>
        /// <param name="rectangle">A GEORECT describing the rectangle</param>
        /// <param name="options">Search options</param>
        /// <returns>An ObjectsList instance containing the list of objects</returns>
        public ObjectsList GetObjectsInRectangle(GEORECT rectangle, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsInRect(ID, rectangle, (int)options);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects inside a specific rectangle filtering for a specific class and/or subclass pair
        /// </summary>
        /// <param name="rectangle">A GEORECT describing the rectangle</param>
        /// <param name="uiClassID">Class ID</param>
        /// <param name="uiSubclassID">Subclass ID</param>
        /// <param name="options">Search options</param>
        /// <returns>An ObjectsList instance containing the list of objects</returns>
        public ObjectsList GetObjectsInRectangle(GEORECT rectangle, uint uiClassID, uint uiSubclassID, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsInRect(ID, rectangle, (GETOBJECTFLAGS)options, uiClassID, uiSubclassID);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        public ObjectsList GetObjectsInRectangle(Rectangle rectangle, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsInRect(ID, rectangle.ToGEORECT(this), (int)options);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        public ObjectsList GetObjectsInRectangle(Rectangle rectangle, uint uiClassID, uint uiSubclassID, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsInRect(ID, rectangle.ToGEORECT(this), (GETOBJECTFLAGS)options, uiClassID, uiSubclassID);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects inside a specific circle
        /// </summary>
        /// <param name="point">Center of the circle</param>
        /// <param name="iRadius">Radius of the circle</param>
        /// <param name="options">Search options</param>
        /// <returns>An ObjectsList containing the list of objects</returns>
        public ObjectsList GetObjectsInCircle(GEOPOINT point, int iRadius, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsInCircle(ID, point, iRadius, (int)options);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects inside a circle filtering for a specific class and/or subclass pair
        /// </summary>
        /// <param name="point">Center of the circle</param>
        /// <param name="iRadius">Radius of the circle</param>
        /// <param name="uiClassID">Class ID</param>
        /// <param name="uiSubclassID">Subclass ID</param>
        /// <param name="options">Search options</param>
        /// <returns>An ObjectsList instance containing the list of objects</returns>
        public ObjectsList GetObjectsInCircle(GEOPOINT point, int iRadius, uint uiClassID, uint uiSubclassID, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsInCircle(ID, point, iRadius, (GETOBJECTFLAGS)options, uiClassID, uiSubclassID);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects inside a specific circle
        /// </summary>
        /// <param name="point">Coordinates instance representing the center of the circle</param>
        /// <param name="dRadius">Radius of the circle</param>
        /// <param name="options">Search options</param>
        /// <returns>An ObjectsList instance containing the list of objects</returns>
        public ObjectsList GetObjectsInCircle(Coordinates point, double dRadius, SearchOptions options)
        {
            // The radius given in map units is scaled to the map's integer precision before the
            // native call, e.g. 2.5 units at precision 2 becomes about 250.
            GEOLIST list = Api.GetObjectsInCircle(ID, point.ToGEOPOINT(this), UnitsConverter.MapUnitToMapPrecision(dRadius), (int)options);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects inside a specific circle filtering for a specific class and/or subclass pair
        /// </summary>
        /// <param name="point">Coordinates instance representing the center of the circle</param>
        /// <param name="dRadius">Radius of the circle</param>
        /// <param name="uiClassID">Class ID</param>
        /// <param name="uiSubclassID">Subclass ID</param>
        /// <param name="options">Search options</param>
        /// <returns>An ObjectsList instance containing the list of objects</returns>
        public ObjectsList GetObjectsInCircle(Coordinates point, double dRadius, uint uiClassID, uint uiSubclassID, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsInCircle(ID, point.ToGEOPOINT(this), UnitsConverter.MapUnitToMapPrecision(dRadius), (GETOBJECTFLAGS)options, uiClassID, uiSubclassID);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects included in the specified polygon
        /// </summary>
        /// <param name="polygon">An array of GEOPOINT describing the polygon. The first point must not be set twice</param>
        /// <param name="options">Search options</param>
        /// <returns>A ObjectsList instance containing the list of objects</returns>
        public ObjectsList GetObjectsInPolygon(GEOPOINT[] polygon, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsInPoly(ID, polygon, (int)options);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects included in the specified polygon filtering for a specific class and/or subclass pair
        /// </summary>
        /// <param name="polygon">An array of GEOPOINT describing the polygon. The first point must not be set twice</param>
        /// <param name="uiClassID">Class ID</param>
        /// <param name="uiSubclassID">Subclass ID</param>
        /// <param name="options">Search options</param>
        /// <returns>An ObjectsList instance containing the list of objects</returns>
        public ObjectsList GetObjectsInPolygon(GEOPOINT[] polygon, uint uiClassID, uint uiSubclassID, SearchOptions options)
        {
            GEOLIST list = Api.GetObjectsInPoly(ID, polygon, (GETOBJECTFLAGS)options, uiClassID, uiSubclassID);
            if (list.IsValid())
            {
                return new ObjectsList(Api, ID, list);
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects included in the specified polygon
        /// </summary>
        /// <param name="polygon">An array of Coordinates describing the polygon. The first point must not be set twice</param>
        /// <param name="options">Search options</param>
        /// <returns>An ObjectsList instance containing the list of objects</returns>
        public ObjectsList GetObjectsInPolygon(Coordinates[] polygon, SearchOptions options)
        {
            // Fewer than three points cannot form an area, so the call returns null without
            // calling the native API. A null array throws here.
            if (polygon.GetLength(0) > 2)
            {
                GEOPOINT[] geoPoly = CoordinatesArrayToGEOPOINTs(polygon);
                GEOLIST list = Api.GetObjectsInPoly(ID, geoPoly, (int)options);
                if (list.IsValid())
                {
                    return new ObjectsList(Api, ID, list);
                }
            }
            return null;
        }
        /// <summary>
        /// Return a list of objects included in the specified polygon filtering for a specific class and/or subclass pair
        /// </summary>
        /// <param name="polygon">An array of Coordinates describing the polygon. The first point must not be set twice</param>
        /// <param name="uiClassID">Class ID</param>
        /// <param name="uiSubclassID">Subclass ID</param>
        /// <param name="options">Search options</param>
        /// <returns>An ObjectsList instance containing the list of objects</returns>
        public ObjectsList GetObjectsInPolygon(Coordinates[] polygon, uint uiClassID, uint uiSubclassID, SearchOptions options)
        {
            if (polygon.GetLength(0) > 2)
            {
                GEOPOINT[] geoPoly = CoordinatesArrayToGEOPOINTs(polygon);
                GEOLIST list = Api.GetObjectsInPoly(ID, geoPoly, (GETOBJECTFLAGS)options, uiClassID, uiSubclassID);
                if (list.IsValid())
                {
                    return new ObjectsList(Api, ID, list);
                }
            }
            return null;
        }
        #endregion Restricted and non restricted list requests
        #region Conversions map <-> screen
        /// <summary>
        /// Convert a map point to a screen point
        /// </summary>
        /// <param name="mapPoint">The map point a GEOPOINT</param>
        /// <param name="screenPoint">The screen point a Point structure</param>
        public void MapToScreen(GEOPOINT mapPoint, out System.Drawing.Point screenPoint)
        {
            screenPoint = new System.Drawing.Point();
            // The map point is passed by ref only because the native signature needs it; this
            // method does not reuse the changed copy.
            this.Api.MapToScreen(this.MapID, ref mapPoint, ref screenPoint);
        }
        /// <summary>
        /// Convert a Coordinates instance to a point in screen
        /// </summary>
        /// <param name="mapPoint">A Coordinates instance representing the point in a map</param>
        /// <param name="screenPoint">A Point instance representing the point in a screen</param>
        public void MapToScreen(Coordinates mapPoint, out System.Drawing.Point screenPoint)
        {
            // The point is converted through OwnerDocument rather than this, so its precision
            // comes from the owning document.
            GEOPOINT mapPt = mapPoint.ToGEOPOINT(this.OwnerDocument);
            MapToScreen(mapPt, out screenPoint);
        }
        /// <summary>
        /// Converts a location in screen coordinates to a location in map coordinates
        /// </summary>
        /// <param name="screenPoint">The point in the screen. A Point structure</param>
        /// <param name="mapPoint">The point in the map. A GEOPOINT structure</param>
        public void ScreenToMap(System.Drawing.Point screenPoint, out GEOPOINT mapPoint)
        {
            mapPoint = new GEOPOINT();
            this.Api.ScreenToMap(this.MapID, screenPoint, ref mapPoint);
        }
        /// <summary>
        /// Converts a location in screen coordinates to a location in map coordinates
        /// </summary>
        /// <param name="screenPoint">The point in the screen. A Point structure</param>
        /// <param name="mapPoint">A Coordinates instance representing the point in a map</param>
        public void ScreenToMap(System.Drawing.Point screenPoint, ref Coordinates mapPoint)
        {
            GEOPOINT mapPt;
            ScreenToMap(screenPoint, out mapPt);
            // The mapPoint instance passed in is filled in place, so it must be non-null when the
            // call is made.
            mapPoint.Set(mapPt, this.OwnerDocument);
        }
        #endregion Conversions map <-> screen
        #region GCDocument properties
        public GEOMAP ID
        {
            get { return this.MapID; }
        }
        /// <summary>
        /// Name of the file the map belongs to
        /// A read only property
        /// </summary>
        public string FileName
        {
            get
            {
                // An empty string, not null, is returned when the native lookup fails, so callers
                // can't tell failure from an unnamed map.
                string strFileName = "";
                if (this.Api.GetMapFileName(this.MapID, out strFileName) == false)
                {
                    strFileName = "";
                }
                return strFileName;
            }
        }
        /// <summary>
        /// Name of the document
        /// A read only property
        /// </summary>
        public string Name
        {
            get
            {
                string strName = "";
                if (Api.GetMapName(ID, out strName) == false)
                {
                    strName = "";
                }
                return strName;
            }
        }
        /// <summary>
        /// Flush mode for the document
        /// A read/write property
        /// </summary>
        public bool FlushMode
        {
            get { return this.Api.GetFlushMode(this.MapID); }
            set { this.Api.SetFlushMode(this.MapID, value); }
        }
        /// <summary>
        /// Unit of the map
        /// A read only property
        /// </summary>
        public global::ValtaVo.ValtaVo.Conversions.Unit Unit
        {
            // The native unit code is used as a key into the application's distance unit table.
            get { return this.Application.DistanceUnits[this.Api.GetUnit(this.MapID)]; }
        }
        /// <summary>
        /// List of registered positions for this document
        /// </summary>
        public global::ValtaVo.ValtaVo.Resources.Positions Positions
        {
            // Each read builds a new wrapper over the same native map, so two reads give different
            // instances with shared native state.
            get { return new global::ValtaVo.ValtaVo.Resources.Positions(this.Api, this.MapID); }
        }
        /// <summary>
        /// List of Named stored queries 
        /// A read only property
        /// </summary>
        public global::ValtaVo.ValtaVo.Resources.StoredQueries Queries
        {
            get { return new global::ValtaVo.ValtaVo.Resources.StoredQueries(this.Api, this.MapID); }
        }
        /// <summary>
        /// List of free tabs designated by their index
        /// A read only property
        /// </summary>
        public global::ValtaVo.ValtaVo.Resources.VisibilityTabs VisibilityTabs
        {
            get { return new global::ValtaVo.ValtaVo.Resources.VisibilityTabs(this.Api, this.MapID); }
        }
        /// <summary>
        /// List of named views for this map
        /// A read only property
        /// </summary>
        public global::ValtaVo.ValtaVo.Context.Views Views
        {
            get { return new global::ValtaVo.ValtaVo.Context.Views(this.Api, this.MapID); }
        }
        /// <summary>
        /// Iterate on the geometric objects containe in this document
        /// </summary>
        /// <returns>An ObjectsIterator</returns>
        public ObjectsIterator GetObjects()
        {
            return this.Application.ObjectsFactory.CreateObjectsIterator(this);
        }
        /// <summary>
        /// Current map internal precision
        /// A read only property
        /// </summary>
        public int Precision
        {
            get { return Api.GetPrecision(MapID); }
        }
        /// <summary>
        /// Ten raised to the power of the map precision
        /// A read only property
        /// </summary>
        public double PrecisionRatio
        {
            // Example: a precision of 3 gives a ratio of 1000, the number of internal integer
            // steps in one map unit.
            get { return Math.Pow(10.0, Api.GetPrecision(MapID)); }
        }
        /// <summary>
        /// A list of NamedObjectLists
        /// </summary>
        public global::ValtaVo.ValtaVo.Resources.NamedObjectLists NamedObjectLists
        {
            get { return new global::ValtaVo.ValtaVo.Resources.NamedObjectLists(this.Api, this.MapID); }
        }
        /// <summary>
        /// Bounds of the map
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                GEORECT rtBounds;
                Api.GetMapRect(MapID, out rtBounds);
                return new Rectangle(rtBounds, OwnerDocument);
            }
        }
        public Classes Classes
        {
            get { return new Classes(Api, MapID); }
        }
        public Fields Fields
        {
            // Zero class and subclass IDs are passed to request the fields without a class filter.
            get { return new Fields(Api, MapID, 0, 0); }
        }
        #endregion GCDocument properties
        #region Internal functions
        internal GEOPOINT[] CoordinatesArrayToGEOPOINTs(Coordinates[] polygon)
        {
            GEOPOINT[] geoPoly = null;
            // An empty array gives null instead of a zero-length array.
            if (polygon.GetLength(0) > 0)
            {
                geoPoly = new GEOPOINT[polygon.GetLength(0)];
                for (int i = 0; i < polygon.GetLength(0); i++)
                {
                    geoPoly[i] = polygon[i].ToGEOPOINT(this);
                }
            }
            return geoPoly;
        }
        internal ushort GetNrScales()
        {
            // The number of scales is a fixed constant and is not read from the map.
            return 12;
        }
        internal MapUnitsConverter UnitsConverter
        {
            get { return m_unitsConverter; }
        }

        internal GEOPOINT GetCenterPoint()
        {
            GEOPOINT pt;
            Api.GetMapCenterPoint(ID, out pt);
            return pt;
        }

        internal void SetCenterPoint(GEOPOINT geoPoint)
        {
            Api.SetMapCenterPoint(ID, geoPoint.X, geoPoint.Y);
        }
        #endregion Internal functions
        #region Specific builtin objects list access
        public global::ValtaVo.ValtaVo.Resources.BuiltInObjectsList Selection
        {
            get { return new global::ValtaVo.ValtaVo.Resources.BuiltInObjectsList(Api, MapID, NamedObjectsList.BuiltInList.Selection); }
        }
        #endregion Specific builtin objects list access
        #region Map settings
        public double Scale
        {
            // If the native call does not write the out value, 1.0 is returned.
            get { double _dScale = 1.0; Api.GetScale(MapID, out _dScale); return _dScale; }
            set { Api.SetScale(MapID, value); }
        }
        public ushort LogicalScale
        {
            get { return (ushort)Api.GetLogicalScale(MapID); }
            // The setter always refreshes, since it passes 1; use SetLogicalScale to change the
            // scale without a refresh.
            set { Api.ChangeLogicalScale(MapID, value, 1); }
        }
        public void SetLogicalScale(ushort usLogScale, bool bRefresh)
        {
            uint uiRefresh = bRefresh ? (uint)1 : (uint)0;
            Api.ChangeLogicalScale(MapID, usLogScale, uiRefresh);
        }
        #endregion Map settings
        #region Class and subclass ID handling
        // Helper used to test if a pair class, subclass exists in a map
        // Returns false in all the 'bad parameters' cases and handles the 'subclass not defined' case
        static internal bool IsClassSubclassExists(IXgoApi api, GEOMAP mapID, uint uiClassID, uint uiSubclassID)
        {
            bool bResult = false;
            // A class ID of zero counts as "no class" and always fails; a subclass ID of zero
            // means the class alone is checked.
            if(api != null && mapID.IsValid() && uiClassID != 0)
            {
                string strName = "";
                if(api.GetTypeName(mapID, uiClassID, out strName) != 0)
                {
                    if(uiSubclassID != 0)
                    {
                        bResult = api.GetSubTypeKind(mapID, uiClassID, uiSubclassID) != 0;
                    }
                    else
                    {
                        bResult = true;
                    }
                }
            }
            return bResult;
        }

        static internal bool IsClassSubclassExists(IXgoApi api, GEOMAP mapID, string strClass, string strSubclass, ref uint uiClassID, ref uint uiSubclassID)
        {
            bool bResult = false;
            // Both IDs are reset to zero first, so on failure the caller never sees stale IDs, and
            // a class ID can come back set even when the subclass lookup fails.
            uiClassID = 0;
            uiSubclassID = 0;
            // An empty subclass name means only the class has to exist. A null class name passes
            // this test and is handed to the native call.
            if (api != null && mapID.IsValid() && strClass != "")
            {
                uiClassID = api.GetTypeNumber(mapID, strClass);
                if (uiClassID != 0)
                {
                    if (strSubclass != "")
                    {
                        uiSubclassID = api.GetSubTypeNumber(mapID, strClass, strSubclass);
                        bResult = (uiSubclassID != 0);
                    }
                    else
                    {
                        bResult = true;
                    }
                }
            }
            return bResult;
        }

        static internal bool IsClassSubclassExists(IXgoApi api, GEOMAP mapID, string strClass, string strSubclass)
        {
            uint id1 = 0, id2 = 0;
            return IsClassSubclassExists(api, mapID, strClass, strSubclass, ref id1, ref id2);
        }
        #endregion Class and subclass ID handling
    }
	/// <summary>
	/// Specialized collection of Document instances
	/// 
	/// This class is a direct mapping on the concept of Map in the original API.
	/// 
	/// A document can be retrieved via the index based functions
	/// </summary>
	public class Documents : XgoApiDependent, IIndexableCollection<Document>, IEnumerable<Document>, IEnumerable
	{
        /// <summary>
        /// The enumerator walks maps by rank, and each step rescans the native map list, so one
        /// full pass costs quadratic time in the number of open maps.
        /// </summary>
        private class IntlDocumentsIterator : IEnumerator<Document>
        {
            #region IEnumerator methods
            Document IEnumerator<Document>.Current
            {
                get { return m_currentEnumDoc; }
            }
            void IDisposable.Dispose()
            {
                m_uiRankEnum = 0;
                m_currentEnumDoc = null;
            }
            object System.Collections.IEnumerator.Current
            {
                get { return m_currentEnumDoc; }
            }
            bool System.Collections.IEnumerator.MoveNext()
            {
                m_currentEnumDoc = null;
                // A null current document ends the enumeration and leaves the rank unchanged, so
                // MoveNext keeps returning false after the end.
                if (m_uiRankEnum < m_documentsContainer.Count)
                {
                    m_currentEnumDoc = m_documentsContainer.ItemAt(m_uiRankEnum);
                }
                if (m_currentEnumDoc != null)
                {
                    ++m_uiRankEnum;
                }
                return m_currentEnumDoc != null;
            }

            void System.Collections.IEnumerator.Reset()
            {
                m_uiRankEnum = 0;
                m_currentEnumDoc = null;
            }
            #endregion IEnumerator methods
            internal IntlDocumentsIterator(Documents documentsContainer)
            {
                m_documentsContainer = documentsContainer;
            }
            uint m_uiRankEnum;
            Document m_currentEnumDoc;
            Documents m_documentsContainer;
        }
        #region constructors
        public Documents(IXgoApi xgoApi): base(xgoApi)
		{
        }
        #endregion constructors
        #region Open and close documents
        public Document Open(string strFilePath)
        {
            Document mapDocument = null;
            GEOMAP map = Api.LoadMap(strFilePath);
            if (map.IsValid())
            {
                mapDocument = new Document(Api, map);
            }
            return mapDocument;
        }
        public Document Open(string strFilePath, string strViewName)
        {
            Document mapDocument = null;
            GEOMAP map = Api.LoadMapExt(strFilePath, strViewName);
            if (map.IsValid())
            {
                mapDocument = new Document(Api, map);
            }
            return mapDocument;
        }
        public bool CloseAt(uint uiIndex0)
        {
            bool bResult = false;
            // An out-of-range index throws, but a null document inside the range just returns
            // false.
            if (uiIndex0 < Count)
            {
                Document mapDocument = ItemAt(uiIndex0);
                if (mapDocument != null)
                {
                    bResult = mapDocument.Close();
                }
            }
            else throw (new InvalidIndexException(MethodInfo.GetCurrentMethod()));
            return bResult;
        }
        public bool Close(GEOMAP mapID)
        {
            bool bResult = false;
            // Close only if it is opened
            if (IsMapOpened(Api, mapID))
            {
                Document mapDocument = new Document(Api, mapID);
                if (mapDocument != null)
                {
                    bResult = mapDocument.Close();
                }
            }
            return bResult;
        }
        #endregion
        public Document Active
        {
            get
            {
                Document doc = null;
                GEOMAP geoMap = Api.GetCurrentMapID();
                if (geoMap.IsValid())
                {
                    doc = new Document(Api, geoMap);
                }
                return doc;
            }
        }
        #region IEnumerator methods
        IEnumerator<Document> IEnumerable<Document>.GetEnumerator()
        {
            return new IntlDocumentsIterator(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new IntlDocumentsIterator(this);
        }
        #endregion IEnumerator methods
        #region ICollection
        /// <summary>
        /// Count walks the whole native map list on every read, so it costs linear time and can
        /// change between calls.
        /// </summary>
        public uint Count
        {
            get
            {
                uint uiCount = 0;
                for (GEOMAP map = Api.GetFirstMap(); map.IsValid(); map = Api.GetNextMap(map))
                {
                    ++uiCount;
                }
                return uiCount;
            }
        }
        public Document ItemAt(uint uiIndex0)
        {
            Document document = null;
            GEOMAP map = GetMapAt(uiIndex0);
            if (map.IsValid())
            {
                document = new Document(Api, map);
            }
            else if (uiIndex0 >= Count)
            {
                throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
            }
            return document;
        }
        #endregion ICollection

        #region private utilities
        private GEOMAP GetMapAt(uint uiIndex0)
        {
            GEOMAP mapResult;
            mapResult = new GEOMAP();
            for (GEOMAP map = Api.GetFirstMap(); map.IsValid(); map = Api.GetNextMap(map))
            {
                // The index is counted down as the walk goes, and an index past the end gives back
                // a default, invalid GEOMAP.
                if (uiIndex0 == 0)
                {
                    mapResult = map;
                    break;
                }
                --uiIndex0;
            }
            return mapResult;
        }
        #endregion private utilities
        #region utilities

        // Used to test if a map was properly opened or memory only. Internal
        static internal bool IsMapOpened(IXgoApi apiInstance, GEOMAP mapToTest)
        {
            bool mapOpened = false;

            // Maps are compared by their raw handle value, and the scan stops at the first match.
            for (GEOMAP geomap = apiInstance.GetFirstMap(); geomap.IsValid() && !mapOpened; geomap = apiInstance.GetNextMap(geomap))
            {
                if (mapToTest.val == geomap.val)
                {
                    mapOpened = true;
                }
            }
            return mapOpened;
        }
        #endregion utilities
    }
}
