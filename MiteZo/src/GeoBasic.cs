using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace MiteZo
{
#region Structures and types

    /// <summary>
    /// A wrapper class to import remote graphics
    /// </summary>
    [Serializable()]
    public class GEORemoteGraphics
    {
        byte[] m_Bytes;
        Rectangle m_rectBounds;
        System.Drawing.Imaging.PixelFormat m_pixFormat;


        public GEORemoteGraphics()
        {
            // The pixel format defaults to premultiplied 32-bit ARGB; the private constructors are
            // the only ones that set another format.
            m_pixFormat = System.Drawing.Imaging.PixelFormat.Format32bppPArgb;
        }

        private GEORemoteGraphics(System.Drawing.Imaging.PixelFormat pixForm)
        {
            m_pixFormat = pixForm;
        }

        /// <summary>
        ///  Create a new GEORemoteGraphics Object
        /// </summary>
        /// <param name="rectangle">  Area covered in the map ( Deprecated ) </param>
        public GEORemoteGraphics(Rectangle rectangle)
        {
            m_rectBounds = rectangle;
            m_pixFormat = System.Drawing.Imaging.PixelFormat.Format32bppPArgb;
        }

        private GEORemoteGraphics(System.Drawing.Imaging.PixelFormat pixForm ,Rectangle rectangle )
        {
            m_rectBounds = rectangle;
            m_pixFormat = pixForm;
        }

        /// <summary>
        /// Use this method to set the image buffer.
        /// </summary>
        /// <param name="bytes"> A prepared byte array of the image</param>
        public void SetBuffer(byte[] bytes)
        {
            // The array is kept as given, so later changes to it show in the drawn image.
            m_Bytes = bytes;
        }

        /// <summary>
        /// Used internally
        /// </summary>
        /// <returns>the pixel bytes that draw the remote graphics</returns>
        public Byte[] GetBuffer()
        {
            return m_Bytes;
        }

        /// <summary>
        /// Use to update the bounds of the graphic ( Deprecated)
        /// </summary>
        /// <param name="bounds">New graphics bounds</param>
        public void SetBounds(Rectangle bounds)
        {
            m_rectBounds = bounds;
        }
        /// <summary>
        /// Used internally
        /// </summary>
        /// <returns>Bounds of the remotegraphics  ( Deprecated)</returns>
        public Rectangle GetBounds()
        {
            return m_rectBounds;
        }

        /// <summary>
        ///  Returns the pixel format of the image
        /// </summary>
        /// <returns>The image Pixel format</returns>
        public System.Drawing.Imaging.PixelFormat GetPixelFormat()
        {
            return m_pixFormat;

        }

        /// <summary>
        /// Draw a remote graphics onto a graphic object
        /// </summary>
        /// <param name="graphics"> Graphics into which the graphics object is drawn</param>
        public void ToGraphics(ref Graphics graphics)
        {
            // The buffer must hold a BinaryFormatter-serialized Bitmap; a null buffer makes
            // MemoryStream throw.
            using (MemoryStream ms = new MemoryStream(m_Bytes))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The binder is set before Deserialize so that any type other than Bitmap throws
                // instead of being built.
                bf.Binder = new BitmapOnlyBinder();
                using (Bitmap b = (Bitmap)bf.Deserialize(ms))
                {
                    // The image is scaled to m_rectBounds; an empty default rectangle draws nothing.
                    graphics.DrawImage(b, m_rectBounds);
                }
            }
        }

        // Restricts deserialization of the buffer to bitmaps only
        private sealed class BitmapOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the type name is compared; the assembly name is ignored.
                if (typeName == typeof(Bitmap).FullName)
                    return typeof(Bitmap);
                throw new SerializationException("Unexpected type in remote graphics buffer: " + typeName);
            }
        }
    }
#endregion


	/// <summary>
    /// Class to store and provide access to types shared between clr and unmanaged code
    /// </summary>

	/** \addtogroup GeoBasicTypes 
 *  @{
 */
#region Structures and Types

/// <summary>
/// Geographical values (Object Common Informations, tables values, 
/// symbols positions )
/// </summary>
[Serializable]
public struct GEOVALUE
{
    /// <summary>
    /// The kind decides which val field the conversions and Set overloads read or write; the other
    /// fields stay at their defaults.
    /// </summary>
    private VALUE_KIND  sKind;
    /// <summary>
    /// -1 means initialized but unset, 1 means set, and 0 (the value in a struct built with new
    /// GEOVALUE() and no kind) makes every Set throw.
    /// </summary>
    private short       isValid;

