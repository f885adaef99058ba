using System;

namespace GEExporter
{
	/// <summary>
	/// The host's menus that Menu_SetCurrent chooses between, for the items inserted next.
	/// </summary>
	internal enum GEOMENU : int
	{
		// The main menu bar, where the Export and Report items are (POPUP_EXPORT is item 44)
		MENU_INSERTREPORT = 0
	}

	/// <summary>
	/// What the add-on's Initialize and Close give back to the host.
	/// </summary>
	internal enum OPERATION_RESULT : int
	{
		OPERATION_OK = 1
	}

	/// <summary>
	/// How an appearance is drawn, in the bits of App_GetProperties that APP_PROPERTIES leaves
	/// unnamed (0x10, 0x20 and 0x100).
	/// </summary>
	[Flags]
	internal enum GEOAPPEARANCE : int
	{
		// A line drawn in two colours: the primary one inside the secondary one
		GEOELEMENT_LOGIC_2COLORS = 0x0010,
		// The two colours alternate along the line rather than lying side by side
		GEOELEMENT_PATTERN_ALTERNATE = 0x0020,
		// A polygon filled with its secondary colour
		GEOELEMENT_LOGIC_FILLED = 0x0100
	}
}
