using System;
using System.Drawing;

namespace TalviBex
{
	/// <summary>
	/// 
	/// This structure holds a cell value.
	/// Use it in conjunction with the Layer_GetValue, Layer_SetValue 
	/// functions, TSA_GetFieldUF.. and TSA_SetFieldUF.. functions.
	/// It may hold several kind of value :int32, text, Rectangle (GEORECT), Length (GEOUNIT)...
	/// In C++ this structure had only fields (in C# the fields are private) and those functions:
	///	Init, GetKind, IsNull, []... For C# some Implicit conversions have been added:
	/// The implicit conversion operators were added
	/// The C++ oper [] where changed in Set and SetNull functions.
	/// The GetList functions were removed because C# provide object enumeration with "foreach" statement.
	/// In GEOVALUE.cs, search for "C++ :" to find where do differences between C++ and C# exist.
	/// </summary>
	[Serializable]
	public struct GEOVALUE
	{
		/// <summary>
		/// IsValid holds one of these three states; zero is what a default-constructed struct gets,
		/// so Set methods can tell a GEOVALUE that never went through Init or the kind constructor.
		/// </summary>
		private static short IS_UNINITIALIZED = 0;
		private static short IS_INITIALIZED   = 1;
		private static short IS_NULL		 = -1;

		private VALUE_KIND sKind;
		private short isValid;

		private int			valInt;
		private GEOUNIT		valUnit;
		private string		valString;
		private double		valDouble;
		private DateTime    valDate;
		private byte[]		valBuf;
		private GEORECT		valGeoRect;
		private WINRECT     valWinRect;

		/// <summary>
		/// Goes through InitInternal because a struct constructor must assign every field before
		/// the instance can be used.
		/// </summary>
		public GEOVALUE(VALUE_KIND kind)
		{
			InitInternal(kind, out this);
		}

		/// <summary>
		/// To initialize structures, we do WM_SetZero (C++), in C# the structures
		/// are initialized automatically, but not in the same manner!
		/// The values initial to zero are VALUE_KIND and isValid...
		/// </summary>
		/// <param name="kind"></param>
		/// 
		private static void InitInternal(VALUE_KIND kind, out GEOVALUE val)
		{
			// Starts from a zeroed struct, then sets the state to IS_NULL so Set calls are
			// accepted but IsNull still reports true.
			val = new GEOVALUE();
			val.sKind = kind;
			val.isValid = IS_NULL;

			val.valInt = 0;
			val.valString = "";
			val.valDouble = 0;
			// The date default is the current time, not DateTime.MinValue, so two fresh values of
			// date kind differ.
			val.valDate = System.DateTime.Now;

			val.valUnit.Unit = 0;
			val.valUnit.Value = 0;

			val.valGeoRect.X1 = val.valGeoRect.X2 = 0;
			val.valGeoRect.Y1 = val.valGeoRect.Y2 = 0;

			val.valWinRect.left = val.valWinRect.right = 0;
			val.valWinRect.top = val.valWinRect.bottom = 0;
		}

		private static bool IsIntegerData(GEOVALUE inValue)
		{
			switch (inValue.sKind)
			{
				case VALUE_KIND.INT:
				case VALUE_KIND.BOOLEAN:
				case VALUE_KIND.LIST:
				case VALUE_KIND.UNKNOWN_INT:
					return true;

				default:
					return false;
			}
		}

		private static bool IsDoubleData(GEOVALUE inValue)
		{
			switch (inValue.sKind)
			{
				case VALUE_KIND.UNKNOWN_REAL:
				case VALUE_KIND.REAL:
				case VALUE_KIND.ALTITUDE:
					{
						return true;
					}
				default:
					{
						return false;
					}
			}
		}

		private static bool IsDateTimeData(GEOVALUE inValue)
		{
			switch (inValue.sKind)
			{
				case VALUE_KIND.DATE:
				case VALUE_KIND.TIME:
				case VALUE_KIND.DATETIME:
					return true;

				default:
					return false;
			}
		}

