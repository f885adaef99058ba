using System;
using TalviBex;
using TalviBex.Tools;
using System.Diagnostics.CodeAnalysis ;

namespace ValtaVo.ValtaVo.Data
{
    /// <summary>
    /// Represents a XGo appearance.
    /// </summary>
    public class Appearance : XgoApiDependent, IDisposable
    {
        /// <summary>
        /// This is a kind value outside StandardAppearanceKind. The colour getters list it as a
        /// separate case, but it fails the same way as any unhandled kind.
        /// </summary>
        private const ushort APPKIND_COLORS = 203;
        private const ushort APPKIND_POINT = (ushort)APP_KIND.Point;
        private const ushort APPKIND_LINE = (ushort)APP_KIND.Line;
        private const ushort APPKIND_TEXT = (ushort)APP_KIND.Text;
        private const ushort APPKIND_POLYGON = (ushort)APP_KIND.Poly;
        private GEOAPP m_appearance;
        /// <summary>
        /// This is never changed in the code shown, so every instance, from either constructor,
        /// counts as the owner of its handle. Dispose destroys the handle only while this is true.
        /// </summary>
        private bool m_bIsOwner = true;

        /// <summary>
        /// Returns an instance of <see cref="Appearance"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "xgoApi is already validated by base class")]
        internal Appearance(IXgoApi xgoApi, StandardAppearanceKind appKind)
            : base(xgoApi)
        {
            // This creates a new native appearance of the requested standard kind, which this
            // instance owns and Dispose later destroys.
            m_appearance = Api.App_CreateStandard((ushort)appKind);
        }
        /// <summary>
        /// Returns an instance of <see cref="Appearance"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "xgoApi is already validated by base class")]
        internal Appearance(IXgoApi xgoApi, GEOAPP appearance)
            : base(xgoApi)
        {
            // The handle is stored as given, and m_bIsOwner stays true, so Dispose and the
            // finalizer will destroy this native appearance too. Callers must not pass a handle
            // that is still used elsewhere.
            m_appearance = appearance;
        }

        /// <summary>
        /// Return true if the appearance is a XGo colored appearance.
        /// </summary>
        public bool IsColorationAppearance()
        {
            if (m_appearance.IsValid() && Api.App_GetKind(m_appearance) > 4)
                return true;
            return false;
        }
        /// <summary>
        /// Returns the kind of the appearance among:
        /// <list type="bullet">
        ///     <item><description><see cref="APPKIND_POINT"/></description></item>
        ///     <item><description><see cref="APPKIND_LINE"/></description></item>
        ///     <item><description><see cref="APPKIND_POLYGON"/></description></item>
        ///     <item><description><see cref="APPKIND_TEXT"/></description></item>
        ///     <item><description><see cref="APPKIND_COLORS"/></description></item>
        /// </list>
        /// </summary>
        public ushort Kind
        {
            get
            {
                // The kind is read from the API on every access and is not cached. Every colour,
                // width and text accessor switches on it, so each of those calls makes one extra
                // API call. Nothing here checks IsValid first.
                return Api.App_GetKind(m_appearance);
            }
        }

        /// <summary>
        /// Destructor of appearance object. 
        /// </summary>
        /// <remarks>This method calls the API method <see cref="App_Destroy"/>.
        /// You should not need to call this method because XGeo
        /// reuses prepared appearances. Destroying them would hinder
        /// performances without any benefits.
        /// </remarks>
        ~Appearance()
        {
            // Dispose does not suppress finalization, so this also runs after an explicit Dispose.
            // By then it finds the handle value already cleared by that first call.
            Dispose();
        }

        /// <summary>
        /// Handle on Gc Appearance.
        /// </summary>
        public GEOAPP Handle
        {
            get { return m_appearance; }
        }


        /// <summary>
        /// Visibility attribute of appearance.
        /// </summary>
        public bool Visible
        {
            get
            {
                return Api.App_GetVisibility(m_appearance);
            }
            set
            {
                Api.App_SetVisibility(m_appearance, value);
            }
        }

