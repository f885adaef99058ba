using System;
using System.Xml;
using System.Drawing;

namespace Widget_Todo
{
    class WidgetConfigMan
    {
        /// <summary>
        /// The widget whose style properties ToXMLString reads and FromXMLString overwrites. If it
        /// is null, ToXMLString emits an empty root.
        /// </summary>
        private Widget_Todo m_parentWidget;

        public WidgetConfigMan(Widget_Todo wdg)
        {
            m_parentWidget = wdg;
        }

        private const string TAG_CONFIG_ROOT = "todo-config";
        private const string TAG_WIDGETTITLE = "widget-title";
        private const string TAG_ITEMTITLE = "item-title";
        private const string TAG_ITEMDESCRIPTION = "item-descr";
        private const string TAG_BUTTONS = "buttons";

        private const string ATTR_COLOR = "color";
        private const string ATTR_FONT = "font";
        private const string ATTR_SIZE = "size";

        /// <summary>
        /// Returns the serialized document, or an empty string if building it throws.
        /// </summary>
        public string ToXMLString()
        {
            string strXML = "";

            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                XmlProcessingInstruction processingInstruction = xmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\"");
                xmlDoc.AppendChild(processingInstruction);

                XmlElement xmlRoot = xmlDoc.CreateElement(TAG_CONFIG_ROOT);

                if (m_parentWidget != null)
                {
                    AddItemInfo(ref xmlDoc, ref xmlRoot, TAG_WIDGETTITLE, m_parentWidget.WidgetTitleColor, m_parentWidget.WidgetTitleFont, m_parentWidget.WidgetTitleFontSize);
                    AddItemInfo(ref xmlDoc, ref xmlRoot, TAG_ITEMTITLE, m_parentWidget.TitleColor, m_parentWidget.TitleFont, m_parentWidget.TitleFontSize);
                    AddItemInfo(ref xmlDoc, ref xmlRoot, TAG_ITEMDESCRIPTION, m_parentWidget.DescriptionColor, m_parentWidget.DescriptionFont, m_parentWidget.DescriptionFontSize);
                }

                // The root is appended after the declaration, so the declaration comes first in
                // OuterXml.
                xmlDoc.AppendChild(xmlRoot);
                strXML = xmlDoc.OuterXml;
            }
            catch (Exception ex)
            {
            }

