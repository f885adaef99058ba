/*
 * Provides a default virtual layer that answers every drawing, hit-test, parameter, property and
 * XML query with a neutral result: false, 0, an empty string or an unchanged argument. The few
 * exceptions are IsObjectVisible (true), GetNrPasses (1) and GetPropertyKind (UNKNOWN_BIN). The
 * rest of the class is state that the caller sets and reads through plain properties: the API
 * handle, the map, the drawing zone in pixels and in map units, the associated type and subtype,
 * the ratios and the object coordinates. None of the interface methods read that state, so setting
 * it does not change any result they return.
 */
using System.Drawing;
namespace TalviBex
{
    public class defVirtualLayer : IVirtualLayer
    {
        #region Variables internes
        /// <summary>
        /// Exposed through Kind; no other member of this class reads it.
        /// </summary>
        private uint m_Kind;
        // Handle vers l'environnement xGo
        private IXgoApi m_xgoApi;
        // Handle de la carte en cours de dessin
        private GEOMAP m_gcMapID;
        // Rectangle de dessin en pixel f == m_xrcDrawingZone
        private Rectangle m_rcDrawingZone;
        // Rectangle de dessin en unite map f == m_rcDrawingZone
        private GEORECT m_xrcDrawingZone;
        // type de l'objet associ
        private ushort m_wAssociatedType;
        // sous-type de l'objet associ
        private ushort m_wAssociatedSubType;
        // ratio en longitude entre map et pixel (1 unite map = fXRatio pixel) 
        private double m_fXRatio;
        // ratio en latitude entre map et pixel (1 unite map = fYRatio pixel) 
        private double m_fYRatio;
        // unite map de l'objet ayant cette couche active (si point de ligne ou cercle,...)
        private GEOUNIT m_dXArrow;
        // unite map de l'objet ayant cette couche active (si point de ligne ou cercle,...)
        private GEOUNIT m_dYArrow;
        // abscisse en pixel
        private GEOUNIT m_dX;
        // ordonn e en pixel
        private GEOUNIT m_dY;
        // Flag de visibilitdo l'objet
        private bool m_objectLF_Visible;
        #endregion
        /// <summary>
        /// Leaves every field at its default value, so the Api handle is null and the ratios are
        /// zero until a caller assigns them through the properties.
        /// </summary>
        public defVirtualLayer()
        {
        }
        /// <summary>
        /// Holds nothing to release, so disposing has no effect and the instance stays usable
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// Zero extra width and height mean the layer asks for no margin beyond the object's own
        /// extent.
        /// </summary>
        public int GetExtraWidth()
        {
            return 0;
        }
        public int GetExtraHeight()
        {
            return 0;
        }
        /// <summary>
        /// The ref rectangle is never assigned, so the caller gets back exactly the rectangle it
        /// passed in.
        /// </summary>
        public void GetSelectRect(GEOOBJECT gcObject, ref Rectangle rcSelect)
        {
        }
        /// <summary>
        /// Every object counts as visible, yet the hit tests below return false whatever bStrict
        /// is, so no object is ever found under a point, in a rectangle, in a circle or in a
        /// polygon.
        /// </summary>
        public bool IsObjectVisible(GEOOBJECT gcObject)
        {
            return true;
        }
        public bool IsOnObject(GEOOBJECT gcObject, System.Drawing.Point ptTest)
        {
            return false;
        }
        public bool IsInRect(GEOOBJECT gcObject, Rectangle rc, bool bStrict)
        {
            return false;
        }
        public bool IsInCircle(GEOOBJECT gcObject, System.Drawing.Point ptCenter, ushort wRadius, bool bStrict)
        {
            return false;
        }
        public bool IsInPoly(GEOOBJECT gcObject, GEOGEOMETRY xgoPolyGeom, bool bStrict)
        {
            return false;
        }
        /// <summary>
        /// A single pass is reported, and GetObjectsToDraw does not touch the list it receives and
        /// returns false for any pass number.
        /// </summary>
        public ushort GetNrPasses()
        {
            return 1;
        }
        public bool GetObjectsToDraw(GEOLIST xgoList, short nPass)
        {
            return false;
        }
        /// <summary>
        /// DrawSample and InitDrawing return false without using the Graphics object.
        /// </summary>
        public bool DrawSample(System.Drawing.Graphics graphics, Rectangle rcDraw)
        {
            return false;
        }
        public bool InitDrawing(System.Drawing.Graphics graphics)
        {
            return false;
        }
        /// <summary>
        /// InvertObject and DrawObject draw nothing and return false for any offset or pass.
        /// </summary>
        public bool InvertObject(System.Drawing.Graphics graphics, GEOOBJECT gcObject, int ndX, int ndY)
        {
            return false;
        }
        public bool DrawObject(System.Drawing.Graphics graphics, GEOOBJECT gcObject, short sPass)
        {
            return false;
        }
        public void EndDrawing()
        {
        }
        /// <summary>
        /// The frame rectangle and the Graphics object are ignored here and in EndFrameDrawing.
        /// </summary>
        public void InitFrameDrawing(GEORECT grcFrame, System.Drawing.Graphics graphics)
        {

        }
        public void EndFrameDrawing(System.Drawing.Graphics graphics)
        {
        }
        /// <summary>
        /// Frame enumeration is never requested, and SetFrameEnumMode ignores the flag it is given.
        /// </summary>
        public bool WantEnumInFrame()
        {
            return false;
        }
        public void SetFrameEnumMode(bool bActivated)
        {
        }
        /// <summary>
        /// Parameter strings are rejected; GetParameters hands back an empty string with false, and
        /// EditParameters also returns false.
        /// </summary>
        public bool SetParameters(string strParam)
        {
            return false;
        }
        public bool GetParameters(out string strParam)
        {
            strParam = "";
            return false;
        }
        public bool EditParameters()
        {
            return false;
        }
        /// <summary>
        /// Returns 0 without assigning lpParam, so the caller's value comes back unchanged;
        /// SetProperty likewise discards the value it receives.
        /// </summary>
        public int GetProperty(GEOTHEME_KIND tkKind, int lClass, GEOTHEME_PROPID PropID, ref GEOVALUE lpParam)
        {
            return 0;
        }
        public int SetProperty(GEOTHEME_KIND tkKind, int lClass, GEOTHEME_PROPID PropID, GEOVALUE lpParam)
        {
            return 0;
        }
        /// <summary>
        /// The same kind is returned for every theme kind, class and property id.
        /// </summary>
        public VALUE_KIND GetPropertyKind(GEOTHEME_KIND tkKind, int lClass, GEOTHEME_PROPID PropID)
        {
            return VALUE_KIND.UNKNOWN_BIN;
        }
        public bool DrawLegend(System.Drawing.Graphics graphics, Rectangle rcDraw)
        {
            return false;
        }
        /// <summary>
        /// XMLStart returns false for both directions, and XMLInfos and XMLEnd ignore their calls.
        /// </summary>
        public bool XMLStart(bool bToXML)
        {
            return false;
        }
        public void XMLInfos(int version)
        {
        }
        public void XMLEnd()
        {
        }
        /// <summary>
        /// Reports zero standard properties; the index-based getters that follow still assign their
        /// out strings, which C# requires, and leave them empty.
        /// </summary>
        public uint XMLGetNrStdProperties()
        {
            return 0;
        }
        public uint XMLGetStdPropertyKind(uint dwPropertyIndex, out string szPropertyKind)
        {
            szPropertyKind = "";
            return 0;
        }
        public uint XMLGetStdPropertyValue(uint dwPropertyIndex, out string szPropertyValue)
        {
            szPropertyValue = "";
            return 0;
        }
        public bool XMLSetStdPropertyValue(string szPropertyKind, string szPropertyValue)
        {
            return false;
        }
        /// <summary>
        /// Reports zero fields, so XMLGetFieldNumber always yields field id 0 with false.
        /// </summary>
        public uint XMLGetNrFields()
        {
            return 0;
        }
        public bool XMLGetFieldNumber(uint dwFieldIndex, out int xgoFieldID)
        {
            xgoFieldID = 0;
            return false;
        }
        public uint XMLGetFieldNrProperties(uint dwFieldIndex)
        {
            return 0; ;
        }
        public uint XMLGetFieldPropertyKind(uint dwFieldIndex, uint dwPropertyIndex, out string szPropertyKind)
        {
            szPropertyKind = "";
            return 0;
        }
        public uint XMLGetFieldPropertyValue(uint dwFieldIndex, uint dwPropertyIndex, out string szPropertyValue)
        {
            szPropertyValue = "";
            return 0;
        }
        public bool XMLSetFieldPropertyValue(int xgoFieldID, string szPropertyKind, string szPropertyValue)
        {
            return false;
        }
        public uint XMLGetFieldNrClassifications(uint dwFieldIndex)
        {
            return 0;
        }
        /// <summary>
        /// Every out value is empty or zero, which matches the zero classification count reported
        /// above.
        /// </summary>
        public bool XMLGetFieldClassificationInfos(uint dwFieldIndex, uint dwClassificationIndex, out string szClassificationKind, out uint dwNrClasses, out string szMethod)
        {
            szClassificationKind = "";
            dwNrClasses = 0;
            szMethod = "";
            return false;
        }
        public bool XMLGetFieldClassInfos(uint dwFieldIndex, uint dwClassificationIndex, uint dwClassNr, out string szMinValue, out string szMinBound, out string szMaxValue, out string szMaxBound)
        {
            szMinValue = "";
            szMinBound = "";
            szMaxValue = "";
            szMaxBound = "";
            return false;
        }
        /// <summary>
        /// XMLAddClassification and XMLSetClassInfos reject every request by returning false.
        /// </summary>
        public bool XMLAddClassification(int xgoFieldID, string szClassificationKind, uint dwNrClasses, string szMethod)
        {
            return false;
        }
        public bool XMLSetClassInfos(int xgoFieldID, string szClassificationKind, uint dwClassNr, string szMinValue, string szMaxValue, string szMinBound, string szMaxBound)
        {
            return false;
        }

