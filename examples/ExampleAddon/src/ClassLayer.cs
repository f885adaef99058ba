using System;
using System.Drawing;
using System.Windows.Forms;
using TalviBex;

namespace ExampleAddon
{
	/// <summary>
	/// A virtual layer that draws the objects of its associated class and subclass, in the colour
	/// of its one property: it finds them at their point on the screen, draws its legend in that
	/// colour, gives the colour as its theme property and as its parameters (a colour name, which
	/// its editor asks for), and keeps one classification that the host sets. The other members
	/// keep defVirtualLayer's defaults.
	/// </summary>
	public class ClassLayer : defVirtualLayer, IVirtualLayer
	{
		private const string ColourProperty = "Colour";
		private const int HitTolerance = 3;
		private string m_strColour = "red";
		private int m_classifiedFieldID;
		private string m_strClassificationKind;
		private uint m_dwNrClasses;
		private string m_strClassificationMethod;

		/// <summary>
		/// The object's first point, on the screen of the map. The built-in X and Y fields are in
		/// map units, the map's points in 10^precision of them.
		/// </summary>
		private Point GetScreenPoint(GEOOBJECT gcObject)
		{
			double x, y;
			double dPrecision = Math.Pow(10, Api.GetPrecision(MapID));
			Api.GetFieldNumericValue(MapID, gcObject, (int)FIELD_BUILTIN.X, out x);
			Api.GetFieldNumericValue(MapID, gcObject, (int)FIELD_BUILTIN.Y, out y);
			GEOPOINT mapPoint = default(GEOPOINT);
			mapPoint.Set((int)Math.Round(x / dPrecision), (int)Math.Round(y / dPrecision));
			Point ptObject = Point.Empty;
			Api.MapToScreen(MapID, ref mapPoint, ref ptObject);
			return ptObject;
		}

		public new bool IsOnObject(GEOOBJECT gcObject, Point ptTest)
		{
			Point ptObject = GetScreenPoint(gcObject);
			return Math.Abs(ptObject.X - ptTest.X) <= HitTolerance && Math.Abs(ptObject.Y - ptTest.Y) <= HitTolerance;
		}

		public new bool IsInRect(GEOOBJECT gcObject, Rectangle rc, bool bStrict)
		{
			return rc.Contains(GetScreenPoint(gcObject));
		}

		public new bool DrawLegend(Graphics graphics, Rectangle rcDraw)
		{
			using (SolidBrush brush = new SolidBrush(Color.FromName(m_strColour)))
			{
				graphics.FillRectangle(brush, rcDraw);
			}
			return true;
		}

		public new bool SetParameters(string strParam)
		{
			if (!Color.FromName(strParam ?? "").IsKnownColor)
			{
				return false;
			}
			m_strColour = strParam;
			return true;
		}

		public new bool GetParameters(out string strParam)
		{
			strParam = m_strColour;
			return true;
		}

		/// <summary>
		/// The editor: a dialog where the user types a colour name (textColour); OK takes only a
		/// known colour, Cancel leaves the colour as it was.
		/// </summary>
		public new bool EditParameters()
		{
			using (Form dialog = new Form())
			{
				TextBox textColour = new TextBox();
				textColour.Name = "textColour";
				textColour.Text = m_strColour;
				Button ok = new Button();
				ok.Name = "OK";
				ok.Text = "OK";
				ok.Top = 30;
				ok.Click += delegate
				{
					if (Color.FromName(textColour.Text).IsKnownColor)
					{
						dialog.DialogResult = DialogResult.OK;
					}
				};
				Button cancel = new Button();
				cancel.Name = "Cancel";
				cancel.Text = "Cancel";
				cancel.Top = 30;
				cancel.Left = 90;
				cancel.DialogResult = DialogResult.Cancel;
				dialog.Text = "Layer colour";
				dialog.Controls.AddRange(new Control[] { textColour, ok, cancel });
				return dialog.ShowDialog() == DialogResult.OK && SetParameters(textColour.Text);
			}
		}

		public new VALUE_KIND GetPropertyKind(GEOTHEME_KIND tkKind, int lClass, GEOTHEME_PROPID PropID)
		{
			return VALUE_KIND.TEXT;
		}

		public new int GetProperty(GEOTHEME_KIND tkKind, int lClass, GEOTHEME_PROPID PropID, ref GEOVALUE lpParam)
		{
			lpParam.Set(m_strColour);
			return 1;
		}

		public new uint XMLGetNrFields()
		{
			return (m_strClassificationKind != null) ? 1u : 0u;
		}

		public new bool XMLGetFieldNumber(uint dwFieldIndex, out int xgoFieldID)
		{
			xgoFieldID = m_classifiedFieldID;
			return dwFieldIndex < XMLGetNrFields();
		}

		public new uint XMLGetFieldNrClassifications(uint dwFieldIndex)
		{
			return XMLGetNrFields();
		}

		public new bool XMLGetFieldClassificationInfos(uint dwFieldIndex, uint dwClassificationIndex, out string szClassificationKind, out uint dwNrClasses, out string szMethod)
		{
			bool known = dwFieldIndex < XMLGetNrFields() && dwClassificationIndex == 0;
			szClassificationKind = known ? m_strClassificationKind : "";
			dwNrClasses = known ? m_dwNrClasses : 0;
			szMethod = known ? m_strClassificationMethod : "";
			return known;
		}

		public new bool XMLAddClassification(int xgoFieldID, string szClassificationKind, uint dwNrClasses, string szMethod)
		{
			m_classifiedFieldID = xgoFieldID;
			m_strClassificationKind = szClassificationKind;
			m_dwNrClasses = dwNrClasses;
			m_strClassificationMethod = szMethod;
			return true;
		}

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