        private int        valInt;
        private GEOUNIT    valUnit;
        private String     valString;
        private Double     valDouble;
        private DateTime   valDate;
        private Byte[]     valBuf;
        private GEORECT    valGeoRect;
        private WINRECT    valWinRect;

        ///<summary>
        /// Contructor of GEOVALUE structure.
        ///</summary>
        ///<param name="kind"> Kind of GEOVALUE field. </param>
        public GEOVALUE(VALUE_KIND kind)
        {
            // A struct constructor must assign all of this, so the work is done through an out
            // parameter.
            InitInternal(kind, out this);
        }

        private static void InitInternal(VALUE_KIND kind, out GEOVALUE val)
        {
            val = new GEOVALUE();

            val.sKind = kind;
            // -1 marks the value as empty yet usable, so IsNull is true and Set is allowed.
            val.isValid = -1;

            val.valInt = 0;
            val.valString = "";
            val.valDouble = 0.0;

            // The date defaults to the current time, not DateTime.MinValue, so two empty values
            // can differ.
            val.valDate = DateTime.Now;

            val.valUnit.Unit = 0;
            val.valUnit.Value = 0.0;

            val.valGeoRect.X1 = val.valGeoRect.X2 = 0;
            val.valGeoRect.Y1 = val.valGeoRect.Y2 = 0;

            val.valWinRect.left = val.valWinRect.right = 0;
            val.valWinRect.top = val.valWinRect.bottom = 0;
        }

        /// <summary>
        /// Resets the GEOVALUE field to its default and emtpy values.
        /// </summary>
        /// <param name="kind">Kind of GEOVALUE field.</param>
        public void Init(VALUE_KIND kind)
        {
            // Same reset as InitInternal; valBuf keeps its previous array because neither method
            // clears it.
            sKind = kind;
            isValid = -1;

            valInt = 0;
            valString = "";
            valDouble = 0.0;

            valDate = DateTime.Now;

            valUnit.Unit = 0;
            valUnit.Value = 0.0;

            valGeoRect.X1 = valGeoRect.X2 = 0;
            valGeoRect.Y1 = valGeoRect.Y2 = 0;

            valWinRect.left = valWinRect.right = 0;
            valWinRect.top = valWinRect.bottom = 0;
        }

        ////////Operateur de convertion///////////


		///<summary>
        /// Implicit conversion from GEOVALUE to int
        ///</summary>
        /// <param name="inValue">  GEOVALUE to convert. </param>
        /// <returns>: The valInt value of the GEOVALUE. </returns>
        public static implicit operator int(GEOVALUE inValue)
        {
            // No kind check: a non-INT kind returns whatever valInt holds, 0 after Init.
            return inValue.valInt;
        }

        ///<summary>
        /// Implicit conversion from GEOVALUE to double
        ///</summary>
        /// <param name="inValue"> GEOVALUE to convert. </param>
        /// <returns>: The valDouble value of the GEOVALUE. </returns> 
        public static implicit operator double(GEOVALUE inValue)
        {
            return inValue.valDouble;
        }