		private static bool IsStringData(GEOVALUE inValue)
		{
			switch (inValue.sKind)
			{
				case VALUE_KIND.UNKNOWN_TEXT:
				case VALUE_KIND.TEXT:
				case VALUE_KIND.PICT:
				case VALUE_KIND.SOUND:
				case VALUE_KIND.MOVIE:
				case VALUE_KIND.OBJECTSLIST:
				case VALUE_KIND.MEMO:
				case VALUE_KIND.ARROW:
				case VALUE_KIND.URL:
				case VALUE_KIND.WMP:
					return true;

				default:
					return false;
			}
		}
		/// <summary>
		/// Initializes the gcValue using StandLayerFieldKind.
		/// </summary>
		/// <param name="fldKind">Standard layer field</param>
		/// 
		public void Init(STANDARD_FIELD_KIND fldKind)
		{
			try
			{
				// The cast assumes both enums share numeric values; any failure is swallowed and
				// leaves the value unchanged.
				Init((VALUE_KIND)fldKind);
			}
			catch
			{
			}

		}
		/// <summary>
		/// Initializes the gcValue using VALUE_KIND.
		/// </summary>
		/// <param name="kind">The VALUE_KIND.</param>
		/// 
		public void Init(VALUE_KIND kind)
		{
			sKind       = kind;
			// Resets to null rather than uninitialized, so a value reused after Init accepts Set
			// again.
			isValid		= IS_NULL;

			this.valInt = 0;
			this.valString = "";
			this.valDouble = 0;
			this.valDate = System.DateTime.Now;

			this.valUnit.Unit = 0;
			this.valUnit.Value = 0;

			this.valGeoRect.X1 = this.valGeoRect.X2 = 0;
			this.valGeoRect.Y1 = this.valGeoRect.Y2 = 0;

			this.valWinRect.left = this.valWinRect.right = 0;
			this.valWinRect.top  = this.valWinRect.bottom= 0;
		}

