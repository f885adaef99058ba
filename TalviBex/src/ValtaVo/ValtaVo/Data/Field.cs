/*
 * Identifies one field of a map by class, subclass and field ID, and reads or changes its name,
 * kind and position through the IXgoApi. Only these identifiers and the map are stored. Each
 * property queries the API again on every access, so its results follow changes made elsewhere.
 */
using System;
using TalviBex;

namespace ValtaVo.ValtaVo.Data
{
	public class Field : MapDependent
	{
		public enum BuiltInFieldID
		{
			ObjectID = -11,
			X = -1,  Y = -2,   // east and north coordinates
			XP = -3, YP = -4,  // projected coordinates
			Class = -5, Subclass = -6,
			Selection = -7,     // 0..65535 stands for "unselected" and any higher number stands for "selected"
			Surface = -8,
			Position = -10,
			Length = -9,		// length of the geometry
			Angle = -100,       // in data management, angle = -angle_of_view
			Name = 2
		}

		// iFlags for GeomGetFieldPosition (after 16 bits of explicit index)
		private enum SDKFieldPosition : ushort
		{
			Global =		1,
			Common =		2,
			Standard =		4,
			Vlayer =		8,
		};

		public enum FieldKind
		{
			Unknown = 0 ,
			Text = 1,
			Integer = 2,
			Real = 3,
			Boolean = 4,
			Date = 5,
			Time = 6,
			Picture = 7,
			Movie = 9,
			List = 10 ,
			Memo = 11,
			Length = 12,
			Area = 13,
			Binary = 14,
			EditableList = 15,
			Arrow = 17,
			DateTime = 18,
			Altitude = 20,
			ObjectsList = 21,
			URL = 22,
			CodeField = 34,
			WindowsMediaPlayer = 24
		}

		/// <summary>
		/// These public values differ from the SDK flag bits: Standard is 3 here but bit 4 in the
		/// native result, so GetFieldPosition translates between them.
		/// </summary>
		public enum FieldPosition
		{
			Global = 1,
			Common = 2,
			Standard = 3
		}

		private uint m_uiClassID;
		private uint m_uiSubclassID;
		private int m_iFldIdentifier;

		public Field(IXgoApi xgoApi, GEOMAP mapID, uint ClassID, uint SubClassID, int iID)
			: base(xgoApi, mapID)
		{
			m_uiClassID = ClassID;
			m_uiSubclassID = SubClassID;
			m_iFldIdentifier = iID;
		}

		public int ID
		{get{return m_iFldIdentifier;}}

		public uint ClassID
		{get{return m_uiClassID;}}

		public uint SubClassID
		{get{return m_uiSubclassID;}}

		public string Name
		{
			get
			{
				string strName;
				Api.GetFieldName(this.MapID,m_uiClassID,m_uiSubclassID,m_iFldIdentifier,out strName);
				return strName;
			}
			set	{Api.ChangeFieldName(this.MapID,(ushort)m_uiClassID,(ushort)m_uiSubclassID,m_iFldIdentifier,value);}
		}


		public int Kind
		{get{return Api.GetFieldKindAny(this.MapID,m_uiClassID,m_uiSubclassID,m_iFldIdentifier);}}

		/// <summary>
		/// A kind number with no enum member still casts through and yields an unnamed FieldKind
		/// value, so callers should be ready for values outside the listed names.
		/// </summary>
		public FieldKind KnownKind
		{get{return (FieldKind)this.Kind;}}

		public FieldPosition Position
		{get{return GetFieldPosition(Api, MapID, m_uiClassID, m_uiSubclassID, m_iFldIdentifier);}}

		
		//internal
		internal static FieldPosition GetFieldPosition(IXgoApi api, GEOMAP mapID, uint uiClass, uint uiSubclass, int iFieldID)
		{
			// Global is the result when neither the Common bit nor the Standard bit is set. Common
			// is tested first, so flags 6 (Common and Standard) give Common, flags 4 give
			// Standard, and flags 8 (Vlayer alone) or 1 give Global.
			FieldPosition fPosition = FieldPosition.Global;
			ushort iFlags = api.GetFieldPosition(mapID, uiClass, uiSubclass, iFieldID);
			if ( (iFlags & (ushort) SDKFieldPosition.Common) != 0)
				fPosition = FieldPosition.Common;
			else if ( (iFlags & (ushort) SDKFieldPosition.Standard) != 0)
				fPosition = FieldPosition.Standard;
			return fPosition;
		}
	}
}
