using TalviBex;


namespace ValtaVo.ValtaVo.Data
{
	/// <summary>
	/// Encapsulates access to GCObject field values like an array. Instances of this class can't exist outside a FieldValuesEnum. You can't alter the attributes using this class. If you want to update an object attribute, you should use the GCObject.Update function.
	/// </summary>
	public class FieldValues: MapDependent, IMapObjectReading
	{
		/// <summary>
		/// This initial handle is always overwritten by the constructor.
		/// </summary>
		private GEOOBJECT			m_ObjectHandle = new GEOOBJECT();

		internal FieldValues
		(
			IXgoApi					xgoApi,
			GEOMAP					mapID,
			GEOOBJECT				ObjectHandle
		)
			:base( xgoApi, mapID)
		{
			m_ObjectHandle = ObjectHandle;
		}

		public bool IsNullValue( int iFieldID)
		{
			bool bIsNullValue = false;
			
			// A field size of 0 is treated as a null value.
			bIsNullValue = ( Api.GetFieldSize( MapID, m_ObjectHandle, iFieldID) == 0);

			return bIsNullValue;
		}

		public bool GetTextValue( int iFieldID, out string strTextValue)
		{

			// Returns the raw, unformatted text; use GetFormattedTextValue for display text.
			return Api.GetFieldTextValueExt( MapID, m_ObjectHandle, iFieldID
													, out strTextValue
													, FIELD_TEXT_FORMAT.UNFORMATTED);

		}

		public bool GetFormattedTextValue( int iFieldID, out string strTextValue)
		{

			return Api.GetFieldTextValueExt( MapID, m_ObjectHandle, iFieldID
													, out strTextValue
													, FIELD_TEXT_FORMAT.FORMATTED);
		}

		public bool GetNumericValue( int iFieldID, out double dValue)
		{
			return Api.GetFieldNumericValue(MapID, m_ObjectHandle, iFieldID, out dValue);
		}

		//Allow user to fill the value himself 
		public bool GetValue
		(
			int				iFieldID, 
			ref GEOVALUE	geoValue
		)
		{
			// The caller prepares geoValue, and the engine fills it in through ref.
			return Api.GetFieldValue( MapID, m_ObjectHandle, iFieldID, ref geoValue);		
		}

		public Appearance GetAppearance()
		{		
			Appearance appearance = null;

			// Returns null when the object has no valid appearance handle.
			GEOAPP appearHandle = Api.App_GetFromObject( MapID, m_ObjectHandle);

			if( appearHandle.IsValid())
			{
				appearance = new Appearance( Api, appearHandle);
			}
			
			return appearance;
		}
	
		//Returns the geometry of the current object
		public Geometry GetGeometry()
		{
			Geometry geometry = null;

			// Returns null when the object has no valid geometry handle.
			GEOGEOMETRY geomHandle = Api.Geom_GetFromObject( MapID, m_ObjectHandle);
			
			if( geomHandle.IsValid())
			{
				 geometry = new Geometry( Api, geomHandle, MapID);
			}
			return geometry;
		}
	}
}
