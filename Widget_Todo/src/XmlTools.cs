/*
 * Builds markup fragments as plain strings: Font wraps text in a font tag, and Image produces a
 * bmp tag.
 */
using System.Drawing;

namespace Widget_Todo
{
    class XmlTools
    {
        public XmlTools()
        {
        }

        /// <summary>
        /// Each attribute is added only when its flag is set, in the order face, color, size. With
        /// no flags set, the result is "&lt;font &gt;text&lt;/font&gt;".
        /// </summary>
        public static string Font(string strText, bool bSetFont, string strFontFace, bool bSetColor, Color cr, bool bSetSize, short sz)
        {
            string strFont = "<font ";

            //including the font
            if (bSetFont)
            {
                strFont +=  "face=\"";
                strFont += strFontFace;
                strFont +=  "\" ";
            }

            //including the color
            if (bSetColor)
            {
                strFont +=  "color=\"#";
                // Gives uppercase hex without the alpha byte: Color.Red formats as "FFFF0000" and
                // is written as "#FF0000".
                string strColor = cr.ToArgb().ToString("X8");
                strColor = strColor.Substring(2);
                strFont += strColor;
                strFont +=  "\" ";
            }

            //including the size
            if (bSetSize)
            {
                strFont +=  "size=\"";
                strFont += sz.ToString();
                strFont +=  "\" ";
            }

            strFont +=  ">";
            strFont += strText;
            strFont +=  "</font>";

            return strFont;
        }

        /// <summary>
        /// Produces a tag with no closing tag. For example, ("a.bmp", true, true, 10, 20) gives
        /// &lt;bmp style="p" width="10px" height="20px" file="a.bmp"&gt;.
        /// </summary>
        public static string Image(string strImagePath, bool bProportionnal, bool bUseDimensions, short iWidth, short iHeight)
        {
            string strImage = "<bmp ";

            if (bProportionnal)
            {
                strImage += "style=\"p\" ";
            }

            if (bUseDimensions)
            {
                strImage += "width=\"" + iWidth.ToString() + "px\" ";
                strImage += "height=\"" + iHeight.ToString() + "px\" ";
            }

            strImage += "file=\"" + strImagePath + "\">";

            return strImage;
        }
    }
}
