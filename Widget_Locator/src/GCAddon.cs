using System;
using TalviBex;
using TalteVel;

namespace Widget_Locator
{
	/// <summary>
	/// The add-on that the host loads: it registers the locator widget, whose instances the bridge
	/// creates one per map.
	/// </summary>
	public class GCAddon : defAddon
	{
		public override int Initialize()
		{
			return RegisterWidget(Widget_Locator.WidgetName, Widget_Locator.WidgetDescription,
				Widget_Locator.WidgetPath) ? 1 : 0;
		}

		public override int Close()
		{
			return 1;
		}
	}
}