            return strXML;
        }

        public void FromXMLString(string strData)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With a null resolver, the parser does not fetch external resources, such as
                // DTDs, that the input refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(strData);

                if (xmlDoc.DocumentElement.Name == TAG_CONFIG_ROOT)
                {
                    // The three lookups below share these values, and GetItemInfo writes only the
                    // attributes that are present. An element without a font attribute therefore
                    // takes the font read for the element before it, or "" for the first element.
                    Color crColor = default(Color);
                    int iSize = 0;
                    string strFont = "";
                    XmlElement xmlRoot = xmlDoc.DocumentElement;

                    if (GetItemInfo(ref xmlRoot, TAG_WIDGETTITLE, ref crColor, ref strFont, ref iSize))
                    {
                        m_parentWidget.WidgetTitleColor = crColor;
                        m_parentWidget.WidgetTitleFont = strFont;
                        m_parentWidget.WidgetTitleFontSize = iSize;
                    }

                    xmlRoot = xmlDoc.DocumentElement;
                    if (GetItemInfo(ref xmlRoot, TAG_ITEMTITLE, ref crColor, ref strFont, ref iSize))
                    {
                        m_parentWidget.TitleColor = crColor;
                        m_parentWidget.TitleFont = strFont;
                        m_parentWidget.TitleFontSize = iSize;
                    }

                    xmlRoot = xmlDoc.DocumentElement;
                    if (GetItemInfo(ref xmlRoot, TAG_ITEMDESCRIPTION, ref crColor, ref strFont, ref iSize))
                    {
                        m_parentWidget.DescriptionColor = crColor;
                        m_parentWidget.DescriptionFont = strFont;
                        m_parentWidget.DescriptionFontSize = iSize;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Drops the alpha byte from the ARGB value. For Color.Red, ToArgb formats as "ffff0000",
        /// so this returns "#ff0000".
        /// </summary>
        private string ColorToString(Color cr)
        {
            return "#" + cr.ToArgb().ToString("x8").Substring(2);
        }

        /// <summary>
        /// Only "#" followed by six hex digits yields a color, and it is always fully opaque; any
        /// other form returns black. For example, "#1a2B3c" gives red 26, green 43 and blue 60.
        /// </summary>
        private Color StringToColor(string strColor)
        {
            Color cr = Color.Black;

            if (strColor[0] == "#"[0])
            {
                strColor = strColor.Substring(1);

                if (strColor.Length == 6)
                {
                    string strRed = strColor.Substring(0, 2);
                    string strGreen = strColor.Substring(2, 2);
                    string strBlue = strColor.Substring(4, 2);

                    cr = Color.FromArgb(255, HexaToInteger(strRed), HexaToInteger(strGreen), HexaToInteger(strBlue));
                }
            }

            return cr;
        }

        /// <summary>
        /// Parses one or two hex digits, most significant first; any other length returns 0. For
        /// "1a", k=0 gives 1 and k=1 gives 1*16+10=26. A character that is neither a digit nor a
        /// hex letter throws.
        /// </summary>
        private int HexaToInteger(string strBytes)
        {
            int res = 0;

            if ((strBytes.Length == 1) | (strBytes.Length == 2))
            {
                for (int k = 0; k <= strBytes.Length - 1; k++)
                {
                    if (k > 0) 
                        res *= 16;

                    if (char.IsDigit(strBytes, k))
                    {
                        res += (int)(((strBytes[k]) - 0x30));
                    }
                    else if ((strBytes[k] >= "a"[0]) & (strBytes[k] <= "f"[0]))
                    {
                        res += HexaCharToInt(strBytes[k]);
                    }
                    else if ((strBytes[k] >= "A"[0]) & (strBytes[k] <= "F"[0]))
                    {
                        res += HexaCharToInt(strBytes[k]);
                    }
                    else
                        throw new Exception("Damn not a hexa digit!");
                }
            }

            return res;
        }

        /// <summary>
        /// Lowercases the character, then maps a-f to 10-15. Any other character yields 0.
        /// </summary>
        private int HexaCharToInt(char c)
        {
            int result = 0;
            string strChar = c.ToString();
            strChar = strChar.ToLower();
            switch (strChar[0])
            {
                case 'a':
                    result = 10;
                    break;

                case 'b':
                    result = 11;
                    break;

                case 'c':
                    result = 12;
                    break;

                case 'd':
                    result = 13;
                    break;

                case 'e':
                    result = 14;
                    break;

                case 'f':
                    result = 15;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Appends one element named strTag with color, font and size attributes. If anything
        /// throws, the element is left out.
        /// </summary>
        private void AddItemInfo(ref XmlDocument xmlDoc, ref XmlElement xmlRoot, string strTag, Color cr, string strFont, int iSize)
        {
            try
            {
                XmlElement xmlItem = xmlDoc.CreateElement(strTag);
                xmlItem.SetAttribute(ATTR_COLOR, ColorToString(cr));
                xmlItem.SetAttribute(ATTR_FONT, strFont);
                xmlItem.SetAttribute(ATTR_SIZE, iSize.ToString());

                xmlRoot.AppendChild(xmlItem);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Reads the first element named strTag among all descendants of xmlRoot and copies each
        /// attribute it has into the matching ref argument. Attributes it lacks leave their
        /// arguments untouched. Returns true whenever the element exists. A bad color, or a size
        /// that int.Parse rejects, returns false, but values assigned before the failure stay in
        /// the arguments.
        /// </summary>
        private bool GetItemInfo(ref XmlElement xmlRoot, string strTag, ref Color cr, ref string strFont, ref int iSize)
        {
            bool bResult = false;
            
            try
            {
                XmlNodeList xmlNodes = xmlRoot.GetElementsByTagName(strTag);
                if (xmlNodes.Count > 0)
                {
                    XmlElement xmlItem = ((XmlElement)xmlNodes[0]);

                    if (xmlItem.HasAttribute(ATTR_COLOR))
                    {
                        string strColor = xmlItem.GetAttribute(ATTR_COLOR);
                        cr = StringToColor(strColor);
                    }

                    if (xmlItem.HasAttribute(ATTR_FONT))
                    {
                        strFont = xmlItem.GetAttribute(ATTR_FONT);
                    }

                    if (xmlItem.HasAttribute(ATTR_SIZE))
                    {
                        iSize = int.Parse(xmlItem.GetAttribute(ATTR_SIZE));
                    }

                    bResult = true;
                }
            }
            catch (Exception ex) { }

            return bResult;
        }
    }
}