        public uint Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        /// <summary>
        /// Stored as given with no null check; nothing in this class calls into it.
        /// </summary>
        public IXgoApi Api
        {
            get { return m_xgoApi; }
            set { m_xgoApi = value; }
        }

        public GEOMAP MapID
        {
            get { return m_gcMapID; }
            set { m_gcMapID = value; }
        }

        /// <summary>
        /// Rectangle is a struct, so the getter returns a copy and changing that copy does not
        /// alter the stored zone.
        /// </summary>
        public Rectangle rcDrawingZone
        {
            get { return m_rcDrawingZone; }
            set { m_rcDrawingZone = value; }
        }

        /// <summary>
        /// Nothing here converts between this map-unit zone and rcDrawingZone or keeps the two in
        /// step; each is set on its own.
        /// </summary>
        public GEORECT xrcDrawingZone
        {
            get 
            {
                // Builds a new GEORECT from the four stored coordinates, so the returned object is
                // separate from the stored one.
                GEORECT geoRect = new GEORECT();
                geoRect.X1 = m_xrcDrawingZone.X1;
                geoRect.X2 = m_xrcDrawingZone.X2;
                geoRect.Y1 = m_xrcDrawingZone.Y1;
                geoRect.Y2 = m_xrcDrawingZone.Y2;
                return geoRect; 
            }
            set 
            {
                // Copies each coordinate into the stored rectangle instead of replacing the field
                // with the value passed in.
                m_xrcDrawingZone.X1 = value.X1;
                m_xrcDrawingZone.X2 = value.X2;
                m_xrcDrawingZone.Y1 = value.Y1;
                m_xrcDrawingZone.Y2 = value.Y2;
            }
        }

