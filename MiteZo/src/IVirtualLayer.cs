/*
 * Declares the contract a map layer exposes: it hit-tests GEOOBJECT values against points,
 * rectangles, circles and polygons, draws in passes from a pass count and per-pass object lists,
 * reads and writes parameters and theme properties, and exports and imports its settings as
 * strings through the XML members. The settable properties carry the API, map and drawing-zone
 * state that implementations can read.
 */
using System;
using System.Drawing;

namespace MiteZo
{
    public interface IVirtualLayer
    {
        /// <summary>
        /// Declared directly rather than inherited from IDisposable, so a using statement cannot
        /// take an IVirtualLayer and callers must call it explicitly.
        /// </summary>
        void Dispose();

        int GetExtraWidth();
        int GetExtraHeight();

        void GetSelectRect(GEOOBJECT gcObject, ref Rectangle rcSelect);

        bool IsObjectVisible(GEOOBJECT gcObject);

        bool IsOnObject(GEOOBJECT gcObject, Point ptTest);

        bool IsInRect(GEOOBJECT gcObject, Rectangle rc, bool bStrict);

        /// <summary>
        /// The radius is an unsigned 16-bit value, so it runs from 0 to 65535.
        /// </summary>
        bool IsInCircle(GEOOBJECT gcObject, Point ptCenter, UInt16 wRadius, bool bStrict);

        bool IsInPoly(GEOOBJECT gcObject, GEOGEOMETRY xgoPolyGeom, bool bStrict);


        /// <summary>
        /// The count is unsigned while GetObjectsToDraw and DrawObject take a signed Int16 pass, so
        /// a count above 32767 cannot be passed as a pass number without conversion.
        /// </summary>
        UInt16 GetNrPasses();

        bool GetObjectsToDraw(GEOLIST xgoList, Int16 nPass);

        bool DrawSample(Graphics graphics, Rectangle rcDraw);

        bool InitDrawing(Graphics graphics);

        bool InvertObject(Graphics graphics, GEOOBJECT gcObject, Int32 ndX, Int32 ndY);

        bool DrawObject(Graphics graphics, GEOOBJECT gcObject, Int16 sPass);

        void EndDrawing();

        void InitFrameDrawing(GEORECT grcFrame, Graphics graphics);

        void EndFrameDrawing(Graphics graphics);

        bool WantEnumInFrame();

        void SetFrameEnumMode(bool bActivated);

        bool SetParameters(String strParam);

        bool GetParameters(out String strParam);

        bool EditParameters();

        Int32 GetProperty(GEOTHEME_KIND tkKind, Int32 lClass,
                                       GEOTHEME_PROPID PropID, ref GEOVALUE lpParam);

        Int32 SetProperty(GEOTHEME_KIND tkKind, Int32 lClass,
                 GEOTHEME_PROPID PropID, GEOVALUE lpParam);

        VALUE_KIND GetPropertyKind(GEOTHEME_KIND tkKind, Int32 lClass, GEOTHEME_PROPID PropID);

        bool DrawLegend(Graphics graphics, Rectangle rcDraw);

        bool XMLStart(bool bToXML);
        void XMLInfos(int version);
        void XMLEnd();
        uint XMLGetNrStdProperties();
        uint XMLGetStdPropertyKind(uint dwPropertyIndex, out string szPropertyKind);
        uint XMLGetStdPropertyValue(uint dwPropertyIndex, out string szPropertyValue);
        bool XMLSetStdPropertyValue(string szPropertyKind, string szPropertyValue);

        uint XMLGetNrFields();
        /// <summary>
        /// Fields are enumerated by unsigned index, but XMLSetFieldPropertyValue,
        /// XMLAddClassification and XMLSetClassInfos take the int field ID, so this maps an index
        /// to that ID.
        /// </summary>
        bool XMLGetFieldNumber(uint dwFieldIndex, out int xgoFieldID);
        uint XMLGetFieldNrProperties(uint dwFieldIndex);
        uint XMLGetFieldPropertyKind(uint dwFieldIndex, uint dwPropertyIndex, out string szPropertyKind);
        uint XMLGetFieldPropertyValue(uint dwFieldIndex, uint dwPropertyIndex, out string szPropertyValue);
        bool XMLSetFieldPropertyValue(int xgoFieldID, string szPropertyKind, string szPropertyValue);

        uint XMLGetFieldNrClassifications(uint dwFieldIndex);
        bool XMLGetFieldClassificationInfos(uint dwFieldIndex, uint dwClassificationIndex,
            out string szClassificationKind,
            out uint dwNrClasses,
            out string szMethod);
        /// <summary>
        /// The out arguments come as min value, min bound, max value, max bound, while
        /// XMLSetClassInfos takes min value, max value, min bound, max bound, so the order must be
        /// swapped when copying.
        /// </summary>
        bool XMLGetFieldClassInfos(uint dwFieldIndex, uint dwClassificationIndex, uint dwClassNr,
            out string szMinValue, out string szMinBound,
            out string szMaxValue, out string szMaxBound);
        bool XMLAddClassification(int xgoFieldID, string szClassificationKind, uint dwNrClasses, string szMethod);
        bool XMLSetClassInfos(int xgoFieldID, string szClassificationKind, uint dwClassNr, string szMinValue, string szMaxValue, string szMinBound, string szMaxBound);

        IXgoApi Api { get; set; }
        uint Kind { get; set; }
        GEOMAP MapID { get; set; }
        Rectangle rcDrawingZone { get; set; }
        GEORECT xrcDrawingZone { get; set; }
        UInt16 wAssociatedType { get; set; }
        UInt16 wAssociatedSubType { get; set; }
        double fXRatio { get; set; }
        double fYRatio { get; set; }
        GEOUNIT objectLF_dXArrow { get; set; }
        GEOUNIT objectLF_dYArrow { get; set; }
        GEOUNIT objectLF_dX { get; set; }
        GEOUNIT objectLF_dY { get; set; }
        bool objectLF_Visible { get; set; }
    }
}