		/// <summary>
		///  C++ :	operator int();<br>
		/// </summary>
		/// <param name="inValue"></param>
		/// 
		public static implicit operator int(GEOVALUE inValue)
		{
			// Returns the stored integer whatever the kind; a non-integer kind gives 0 or a
			// leftover value.
			return inValue.valInt;
		}
		/// <summary>
		/// C++ :	operator double();<br>
		/// </summary>
		/// <param name="inValue"></param>
		/// 
		public static implicit operator double(GEOVALUE inValue)
		{
			return inValue.valDouble;
		}
		/// <summary>
		/// C++ :	operator char *();<br>
		/// </summary>
		/// <param name="inValue"></param>
		/// 
		public static implicit operator string(GEOVALUE inValue)
		{
			// Kind groups are tested in order, so each kind maps to exactly one representation;
			// unlisted kinds give an empty string.
			if (IsStringData(inValue))
			{
				return inValue.valString;
			}

			if (IsIntegerData(inValue))
			{
				return inValue.valInt.ToString();

			}

			if (IsDoubleData(inValue))
			{
				return inValue.valDouble.ToString();
			}

			if (IsDateTimeData(inValue))
			{
				return inValue.valDate.ToString();
			}
			
			return "";
		}
		/// <summary>
		/// Returns the date value, or DateTime.MinValue if the value is not a date kind.
		/// </summary>
		/// <param name="inValue"></param>
		/// 
		public static implicit operator DateTime(GEOVALUE inValue)
		{
			switch (inValue.sKind)
			{
				case VALUE_KIND.DATE:
				case VALUE_KIND.TIME:
				case VALUE_KIND.DATETIME:
					return inValue.valDate;

				default:
					return DateTime.MinValue;
			}

		}
		/// <summary>
		/// C++ :	operator GEOUNIT ();<br>
		/// </summary>
		/// <param name="inValue"></param>
		/// 
		public static implicit operator GEOUNIT (GEOVALUE inValue)
		{
			if ((inValue.sKind == VALUE_KIND.LENGTH) ||(inValue.sKind == VALUE_KIND.AREA))
			{
				return inValue.valUnit;
			}

			GEOUNIT unit;
			unit.Unit = 0;
			unit.Value = 0;
			return unit;
		}
		/// <summary>
		/// C++ :	operator GEORECT();<br>
		/// </summary>
		/// <param name="inValue"></param>
		/// 
		public static implicit operator GEORECT (GEOVALUE inValue)
		{
			if (inValue.sKind == VALUE_KIND.GEORECT)
			{
				return inValue.valGeoRect;
			}

			GEORECT rect;
			rect.X1 = rect.X2 = 0;
			rect.Y1 = rect.Y2 = 0;
			return rect;
		}
		/// <summary>
		/// C++ :	operator WINRECT();<br>
		/// </summary>
		/// <param name="inValue"></param>
		/// 
		public static implicit operator WINRECT (GEOVALUE inValue)
		{
			if (inValue.sKind == VALUE_KIND.WINRECT)
			{
				return inValue.valWinRect;
			}

			WINRECT rect;
			rect.left = rect.right = 0;
			rect.top = rect.bottom = 0;
			return rect;
		}
		/// <summary>
		/// C++ :	operator char *();
		/// </summary>
		/// <param name="inValue"></param>
		/// 
		public static implicit operator byte[] (GEOVALUE inValue)
		{
			// Not guarded by kind or state; returns null unless Set(byte[]) stored a buffer.
			return inValue.valBuf;
		}
		/// <summary>
		/// Return the field kind.
		/// </summary>
		/// <returns></returns>
		public VALUE_KIND GetKind()
		{
			return this.sKind;
		}
		/// <summary>
		/// Return true if the value is undefined (null).
		/// </summary>
		/// <returns></returns>
		public bool IsNull()
		{
			// Both IS_NULL and IS_UNINITIALIZED count as null.
			return (this.isValid != IS_INITIALIZED);
		}
		/// <summary>
		/// Assigns an integer.
		/// </summary>
		/// <param name="integer"></param>
		/// 
		public void Set(int integer)
		{
			// Only a never-initialized value throws; a value of the wrong kind is silently left
			// unchanged.
			if (this.isValid == IS_UNINITIALIZED)
			{
				throw (new Exception("GEOVALUE NOT INITIALIZED !"));
			}

			switch (sKind)
			{
				case VALUE_KIND.INT:
				case VALUE_KIND.BOOLEAN:
				case VALUE_KIND.LIST:
					{
						this.isValid = IS_INITIALIZED;
						this.valInt = integer;
						break;
					}
				// REAL stores the integer as a double value.
				case VALUE_KIND.REAL:
					{
						this.isValid = IS_INITIALIZED;
						this.valDouble = integer;
						break;
					}

			}
		}

		/// <summary>
		/// Assigns a double value.
		/// </summary>
		/// <param name="fvalue"></param>
		/// 
		public void Set(double fvalue)
		{
			if (this.isValid == IS_UNINITIALIZED)
			{
				throw (new Exception("GEOVALUE NOT INITIALIZED !"));
			}

			// Only REAL stores; ALTITUDE and UNKNOWN_REAL are read as double data but are left
			// unchanged here.
			if (this.sKind == VALUE_KIND.REAL)
			{
				this.isValid = IS_INITIALIZED;
				this.valDouble = fvalue;
			}
		}
		/// <summary>
		/// Assigns a string value.
		/// </summary>
		/// <param name="strvalue"></param>
		/// 
		
