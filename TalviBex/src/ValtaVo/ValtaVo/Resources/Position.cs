using System;
using TalviBex;

namespace ValtaVo.ValtaVo.Resources
{
	/// <summary>
	/// Allows to manage a legend or appearance position. Instances of this class can be retrieved through the Legend.PositionExt and Appearance.Positions properties.
	/// </summary>
	public class Position: MapDependent
	{
		private GEOPOSID m_PositionID;

			internal Position
			(
				IXgoApi 				xgoApi,
				GEOMAP					mapID,
				GEOPOSID				PositionID
			)
				:base( xgoApi, mapID)
			{
				m_PositionID = PositionID;
			}
		

		public void Delete()
		{
			Api.Pos_Delete( MapID, ID);
		}

		/// <summary>
		/// Getter returning the position ID.
		/// </summary>
		public GEOPOSID ID
		{
			get
			{
				return m_PositionID;
			}
		}

		/// <summary>
		/// Getter returning the position name.
		/// </summary>
		public string Name
		{
			get
			{
				string strPosName;

				Api.Pos_GetName( MapID, m_PositionID, out strPosName);

				return strPosName;
			}
		}

		/// <summary>
		/// Changes the position name.
		/// <param name="strNewName">String that specifies the position new name.</param>
		/// </summary>
		public bool ChangeName( string strNewName)
		{
			// An empty or null name throws instead of returning false.
			if( strNewName != null && strNewName != "")
			{
				return Api.Pos_SetName( MapID, m_PositionID, strNewName);
			}
			else
			{
				throw new EmptyOrNullNameException( System.Reflection.MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Retrieves GEOPOSITION position attributes.
		/// </summary>
		public TalviBex.GEOPOSITION PositionInfos
		{
			get
			{
				TalviBex.GEOPOSITION geoPosition;
				Api.Pos_GetPosition( MapID, m_PositionID, out geoPosition);
				return geoPosition;
			}
		}

		public TalviBex.POS_FLAGS Visibility
		{
			get
			{
				return PositionInfos.posFlags;
			}

			set
			{
				// Each setter sends all three attributes. The two it does not change are read back
				// from the engine first, so each assignment costs extra reads.
				Api.Pos_Change( MapID, ID, Scale, CentralPoint, value);
			}
		}

		public TalviBex.GEOPOINT CentralPoint
		{
			get
			{
				return PositionInfos.posPoint;
			}

			set
			{
				Api.Pos_Change( MapID, ID, Scale, value, Visibility);

			}
		}

		public double Scale
		{
			get
			{
				return PositionInfos.posScale;
			}

			set
			{
				Api.Pos_Change( MapID, ID, value, CentralPoint, Visibility);

			}
		}
		
	} // End of class
}
