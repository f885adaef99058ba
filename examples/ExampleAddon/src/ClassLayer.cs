using TalviBex;

namespace ExampleAddon
{
	/// <summary>
	/// A virtual layer that draws the objects of its associated class and subclass, in the colour
	/// of its one property. The other members keep defVirtualLayer's defaults.
	/// </summary>
	public class ClassLayer : defVirtualLayer, IVirtualLayer
	{
		private const string ColourProperty = "Colour";
		private string m_strColour = "red";

		public new ushort GetNrPasses()
		{
			return 1;
		}

		public new bool GetObjectsToDraw(GEOLIST xgoList, short nPass)
		{
			GEOITERATOR iterator = Api.Iterator_Create(MapID, (ushort)ITERATOR_KIND.TYPESUBTYPE, wAssociatedType | (wAssociatedSubType << 16));
			for (GEOOBJECT gcObject = Api.Iterator_GetFirst(iterator); gcObject.IsValid(); gcObject = Api.Iterator_GetNext(iterator))
			{
				Api.AddObjectToList(MapID, xgoList, gcObject);
			}
			Api.Iterator_Destroy(iterator);
			return true;
		}

		public new uint XMLGetNrStdProperties()
		{
			return 1;
		}

		public new uint XMLGetStdPropertyKind(uint dwPropertyIndex, out string szPropertyKind)
		{
			szPropertyKind = (dwPropertyIndex == 0) ? ColourProperty : "";
			return (uint)szPropertyKind.Length;
		}

		public new uint XMLGetStdPropertyValue(uint dwPropertyIndex, out string szPropertyValue)
		{
			szPropertyValue = (dwPropertyIndex == 0) ? m_strColour : "";
			return (uint)szPropertyValue.Length;
		}

		public new bool XMLSetStdPropertyValue(string szPropertyKind, string szPropertyValue)
		{
			if (szPropertyKind != ColourProperty)
			{
				return false;
			}
			m_strColour = szPropertyValue;
			return true;
		}
	}
}