		public void Set(string strvalue)
		{
			if (this.isValid == IS_UNINITIALIZED)
			{
				throw (new Exception("GEOVALUE NOT INITIALIZED !"));
			}
			// WMP is readable as a string kind but is not in this list, so setting it does
			// nothing.
			switch (sKind)
			{
				case VALUE_KIND.UNKNOWN_TEXT:			
				case VALUE_KIND.TEXT:
				case VALUE_KIND.PICT:
				case VALUE_KIND.SOUND:
				case VALUE_KIND.MOVIE:
				case VALUE_KIND.OBJECTSLIST:
				case VALUE_KIND.MEMO:
				case VALUE_KIND.ARROW:
				case VALUE_KIND.URL:
					this.isValid = IS_INITIALIZED;
					this.valString = strvalue;
					break;
			}
		}

		/// <summary>
		/// Assigns a Length or Area data.
		/// </summary>
		/// <param name="gcUnit"></param>
		/// 
		public void Set(GEOUNIT gcUnit)
		{
			if (this.isValid == IS_UNINITIALIZED)
			{
				throw (new Exception("GEOVALUE NOT INITIALIZED !"));
			}

			if ((this.sKind == VALUE_KIND.AREA) || (this.sKind == VALUE_KIND.LENGTH))
			{
				this.isValid   = IS_INITIALIZED;
				this.valUnit = gcUnit; 
			}
		}
		/// <summary>
		/// Assigns a Rectangle value.
		/// </summary>
		/// <param name="gcRect"></param>
		/// 
		public void Set(GEORECT gcRect)
		{
			if (this.isValid == IS_UNINITIALIZED)
			{
				throw (new Exception("GEOVALUE NOT INITIALIZED !"));
			}

			if (this.sKind == VALUE_KIND.GEORECT)
			{
				this.isValid = IS_INITIALIZED;
				this.valGeoRect = gcRect; 
			}
		}
		/// <summary>
		/// Assigns a Window Rectangle value.
		/// </summary>
		/// <param name="winRect"></param>
		/// 
		public void Set(WINRECT winRect)
		{
			if (this.isValid == IS_UNINITIALIZED)
			{
				throw (new Exception("GEOVALUE NOT INITIALIZED !"));
			}

			if (this.sKind == VALUE_KIND.WINRECT)
			{
				this.isValid    = IS_INITIALIZED;
				this.valWinRect = winRect; 
			}
		}


		/// <summary>
		/// Assigns a Bitmap array.
		/// </summary>
		/// <param name="bytes"></param>
		/// 

		public void Set(byte[] bytes )
		{
			if (this.isValid == IS_UNINITIALIZED)
			{
				throw (new Exception("GEOVALUE NOT INITIALIZED !"));
			}

			// Accepts any kind; a null array leaves both buffer and state unchanged.
			if (bytes != null)
			{
				this.valBuf   = bytes;
				this.isValid  = IS_INITIALIZED;
			}
		}
		/// <summary>
		/// Gets the a byte array.
		/// </summary>
		/// <returns></returns>
		/// 
		public byte[] GetByte()
		{
			if (this.isValid == IS_UNINITIALIZED)
			{
				throw (new Exception("GEOVALUE NOT INITIALIZED !"));
			}

			return valBuf;
		}

		/// <summary>
		/// Assigns a datetime value.
		/// </summary>
		/// <param name="dateTimeInfos"></param>
		/// 
		public void Set(DateTime dateTimeInfos)
		{
			if (this.isValid == IS_UNINITIALIZED)
			{
				throw (new Exception("GEOVALUE NOT INITIALIZED !"));
			}

			switch (sKind)
			{
				case VALUE_KIND.DATE:
				case VALUE_KIND.TIME:
				case VALUE_KIND.DATETIME:
					this.isValid = IS_INITIALIZED;
					this.valDate = dateTimeInfos;
					break;
			}

		}
		/// <summary>
		/// Make the value undefined (null).
		/// </summary>
		public void SetNull()
		{
			// Stored fields keep their content; only the state changes, so the implicit
			// conversions still return old data.
			this.isValid = IS_NULL;
		}
	}
}
