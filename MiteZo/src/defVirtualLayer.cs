/*
 * Supplies a default virtual layer made of get/set properties that hold drawing context and hook
 * methods that each return a fixed neutral answer. The context covers the API handle, the map, the
 * drawing zone in two forms, the associated type and subtype, ratios and offsets. Every hook is a
 * stub, so all objects are visible and every rectangle, circle or polygon hit test fails. Drawing
 * reports one pass, property calls return 0 and the XML functions report zero properties, fields
 * and classifications. The methods are not virtual and the class names no base type or interface,
 * so a derived class can replace them only by hiding with new.
 */
using System.Drawing;

namespace MiteZo
{
	/// <summary>
	/// Summary description for defVirtualLayer.
	/// </summary>
	public class defVirtualLayer
	{
		#region Data
		/// <summary>
		/// None of these fields is read by the class's own methods. They are plain storage behind
		/// the public properties and stay at their zero, null or false defaults until a caller
		/// assigns them.
		/// </summary>
		private uint m_Kind;
		private IXgoApi m_xgoApi;
		private GEOMAP m_gcMapID;
		/// <summary>
		/// The drawing zone is held twice, as a Rectangle (position and size) and as a GEORECT (two
		/// corners). Setting one leaves the other unchanged.
		/// </summary>
		private Rectangle m_rcDrawingZone;
		private GEORECT m_xrcDrawingZone;
		private ushort m_wAssociatedType;
		private ushort m_wAssociatedSubType;
		/// <summary>
		/// Both ratios start at 0.0, not 1.0, until assigned.
		/// </summary>
		private double m_fXRatio;
		private double m_fYRatio;
		/// <summary>
		/// These arrow fields are exposed as objectLF_dXArrow and objectLF_dYArrow, so the property
		/// names differ from the field names.
		/// </summary>
		private GEOUNIT m_dXArrow;
		private GEOUNIT m_dYArrow;
		// used for optimization during drawing
		private GEOUNIT m_dX;
		private GEOUNIT m_dY;
		private bool m_objectLF_Visible;
		#endregion
		//---------------------------------------------
		#region Public
		//---------------------------------------------
		#region Public Properties
		public uint Kind { get { return m_Kind; } set { m_Kind = value; } }
		public IXgoApi Api { get { return m_xgoApi; } set { m_xgoApi = value; } }
		public GEOMAP MapID { get { return m_gcMapID; } set { m_gcMapID = value; } }
		public Rectangle rcDrawingZone { get { return m_rcDrawingZone; } set { m_rcDrawingZone = value; } }
		public GEORECT xrcDrawingZone { get { return m_xrcDrawingZone; } set { m_xrcDrawingZone = value; } }
		public ushort wAssociatedType { get { return m_wAssociatedType; } set { m_wAssociatedType = value; } }
		public ushort wAssociatedSubType { get { return m_wAssociatedSubType; } set { m_wAssociatedSubType = value; } }
		public double fXRatio { get { return m_fXRatio; } set { m_fXRatio = value; } }
		public double fYRatio { get { return m_fYRatio; } set { m_fYRatio = value; } }
		public GEOUNIT objectLF_dXArrow { get { return m_dXArrow; } set { m_dXArrow = value; } }
		public GEOUNIT objectLF_dYArrow { get { return m_dYArrow; } set { m_dYArrow = value; } }
		// used for optimization during drawing
		public GEOUNIT objectLF_dX { get { return m_dX; } set { m_dX = value; } }
		public GEOUNIT objectLF_dY { get { return m_dY; } set { m_dY = value; } }
		public bool objectLF_Visible { get { return m_objectLF_Visible; } set { m_objectLF_Visible = value; } }
		#endregion
		#region Public Methods
		/// <summary>
		/// Performs no setup, so Api stays null and MapID stays default until assigned. No stub
		/// below reads either.
		/// </summary>
		public defVirtualLayer()
		{
		}
		/// <summary>
		/// Empty, and because the class does not implement IDisposable, a using statement cannot
		/// call it.
		/// </summary>
		public void Dispose() {}
		// default implementations
		public int GetExtraWidth() { return 0; }
		public int GetExtraHeight() { return 0; }
		/// <summary>
		/// Reports every object as visible, whatever gcObject is.
		/// </summary>
		public bool IsObjectVisible(GEOOBJECT gcObject) { return true; }
		/// <summary>
		/// These hit tests return false whether bStrict is set or not, so none of them reports a
		/// hit.
		/// </summary>
		public bool IsInRect(GEOOBJECT gcObject, Rectangle rc, bool bStrict) { return false; }
		public bool IsInCircle(GEOOBJECT gcObject, Point ptCenter, ushort wRadius, bool bStrict) { return false; }
		public bool IsInPoly(GEOOBJECT gcObject, GEOGEOMETRY xgoPolyGeom, bool bStrict) { return false; }
		/// <summary>
		/// With one pass, a loop over passes 0 to GetNrPasses() - 1 runs once. GetObjectsToDraw
		/// then returns false without touching xgoList.
		/// </summary>
		public ushort GetNrPasses() { return 1; }
		public bool GetObjectsToDraw(GEOLIST xgoList, short nPass) { return (false); }
		public void EndDrawing() {}
		public void InitFrameDrawing(GEORECT grcFrame, System.Drawing.Graphics graphics) {}
		public void EndFrameDrawing(System.Drawing.Graphics graphics) {}
		public bool WantEnumInFrame() { return false; }
		public void SetFrameEnumMode(bool bActivated) {}
		/// <summary>
		/// Returns 0 and leaves lpParam as the caller passed it, although it is a ref parameter.
		/// SetProperty ignores its value the same way.
		/// </summary>
		public int GetProperty(GEOTHEME_KIND tkKind, int lClass, GEOTHEME_PROPID PropID, ref GEOVALUE lpParam) { return 0; }
		public int SetProperty(GEOTHEME_KIND tkKind, int lClass, GEOTHEME_PROPID PropID, GEOVALUE lpParam) {	return 0; }
		public VALUE_KIND GetPropertyKind(GEOTHEME_KIND tkKind, int lClass, GEOTHEME_PROPID PropID) { return(VALUE_KIND.UNKNOWN_BIN); }		
		public bool DrawLegend(System.Drawing.Graphics graphics, Rectangle rcDraw) { return false; }
		// XML support
		public bool XMLStart(bool bToXML) { return false; }
		public void XMLInfos(int version) { }
		public void XMLEnd() { }
		// OPTIONAL (FOR STANDARD VALUES EXPORT) - do not implement these functions if you do not use that feature.
		public uint XMLGetNrStdProperties() { return 0; }
		public uint XMLGetStdPropertyKind(uint dwPropertyIndex, out string szPropertyKind) { szPropertyKind = ""; return 0; }
		public uint XMLGetStdPropertyValue(uint dwPropertyIndex, out string szPropertyValue) { szPropertyValue = ""; return 0; }
		public bool XMLSetStdPropertyValue(string szPropertyKind, string szPropertyValue) { return false; }
		// OPTIONAL (FOR FIELD or CLASSIFICATION EXPORT)
		public uint XMLGetNrFields() { return 0; }
		public bool XMLGetFieldNumber(uint dwFieldIndex, out int xgoFieldID) { xgoFieldID = 0; return false; }
		public uint XMLGetFieldNrProperties(uint dwFieldIndex) { return 0; }
		public uint XMLGetFieldPropertyKind(uint dwFieldIndex, uint dwPropertyIndex, out string szPropertyKind) { szPropertyKind = ""; return 0; }
		public uint XMLGetFieldPropertyValue(uint dwFieldIndex, uint dwPropertyIndex, out string szPropertyValue) { szPropertyValue = ""; return 0;}
		public bool XMLSetFieldPropertyValue(int xgoFieldID, string szPropertyKind, string szPropertyValue) {return false;}
		// OPTIONAL (FOR CLASSIFICATION EXPORT)
		public uint XMLGetFieldNrClassifications(uint dwFieldIndex) {return 0;}
		/// <summary>
		/// Sets all three out values, an empty kind and method and zero classes, then returns
		/// false.
		/// </summary>
		public bool XMLGetFieldClassificationInfos(uint dwFieldIndex, uint dwClassificationIndex, out string szClassificationKind, out uint dwNrClasses, out string szMethod) { szClassificationKind = ""; dwNrClasses = 0; szMethod = "";  return false; }
		public bool XMLGetFieldClassInfos(uint dwFieldIndex, uint dwClassificationIndex, uint dwClassNr, out string szMinValue, out string szMinBound, out string szMaxValue, out string szMaxBound) { szMinValue = ""; szMinBound = ""; szMaxValue = ""; szMaxBound = ""; return false; }
		/// <summary>
		/// The add and set methods for classifications reject every input by returning false.
		/// </summary>
		public bool XMLAddClassification(int xgoFieldID, string szClassificationKind, uint dwNrClasses, string szMethod) {return false;}
		public bool XMLSetClassInfos(int xgoFieldID, string szClassificationKind, uint dwClassNr,
			string szMinValue, string szMaxValue, string szMinBound, string szMaxBound) {return false;} 
			#endregion
		#endregion
		}
}