        /// <summary>
        ///Implicit conversion from GEOVALUE to string
        ///</summary>
        /// <param name="inValue"> GEOVALUE to convert. </param>
        /// <returns>: The value of the GEOVALUE as a string.</returns>
        public static implicit operator string(GEOVALUE inValue)
        {
            // PICT, SOUND and MOVIE can be set from a string but fall to the default here and
            // convert to "".
            switch (inValue.sKind)
            {
                case VALUE_KIND.UNKNOWN_TEXT:
                case VALUE_KIND.TEXT:
                case VALUE_KIND.MEMO:
                case VALUE_KIND.ARROW:
                case VALUE_KIND.OBJECTSLIST:
                case VALUE_KIND.URL:
                    {
                        return inValue.valString;
                    }
                case VALUE_KIND.INT:
                    {
                        return inValue.valInt.ToString();
                    }
                case VALUE_KIND.REAL:
                    {
                        // Uses the current culture, so the decimal separator depends on the
                        // machine.
                        return inValue.valDouble.ToString();
                    }

                case VALUE_KIND.DATE:
                case VALUE_KIND.TIME:
                case VALUE_KIND.DATETIME:
                    {
                        return inValue.valDate.ToString();
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Implicit conversion from GEOVALUE to Date
        /// </summary>
        /// <param name="inValue">GEOVALUE to convert.</param>
        /// <returns>: The valDate value of the GEOVALUE.</returns>
        public static implicit operator DateTime(GEOVALUE inValue)
        {
            switch (inValue.sKind)
            {
                case VALUE_KIND.DATE:
                case VALUE_KIND.TIME:
                case VALUE_KIND.DATETIME:
                    {
                        return inValue.valDate;
                    }
            }
            // Non-date kinds give DateTime.MinValue rather than the stored date.
            return DateTime.MinValue;
        }

        /// <summary>
        /// Implicit conversion from GEOVALUE to GEOUNIT
        /// </summary>
        /// <param name="inValue">GEOVALUE to convert.</param>
        /// <returns>: The valUnit value of the GEOVALUE.</returns>
        public static implicit operator GEOUNIT(GEOVALUE inValue)
        {
            GEOUNIT ret;

            // Only LENGTH and AREA return the stored unit; every other kind gives unit 0 and value
            // 0.0.
            if ((inValue.sKind == VALUE_KIND.LENGTH) || (inValue.sKind == VALUE_KIND.AREA))
            {
                ret = inValue.valUnit;
            }
            else
            {
                ret.Unit = 0;
                ret.Value = 0.0;
            }
            return ret;
        }

        /// <summary>
        /// Implicit conversion from GEOVALUE to GEORECT
        /// </summary>
        /// <param name="inValue">GEOVALUE to convert.</param>
        /// <returns>: The valGeoRect value of the GEOVALUE.</returns>
        public static implicit operator GEORECT(GEOVALUE inValue)
        {
            GEORECT ret;

            if (inValue.sKind == VALUE_KIND.GEORECT)
            {
                ret = inValue.valGeoRect;
            }
            else
            {
                ret.X1 = ret.X2 = 0;
                ret.Y1 = ret.Y2 = 0;
            }

            return ret;
        }

        /// <summary>
        /// Implicit conversion from GEOVALUE to WINRECT
        /// </summary>
        /// <param name="inValue">GEOVALUE to convert.</param>
        /// <returns>: The valWinRect value of the GEOVALUE.</returns>
        public static implicit operator WINRECT(GEOVALUE inValue)
        {
            WINRECT ret;

            if (inValue.sKind == VALUE_KIND.WINRECT)
            {
                ret = inValue.valWinRect;
            }
            else
            {
                ret.left = ret.right = 0;
                ret.top = ret.bottom = 0;
            }

            return ret;
        }

        /// <summary>
        /// Implicit conversion from GEOVALUE to a byte array
        /// </summary>
        /// <param name="inValue">GEOVALUE to convert.</param>
        /// <returns>: The byte array of the GEOVALUE.</returns>
        public static implicit operator byte[](GEOVALUE inValue)
        {
            // No kind check and no init check, unlike GetByte; null until Set(byte[]) is called.
            return inValue.valBuf;
        }

		#region Get
		/// GET METHODES ///////


        /// <summary>
        /// returns the GEOVALUE kind.
        /// </summary>
        /// <returns> returns the geo value kind</returns>
        public VALUE_KIND GetKind()
        {
            return this.sKind;
        }

        /// <summary>
        /// checks if the GEOVALUE was initialized or not.
        /// </summary>
        /// <returns> true or false whether the GEOVALUE is initialized or not.</returns>
        public bool IsNull()
        {
            // Both -1 (empty) and 0 (uninitialized) count as null.
            return (this.isValid == 1) ? (false) : (true);
        }

		#endregion Get
	
//////    Set //////////

#region Set

        /// <summary>
        /// Affect the inetger value to the GEOVALUE.
        /// </summary>
        /// <param name="integer">Integer to store into this GEOVALUE.</param>
        public void Set(int integer)
        {
            // Only the 0 state throws; a value set to the wrong kind is ignored without error.
            if (this.isValid == 0)
            {
                throw new Exception("GEOVALUE NOT INITIALIZED !");
            }

            // A kind other than INT leaves the value unchanged and IsNull unchanged.
            if (this.sKind == VALUE_KIND.INT)
            {
                this.isValid = 1;
                this.valInt = integer;
            }

        }

        /// <summary>
        /// Affect the double value to the GEOVALUE.
        /// </summary>
        /// <param name="fvalue">Double to store into this GEOVALUE.</param>
        public void Set(double fvalue)
        {
            if (this.isValid == 0)
            {
                throw new Exception("GEOVALUE NOT INITIALIZED !");
            }

            if (this.sKind == VALUE_KIND.REAL)
            {
                this.isValid = 1;
                this.valDouble = fvalue;
            }
        }

        
        /// <summary>
        /// Affect the string value to the GEOVALUE.
        /// </summary>
        /// <param name="strvalue">String to store into this GEOVALUE.</param>
        public void Set(String strvalue)
        {
            if (this.isValid == 0)
            {
                throw new Exception("GEOVALUE NOT INITIALIZED !");
            }

            // Kinds outside this list ignore the string; a null string is stored as is and still
            // marks the value set.
            switch (this.sKind)
            {

                case VALUE_KIND.UNKNOWN_TEXT:
                case VALUE_KIND.TEXT:
                case VALUE_KIND.PICT:
                case VALUE_KIND.SOUND:
                case VALUE_KIND.MOVIE:
                case VALUE_KIND.MEMO:
                case VALUE_KIND.ARROW:
                case VALUE_KIND.OBJECTSLIST:
                case VALUE_KIND.URL:
                    {
                        this.isValid = 1;
                        this.valString = strvalue;
                        break;
                    }
            }
        }

        /// <summary>
        /// Affect a GEOUNIT Structure to the GEOVALUE.
        /// </summary>
        /// <param name="gcUnit">A GEOUNIT Structure to store into this GEOVALUE.</param>
        public void Set(GEOUNIT gcUnit)
        {
            if (this.isValid == 0)
            {
                throw new Exception("GEOVALUE NOT INITIALIZED !");
            }

            if ((this.sKind == VALUE_KIND.AREA) || (this.sKind == VALUE_KIND.LENGTH))
            {
                this.isValid = 1;
                this.valUnit = gcUnit;
            }
        }

        /// <summary>
        /// Affect a GEORECT Structure to the GEOVALUE.
        /// </summary>
        /// <param name="gcRect">A GEORECT Structure to store into this GEOVALUE.</param>
        public void Set(GEORECT gcRect)
        {
            if (this.isValid == 0)
            {
                throw new Exception("GEOVALUE NOT INITIALIZED !");
            }

            if (this.sKind == VALUE_KIND.GEORECT)
            {
                this.isValid = 1;
                this.valGeoRect = gcRect;
            }
        }

        /// <summary>
        /// Affect a WINRECT Structure to the GEOVALUE.
        /// </summary>
        /// <param name="winRect">A WINRECT Structure to store into this GEOVALUE.</param>
        public void Set(WINRECT winRect)
        {
            if (this.isValid == 0)
            {
                throw new Exception("GEOVALUE NOT INITIALIZED !");
            }

            if (this.sKind == VALUE_KIND.WINRECT)
            {
                this.isValid = 1;
                this.valWinRect = winRect;
            }
        }

        /// <summary>
        /// Affect a byte array to the GEOVALUE.
        /// </summary>
        /// <param name="bytes">A byte array to store into this GEOVALUE.</param>
        public void Set(Byte[] bytes)
        {
            if (this.isValid == 0)
            {
                throw new Exception("GEOVALUE NOT INITIALIZED !");
            }

            // A null array leaves the value unchanged; the kind is not checked, so any kind can
            // carry a buffer.
            if (bytes != null)
            {
                this.valBuf = bytes;
                this.isValid = 1;
            }
        }


        /// <summary>
        /// Retrieve the Byte array from the GEOVALUE.
        /// </summary>
        /// <returns> The Byte array of this GEOVALUE.</returns>
        public Byte[] GetByte()
        {
            // An empty (-1) value passes and returns null or an earlier buffer.
            if (this.isValid == 0)
            {
                throw new Exception("GEOVALUE NOT INITIALIZED !");
            }
            else
                return this.valBuf;
        }

        
        /// <summary>
        /// Store a DateTime value in this GEOVALUE
        /// </summary>
        /// <param name="dateTimeInfos">to store into this GEOVALUE</param>
        public void Set(DateTime dateTimeInfos)
        {
            if (this.isValid == 0)
            {
                throw new Exception("GEOVALUE NOT INITIALIZED !");
            }

            switch (this.sKind)
            {
                case VALUE_KIND.DATE:
                case VALUE_KIND.TIME:
                case VALUE_KIND.DATETIME:
                    {
                        this.isValid = 1;
                        this.valDate = dateTimeInfos;
                        break;
                    }
            }
        }

#endregion
      }

        /// <summary>
        /// Licence information as returned by the application; wVersion is not part of ToString.
        /// </summary>
        [Serializable]
        public struct GEOVERSIONINFO
        {
            public ushort wVersion;
	        public Int32 viVersion;
	        public String viUserName;
	        public String viCompanyName;
	        public String viSerialNumber;
	        public Int32 viVerKind;
	        public Int32 viMaxObjects;
	        public UInt16 viMaxMonth;
	        public UInt16 viMaxYear;
            public Int32 viFlags;
	        public Int32 viInternalNumber;

            /// <summary>
            /// Retrieve licensing information as a string
            /// </summary>
			public override string ToString()
			{
				// Ten fields, one per line, in declaration order without labels.
				return String.Format(
					"{0}" + "\n" + 
					"{1}" + "\n" + 
					"{2}" + "\n" +
					"{3}" + "\n" +
					"{4}" + "\n" +
					"{5}" + "\n" +
					"{6}" + "\n" +
					"{7}" + "\n" +
					"{8}" + "\n" +
					"{9}", 
					viVersion, viUserName, viCompanyName, viSerialNumber, viVerKind, viMaxObjects, viMaxMonth, viMaxYear, viFlags, viInternalNumber);
			}

        }


        /// <summary>
        /// Sequential layout with Pack = 1 gives four 32-bit fields with no padding, 16 bytes in
        /// all.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct WINRECT
        {
			/// <summary>
			/// Left of rectangular area
			/// </summary>
            public Int32 left;

			/// <summary>
			/// Top of rectangular area
			/// </summary>
            public Int32 top;

			/// <summary>
			/// Right of rectangular area
			/// </summary>
            public Int32 right;

			/// <summary>
			/// Bottom of rectangular area
			/// </summary>
            public Int32 bottom;

            public System.Drawing.Rectangle ToRectangle()
            {
                // Handles reversed corners: left 10, right 4 gives X 4 and Width 6.
                return new System.Drawing.Rectangle(Math.Min(left, right),
                                                    Math.Min(top, bottom),
                                                    Math.Abs(right - left),
                                                    Math.Abs(bottom - top));
            }
            public void FromRectangle(System.Drawing.Rectangle rcRect)
            {
                left = rcRect.Left;
                // Right and Bottom are exclusive edges (X + Width), so a round trip through
                // ToRectangle gives the same rectangle.
                right = rcRect.Right;
                top = rcRect.Top;
                bottom = rcRect.Bottom;
            }
        }

        #region Table structure extensions
    /// <summary>
    /// Column description filled for TABLE_STRUCTURE_EXT2; xatType, xatSubType and xatFieldID are
    /// outputs and stay 0 when the type does not exist.
    /// </summary>
    [Serializable]
    //Structure used to store and SQL column properties when  TABLE_STRUCTURE_EXT2 is called
    public struct GEOADDTSTF
    {
        public TSTF_ADD_FLAG xatFlags; //Column add options
	    public String xatTypeName;	 //User type column
        public String xatSubTypeName; //User subtype column 
	    public String xatFieldName;  // Column name
        public int xatKind;      	 //Object kind from GEOVALUE_KIND
        public ushort xatType;      	 // TYPE
        public ushort xatSubType;   	//  SUBTYPE   : return values 0 if type not exists
        public int xatFieldID;       //  NUMFIELD  : return values 0 if type not exists

        public void Init()
        {
            // Starts at ERROR until a call fills in the flags.
            xatFlags = TSTF_ADD_FLAG.ERROR;
            xatTypeName = null;
            xatSubTypeName = null;
            xatFieldName = null;
            xatKind = 0;
            xatType = 0;
            xatSubType = 0;
            xatFieldID = 0;
        }

    }
    #endregion
#endregion
	/** @}*/ // end of Geo Basic Types group
}