        public ushort wAssociatedType
        {
            get { return m_wAssociatedType; }
            set { m_wAssociatedType = value; }
        }

        public ushort wAssociatedSubType
        {
            get { return m_wAssociatedSubType; }
            set { m_wAssociatedSubType = value; }
        }
        /// <summary>
        /// The ratios are stored as given; nothing checks for zero or negative values.
        /// </summary>
        public double fXRatio
        {
            get { return m_fXRatio; }
            set { m_fXRatio = value; }
        }
        public double fYRatio
        {
            get { return m_fYRatio; }
            set { m_fYRatio = value; }
        }

        public GEOUNIT objectLF_dXArrow
        {
            get { return m_dXArrow; }
            set { m_dXArrow = value; }
        }

        public GEOUNIT objectLF_dYArrow
        {
            get { return m_dYArrow; }
            set { m_dYArrow = value; }
        }

        public GEOUNIT objectLF_dX
        {
            get { return m_dX; }
            set { m_dX = value; }
        }

        public GEOUNIT objectLF_dY
        {
            get { return m_dY; }
            set { m_dY = value; }
        }

        /// <summary>
        /// This flag is independent of IsObjectVisible, which returns true whatever the flag holds.
        /// </summary>
        public bool objectLF_Visible
        {
            get { return m_objectLF_Visible; }
            set { m_objectLF_Visible = value; }
        }
    }
}
