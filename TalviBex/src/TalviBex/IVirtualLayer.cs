/*
 * Declares the virtual-layer contract: hit tests, multi-pass drawing, frame drawing, settings and
 * per-theme properties, and XML exchange. It also has properties that give the layer its API,
 * kind, map, drawing zone, associated type and subtype, ratios and object offsets.
 */
using System.Drawing;
using System.Windows.Forms;
using TalviBex;
using GeoAccel = TalviBex.GEOACCEL;

namespace TalviBex {
    public interface IVirtualLayer {
        // Basic Implementation
        void Dispose();
        // Selection
        int  GetExtraWidth();
        int  GetExtraHeight();
        void GetSelectRect(GEOOBJECT gcObject, ref Rectangle rcSelect);
        bool IsObjectVisible(GEOOBJECT gcObject);
        bool IsOnObject(GEOOBJECT gcObject, Point ptTest);
        bool IsInRect(GEOOBJECT gcObject, Rectangle rc, bool bStrict);
        /// <summary>
        /// wRadius is a ushort, so radii are limited to 0 to 65535.
        /// </summary>
        bool IsInCircle(GEOOBJECT gcObject, Point ptCenter, ushort wRadius,
                        bool bStrict);
        bool IsInPoly(GEOOBJECT gcObject, GEOGEOMETRY xgoPolyGeom,
                      bool bStrict);

        // Drawing
        ushort GetNrPasses();
        bool GetObjectsToDraw(GEOLIST xgoList, short nPass);
        bool DrawSample(Graphics graphics, Rectangle rcDraw);
        bool InitDrawing(Graphics graphics);
        bool InvertObject(Graphics graphics, GEOOBJECT gcObject,
                          int ndX, int ndY);
        bool DrawObject(Graphics graphics, GEOOBJECT gcObject, short sPass);
        void EndDrawing();

        // Frame drawing
        void InitFrameDrawing(GEORECT grcFrame, Graphics graphics);
        void EndFrameDrawing(Graphics graphics);
        bool WantEnumInFrame();
        void SetFrameEnumMode(bool bActivated);

        // Settings
        bool SetParameters(string strParam);
        bool GetParameters(out string strParam);
        bool EditParameters();
        /// <summary>
        /// GetProperty fills lpParam through ref, while SetProperty takes it by value;
        /// GetPropertyKind reports the VALUE_KIND for the same kind, class and property triple.
        /// </summary>
        int  GetProperty(GEOTHEME_KIND tkKind, int lClass,
                         GEOTHEME_PROPID PropID, ref GEOVALUE lpParam);
        int  SetProperty(GEOTHEME_KIND tkKind, int lClass,
                         GEOTHEME_PROPID PropID, GEOVALUE lpParam);
        VALUE_KIND GetPropertyKind(GEOTHEME_KIND tkKind, int lClass,
                                   GEOTHEME_PROPID PropID);
        bool DrawLegend(Graphics graphics, Rectangle rcDraw);

        // XML Import and export files management
        bool XMLStart(bool bToXML);
        void XMLInfos(int version);
        void XMLEnd();

        uint XMLGetNrStdProperties();
        /// <summary>
        /// Std property accessors return uint and hand back text through out strings, while
        /// XMLSetStdPropertyValue takes the kind name rather than an index.
        /// </summary>
        uint XMLGetStdPropertyKind(uint dwPropertyIndex,
                                   out string szPropertyKind);
        uint XMLGetStdPropertyValue(uint dwPropertyIndex,
                                    out string szPropertyValue);
        bool XMLSetStdPropertyValue(string szPropertyKind,
                                    string szPropertyValue);

        // advanced properties

        uint XMLGetNrFields();
        /// <summary>
        /// Reading is by field index and writing by field ID: XMLGetFieldNumber turns a
        /// dwFieldIndex into the xgoFieldID that XMLSetFieldPropertyValue, XMLAddClassification and
        /// XMLSetClassInfos expect.
        /// </summary>
        bool XMLGetFieldNumber(uint dwFieldIndex, out int xgoFieldID);
        uint XMLGetFieldNrProperties(uint dwFieldIndex);
        uint XMLGetFieldPropertyKind(uint dwFieldIndex, uint dwPropertyIndex,
                                     out string szPropertyKind);
        uint XMLGetFieldPropertyValue(uint dwFieldIndex, uint dwPropertyIndex,
                                      out string szPropertyValue);
        bool XMLSetFieldPropertyValue(int xgoFieldID, string szPropertyKind,
                                      string szPropertyValue);
        uint XMLGetFieldNrClassifications(uint dwFieldIndex);
        bool XMLGetFieldClassificationInfos(uint dwFieldIndex,
                                            uint dwClassificationIndex,
                                            out string szClassificationKind,
                                            out uint dwNrClasses,
                                            out string szMethod);
        bool XMLGetFieldClassInfos(uint dwFieldIndex,
                                   uint dwClassificationIndex, uint dwClassNr,
                                   out string szMinValue,
                                   out string szMinBound,
                                   out string szMaxValue,
                                   out string szMaxBound);

        bool XMLAddClassification(int xgoFieldID, string szClassificationKind,
                                  uint dwNrClasses, string szMethod);
        /// <summary>
        /// The argument order differs from XMLGetFieldClassInfos: here it is min value, max value,
        /// min bound, max bound; there it is min value, min bound, max value, max bound.
        /// </summary>
        bool XMLSetClassInfos(int xgoFieldID, string szClassificationKind,
                              uint dwClassNr, string szMinValue,
                              string szMaxValue, string szMinBound,
                              string szMaxBound);

        // Access
        IXgoApi Api {
            get;
            set;
        }

        uint Kind {
            get;
            set;
        }
        GEOMAP MapID {
            get;
            set;
        }

        Rectangle rcDrawingZone {
            get;
            set;
        }
        /// <summary>
        /// The drawing zone exists twice, as a System.Drawing Rectangle and as a GEORECT, and each
        /// has its own setter.
        /// </summary>
        GEORECT xrcDrawingZone {
            get;
            set;
        }
        ushort wAssociatedType {
            get;
            set;
        }
        ushort wAssociatedSubType {
            get;
            set;
        }
        double fXRatio {
            get;
            set;
        }
        double fYRatio {
            get;
            set;
        }
        /// <summary>
        /// The objectLF_ offsets are GEOUNIT values, each a number paired with its unit code.
        /// </summary>
        GEOUNIT objectLF_dXArrow {
            get;
            set;
        }
        GEOUNIT objectLF_dYArrow {
            get;
            set;
        }
        GEOUNIT objectLF_dX {
            get;
            set;
        }
        GEOUNIT objectLF_dY {
            get;
            set;
        }
        bool objectLF_Visible {
            get;
            set;
        }
    };
}