        /// <summary>
        /// Sets the foreground color 
        /// of appearance.
        /// <list type="bullet">
        ///     <item><description>In the case of a point appearance,
        ///     this methods sets the primary color of the
        ///     appearance</description></item>
        /// 
        ///     <item><description>
        ///         In the case of a line appearance,
        ///         this invocation returns false.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of a polygon appearance, it
        ///         sets the secondary color of the appearance.
        ///         The primary color (background filling color)
        ///         is not an usual color in XGo color archi-
        ///         tecture because it is variable-resolution.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of a text appearance, it 
        ///         sets the primary color of the appearance.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="gcColor">Structure used to define a color.</param>
        public bool SetForegroundColor(Color gcColor)
        {
            bool bRet = true ;

            // Slot mapping: point and text keep their foreground in the primary colour. Polygon
            // keeps it in the secondary colour, because the polygon primary colour is the fill
            // that SetBackgroundColor writes. Lines have no foreground; use SetOutlineColor or
            // SetInlineColor instead.
            switch (Kind)
            {
                case APPKIND_POINT:
                case APPKIND_TEXT:
                    // The API result is returned as is. True is returned only if the matching
                    // native setter reports success.
                    bRet = Api.App_SetPrimaryColor(m_appearance, gcColor.uiColor);
                    break;
                case APPKIND_POLYGON:
                    bRet = Api.App_SetSecondaryColor(m_appearance, gcColor.uiColor);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
		/// <summary>
		/// Get the foreground color
        /// of appearance.
		/// <list type="bullet">
		///     <item><description>In the case of a point appearance,
        ///     this methods gets the primary color of the
		///     appearance.</description></item>
		/// 
		///     <item><description>
		///         In the case of a line appearance,
		///         this invocation returns false.
		///     </description></item>
		/// 
		///     <item><description>
		///         In the case of a polygon appearance, it
		///         gets the secondary color of the appearance.
		///         The primary color (background filling color)
		///         is not an usual color in XGo color archi-
		///         tecture because it is variable-resolution,
		///         hence it can not be get.
		///     </description></item>
		/// 
		///     <item><description>
		///         In the case of a text appearance, it 
		///         gets the primary color of the appearance.
		///     </description></item>
		/// </list>
		/// </summary>
		/// <param name="gcColor">Structure used to define a color.</param>
		public bool GetForegroundColor(out Color gcColor)
        {
            bool bRet = true;
            uint uiColor = 0;

            // This uses the same slot mapping as SetForegroundColor, so a value written there
            // reads back here for the same kind.
            switch (Kind)
            {
                case APPKIND_POINT:
                case APPKIND_TEXT:
                    uiColor = Api.App_GetPrimaryColor(m_appearance);
                    break;
                case APPKIND_POLYGON:
                    uiColor = Api.App_GetSecondaryColor(m_appearance);
                    break;
                // This branch has the same effect as the default branch. It reports failure and
                // leaves the colour at its default value.
                case APPKIND_COLORS:
                    bRet = false;
                    break;
                default:
                    bRet = false;
                    break;
            }

            // An out parameter must be assigned on every path. A fresh Color is always returned,
            // and uiColor is copied in only on success, so a false result always comes with a
            // default Color.
            gcColor = new Color();
            if (bRet)
            {
                gcColor.uiColor = uiColor;
            }

            return bRet;
        }

        /// <summary>
        /// Sets the background color 
        /// of appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a polygon appearance, it
        ///         sets the primary color of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (line, point and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="gcColor">Structure used to define a color.</param>
        public bool SetBackgroundColor(Color gcColor)
        {
            bool bRet = true;

            switch (Kind)
            {
                case APPKIND_POLYGON:
                    // For a polygon, the primary colour slot holds the fill. This is why
                    // SetForegroundColor writes polygons to the secondary slot instead.
                    bRet = Api.App_SetPrimaryColor(m_appearance, gcColor.uiColor);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Get the background color
        /// of appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a polygon appearance, it
        ///         gets the primary color of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (line, point and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="gcColor">Structure used to define a color.</param>
        public bool GetBackgroundColor(out Color gcColor)
        {
            bool bRet = true;
            uint uiColor = 0;

            switch (Kind)
            {
                case APPKIND_POLYGON:
                    uiColor = Api.App_GetPrimaryColor(m_appearance);
                    break;
                case APPKIND_COLORS:
                    bRet = false;
                    break;
                default:
                    bRet = false;
                    break;
            }

            gcColor = new Color();
            if (bRet)
            {
                gcColor.uiColor = uiColor;
            }

            return bRet;
        }
        /// <summary>
        /// Sets the outline color 
		/// of appearance.
		/// <list type="bullet">
		///     <item><description>In the case of a polygon appearance, it sets
        ///     the ternary color of polygon appearance.
		///     </description></item>
		/// 
		///     <item><description>In the case of line appearance, it 
		///     sets the primary color of the appearance.
		/// </description></item>
		/// </list>
		/// </summary>
		/// <param name="gcColor">Structure used to define a color.</param>
        public bool SetOutlineColor(Color gcColor)
        {
            bool bRet = true;

            // Outline slots differ by kind: polygon uses the ternary colour, while line uses the
            // primary colour. The line inline colour lives in the secondary slot (see
            // SetInlineColor).
            switch (Kind)
            {
                case APPKIND_POLYGON:
                    bRet = Api.App_SetTernaryColor(m_appearance, gcColor.uiColor);
                    break;
                case APPKIND_LINE:
                    bRet = Api.App_SetPrimaryColor(m_appearance, gcColor.uiColor);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
		/// <summary>
		/// Gets the outline color
		/// of appearance.
		/// <list type="bullet">
		///     <item><description>In the case of a polygon appearance, it gets
		///     the ternary color of polygon appearance.
		///     </description></item>
		/// 
		///     <item><description>In the case of line appearance, it 
		///     gets the primary color of the appearance.
		/// </description></item>
		/// </list>
		/// </summary>
		/// <param name="gcColor">Structure used to define a color.</param>
		public bool GetOutlineColor(out Color gcColor)
        {
            bool bRet = true;
            uint uiColor = 0;

            // This mirrors SetOutlineColor: ternary for polygon, primary for line.
            switch (Kind)
            {
                case APPKIND_POLYGON:
                    uiColor = Api.App_GetTernaryColor(m_appearance);
                    break;
                case APPKIND_LINE:
                    uiColor = Api.App_GetPrimaryColor(m_appearance);
                    break;
                default:
                    bRet = false;
                    break;
            }

            gcColor = new Color();
            if (bRet)
            {
                gcColor.uiColor = uiColor;
            }

            return bRet;
        }
        /// <summary>
        /// Sets the inline color 
        /// of appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a line appearance, it
        ///         sets the secondary color of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (point, polygon and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="gcColor">Structure used to define a color.</param>
        public bool SetInlineColor(Color gcColor)
        {
            bool bRet = true;

            switch (Kind)
            {
                case APPKIND_LINE:
                    // The line's secondary colour is the inline. Whether it is drawn is controlled
                    // separately by SetInlineVisibility.
                    bRet = Api.App_SetSecondaryColor(m_appearance, gcColor.uiColor);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Get the inline color
        /// of appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a line appearance, it
        ///         gets the secondary color of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (point, polygon and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="gcColor">Structure used to define a color.</param>
        public bool GetInlineColor(out Color gcColor)
        {
            bool bRet = true;
            uint uiColor = 0;

            switch (Kind)
            {
                case APPKIND_LINE:
                    uiColor = Api.App_GetSecondaryColor(m_appearance);
                    break;
                default:
                    bRet = false;
                    break;
            }

            gcColor = new Color();
            if (bRet)
            {
                gcColor.uiColor = uiColor;
            }

            return bRet;
        }
        /// <summary>
        /// Sets the outline width 
		/// of appearance.
		/// <list type="bullet">
		///     <item><description>In the case of a polygon appearance, it
        ///     sets the primary width of the appearance.
		///     </description></item>
		/// 
		///     <item><description>
		///         In the case of a line appearance, it sets the
		///         secondary width of the appearance.
		///     </description></item>
		/// </list>
		/// </summary>
		/// <param name="usWidth">New outline width.</param>
        public bool SetOutlineWidth(ushort usWidth)
        {
            bool bRet = true;

            // Width slots are swapped between kinds. Polygon outline width is the primary width,
            // while line outline width is the secondary width, because the line primary width is
            // its inline width.
            switch (Kind)
            {
                case APPKIND_POLYGON:
                    bRet = Api.App_SetPrimaryWidth(m_appearance, usWidth);
                    break;
                case APPKIND_LINE:
                    bRet = Api.App_SetSecondaryWidth(m_appearance, usWidth);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
		/// Gets the outline width of appearance.
		/// <list type="bullet">
		///     <item><description>In the case of a polygon appearance, it
        ///     gets the primary width of the appearance.
		///     </description></item>
		/// 
		///     <item><description>
		///         In the case of a line appearance, it gets the
		///         secondary width of the appearance.
		///     </description></item>
		/// </list>
		/// </summary>
		/// <param name="usWidth">Outline width.</param>
		public bool GetOutlineWidth(out ushort usWidth)
        {
            bool bRet = true;
            usWidth = 0;

            switch (Kind)
            {
                case APPKIND_POLYGON:
                    usWidth = Api.App_GetPrimaryWidth(m_appearance);
                    break;
                case APPKIND_LINE:
                    usWidth = Api.App_GetSecondaryWidth(m_appearance);
                    break;
                default:
                    bRet = false;
                    break;
            }
            return bRet;
        }
        /// <summary>
        /// Sets the inline width of the appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a line appearance, it
        ///         sets the primary width of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (point, polygon and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="usWidth">New width value.</param>
        public bool SetInlineWidth(ushort usWidth)
        {
            bool bRet = true;

            switch (Kind)
            {
                // A line keeps its inline width in the primary width slot, the same slot that
                // SetOutlineWidth uses for a polygon outline.
                case APPKIND_LINE:
                    bRet = Api.App_SetPrimaryWidth(m_appearance, usWidth);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Gets the inline width of the appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a line appearance, it
        ///         gets the primary width of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (point, polygon and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="usWidth">Width value.</param>
        public bool GetInlineWidth(out ushort usWidth)
        {
            bool bRet = true;
            usWidth = 0;

            switch (Kind)
            {
                case APPKIND_LINE:
                    usWidth = Api.App_GetPrimaryWidth(m_appearance);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
		/// <summary>
		/// Sets the height
		/// of appearance.
        /// <list type="bullet">
        ///     <item><description>In the case of a point or text appearance, it
        /// sets the primary width of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (line and polygon)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
		/// <param name="usHeight">New height value.</param>
		public bool SetHeight(ushort usHeight)
        {
            bool bRet = true;

            switch (Kind)
            {
                case APPKIND_POINT:
                case APPKIND_TEXT:
                    // Point and text have no separate height; the height is stored in the primary
                    // width slot. A later width call on these kinds would refer to the same value,
                    // but none of the width methods accept them.
                    bRet = Api.App_SetPrimaryWidth(m_appearance, usHeight);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
		/// <summary>
        /// Gets the height of an appearance.
        /// <list type="bullet">
        ///     <item><description>In the case of a point or text appearance, it
        /// gets the primary width of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (line and polygon)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
		/// <param name="usHeight">Height value.</param>
		public bool GetHeight(out ushort usHeight)
        {
            bool bRet = true;

            switch (Kind)
            {
                case APPKIND_POINT:
                case APPKIND_TEXT:
                    // This reads the same primary width slot that SetHeight writes, so a height of
                    // 12 set on a text reads back as 12.
                    usHeight = Api.App_GetPrimaryWidth(m_appearance);
                    break;
                default:
                    // The out parameter is assigned in each branch rather than before the switch.
                    // Both paths must keep assigning it.
                    usHeight = 0 ;
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Sets the pattern index of appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a polygon appearance, it
        ///         sets the pattern index of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (line, point and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="gcPattern">Structure used to define a pattern.</param>
        public bool SetPattern(Pattern gcPattern)
        {
            bool bRet = true;

            switch (Kind)
            {
                case APPKIND_POLYGON:
                    bRet = Api.App_SetPattern(m_appearance, gcPattern.uiPattern);
                    break;
                default:
                    bRet = false ;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Gets the pattern index of appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a polygon appearance, it
        ///         gets the pattern index of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (line, point and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="gcPattern">Structure used to define a pattern.</param>
        public bool GetPattern(out Pattern gcPattern)
        {
            bool bRet = true;

            // The Pattern is created before the switch so the out parameter is assigned on every
            // path. A failed call returns a default Pattern.
            gcPattern = new Pattern();
            switch (Kind)
            {
                case APPKIND_POLYGON:
                    gcPattern.uiPattern = Api.App_GetPattern(m_appearance);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Sets the visibility for an inline.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a line appearance, this operation
        ///         turns on or off the inline visibility
        ///         of an XGo appearance based on the GC_TRUE or GC_FALSE
        ///         value set on the bInline parameter.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (point, polygon and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="bVisible">New Outline visibility.</param>
        public bool SetInlineVisibility(bool bVisible)
        {
            bool bRet = true;

            switch (Kind)
            {
                case APPKIND_LINE:
                    // This only turns inline drawing on or off. The inline's colour and width are
                    // set through SetInlineColor and SetInlineWidth.
                    bRet = Api.App_SetHasInline(m_appearance, bVisible);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Gets the visibility for an inline.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a line appearance, this operation
        ///         gets the inline visibility of an XGo appearance 
        ///         (GC_TRUE or GC_FALSE).
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (point, polygon and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="bVisible">Inline visibility.</param>
        public bool GetInlineVisibility(out bool bVisible)
        {
            bool bRet = true;

            switch (Kind)
            {
                case APPKIND_LINE:
                    bVisible = Api.App_GetHasInline(m_appearance);
                    break;
                default:
                    bVisible = false;
                    bRet = false;
                    break;
            }

            return bRet;
        }
		/// <summary>
		/// Sets the font for a text appearance.
		/// <list type="bullet">
		///     <item><description>
		///         In the case of a text appearance, it sets 
		///         the name of the font of the appearance.
		///     </description></item>
		/// 
		///     <item><description>
		///         In the case of other appearances (point, line and polygon)
		///         this invocation returns false.
		///     </description></item>
		/// </list>
		/// </summary>
		/// <param name="strFontName">New font name.</param>
		public bool SetTextFont(String strFontName)
        {
            // This starts as false, unlike the colour setters, but both branches assign it, so the
            // initial value has no effect.
            bool bRet = false;

            switch (Kind)
            {
                case APPKIND_TEXT:
                    bRet = Api.App_SetFont(m_appearance, strFontName);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Gets the font for a text appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a text appearance, it gets 
        ///         the name of the font of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (point, line and polygon)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="strFontName">Font name.</param>
        public bool GetTextFont(out String strFontName)
        {
            bool bRet = false;
            // The default branch does not touch the out parameter, so this assignment is what
            // satisfies the compiler for non-text kinds.
            strFontName = "";

            switch (Kind)
            {
                case APPKIND_TEXT:
					// The font name is read into a buffer of 100, as passed to the API. Any
					// nonzero result counts as success. The name was pre-set to an empty string
					// only so the default branch assigns the out parameter.
					bRet = ( Api.App_GetFont(m_appearance, out strFontName, 100 ) != 0 ) ;
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Sets the attributes of the text appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a text appearance, it sets the attributes
        ///         of the text appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (point, line and polygon)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="textAttributes">New attributes to use on this appearance.</param>
        public bool SetTextAttributes(TextAttribute textAttributes)
        {
            bool bRet = false;
            byte ucAttributes;

            switch (Kind)
            {
                case APPKIND_TEXT:
                    // Only the low 8 bits of the int flags survive this cast. All defined flags
                    // fit, with 128 as the highest, so Underline | Bold gives 9. Any flag above
                    // 255 would be dropped silently.
                    ucAttributes = (byte)textAttributes;
                    bRet = Api.App_SetTextAttributes(m_appearance, ucAttributes);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Gets the attributes of the text appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a text appearance, it gets the attributes
        ///         of the text appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (point, line and polygon)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="textAttributes">Attributes currently used on this appearance.</param>
        public bool GetTextAttributes(out TextAttribute textAttributes)
        {
            bool bRet = false;
            textAttributes = (TextAttribute)0;
            byte ucAttributes;

            switch (Kind)
            {
                case APPKIND_TEXT:
                    ucAttributes = Api.App_GetTextAttributes(m_appearance);
                    // The byte is widened back unchanged, so bits with no TextAttribute name still
                    // appear in the result.
                    textAttributes = (TextAttribute)ucAttributes;
                    bRet = true;
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Sets a symbol ID in the case of a point appearance.
        /// <list type="bullet">
        ///     <item><description>
        ///         In the case of a point appearance, it
        ///         sets a symbol ID to the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (line, polygon and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="iSymbolID">New Symbol ID.</param>
        public bool SetSymbol(int iSymbolID)
        {
            bool bRet = false;

            switch (Kind)
            {
                case APPKIND_POINT:
                    bRet = Api.App_SetSymbol(m_appearance, iSymbolID);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
		/// <summary>
		/// Sets a symbol ID in the case of a point appearance.
		/// <list type="bullet">
		///     <item><description>
        ///         In the case of a point appearance, it sets
		///         a symbol ID to the appearance.
		///     </description></item>
		/// 
		///     <item><description>
		///         In the case of other appearances (line, polygon and text)
		///         this invocation returns false.
		///     </description></item>
		/// </list>
		/// </summary>
		/// <param name="symbolID">New Symbol ID.</param>
		public bool SetSymbol( SymbolID symbolID)
        {
            // The enum is forwarded as its int value, so the point-only check and the result of
            // the int overload apply unchanged.
            return SetSymbol( (int) symbolID ) ;
        }
		/// <summary>
		/// Gets a symbol ID in the case of a point appearance.
		/// <list type="bullet">
        ///     <item><description>
        ///         In the case of a point appearance, it gets
        ///         the symbol ID of the appearance.
        ///     </description></item>
        /// 
        ///     <item><description>
        ///         In the case of other appearances (line, polygon and text)
        ///         this invocation returns false.
        ///     </description></item>
        /// </list>
        /// </summary>
        /// <param name="iSymbolID">Symbol ID.</param>
        public bool GetSymbol(out int iSymbolID)
        {
            bool bRet = false;
            iSymbolID = 0;

            switch (Kind)
            {
                case APPKIND_POINT:
                    iSymbolID = Api.App_GetSymbol(m_appearance);
                    // A symbol ID of 0 is treated as "no symbol". In that case the method returns
                    // false, while iSymbolID still holds the 0 it read.
                    bRet = (iSymbolID != 0);
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Returns true if XGo appearance has a symbol.
		/// A symbol is a character translated by the target true type font set in
		/// XGo appearance. A symbol can be represented by an integer.
        /// </summary>
        public bool HasSymbol()
        {
            // This tests the HasSymbol property bit, 512, without checking Kind. It can therefore
            // differ from GetSymbol, which only answers for point appearances.
            return ((GetProperties() & SupportedProperty.HasSymbol) == SupportedProperty.HasSymbol);
        }
        #region IDispose Members

        /// <summary>
        /// Destructor of appearance object. 
        /// </summary>
        /// <remarks>This method calls the API method App_Destroy.
        /// You should not need to call this method because XGeo
        /// reuses prepared appearances. Destroying them would hinder
        /// performances without any benefits.
        /// </remarks>
        public void Dispose()
        {
            // App_Destroy runs only for a valid handle that this instance owns.
            if (m_appearance.IsValid() && m_bIsOwner)
                Api.App_Destroy(m_appearance);
            // The handle value is cleared even when nothing was destroyed, so after Dispose this
            // wrapper no longer refers to the native appearance. Later property calls then pass
            // the cleared handle to the API.
            m_appearance.val = 0;
        }

        #endregion

        /// <summary>
        /// Returns attributes of an existing appearance. 
        /// </summary>
        /// <returns>attributes of an existing appearance.</returns>
        private SupportedProperty GetProperties()
        {
            uint uiProperties;

            uiProperties = (uint)Api.App_GetProperties(m_appearance);

            // All bits the API returns are kept, including any that SupportedProperty does not
            // name. Callers must test single flags, as HasSymbol does, rather than compare whole
            // values.
            return ((SupportedProperty)uiProperties);
        }

        /// <summary>
        /// Possible values for appearance kind.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "uint", Justification = "That's XGo Business")]
        [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Name coherent with XGo API semantic")]
        public enum StandardAppearanceKind : ushort
        {
            /// <summary>
            /// Point appearance kind.
            /// </summary>
            Point = 1,
            /// <summary>
            /// Line appearance kind.
            /// </summary>
            Line = 2,
            /// <summary>
            /// Polygon appearance kind.
            /// </summary>
            Polygon = 4,
            /// <summary>
            /// Text appearance kind.
            /// </summary>
            Text = 3
        } ;

        /// <summary>
        /// An XGo appearance may have different properties.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Name coherent with XGo API semantic")]
        [Flags]
        private enum SupportedProperty : uint
        {
            /// <summary>
            /// XGo Appearance possesses a primary color.
            /// </summary>
            HasPrimaryColor		= 1,

            /// <summary>
            /// XGo Appearance possesses a secondary color.
            /// </summary>
            HasSecondaryColor		= 2,

            /// <summary>
            /// XGo Appearance possesses a ternary color.
            /// </summary>
            HasTernaryColor		= 4,

            /// <summary>
            /// XGo Appearance possesses a pattern.
            /// </summary>
            HasPattern			= 8,

            /// <summary>
            /// XGo Appearance possesses a primary width.
            /// </summary>
            HasPrimaryWidth		= 64,

            /// <summary>
            /// XGo Appearance possesses a secondary width.
            /// </summary>
            HasSecondaryWidth		= 128,

            /// <summary>
            /// XGo Appearance possesses a symbol.
            /// </summary>
            HasSymbol			= 512,

            /// <summary>
            /// XGo Appearance possesses an icon name.
            /// </summary>
            HasIcon			= 1024,

            /// <summary>
            /// XGo Appearance possesses a text.
            /// </summary>
            HasText			= 2048,

            /// <summary>
            /// Any color in the XGo Appearance are color in red, green, blue.
            /// </summary>
            HasNRColorS			= 4096,

            /// <summary>
            /// XGo Appearance is outline (inline) visible.
            /// </summary>
            HasInline			= 8192
        } ;

        /// <summary>
        /// Text appearance can have this attributes.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Name coherent with XGo API semantic")]
        [Flags]
        public enum TextAttribute : int
        {
            /// <summary>
            /// Text appearance is underline.
            /// </summary> 
            Underline     = 1,

            /// <summary>
            /// Text appearance is bold.
            /// </summary> 
            Bold          = 8,

            /// <summary>
            /// Text appearance is italic.
            /// </summary> 
            Italic        = 2,

            /// <summary>
            /// Text appearance is strike out.
            /// </summary> 
            StrikeOut     = 4,

            /// <summary>
            /// Text appearance is frame.
            /// </summary> 
            Framed        = 128
        } ;
    }
}
