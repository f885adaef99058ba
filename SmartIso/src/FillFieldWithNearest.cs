/*
 * Dialog that gathers the settings for filling fields of destination objects from their nearest
 * source objects, with optional travel-time and distance output fields and a search limit. On load
 * it sets up the source class and filter pickers, the destination filter and the unit combos, then
 * restores the last settings stored as a world resource. Changing the source ID field recomputes
 * the field kind that destination ID fields must match. Changing the destination filter recomputes
 * the common destination type and subtype and refills the three destination field lists. Names
 * entered through the add-field dialogs are kept in a table and offered in those lists until OK
 * creates them in the map, captures the choices into a parameter block and writes that block back
 * as the resource.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace SmartIso
{
	public class FillFieldWithNearest : System.Windows.Forms.Form
	{
		// Members
		private TalviBex.GEOMAP	m_geoMap;
		/// <summary>
		/// Every map query here goes through this object's GetXgoApi, and every localized string
		/// comes from its ResManager.
		/// </summary>
		private GCAddon				m_gcAddon;
		/// <summary>
		/// True when the current destination type/subtype has ponctual geometry. It is recomputed
		/// on load, on a destination filter change and in UpdateControls, and it gates the OK
		/// button.
		/// </summary>
		private bool				m_bValidIterator;

		/// <summary>
		/// Value kind of the chosen source ID field. It starts as GEOVK_NONE, so the first real
		/// selection in comboSrcIDField differs from it and triggers FillDstFields. Only
		/// destination fields of this exact kind are offered as ID targets.
		/// </summary>
		private TalviBex.VALUE_KIND	m_vkSrcField;
		/// <summary>
		/// Type and subtype shared by every object under the destination filter, as computed by
		/// FillDstFields, with 0 marking a mix. All destination field lists, the geometry check and
		/// new field definitions use these two values.
		/// </summary>
		private uint					m_ulDstType;
		private uint					m_ulDstSubType;

		/// <summary>
		/// Fields requested through the add-field dialogs but not yet created, keyed by field name
		/// with a NewFieldInfo value. AddNewField merges its entries into the destination combos,
		/// and BuildNewFields creates them in the map when OK is pressed.
		/// </summary>
		private Hashtable				m_htNewFields;

		/// <summary>
		/// Settings captured by FillParameters on OK and exposed through
		/// FillFieldWithNearestParams; SaveToResources copies them into the stored resource.
		/// </summary>
		private FillFieldWithNearestParameters	m_ffnParams;

		private System.Windows.Forms.Button	buttonParameters;
		private System.Windows.Forms.Button	buttonOK;
		private System.Windows.Forms.Button	buttonCancel;
		private System.Windows.Forms.Label label2;
		private VelviVia.GCFilterCombo	gcDstFilter;
		private System.Windows.Forms.Label		label1;
		private System.Windows.Forms.ComboBox	comboDistanceUnit;
		private System.Windows.Forms.ComboBox	comboTimeUnit;
		private System.Windows.Forms.Label		label6;
		private System.Windows.Forms.CheckBox	checkBoxIsochrone;
		private System.Windows.Forms.CheckBox	checkBoxIsodistance;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label		label7;
		private System.Windows.Forms.Label		label4;
		private System.Windows.Forms.Label		label10;
		private System.Windows.Forms.CheckBox	checkBoxDirect;
		private System.Windows.Forms.CheckBox	checkBoxReverse;
		private FieldComboBox	comboDstIDField;
		private System.Windows.Forms.Label		label3;
		/// <summary>
		/// The three add buttons are check boxes with AutoCheck off, so a click only raises Click
		/// and never leaves them checked.
		/// </summary>
		private System.Windows.Forms.CheckBox	buttonAddIDField;
		private FieldComboBox	comboDstTimeName;
		private System.Windows.Forms.CheckBox	buttonAddTimeField;
		private FieldComboBox	comboDstDistanceName;
		private System.Windows.Forms.CheckBox	buttonAddDistanceField;
		private System.Windows.Forms.Panel		panel2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private FieldComboBox	comboSrcIDField;
		private VelviVia.GCClassCombo	gcSrcCombo;
		private VelviVia.GCFilterCombo	gcSrcFilter;
		private System.Windows.Forms.Panel		panel1;
		private System.Windows.Forms.TextBox	textBoxLimit;
		private System.Windows.Forms.Label		label15;
		private System.Windows.Forms.ComboBox	comboBoxLimitUnitTime;
		private System.Windows.Forms.ComboBox	comboBoxLimitUnitDistance;
		private System.Windows.Forms.Label		label17;
		private System.Windows.Forms.Label		label18;
		/// <summary>
		/// Fastest/shortest and direct/reverse are pairs kept mutually exclusive by their
		/// CheckedChanged handlers. Fastest also decides which limit unit combo is shown and read.
		/// </summary>
		private System.Windows.Forms.CheckBox	checkBoxShortest;
		private System.Windows.Forms.CheckBox	checkBoxFastest;
		private System.Windows.Forms.Label		label19;
		private System.Windows.Forms.Label		label20;
		private System.Windows.Forms.Panel panel3;
		private System.ComponentModel.IContainer components;

		public FillFieldWithNearest(GCAddon gcAddon, GraphProperties graphProperties)
		{
			// Controls are only built here; all map-dependent filling waits for
			// FillFieldWithNearest_Load.
			InitializeComponent();

			// Get global map.
			m_geoMap = graphProperties.GeoMap;

			// Store addon.
			m_gcAddon = gcAddon;

			// AddFields
			m_vkSrcField = TalviBex.VALUE_KIND.GEOVK_NONE;
			// Type 0 with subtype 0 means no common destination class yet; FillDstFields relies on
			// that pair to spot its first object.
			m_ulDstType    = 0;
			m_ulDstSubType = 0;

			m_bValidIterator = false;

			m_htNewFields = new Hashtable();
		}

		~FillFieldWithNearest()
		{
			m_htNewFields.Clear();
		}

		/// <summary>
		/// Load order matters. The pickers are initialized before FillSrcFields reads the current
		/// source class. FillSrcFields, through the source field combo's change event, sets the
		/// destination type before FillUnitFields uses it. InitFromResources then overrides these
		/// defaults with stored settings, and only after that is the destination geometry checked
		/// and the controls enabled.
		/// </summary>
		private void FillFieldWithNearest_Load(object sender, System.EventArgs e)
		{

			// Destination filter
			gcDstFilter.Init(m_geoMap, 
				VelviVia.GCFilter.FILTERCTL_FLAGS.TYFF_POINT2_LINE1_AREA0_FROM_WORLD |
				VelviVia.GCFilter.FILTERCTL_FLAGS.TYFF_PICKABLEWOUTINSPECT1_PICKINSPECT2_ALLOBJECTS0_FROM_WORLD |
				VelviVia.GCFilter.FILTERCTL_FLAGS.TYFF_COPYABLE1_NOTCOPYABLE0_FROM_WORLD );
			// The destination filter starts on the whole world and the source filter on visible
			// objects; InitFromResources may replace both.
			gcDstFilter.Select(TalviBex.FILTER_KIND.GEOFILTER_WHOLE, -1 );

			// Source filter
			gcSrcFilter.Init(m_geoMap, 
				VelviVia.GCFilter.FILTERCTL_FLAGS.TYFF_POINT1_LINE2_AREA0_FROM_WORLD | 
				VelviVia.GCFilter.FILTERCTL_FLAGS.TYFF_PICKABLEWOUTINSPECT1_PICKINSPECT2_ALLOBJECTS0_FROM_WORLD | 
				VelviVia.GCFilter.FILTERCTL_FLAGS.TYFF_COPYABLE1_NOTCOPYABLE0_FROM_WORLD );
			gcSrcFilter.Select(TalviBex.FILTER_KIND.GEOFILTER_VISIBLE, 0 );

			// Source combo list
			gcSrcCombo.Init(m_geoMap, 
				VelviVia.GCClassList.TSTF_OPTIONS.TSTFO_ACCEPT_ACTIVE_OBJECTS | 
				VelviVia.GCClassList.TSTF_OPTIONS.TSTFO_ACCEPT_NO_ACTIVE_OBJECT_HAVING_FIELDS | 
				VelviVia.GCClassList.TSTF_OPTIONS.TSTFO_STOP_IF_NO_ACTIVE_OBJECT |
				VelviVia.GCClassList.TSTF_OPTIONS.TSTFO_REFUSE_ALL_NON_ACTIVE_OBJECTS, 
				VelviVia.GCClassList.TSTF_FILTER.TSTFF_POINT1_LINE2_AREA0_FROM_WORLD , false );
			// Preselects the first class entry so that GetCurSel returns a node for FillSrcFields.
			gcSrcCombo.SelectItem(0, 0);

			// Default unit choices by list position: distance output on its second entry, distance
			// limit on its first, time limit on its second. The limit text defaults to 30, which
			// InitFromResources keeps unless a stored limit is above zero.
			comboDistanceUnit.SelectedIndex = 1;
			comboBoxLimitUnitDistance.SelectedIndex = 0;

			comboBoxLimitUnitTime.SelectedIndex = 1;

			textBoxLimit.Text = "30";

			FillSrcFields();
			FillUnitFields();

			InitFromResources();

			// Destination objects must be ponctual. Otherwise a localized warning is shown, and
			// UpdateControls keeps OK disabled.
			m_bValidIterator = m_gcAddon.GetXgoApi().GetSubTypeKind(m_geoMap, m_ulDstType, m_ulDstSubType) == (uint)TalviBex.GEOMETRY_KIND.PONCTUAL;
			if( !m_bValidIterator )
			{
				string message = m_gcAddon.ResManager.GetString("IDS_BAD_ITERATOR");
				m_gcAddon.GetXgoApi().DisplayMessageInBox(m_geoMap, message);
			}

			UpdateControls();
		}

		/// <summary>
		/// Lists the fields of the selected source class whose kind is GEOVK_INT, GEOVK_DOUBLE or
		/// GEOVK_SITIDATE, skipping shape, coordinate, identity, type and timestamp system fields.
		/// Each name is tagged 0, 1 or 2 by probing whether it is defined at world level, at type
		/// level or only at subtype level, in that order. A world field is therefore tagged 0 even
		/// when it is reached through a subtype.
		/// </summary>
		private void FillSrcFields()
		{
			TalviBex.VALUE_KIND	vkField = TalviBex.VALUE_KIND.GEOVK_INT;
			bool					isNumField = false;
			string					strFieldName;

			TalviBex.GEOTSTFNODE gcSrcTSTNode = gcSrcCombo.GetCurSel();

			comboSrcIDField.Items.Clear();

			// GetFirstField/GetNextField enumerate field numbers for the class, and 0 ends the
			// enumeration.
			int lFieldToFind = m_gcAddon.GetXgoApi().GetFirstField(m_geoMap, (uint)gcSrcTSTNode.Type, (uint)gcSrcTSTNode.SubType);
			while (lFieldToFind != 0)
			{
				if (lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_CTS_SHAPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_X &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_Y &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_OBJECTID &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_TYPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_SUBTYPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_CREATEDATE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_OBJECTUID &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_LASTUPDATE )
				{
					vkField = m_gcAddon.GetXgoApi().GetFieldKindExt(m_geoMap, (uint)gcSrcTSTNode.Type, (uint)gcSrcTSTNode.SubType, lFieldToFind);
					isNumField = (vkField == TalviBex.VALUE_KIND.GEOVK_INT) ||
						(vkField == TalviBex.VALUE_KIND.GEOVK_DOUBLE) ||
						(vkField == TalviBex.VALUE_KIND.GEOVK_SITIDATE);

					// A numeric field whose name cannot be read is skipped. So is a name found at
					// none of the three levels.
					if( isNumField &&
						m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, (uint)gcSrcTSTNode.Type, (uint)gcSrcTSTNode.SubType, lFieldToFind, out strFieldName) )
					{
						if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, 0, 0, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// World field
						{
							comboSrcIDField.AddItem(strFieldName, 0);
						}
						else if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, (uint)gcSrcTSTNode.Type, 0, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// Type field
						{
							comboSrcIDField.AddItem(strFieldName, 1);
						}
						else if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, (uint)gcSrcTSTNode.Type, (uint)gcSrcTSTNode.SubType, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// SubType field
						{
							comboSrcIDField.AddItem(strFieldName, 2);
						}
					}
				}

				lFieldToFind = m_gcAddon.GetXgoApi().GetNextField(m_geoMap, (uint)gcSrcTSTNode.Type, (uint)gcSrcTSTNode.SubType, lFieldToFind);
			}

			// Clear leaves the selection at -1, so setting index 0 raises SelectedIndexChanged,
			// which updates m_vkSrcField and may refill the destination lists. With no numeric
			// fields nothing is selected and the source kind stays as it was.
			if( comboSrcIDField.Items.Count > 0 )
				comboSrcIDField.SelectedIndex = 0;
		}

		/// <summary>
		/// Works out the common destination class, then rebuilds the destination ID list. It keeps
		/// fields whose kind equals the source ID kind, groups them by level with pending new
		/// fields placed after the existing fields of their level, and restores the previous
		/// selection by name.
		/// </summary>
		private void FillDstFields()
		{
			TalviBex.FILTER_KIND	lFilter = TalviBex.FILTER_KIND.GEOFILTER_VISIBLE;
			TalviBex.VALUE_KIND	vkField = TalviBex.VALUE_KIND.GEOVK_INT;
			int						lFilterItem = 0;
			int						lLevel = 0;
			int						lPrevLevel;
			bool					bSameSubType = true;
			bool					bSameType = true;
			uint					ulObjectType;
			uint					ulObjectSubType;
			string					strFieldName;

			m_ulDstType    = 0;
			m_ulDstSubType = 0;

			gcDstFilter.GetSelected(ref lFilter, ref lFilterItem);

			// Walks the objects matched by the destination filter. The first object fixes type and
			// subtype. A different subtype clears only the subtype, while a different type clears
			// both and ends the walk. Example: objects (5,2) then (5,3) give type 5, subtype 0;
			// (5,2) then (7,1) give 0 and 0. An invalid iterator leaves both at 0.
			TalviBex.GEOITERATOR	geoIterator = m_gcAddon.GetXgoApi().Iterator_Create(m_geoMap, (ushort)lFilter, lFilterItem);
			if( geoIterator.IsValid() )
			{
				TalviBex.GEOOBJECT	geoObject = m_gcAddon.GetXgoApi().Iterator_GetFirst(geoIterator);
				while( geoObject.IsValid() && bSameType )
				{
					ulObjectType    = m_gcAddon.GetXgoApi().GetObjectType(m_geoMap, geoObject);
					ulObjectSubType = m_gcAddon.GetXgoApi().GetObjectSubType(m_geoMap, geoObject);
					if( m_ulDstType == 0 && m_ulDstSubType == 0 )
					{
						m_ulDstType    = ulObjectType;
						m_ulDstSubType = ulObjectSubType;
					}
					else if( m_ulDstType != ulObjectType )
					{
						bSameSubType = false;
						bSameType = false;
					}
					else if( m_ulDstSubType != ulObjectSubType )
					{
						bSameSubType = false;
					}
					geoObject = m_gcAddon.GetXgoApi().Iterator_GetNext(geoIterator);
				}
				// The iterator is destroyed only on the path where it was created valid.
				m_gcAddon.GetXgoApi().Iterator_Destroy(geoIterator);
			}

			if( !bSameSubType )
				m_ulDstSubType = 0;
			if( !bSameType )
				m_ulDstType = 0;

			// The current selection is read before Clear so that it can be reselected after the
			// rebuild.
			string strIDFieldName = "";
			if( comboDstIDField.Items.Count > 0 )
				strIDFieldName = comboDstIDField.SelectedItem.ToString();

			comboDstIDField.Items.Clear();

			lPrevLevel = 0;

			int lFieldToFind = m_gcAddon.GetXgoApi().GetFirstField(m_geoMap, m_ulDstType, m_ulDstSubType);
			while (lFieldToFind != 0)
			{
				if (lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_CTS_SHAPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_X &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_Y &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_OBJECTID &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_TYPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_SUBTYPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_CREATEDATE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_OBJECTUID &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_LASTUPDATE )
				{
					vkField = m_gcAddon.GetXgoApi().GetFieldKindExt(m_geoMap, m_ulDstType, m_ulDstSubType, lFieldToFind);
					if( vkField == m_vkSrcField &&
						m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, m_ulDstType, m_ulDstSubType, lFieldToFind, out strFieldName) )
					{
						if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, 0, 0, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// World field
						{
							lLevel = 0;
						}
						else if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulDstType, 0, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// Type field
						{
							lLevel = 1;
						}
						else if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulDstType, m_ulDstSubType, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// SubType field
						{
							lLevel = 2;
						}

						// Display potential new fields before trigram
						if( lLevel != lPrevLevel )
						{
							// When the level changes, pending new fields of the level just
							// finished are inserted before the first field of the next level.
							// Example: fields W1, T1, S1 with one pending name per level give W1,
							// newW, T1, newT, S1, and newS is appended after the loop.
							AddNewField(comboDstIDField, lPrevLevel);
							lPrevLevel = lLevel;
						}

						comboDstIDField.AddItem(strFieldName, lLevel);
					}
				}

				lFieldToFind = m_gcAddon.GetXgoApi().GetNextField(m_geoMap, m_ulDstType, m_ulDstSubType, lFieldToFind);
			}

			// The tail appends the pending fields of the last level reached and of every later
			// level. Example: if only world fields exist, lPrevLevel stays 0, and world, type and
			// subtype new fields all follow them.
			if( lPrevLevel == 0 )
			{
				// Display potential new fields at the end of the list
				AddNewField(comboDstIDField, 0);	// WORLD
				AddNewField(comboDstIDField, 1);	// TYPE
				AddNewField(comboDstIDField, 2);	// SUBTYPE
			}
			else if( lPrevLevel == 1 )
			{
				// Display potential new fields at the end of the list
				AddNewField(comboDstIDField, 1);	// TYPE
				AddNewField(comboDstIDField, 2);	// SUBTYPE
			}
			else
			{
				// Display potential new fields at the end of the list
				AddNewField(comboDstIDField, 2);	// SUBTYPE
			}

			// If there was no previous selection, lFieldToFind is still 0 from the ended
			// enumeration, so the first item is chosen. A previous name that is no longer listed
			// also falls back to item 0.
			if( strIDFieldName != "" )
			{
				lFieldToFind = comboDstIDField.FindStringExact(strIDFieldName);
				if( lFieldToFind < 0 )
					lFieldToFind = 0;
			}

			if( comboDstIDField.Items.Count > 0 )
				comboDstIDField.SelectedIndex = lFieldToFind;
		}

		/// <summary>
		/// Appends every pending new field whose scope matches the level. World means type and
		/// subtype are both 0, type means only the type is set, and subtype means both are set. An
		/// entry with a subtype but type 0 matches no level. Hashtable order is unspecified, so new
		/// fields within one level have no fixed order.
		/// </summary>
		private void AddNewField(FieldComboBox comboDstField, int lLevel)
		{
			IDictionaryEnumerator	direnITEM = m_htNewFields.GetEnumerator();
			while( direnITEM.MoveNext() )
			{
				switch( lLevel )
				{
				case 0:	// World
					if( ((NewFieldInfo)direnITEM.Value).NewFieldType == 0 &&
						((NewFieldInfo)direnITEM.Value).NewFieldSubType == 0 )
						comboDstField.AddItem((string)direnITEM.Key, lLevel);

					break;
				case 1:	// Type
					if( ((NewFieldInfo)direnITEM.Value).NewFieldType != 0 &&
						((NewFieldInfo)direnITEM.Value).NewFieldSubType == 0 )
						comboDstField.AddItem((string)direnITEM.Key, lLevel);

					break;
				case 2:	// SubType
					if( ((NewFieldInfo)direnITEM.Value).NewFieldType != 0 &&
						((NewFieldInfo)direnITEM.Value).NewFieldSubType != 0 )
						comboDstField.AddItem((string)direnITEM.Key, lLevel);

					break;
				}
			}
		}

		/// <summary>
		/// Both output-field lists depend on m_ulDstType and m_ulDstSubType, so this must run after
		/// FillDstFields.
		/// </summary>
		private void FillUnitFields()
		{
			FillTimeFields();
			FillDistanceFields();
		}

		/// <summary>
		/// Same listing, grouping and reselection as FillDstFields, but for the time output field.
		/// It accepts int, double, date and GEOVK_SITITIME kinds whatever the source kind is, and
		/// it ends by rebuilding the unit list for the selected field.
		/// </summary>
		private void FillTimeFields()
		{
			TalviBex.VALUE_KIND	vkField = TalviBex.VALUE_KIND.GEOVK_INT;
			bool					isNumField = false;
			int						lLevel = 0;
			int						lPrevLevel;
			string					strFieldName;

			string strTimeFieldName = "";
			if( comboDstTimeName.Items.Count > 0 )
				strTimeFieldName = comboDstTimeName.SelectedItem.ToString();

			comboDstTimeName.Items.Clear();

			lPrevLevel = 0;

			int lFieldToFind = m_gcAddon.GetXgoApi().GetFirstField(m_geoMap, m_ulDstType, m_ulDstSubType);
			while (lFieldToFind != 0)
			{
				if (lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_CTS_SHAPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_X &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_Y &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_OBJECTID &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_TYPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_SUBTYPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_CREATEDATE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_OBJECTUID &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_LASTUPDATE )
				{
					vkField = m_gcAddon.GetXgoApi().GetFieldKindExt(m_geoMap, m_ulDstType, m_ulDstSubType, lFieldToFind);
					isNumField = (vkField == TalviBex.VALUE_KIND.GEOVK_INT) ||
						(vkField == TalviBex.VALUE_KIND.GEOVK_DOUBLE) ||
						(vkField == TalviBex.VALUE_KIND.GEOVK_SITIDATE) ||
						(vkField == TalviBex.VALUE_KIND.GEOVK_SITITIME);
					if( isNumField &&
						m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, m_ulDstType, m_ulDstSubType, lFieldToFind, out strFieldName) )
					{
						if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, 0, 0, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// World field
						{
							lLevel = 0;
						}
						else if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulDstType, 0, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// Type field
						{
							lLevel = 1;
						}
						else if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulDstType, m_ulDstSubType, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// SubType field
						{
							lLevel = 2;
						}

						// Display potential new fields before trigram
						if( lLevel != lPrevLevel )
						{
							AddNewField(comboDstTimeName, lPrevLevel);
							lPrevLevel = lLevel;
						}

						comboDstTimeName.AddItem(strFieldName, lLevel);
					}
				}

				lFieldToFind = m_gcAddon.GetXgoApi().GetNextField(m_geoMap, m_ulDstType, m_ulDstSubType, lFieldToFind);
			}

			if( lPrevLevel == 0 )
			{
				// Display potential new fields at the end of the list
				AddNewField(comboDstTimeName, 0);	// WORLD
				AddNewField(comboDstTimeName, 1);	// TYPE
				AddNewField(comboDstTimeName, 2);	// SUBTYPE
			}
			else if( lPrevLevel == 1 )
			{
				// Display potential new fields at the end of the list
				AddNewField(comboDstTimeName, 1);	// TYPE
				AddNewField(comboDstTimeName, 2);	// SUBTYPE
			}
			else
			{
				// Display potential new fields at the end of the list
				AddNewField(comboDstTimeName, 2);	// SUBTYPE
			}

			if( strTimeFieldName != "" )
			{
				lFieldToFind = comboDstTimeName.FindStringExact(strTimeFieldName);
				if( lFieldToFind < 0 )
					lFieldToFind = 0;
			}

			if( comboDstTimeName.Items.Count > 0 )
				comboDstTimeName.SelectedIndex = lFieldToFind;

			// Setting SelectedIndex above may already have run FillTimeUnit through the change
			// event. This explicit call also covers a list that stayed empty.
			FillTimeUnit();
		}

		/// <summary>
		/// Distance counterpart of FillTimeFields. It accepts int, double and date kinds but not
		/// GEOVK_SITITIME, and it has no unit list to rebuild because comboDistanceUnit keeps its
		/// designer items.
		/// </summary>
		private void FillDistanceFields()
		{
			TalviBex.VALUE_KIND	vkField = TalviBex.VALUE_KIND.GEOVK_INT;
			bool					isNumField = false;
			int						lLevel = 0;
			int						lPrevLevel;
			string					strFieldName;

			string strDistanceFieldName = "";
			if( comboDstDistanceName.Items.Count > 0 )
				strDistanceFieldName = comboDstDistanceName.SelectedItem.ToString();

			comboDstDistanceName.Items.Clear();

			lPrevLevel = 0;

			int lFieldToFind = m_gcAddon.GetXgoApi().GetFirstField(m_geoMap, m_ulDstType, m_ulDstSubType);
			while (lFieldToFind != 0)
			{
				if (lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_CTS_SHAPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_X &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_Y &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_OBJECTID &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_TYPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_SUBTYPE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_CREATEDATE &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_OBJECTUID &&
					lFieldToFind != (int)TalviBex.FIELD_ID.GEOFI_LASTUPDATE )
				{
					vkField = m_gcAddon.GetXgoApi().GetFieldKindExt(m_geoMap, m_ulDstType, m_ulDstSubType, lFieldToFind);
					isNumField = (vkField == TalviBex.VALUE_KIND.GEOVK_INT) ||
						(vkField == TalviBex.VALUE_KIND.GEOVK_DOUBLE) ||
						(vkField == TalviBex.VALUE_KIND.GEOVK_SITIDATE);
					if( isNumField &&
						m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, m_ulDstType, m_ulDstSubType, lFieldToFind, out strFieldName) )
					{
						if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, 0, 0, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// World field
						{
							lLevel = 0;
						}
						else if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulDstType, 0, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// Type field
						{
							lLevel = 1;
						}
						else if( m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulDstType, m_ulDstSubType, strFieldName) != TalviBex.VALUE_KIND.GEOVK_NONE )	// SubType field
						{
							lLevel = 2;
						}

						// Display potential new fields before trigram
						if( lLevel != lPrevLevel )
						{
							AddNewField(comboDstDistanceName, lPrevLevel);
							lPrevLevel = lLevel;
						}

						comboDstDistanceName.AddItem(strFieldName, lLevel);
					}
				}

				lFieldToFind = m_gcAddon.GetXgoApi().GetNextField(m_geoMap, m_ulDstType, m_ulDstSubType, lFieldToFind);
			}

			if( lPrevLevel == 0 )
			{
				// Display potential new fields at the end of the list
				AddNewField(comboDstDistanceName, 0);	// WORLD
				AddNewField(comboDstDistanceName, 1);	// TYPE
				AddNewField(comboDstDistanceName, 2);	// SUBTYPE
			}
			else if( lPrevLevel == 1 )
			{
				// Display potential new fields at the end of the list
				AddNewField(comboDstDistanceName, 1);	// TYPE
				AddNewField(comboDstDistanceName, 2);	// SUBTYPE
			}
			else
			{
				// Display potential new fields at the end of the list
				AddNewField(comboDstDistanceName, 2);	// SUBTYPE
			}

			if( strDistanceFieldName != "" )
			{
				lFieldToFind = comboDstDistanceName.FindStringExact(strDistanceFieldName);
				if( lFieldToFind < 0 )
					lFieldToFind = 0;
			}

			if( comboDstDistanceName.Items.Count > 0 )
				comboDstDistanceName.SelectedIndex = lFieldToFind;
		}

		/// <summary>
		/// Rebuilds the time unit list from the kind of the selected time field, looked up first in
		/// the pending table and otherwise in the destination class. A GEOVK_SITITIME field gets no
		/// units and the combo is disabled. Other kinds get hour, minute and second, a double field
		/// also gets the HHMMSS entry, and the first unit is selected.
		/// </summary>
		private void FillTimeUnit()
		{
			TalviBex.VALUE_KIND				vkField = TalviBex.VALUE_KIND.GEOVK_NONE;
			NewFieldInfo						nfi;

			comboTimeUnit.Items.Clear();

			string strTimeFieldName = comboDstTimeName.GetItemText(comboDstTimeName.SelectedItem);
			if( m_htNewFields.ContainsKey(strTimeFieldName) )
			{
				nfi = (NewFieldInfo)m_htNewFields[strTimeFieldName];
				vkField = nfi.NewFieldKind;
			}
			else
			{
				vkField = m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulDstType, m_ulDstSubType, strTimeFieldName);
			}

			if( vkField == TalviBex.VALUE_KIND.GEOVK_SITITIME )
			{
				comboTimeUnit.Enabled = false;
			}
			else
			{
				comboTimeUnit.Enabled = checkBoxIsochrone.Checked;

				comboTimeUnit.Items.Add(m_gcAddon.ResManager.GetString("IDS_TIMEUNIT_HOUR"));
				comboTimeUnit.Items.Add(m_gcAddon.ResManager.GetString("IDS_TIMEUNIT_MINUTE"));
				comboTimeUnit.Items.Add(m_gcAddon.ResManager.GetString("IDS_TIMEUNIT_SECONDS"));
				if( vkField == TalviBex.VALUE_KIND.GEOVK_DOUBLE )
				{
					comboTimeUnit.Items.Add(m_gcAddon.ResManager.GetString("IDS_TIMEUNIT_HHMMSS"));
				}

				comboTimeUnit.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Recomputes visibility and enabling from the check boxes and the destination class. Only
		/// the limit unit combo for the active optimization is visible, and the output field and
		/// unit controls follow their check box. OK is enabled only if the destination class is
		/// ponctual, a source class with nonzero type is selected, and the destination ID list has
		/// at least one entry.
		/// </summary>
		private void UpdateControls()
		{
			bool	bFastest = checkBoxFastest.Checked;

			comboBoxLimitUnitDistance.Visible = !bFastest;
			comboBoxLimitUnitTime.Visible = bFastest;

			comboDstTimeName.Enabled = checkBoxIsochrone.Checked;
			buttonAddTimeField.Enabled = checkBoxIsochrone.Checked;
			comboTimeUnit.Enabled = checkBoxIsochrone.Checked;

			comboDstDistanceName.Enabled = checkBoxIsodistance.Checked;
			buttonAddDistanceField.Enabled = checkBoxIsodistance.Checked;
			comboDistanceUnit.Enabled = checkBoxIsodistance.Checked;

			bool	bEnabled = m_bValidIterator;

			m_bValidIterator = m_gcAddon.GetXgoApi().GetSubTypeKind(m_geoMap, m_ulDstType, m_ulDstSubType) == (uint)TalviBex.GEOMETRY_KIND.PONCTUAL;
			bEnabled = m_bValidIterator;

			if( bEnabled )
			{
				if( gcSrcCombo.GetCurSel().Type == 0 )
				{
					bEnabled = false;
				}
				else if( comboDstIDField.Items.Count <= 0 )
				{
					bEnabled = false;
				}
			}

			buttonOK.Enabled = bEnabled;
		}

		/// <summary>
		/// Opens the shared parameters dialog modally; its result is not read here.
		/// </summary>
		private void buttonParameters_Click(object sender, System.EventArgs e)
		{
			GlobalParametersDlg parametersDlg = new GlobalParametersDlg(m_geoMap);
			parametersDlg.ShowDialog();
		}

		/// <summary>
		/// All icon check boxes share this paint handler, which passes the drawing to
		/// DrawingTools.PaintCheckBox.
		/// </summary>
		private void checkBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawingTools.PaintCheckBox((System.Windows.Forms.CheckBox)sender, e);
		}

		private void checkBoxIsochrone_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void checkBoxIsodistance_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Keeps exactly one of fastest/shortest checked: checking one unchecks the other, and
		/// unchecking the checked one puts its check back. Example: clicking Shortest sets Fastest
		/// to false, and the resulting Fastest event sees Shortest checked and only refreshes the
		/// controls.
		/// </summary>
		private void checkBoxFastest_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxFastest.Checked)
			{
				checkBoxShortest.Checked = false;
			}
			else
			{
				if (!checkBoxShortest.Checked)
				{
					checkBoxFastest.Checked = true;
				}
			}

			UpdateControls();
		}

		private void checkBoxShortest_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxShortest.Checked)
			{
				checkBoxFastest.Checked = false;
			}
			else
			{
				if (!checkBoxFastest.Checked)
				{
					checkBoxShortest.Checked = true;
				}
			}

			UpdateControls();
		}

		/// <summary>
		/// Applies the same one-of-two rule to the direct and reverse direction boxes.
		/// </summary>
		private void checkBoxDirect_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxDirect.Checked)
			{
				checkBoxReverse.Checked = false;
			}
			else
			{
				if (!checkBoxReverse.Checked)
				{
					checkBoxDirect.Checked = true;
				}
			}

			UpdateControls();
		}

		private void checkBoxReverse_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxReverse.Checked)
			{
				checkBoxDirect.Checked = false;
			}
			else
			{
				if (!checkBoxDirect.Checked)
				{
					checkBoxReverse.Checked = true;
				}
			}

			UpdateControls();
		}

		/// <summary>
		/// A new source class changes the candidate ID fields. FillSrcFields may in turn refill the
		/// destination lists through the field combo's event.
		/// </summary>
		private void gcSrcCombo_SelectionChanged(object sender)
		{
			FillSrcFields();
			UpdateControls();
		}

		/// <summary>
		/// Destination ID candidates depend only on the source field's kind, so the destination
		/// lists are rebuilt only when that kind changes. Switching between two int fields keeps
		/// the current destination selection.
		/// </summary>
		private void comboSrcIDField_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			TalviBex.GEOTSTFNODE gcSrcTSTNode = gcSrcCombo.GetCurSel();

			string	strIDFieldName = comboSrcIDField.GetItemText(comboSrcIDField.SelectedItem);

			TalviBex.VALUE_KIND	vkField = m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, (uint)gcSrcTSTNode.Type, (uint)gcSrcTSTNode.SubType, strIDFieldName);
			if( vkField != m_vkSrcField )
			{
				m_vkSrcField = vkField;
				FillDstFields();
			}
		}

		/// <summary>
		/// A new destination filter can change the common class. The ID list and both output lists
		/// are rebuilt first, then the geometry is rechecked and the warning is shown again if
		/// needed.
		/// </summary>
		private void gcDstFilter_SelectionChanged(object sender)
		{
			FillDstFields();
			FillUnitFields();

			m_bValidIterator = m_gcAddon.GetXgoApi().GetSubTypeKind(m_geoMap, m_ulDstType, m_ulDstSubType) == (uint)TalviBex.GEOMETRY_KIND.PONCTUAL;
			if( !m_bValidIterator )
			{
				string message = m_gcAddon.ResManager.GetString("IDS_BAD_ITERATOR");
				m_gcAddon.GetXgoApi().DisplayMessageInBox(m_geoMap, message);
			}

			UpdateControls();
		}

		/// <summary>
		/// Each time field change refreshes the unit list, because the allowed units depend on the
		/// field kind.
		/// </summary>
		private void comboDstTimeName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FillTimeUnit();
		}

		/// <summary>
		/// Asks for a new ID field on the current destination class, with its kind forced to the
		/// source kind. The name only goes into m_htNewFields, and a name already pending keeps its
		/// first definition. The lists are rebuilt so the name appears at its level, and then it is
		/// selected.
		/// </summary>
		private void buttonAddIDField_Click(object sender, System.EventArgs e)
		{
			AddField addFieldDlg = new AddField(m_geoMap, m_gcAddon);
			addFieldDlg.Type = m_ulDstType;
			addFieldDlg.SubType = m_ulDstSubType;
			addFieldDlg.ForcedKind = m_vkSrcField;
			if( addFieldDlg.ShowDialog() == DialogResult.OK )
			{
				NewFieldInfo		nfi = new NewFieldInfo();
				nfi.NewFieldKind = addFieldDlg.ForcedKind;
				nfi.NewFieldType = addFieldDlg.Type;
				nfi.NewFieldSubType = addFieldDlg.SubType;
				if( !m_htNewFields.ContainsKey(addFieldDlg.FieldName) )
				{
					m_htNewFields.Add(addFieldDlg.FieldName, nfi);
				}

				FillDstFields();
				FillUnitFields();

				comboDstIDField.SelectedIndex = comboDstIDField.FindStringExact(addFieldDlg.FieldName);
			}
		}

		/// <summary>
		/// Same as the ID variant but without forcing a kind. The kind, type and subtype chosen in
		/// the dialog are read back into the pending entry, and that kind later drives
		/// FillTimeUnit.
		/// </summary>
		private void buttonAddTimeField_Click(object sender, System.EventArgs e)
		{
			AddField addFieldDlg = new AddField(m_geoMap, m_gcAddon);
			addFieldDlg.Type = m_ulDstType;
			addFieldDlg.SubType = m_ulDstSubType;

			if( addFieldDlg.ShowDialog() == DialogResult.OK )
			{
				NewFieldInfo		nfi = new NewFieldInfo();
				nfi.NewFieldKind = addFieldDlg.ForcedKind;
				nfi.NewFieldType = addFieldDlg.Type;
				nfi.NewFieldSubType = addFieldDlg.SubType;
				if( !m_htNewFields.ContainsKey(addFieldDlg.FieldName) )
				{
					m_htNewFields.Add(addFieldDlg.FieldName, nfi);
				}

				FillDstFields();
				FillUnitFields();

				comboDstTimeName.SelectedIndex = comboDstTimeName.FindStringExact(addFieldDlg.FieldName);
			}
		}

		/// <summary>
		/// Distance counterpart of buttonAddTimeField_Click; it selects the new name in the
		/// distance list.
		/// </summary>
		private void buttonAddDistanceField_Click(object sender, System.EventArgs e)
		{
			AddField addFieldDlg = new AddField(m_geoMap, m_gcAddon);
			addFieldDlg.Type = m_ulDstType;
			addFieldDlg.SubType = m_ulDstSubType;
			if( addFieldDlg.ShowDialog() == DialogResult.OK )
			{
				NewFieldInfo		nfi = new NewFieldInfo();
				nfi.NewFieldKind = addFieldDlg.ForcedKind;
				nfi.NewFieldType = addFieldDlg.Type;
				nfi.NewFieldSubType = addFieldDlg.SubType;
				if( !m_htNewFields.ContainsKey(addFieldDlg.FieldName) )
				{
					m_htNewFields.Add(addFieldDlg.FieldName, nfi);
				}

				FillDstFields();
				FillUnitFields();

				comboDstDistanceName.SelectedIndex = comboDstDistanceName.FindStringExact(addFieldDlg.FieldName);
			}
		}

		/// <summary>
		/// Runs before the OK DialogResult closes the form. Pending fields are created first so
		/// that FillParameters can resolve every selected name to a field number. SaveToResources
		/// needs the m_ffnParams that FillParameters fills.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			BuildNewFields();
			FillParameters();
			SaveToResources();
		}

		/// <summary>
		/// Copies each pending entry into a GEOADDTSTF array, one slot per table entry, with type
		/// and subtype narrowed to ushort. It then adds them all in one AddTypeSubTypeFields call
		/// between OpenWork and CloseWork and shows a localized progress message. Nothing happens
		/// when no field is pending.
		/// </summary>
		private	void BuildNewFields()
		{
			string				strCurrAction = "";
			int					lFldCount = 0;

			if( m_htNewFields.Count > 0 )
			{
				TalviBex.GEOADDTSTF[]		gaTFLIST = new TalviBex.GEOADDTSTF[m_htNewFields.Count];

				IDictionaryEnumerator direnITEM = m_htNewFields.GetEnumerator();
				while( direnITEM.MoveNext() )
				{
					gaTFLIST[lFldCount].Init();
					gaTFLIST[lFldCount].xatType		= (ushort)((NewFieldInfo)direnITEM.Value).NewFieldType;
					gaTFLIST[lFldCount].xatSubType	= (ushort)((NewFieldInfo)direnITEM.Value).NewFieldSubType;
					gaTFLIST[lFldCount].xatFieldName= (string)direnITEM.Key;
					gaTFLIST[lFldCount].xatKind		= (int)((NewFieldInfo)direnITEM.Value).NewFieldKind;
					++lFldCount;
				}

				m_gcAddon.GetXgoApi().OpenWork(m_geoMap, 0, "", false);

				strCurrAction = m_gcAddon.ResManager.GetString("IDS_NEWFLD_ADD");
				m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, strCurrAction);
				m_gcAddon.GetXgoApi().AddTypeSubTypeFields(m_geoMap, ref gaTFLIST);

				m_gcAddon.GetXgoApi().CloseWork(m_geoMap);
			}
		}

		/// <summary>
		/// Captures the dialog state into a fresh parameter block. Field selections are stored as
		/// field numbers, looked up by name in the source class or the destination class. Time and
		/// distance field numbers and unit indexes are written only when that output is enabled;
		/// otherwise they keep the block's default values.
		/// </summary>
		private void FillParameters()
		{
			string					strName;

			m_ffnParams = new FillFieldWithNearestParameters();

			// Source parameters
			m_ffnParams.m_gcSrcTSTNode = gcSrcCombo.GetCurSel();
			gcSrcFilter.GetSelected(ref m_ffnParams.m_gcSrcFilterKind, ref m_ffnParams.m_lSrcFilterID);
			strName = comboSrcIDField.GetItemText(comboSrcIDField.SelectedItem);
			m_ffnParams.m_lSrcFldID = m_gcAddon.GetXgoApi().GetFieldNumber(m_geoMap, (uint)m_ffnParams.m_gcSrcTSTNode.Type, (uint)m_ffnParams.m_gcSrcTSTNode.SubType, strName);

			// Destination parameters
			gcDstFilter.GetSelected(ref m_ffnParams.m_gcDstFilterKind, ref m_ffnParams.m_lDstFilterID);
			strName = comboDstIDField.GetItemText(comboDstIDField.SelectedItem);
			m_ffnParams.m_lDstFldID = m_gcAddon.GetXgoApi().GetFieldNumber(m_geoMap, m_ulDstType, m_ulDstSubType, strName);

			m_ffnParams.m_bFillTime = checkBoxIsochrone.Checked;
			if( m_ffnParams.m_bFillTime )
			{
				strName = comboDstTimeName.GetItemText(comboDstTimeName.SelectedItem);
				m_ffnParams.m_lTimeFldID = m_gcAddon.GetXgoApi().GetFieldNumber(m_geoMap, m_ulDstType, m_ulDstSubType, strName);
				m_ffnParams.m_lTimeUnitIndex = comboTimeUnit.SelectedIndex;
			}
			m_ffnParams.m_bFillDistance = checkBoxIsodistance.Checked;
			if( m_ffnParams.m_bFillDistance )
			{
				strName = comboDstDistanceName.GetItemText(comboDstDistanceName.SelectedItem);
				m_ffnParams.m_lDistanceFldID = m_gcAddon.GetXgoApi().GetFieldNumber(m_geoMap, m_ulDstType, m_ulDstSubType, strName);
				m_ffnParams.m_lDistanceUnitIndex = comboDistanceUnit.SelectedIndex;
			}

			// Optimization type
			m_ffnParams.m_bFastest= checkBoxFastest.Checked;
			m_ffnParams.m_bDirect= checkBoxDirect.Checked;

			// Limit.
			m_ffnParams.m_ulLimit = 0;
			// TryParse leaves 0 when the text is not an unsigned integer, so "30 min" or "-5" give
			// a limit of 0. The limit unit index comes from the limit combo that matches the
			// optimization.
			UInt32.TryParse(textBoxLimit.Text, out m_ffnParams.m_ulLimit);
			if( m_ffnParams.m_bFastest )
				m_ffnParams.m_lLimitUnitIndex = comboBoxLimitUnitTime.SelectedIndex;
			else
				m_ffnParams.m_lLimitUnitIndex = comboBoxLimitUnitDistance.SelectedIndex;
		}

		/// <summary>
		/// Restores the last saved settings from the world resource, if one exists, by reading the
		/// locked memory block as a FillFieldWithNearestParameters. Each picker is set before its
		/// dependent list is rebuilt. Each field is reselected by turning its stored number back
		/// into a name, and the destination and output lists fall back to their first entry when
		/// that name is missing.
		/// </summary>
		private unsafe void InitFromResources()
		{
			string		strName;

			// Look for graph resource
			IntPtr	hRes = (IntPtr)m_gcAddon.GetXgoApi().GetWrdResource(m_geoMap, "WAY", (ushort)AddOn.STORAGE_RESOURCE.WAY_FILLFIELDWITHNEAREST);
			// A zero handle means no saved settings, so the defaults from the Load handler stay.
			if( hRes.ToInt32() != 0 )
			{
				FillFieldWithNearestParameters	*ffnParams;
				IntPtr	ffnPtr = (IntPtr)SystemWrapper.GlobalLock(hRes);
				if( ffnPtr != IntPtr.Zero )
				{
					ffnParams = (FillFieldWithNearestParameters*)ffnPtr;

					// Source.
					gcSrcCombo.SelectItem(ffnParams->m_gcSrcTSTNode);
					gcSrcFilter.Select(ffnParams->m_gcSrcFilterKind, ffnParams->m_lSrcFilterID);
					FillSrcFields();
					// Selecting the stored source field fires its change event, which refills the
					// destination lists if the kind differs, before the stored destination filter
					// is applied below.
					if( m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, (uint)ffnParams->m_gcSrcTSTNode.Type, (uint)ffnParams->m_gcSrcTSTNode.SubType, ffnParams->m_lSrcFldID, out strName) )
					{
						comboSrcIDField.SelectedIndex = comboSrcIDField.FindStringExact(strName);
					}

					// Destination.
					gcDstFilter.Select(ffnParams->m_gcDstFilterKind, ffnParams->m_lDstFilterID);
					FillDstFields();
					FillUnitFields();
					if( m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, m_ulDstType, m_ulDstSubType, ffnParams->m_lDstFldID, out strName) )
					{
						comboDstIDField.SelectedIndex = comboDstIDField.FindStringExact(strName);
					}
					if( comboDstIDField.SelectedIndex < 0 && comboDstIDField.Items.Count > 0 )
						comboDstIDField.SelectedIndex = 0;

					// Setting the check box raises its CheckedChanged handler, which refreshes the
					// enabled state of the related controls.
					checkBoxIsochrone.Checked = ffnParams->m_bFillTime;
					if( checkBoxIsochrone.Checked )
					{
						if( m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, m_ulDstType, m_ulDstSubType, ffnParams->m_lTimeFldID, out strName) )
						{
							comboDstTimeName.SelectedIndex = comboDstTimeName.FindStringExact(strName);
						}
						if( comboDstTimeName.SelectedIndex < 0 )
							comboDstTimeName.SelectedIndex = 0;

						comboTimeUnit.SelectedIndex = ffnParams->m_lTimeUnitIndex;
					}
					checkBoxIsodistance.Checked = ffnParams->m_bFillDistance;
					if( checkBoxIsodistance.Checked )
					{
						if( m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, m_ulDstType, m_ulDstSubType, ffnParams->m_lDistanceFldID, out strName) )
						{
							comboDstDistanceName.SelectedIndex = comboDstDistanceName.FindStringExact(strName);
						}
						if( comboDstDistanceName.SelectedIndex < 0 )
							comboDstDistanceName.SelectedIndex = 0;

						comboDistanceUnit.SelectedIndex = ffnParams->m_lDistanceUnitIndex;
					}

					// Only the stored choice is checked; the pair handlers then uncheck the other
					// box.
					if( ffnParams->m_bDirect )
						checkBoxDirect.Checked = true;
					else
						checkBoxReverse.Checked = true;

					// Optimization type.
					if( ffnParams->m_bFastest )
						checkBoxFastest.Checked = true;
					else
						checkBoxShortest.Checked = true;

					// Limit.
					if( ffnParams->m_ulLimit > 0 )
						textBoxLimit.Text = ffnParams->m_ulLimit.ToString();
					// The stored unit index goes to the limit combo of the stored optimization,
					// the same combo FillParameters read it from.
					if( ffnParams->m_bFastest )
						comboBoxLimitUnitTime.SelectedIndex = ffnParams->m_lLimitUnitIndex;
					else
						comboBoxLimitUnitDistance.SelectedIndex = ffnParams->m_lLimitUnitIndex;
				}
				// The block is unlocked and freed after reading, whether or not the lock
				// succeeded.
				SystemWrapper.GlobalUnlock(hRes);
				SystemWrapper.GlobalFree(hRes);
			}
		}

		/// <summary>
		/// Writes m_ffnParams into a new global memory block sized to the parameter struct and
		/// registers it as the world resource that InitFromResources reads. Fields are copied one
		/// by one, so any struct member not assigned here stays zero from the zero-initialized
		/// allocation.
		/// </summary>
		private unsafe void SaveToResources()
		{
			// Save result in memory (GHND: moveable, zero-initialized).
			IntPtr	hRes = SystemWrapper.GlobalAlloc(0x42u, (UIntPtr)(ulong)sizeof(FillFieldWithNearestParameters));
			if( hRes.ToInt32() != 0 )
			{
				FillFieldWithNearestParameters	*ffnParams;
				IntPtr	ffnPtr = (IntPtr)SystemWrapper.GlobalLock(hRes);
				if( ffnPtr != IntPtr.Zero )
				{
					ffnParams = (FillFieldWithNearestParameters*)ffnPtr;

					ffnParams->m_gcSrcFilterKind		= m_ffnParams.m_gcSrcFilterKind;
					ffnParams->m_lSrcFilterID			= m_ffnParams.m_lSrcFilterID;
					ffnParams->m_gcSrcTSTNode			= m_ffnParams.m_gcSrcTSTNode;
					ffnParams->m_lSrcFldID				= m_ffnParams.m_lSrcFldID;
					ffnParams->m_gcDstFilterKind		= m_ffnParams.m_gcDstFilterKind;
					ffnParams->m_lDstFilterID			= m_ffnParams.m_lDstFilterID;
					ffnParams->m_lDstFldID				= m_ffnParams.m_lDstFldID;

					ffnParams->m_bFillTime				= m_ffnParams.m_bFillTime;
					ffnParams->m_lTimeFldID				= m_ffnParams.m_lTimeFldID;
					ffnParams->m_lTimeUnitIndex			= m_ffnParams.m_lTimeUnitIndex;

					ffnParams->m_bFillDistance			= m_ffnParams.m_bFillDistance;
					ffnParams->m_lDistanceFldID			= m_ffnParams.m_lDistanceFldID;
					ffnParams->m_lDistanceUnitIndex		= m_ffnParams.m_lDistanceUnitIndex;

					ffnParams->m_bFastest				= m_ffnParams.m_bFastest;

					ffnParams->m_ulLimit				= m_ffnParams.m_ulLimit;
					ffnParams->m_lLimitUnitIndex		= m_ffnParams.m_lLimitUnitIndex;

					ffnParams->m_bDirect				= m_ffnParams.m_bDirect;

					// The handle is unlocked before it is passed as an int to CreateWrdResource.
					SystemWrapper.GlobalUnlock(hRes);

					m_gcAddon.GetXgoApi().CreateWrdResource(m_geoMap, "WAY", (ushort)AddOn.STORAGE_RESOURCE.WAY_FILLFIELDWITHNEAREST, (int)hRes);
				}
			}
		}

		/// <summary>
		/// Parameters captured on OK. The type is used through pointers, so it is a struct: callers
		/// get a copy, and before OK it holds default values.
		/// </summary>
		public FillFieldWithNearestParameters	FillFieldWithNearestParams
		{
			get{ return m_ffnParams; }
		}

		/// <summary>
		/// Dispose clean up code.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal; the base form disposes
			// its own controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required by the Designer.  Do not modify it
		/// using the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillFieldWithNearest));
			this.buttonOK = new System.Windows.Forms.Button(  );
			this.buttonCancel = new System.Windows.Forms.Button(  );
			this.label2 = new System.Windows.Forms.Label(  );
			this.gcDstFilter = new VelviVia.GCFilterCombo(  );
			this.label1 = new System.Windows.Forms.Label(  );
			this.comboDistanceUnit = new System.Windows.Forms.ComboBox(  );
			this.comboTimeUnit = new System.Windows.Forms.ComboBox(  );
			this.label6 = new System.Windows.Forms.Label(  );
			this.label11 = new System.Windows.Forms.Label(  );
			this.label8 = new System.Windows.Forms.Label(  );
			this.label5 = new System.Windows.Forms.Label(  );
			this.label7 = new System.Windows.Forms.Label(  );
			this.label4 = new System.Windows.Forms.Label(  );
			this.label10 = new System.Windows.Forms.Label(  );
			this.label3 = new System.Windows.Forms.Label(  );
			this.buttonParameters = new System.Windows.Forms.Button(  );
			this.checkBoxIsochrone = new System.Windows.Forms.CheckBox(  );
			this.checkBoxIsodistance = new System.Windows.Forms.CheckBox(  );
			this.checkBoxDirect = new System.Windows.Forms.CheckBox(  );
			this.checkBoxReverse = new System.Windows.Forms.CheckBox(  );
			this.buttonAddIDField = new System.Windows.Forms.CheckBox(  );
			this.buttonAddTimeField = new System.Windows.Forms.CheckBox(  );
			this.buttonAddDistanceField = new System.Windows.Forms.CheckBox(  );
			this.panel2 = new System.Windows.Forms.Panel(  );
			this.label9 = new System.Windows.Forms.Label(  );
			this.label12 = new System.Windows.Forms.Label(  );
			this.label13 = new System.Windows.Forms.Label(  );
			this.label14 = new System.Windows.Forms.Label(  );
			this.label16 = new System.Windows.Forms.Label(  );
			this.gcSrcCombo = new VelviVia.GCClassCombo(  );
			this.gcSrcFilter = new VelviVia.GCFilterCombo(  );
			this.panel1 = new System.Windows.Forms.Panel(  );
			this.textBoxLimit = new System.Windows.Forms.TextBox(  );
			this.label15 = new System.Windows.Forms.Label(  );
			this.comboBoxLimitUnitTime = new System.Windows.Forms.ComboBox(  );
			this.comboBoxLimitUnitDistance = new System.Windows.Forms.ComboBox(  );
			this.label17 = new System.Windows.Forms.Label(  );
			this.label18 = new System.Windows.Forms.Label(  );
			this.checkBoxShortest = new System.Windows.Forms.CheckBox(  );
			this.checkBoxFastest = new System.Windows.Forms.CheckBox(  );
			this.label19 = new System.Windows.Forms.Label(  );
			this.label20 = new System.Windows.Forms.Label(  );
			this.panel3 = new System.Windows.Forms.Panel(  );
			this.comboDstIDField = new FieldComboBox(  );
			this.comboDstTimeName = new FieldComboBox(  );
			this.comboDstDistanceName = new FieldComboBox(  );
			this.comboSrcIDField = new FieldComboBox(  );
			this.SuspendLayout(  );

			///    
			/// buttonOK
			/// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			///    
			/// buttonCancel
			/// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.UseVisualStyleBackColor = true;
			///    
			/// label2
			/// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
			this.label2.Name = "label2";
			///    
			/// gcDstFilter
			/// 
			resources.ApplyResources(this.gcDstFilter, "gcDstFilter");
			this.gcDstFilter.Name = "gcDstFilter";
			this.gcDstFilter.SelectionChanged += new VelviVia.SelectionChangedEventHandler(this.gcDstFilter_SelectionChanged);
			///    
			/// label1
			/// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
			this.label1.Name = "label1";
			///    
			/// comboDistanceUnit
			/// 
			this.comboDistanceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboDistanceUnit, "comboDistanceUnit");
			this.comboDistanceUnit.FormattingEnabled = true;
			this.comboDistanceUnit.Items.AddRange(new object[] {
				resources.GetString("comboDistanceUnit.Items"),
				resources.GetString("comboDistanceUnit.Items1"),
				resources.GetString("comboDistanceUnit.Items2"),
				resources.GetString("comboDistanceUnit.Items3"),
				resources.GetString("comboDistanceUnit.Items4")});
			this.comboDistanceUnit.Name = "comboDistanceUnit";
			///    
			/// comboTimeUnit
			/// 
			this.comboTimeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboTimeUnit, "comboTimeUnit");
			this.comboTimeUnit.FormattingEnabled = true;
			this.comboTimeUnit.Name = "comboTimeUnit";
			///    
			/// label6
			/// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
			this.label6.Name = "label6";
			///    
			/// label11
			/// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			///    
			/// label8
			/// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			///    
			/// label5
			/// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			///    
			/// label7
			/// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			///    
			/// label4
			/// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			///    
			/// label10
			/// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			///    
			/// label3
			/// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			///    
			/// buttonParameters
			/// 
			resources.ApplyResources(this.buttonParameters, "buttonParameters");
			this.buttonParameters.Name = "buttonParameters";
			this.buttonParameters.UseVisualStyleBackColor = true;
			this.buttonParameters.Click += new System.EventHandler(this.buttonParameters_Click);
			///    
			/// checkBoxIsochrone
			/// 
			this.checkBoxIsochrone.BackgroundImage = global::SmartIso.Properties.Resources.Isochrone;
			resources.ApplyResources(this.checkBoxIsochrone, "checkBoxIsochrone");
			this.checkBoxIsochrone.Name = "checkBoxIsochrone";
			this.checkBoxIsochrone.UseVisualStyleBackColor = true;
			this.checkBoxIsochrone.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxIsochrone.CheckedChanged += new System.EventHandler(this.checkBoxIsochrone_CheckedChanged);
			///    
			/// checkBoxIsodistance
			/// 
			this.checkBoxIsodistance.BackgroundImage = global::SmartIso.Properties.Resources.Isodistance;
			resources.ApplyResources(this.checkBoxIsodistance, "checkBoxIsodistance");
			this.checkBoxIsodistance.Name = "checkBoxIsodistance";
			this.checkBoxIsodistance.UseVisualStyleBackColor = true;
			this.checkBoxIsodistance.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxIsodistance.CheckedChanged += new System.EventHandler(this.checkBoxIsodistance_CheckedChanged);
			///    
			/// checkBoxDirect
			/// 
			this.checkBoxDirect.BackgroundImage = global::SmartIso.Properties.Resources.From;
			this.checkBoxDirect.Checked = true;
			this.checkBoxDirect.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBoxDirect, "checkBoxDirect");
			this.checkBoxDirect.Name = "checkBoxDirect";
			this.checkBoxDirect.UseVisualStyleBackColor = true;
			this.checkBoxDirect.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxDirect.CheckedChanged += new System.EventHandler(this.checkBoxDirect_CheckedChanged);
			///    
			/// checkBoxReverse
			/// 
			this.checkBoxReverse.BackgroundImage = global::SmartIso.Properties.Resources.To;
			resources.ApplyResources(this.checkBoxReverse, "checkBoxReverse");
			this.checkBoxReverse.Name = "checkBoxReverse";
			this.checkBoxReverse.UseVisualStyleBackColor = true;
			this.checkBoxReverse.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxReverse.CheckedChanged += new System.EventHandler(this.checkBoxReverse_CheckedChanged);
			///    
			/// buttonAddIDField
			/// 
			resources.ApplyResources(this.buttonAddIDField, "buttonAddIDField");
			this.buttonAddIDField.AutoCheck = false;
			this.buttonAddIDField.BackgroundImage = global::SmartIso.Properties.Resources.AddField;
			this.buttonAddIDField.Name = "buttonAddIDField";
			this.buttonAddIDField.UseVisualStyleBackColor = true;
			this.buttonAddIDField.Click += new System.EventHandler(this.buttonAddIDField_Click);
			///    
			/// buttonAddTimeField
			/// 
			resources.ApplyResources(this.buttonAddTimeField, "buttonAddTimeField");
			this.buttonAddTimeField.AutoCheck = false;
			this.buttonAddTimeField.BackgroundImage = global::SmartIso.Properties.Resources.AddField;
			this.buttonAddTimeField.Name = "buttonAddTimeField";
			this.buttonAddTimeField.UseVisualStyleBackColor = true;
			this.buttonAddTimeField.Click += new System.EventHandler(this.buttonAddTimeField_Click);
			///    
			/// buttonAddDistanceField
			/// 
			resources.ApplyResources(this.buttonAddDistanceField, "buttonAddDistanceField");
			this.buttonAddDistanceField.AutoCheck = false;
			this.buttonAddDistanceField.BackgroundImage = global::SmartIso.Properties.Resources.AddField;
			this.buttonAddDistanceField.Name = "buttonAddDistanceField";
			this.buttonAddDistanceField.UseVisualStyleBackColor = true;
			this.buttonAddDistanceField.Click += new System.EventHandler(this.buttonAddDistanceField_Click);
			///    
			/// panel2
			/// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			///    
			/// label9
			/// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			///    
			/// label12
			/// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			///    
			/// label13
			/// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
			this.label13.Name = "label13";
			///    
			/// label14
			/// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			///    
			/// label16
			/// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			///    
			/// gcSrcCombo
			/// 
			resources.ApplyResources(this.gcSrcCombo, "gcSrcCombo");
			this.gcSrcCombo.Name = "gcSrcCombo";
			this.gcSrcCombo.SelectionChanged += new VelviVia.SelectionChangedEventHandler(this.gcSrcCombo_SelectionChanged);
			///    
			/// gcSrcFilter
			/// 
			resources.ApplyResources(this.gcSrcFilter, "gcSrcFilter");
			this.gcSrcFilter.Name = "gcSrcFilter";
			///    
			/// panel1
			/// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			///    
			/// textBoxLimit
			/// 
			resources.ApplyResources(this.textBoxLimit, "textBoxLimit");
			this.textBoxLimit.Name = "textBoxLimit";
			///    
			/// label15
			/// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			///    
			/// comboBoxLimitUnitTime
			/// 
			this.comboBoxLimitUnitTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLimitUnitTime.FormattingEnabled = true;
			this.comboBoxLimitUnitTime.Items.AddRange(new object[] {
				resources.GetString("comboBoxLimitUnitTime.Items"),
				resources.GetString("comboBoxLimitUnitTime.Items1")});
			resources.ApplyResources(this.comboBoxLimitUnitTime, "comboBoxLimitUnitTime");
			this.comboBoxLimitUnitTime.Name = "comboBoxLimitUnitTime";
			///    
			/// comboBoxLimitUnitDistance
			/// 
			this.comboBoxLimitUnitDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLimitUnitDistance.FormattingEnabled = true;
			this.comboBoxLimitUnitDistance.Items.AddRange(new object[] {
				resources.GetString("comboBoxLimitUnitDistance.Items"),
				resources.GetString("comboBoxLimitUnitDistance.Items1"),
				resources.GetString("comboBoxLimitUnitDistance.Items2"),
				resources.GetString("comboBoxLimitUnitDistance.Items3"),
				resources.GetString("comboBoxLimitUnitDistance.Items4")});
			resources.ApplyResources(this.comboBoxLimitUnitDistance, "comboBoxLimitUnitDistance");
			this.comboBoxLimitUnitDistance.Name = "comboBoxLimitUnitDistance";
			///    
			/// label17
			/// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			///    
			/// label18
			/// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			///    
			/// checkBoxShortest
			/// 
			this.checkBoxShortest.BackgroundImage = global::SmartIso.Properties.Resources.Isodistance;
			resources.ApplyResources(this.checkBoxShortest, "checkBoxShortest");
			this.checkBoxShortest.Name = "checkBoxShortest";
			this.checkBoxShortest.UseVisualStyleBackColor = true;
			this.checkBoxShortest.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxShortest.CheckedChanged += new System.EventHandler(this.checkBoxShortest_CheckedChanged);
			///    
			/// checkBoxFastest
			/// 
			this.checkBoxFastest.BackgroundImage = global::SmartIso.Properties.Resources.Isochrone;
			this.checkBoxFastest.Checked = true;
			this.checkBoxFastest.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBoxFastest, "checkBoxFastest");
			this.checkBoxFastest.Name = "checkBoxFastest";
			this.checkBoxFastest.UseVisualStyleBackColor = true;
			this.checkBoxFastest.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxFastest.CheckedChanged += new System.EventHandler(this.checkBoxFastest_CheckedChanged);
			///    
			/// label19
			/// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			///    
			/// label20
			/// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			///    
			/// panel3
			/// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			///    
			/// comboDstIDField
			/// 
			this.comboDstIDField.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboDstIDField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDstIDField.FormattingEnabled = true;
			resources.ApplyResources(this.comboDstIDField, "comboDstIDField");
			this.comboDstIDField.Name = "comboDstIDField";
			///    
			/// comboDstTimeName
			/// 
			this.comboDstTimeName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboDstTimeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboDstTimeName, "comboDstTimeName");
			this.comboDstTimeName.FormattingEnabled = true;
			this.comboDstTimeName.Name = "comboDstTimeName";
			this.comboDstTimeName.SelectedIndexChanged += new System.EventHandler(this.comboDstTimeName_SelectedIndexChanged);
			///    
			/// comboDstDistanceName
			/// 
			this.comboDstDistanceName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboDstDistanceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboDstDistanceName, "comboDstDistanceName");
			this.comboDstDistanceName.FormattingEnabled = true;
			this.comboDstDistanceName.Name = "comboDstDistanceName";
			///    
			/// comboSrcIDField
			/// 
			this.comboSrcIDField.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboSrcIDField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSrcIDField.FormattingEnabled = true;
			resources.ApplyResources(this.comboSrcIDField, "comboSrcIDField");
			this.comboSrcIDField.Name = "comboSrcIDField";
			this.comboSrcIDField.SelectedIndexChanged += new System.EventHandler(this.comboSrcIDField_SelectedIndexChanged);
			///    
			/// FillFieldWithNearest
			/// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.checkBoxShortest);
			this.Controls.Add(this.checkBoxFastest);
			this.Controls.Add(this.comboBoxLimitUnitDistance);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.comboBoxLimitUnitTime);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.comboSrcIDField);
			this.Controls.Add(this.gcSrcCombo);
			this.Controls.Add(this.gcSrcFilter);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonParameters);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.gcDstFilter);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboDistanceUnit);
			this.Controls.Add(this.comboTimeUnit);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.buttonAddDistanceField);
			this.Controls.Add(this.buttonAddTimeField);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.buttonAddIDField);
			this.Controls.Add(this.checkBoxIsochrone);
			this.Controls.Add(this.checkBoxIsodistance);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.checkBoxDirect);
			this.Controls.Add(this.textBoxLimit);
			this.Controls.Add(this.comboDstDistanceName);
			this.Controls.Add(this.comboDstTimeName);
			this.Controls.Add(this.checkBoxReverse);
			this.Controls.Add(this.comboDstIDField);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FillFieldWithNearest";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FillFieldWithNearest_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
