/*
 * A dialog where the user builds an ordered list of map type/subtype pairs and gets it back as XML
 * text. The constructor first loads an embedded XSD into the DataSet. It then binds the DataSet's
 * first table to a read-only DataGrid and merges in any previous XML config. Add takes the current
 * pick from the class list and stores it as a row whose hidden third column holds a hex key, which
 * is used to reject duplicates. Up and Down reorder rows through MoveRowTo. OK serializes the
 * DataSet into the string that GetConfigText returns, while Cancel leaves that string as it came
 * in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Text;


namespace Widget_Locator
{
	/// <summary>
	/// Configuration dialog for select type/subtype
	/// </summary>
	public class WidgetSettingsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Add is refused once the grid's VisibleRowCount reaches this value.
		/// </summary>
		private const int MAXDATAGRIDROWS = 5;

		private System.Windows.Forms.Button Add;
		private VelviVia.GCClassList gcClassList1;
		private TalviBex.IXgoApi m_xgoApi;
		private TalviBex.GEOMAP m_map;
		/// <summary>
		/// Holds the XML passed to the constructor until OK replaces it with the serialized
		/// DataSet.
		/// </summary>
		private string m_strConfigTest;
		private System.Data.DataSet m_dataSet;	// will be related directly to the grid, and serialized from-to the config text
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button Remove;
		private System.Windows.Forms.Button Up;
		private System.Windows.Forms.Button Down;
		private System.Windows.Forms.Label labelAvailable;
		private System.Windows.Forms.Label labelUse;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Label labelExplanation;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Add type/subtype to dataGrid
		/// </summary>
		/// <param name="tstNode">type/subtype node to add</param>
		/// <returns>true if added</returns>
		private bool AddTypeSubtype(ref TalviBex.GEOTSTFNODE tstNode)
		{
			bool bAdded = false;
			string strNode = TSTNodeToString(ref tstNode);
			if(strNode.Length	> 0 )
			{
				// at start, build table
				if(m_dataSet.Tables.Count == 0)
				{
					m_dataSet.Tables.Add();
					m_dataSet.AcceptChanges();
				}

				// if this item already exists, don't add again
				if( m_dataSet.Tables[0].Rows.Count != 0 && m_dataSet.Tables[0].Rows.Find(strNode) != null)
				{
					;
				}
				else
				{
					DataRow newRow = m_dataSet.Tables[0].NewRow();
					string strName;
					m_xgoApi.GetTypeName(m_map, tstNode.Type, out strName);
					newRow[0] = strName;
					m_xgoApi.GetSubTypeName(m_map, tstNode.Type, tstNode.SubType, out strName);
					newRow[1] = strName;
					// Column 2 gets the same key that was searched for above, so a later Find on
					// this pair will succeed and block a repeat.
					newRow[2] = TSTNodeToString(ref tstNode);
					m_dataSet.Tables[0].Rows.Add(newRow);
					bAdded = true;
				}
			}
			return bAdded;
		}
		/// <summary>
		/// Configures table for grid
		/// </summary>
		/// <returns></returns>
		private bool InitializeTypeSubtypeGrid()
		{
			bool bOK = false;
			// This needs the schema to have produced a table with at least three columns.
			// Otherwise no styles or key are set and bOK stays false, but the saved config below
			// is still read.
			if(m_dataSet.Tables.Count >= 1 && m_dataSet.Tables[0].Columns.Count >= 3)
			{
				dataGrid1.TableStyles.Clear();
				// default table style doesn't show columns, so we need to set up our own
				DataGridTableStyle tableStyle = new DataGridTableStyle();
				tableStyle.MappingName = m_dataSet.Tables[0].TableName;

				DataGridColumnStyle cs = new DataGridTextBoxColumn();
				cs.MappingName = m_dataSet.Tables[0].Columns[0].ColumnName;
				cs.HeaderText = WidgetAddonResources.HeaderType;
				// Both visible columns share the width left after the row header. For example, a
				// 300-wide grid with a 40-wide header gives (300-40)/2-2 = 128 each.
				cs.Width = (dataGrid1.Width - dataGrid1.RowHeaderWidth)/2 - 2;
				tableStyle.GridColumnStyles.Add(cs);

				cs = new DataGridTextBoxColumn();
				cs.MappingName = m_dataSet.Tables[0].Columns[1].ColumnName;
				cs.HeaderText = WidgetAddonResources.HeaderSubType;
				cs.Width = (dataGrid1.Width- dataGrid1.RowHeaderWidth)/2 - 2;
				tableStyle.GridColumnStyles.Add(cs);

				cs = new DataGridTextBoxColumn();
				cs.MappingName = m_dataSet.Tables[0].Columns[2].ColumnName;
				cs.HeaderText = "key";
				// A zero width keeps the key column bound but hides it from view.
				cs.Width = 0;
				tableStyle.GridColumnStyles.Add(cs);

				dataGrid1.TableStyles.Add(tableStyle);


				// set the primary key...find works off this, and we need to find to keep from doing duplicates
				DataColumn[] keyColumn = new DataColumn[1];
				keyColumn[0] = m_dataSet.Tables[0].Columns[2];
				// With this key, Rows.Add throws on a repeated key, which is why AddTypeSubtype
				// checks with Find first.
				m_dataSet.Tables[0].PrimaryKey = keyColumn;
				
				// set data source
				dataGrid1.DataSource = m_dataSet.Tables[0].DefaultView;
				bOK = true;
			}

			// if user previously had some stuff, load it now
			if(m_strConfigTest.Length > 0)
			{
				StringReader reader = new StringReader(m_strConfigTest);
				try
				{
					// Merges the saved rows into the schema's table. Only SecurityException is
					// caught here; any other exception leaves this method.
					m_dataSet.ReadXml(reader);
				}
				catch(System.Security.SecurityException ex)
				{
					MessageBox.Show(ex.Message);
					bOK = false;
				}
			}

			return bOK;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public WidgetSettingsForm(TalviBex.IXgoApi xgoApi, TalviBex.GEOMAP xgoMapID, ref string strConfigText)
		{
			m_strConfigTest = strConfigText;
			m_xgoApi = xgoApi;
			m_map = xgoMapID;
			// The DataSet name becomes the root element of the XML that WriteXml produces on OK.
			m_dataSet = new DataSet("locator");

			// o.k. load the schema from the assembly
			Assembly asm = Assembly.GetExecutingAssembly();
			// The resource is looked up by its namespace-qualified name first. If neither name is
			// found, the DataSet stays without tables.
			Stream xsdStream = asm.GetManifestResourceStream(asm.GetName().Name + ".XMLSchemaMapStorage.xsd");
			if(xsdStream == null)
			{
				// try simple name, for smart device
				xsdStream = asm.GetManifestResourceStream("XMLSchemaMapStorage.xsd");
			}
			if(xsdStream != null)
			{
				StreamReader reader = new StreamReader(xsdStream);
				m_dataSet.ReadXmlSchema(reader);
				m_dataSet.AcceptChanges();
			}


			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must run after InitializeComponent, because it reads dataGrid1's size and sets
			// its DataSource. Its result is ignored.
			InitializeTypeSubtypeGrid();
		}

		/// <summary>
		/// Retrieves config text
		/// </summary>
		/// <returns></returns>
		public string GetConfigText()
		{
			return m_strConfigTest;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WidgetSettingsForm));
			this.Add = new System.Windows.Forms.Button();
			this.labelAvailable = new System.Windows.Forms.Label();
			this.labelUse = new System.Windows.Forms.Label();
			this.Remove = new System.Windows.Forms.Button();
			this.Up = new System.Windows.Forms.Button();
			this.Down = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.OK = new System.Windows.Forms.Button();
			this.gcClassList1 = new VelviVia.GCClassList();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.labelExplanation = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// Add
			// 
			this.Add.AccessibleDescription = resources.GetString("Add.AccessibleDescription");
			this.Add.AccessibleName = resources.GetString("Add.AccessibleName");
			this.Add.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Add.Anchor")));
			this.Add.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Add.BackgroundImage")));
			this.Add.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Add.Dock")));
			this.Add.Enabled = ((bool)(resources.GetObject("Add.Enabled")));
			this.Add.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Add.FlatStyle")));
			this.Add.Font = ((System.Drawing.Font)(resources.GetObject("Add.Font")));
			this.Add.Image = ((System.Drawing.Image)(resources.GetObject("Add.Image")));
			this.Add.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Add.ImageAlign")));
			this.Add.ImageIndex = ((int)(resources.GetObject("Add.ImageIndex")));
			this.Add.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Add.ImeMode")));
			this.Add.Location = ((System.Drawing.Point)(resources.GetObject("Add.Location")));
			this.Add.Name = "Add";
			this.Add.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Add.RightToLeft")));
			this.Add.Size = ((System.Drawing.Size)(resources.GetObject("Add.Size")));
			this.Add.TabIndex = ((int)(resources.GetObject("Add.TabIndex")));
			this.Add.Text = resources.GetString("Add.Text");
			this.Add.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Add.TextAlign")));
			this.Add.Visible = ((bool)(resources.GetObject("Add.Visible")));
			this.Add.Click += new System.EventHandler(this.Button_Add_Click);
			// 
			// labelAvailable
			// 
			this.labelAvailable.AccessibleDescription = resources.GetString("labelAvailable.AccessibleDescription");
			this.labelAvailable.AccessibleName = resources.GetString("labelAvailable.AccessibleName");
			this.labelAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelAvailable.Anchor")));
			this.labelAvailable.AutoSize = ((bool)(resources.GetObject("labelAvailable.AutoSize")));
			this.labelAvailable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelAvailable.Dock")));
			this.labelAvailable.Enabled = ((bool)(resources.GetObject("labelAvailable.Enabled")));
			this.labelAvailable.Font = ((System.Drawing.Font)(resources.GetObject("labelAvailable.Font")));
			this.labelAvailable.Image = ((System.Drawing.Image)(resources.GetObject("labelAvailable.Image")));
			this.labelAvailable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAvailable.ImageAlign")));
			this.labelAvailable.ImageIndex = ((int)(resources.GetObject("labelAvailable.ImageIndex")));
			this.labelAvailable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelAvailable.ImeMode")));
			this.labelAvailable.Location = ((System.Drawing.Point)(resources.GetObject("labelAvailable.Location")));
			this.labelAvailable.Name = "labelAvailable";
			this.labelAvailable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelAvailable.RightToLeft")));
			this.labelAvailable.Size = ((System.Drawing.Size)(resources.GetObject("labelAvailable.Size")));
			this.labelAvailable.TabIndex = ((int)(resources.GetObject("labelAvailable.TabIndex")));
			this.labelAvailable.Text = resources.GetString("labelAvailable.Text");
			this.labelAvailable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAvailable.TextAlign")));
			this.labelAvailable.Visible = ((bool)(resources.GetObject("labelAvailable.Visible")));
			// 
			// labelUse
			// 
			this.labelUse.AccessibleDescription = resources.GetString("labelUse.AccessibleDescription");
			this.labelUse.AccessibleName = resources.GetString("labelUse.AccessibleName");
			this.labelUse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUse.Anchor")));
			this.labelUse.AutoSize = ((bool)(resources.GetObject("labelUse.AutoSize")));
			this.labelUse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUse.Dock")));
			this.labelUse.Enabled = ((bool)(resources.GetObject("labelUse.Enabled")));
			this.labelUse.Font = ((System.Drawing.Font)(resources.GetObject("labelUse.Font")));
			this.labelUse.Image = ((System.Drawing.Image)(resources.GetObject("labelUse.Image")));
			this.labelUse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUse.ImageAlign")));
			this.labelUse.ImageIndex = ((int)(resources.GetObject("labelUse.ImageIndex")));
			this.labelUse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUse.ImeMode")));
			this.labelUse.Location = ((System.Drawing.Point)(resources.GetObject("labelUse.Location")));
			this.labelUse.Name = "labelUse";
			this.labelUse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUse.RightToLeft")));
			this.labelUse.Size = ((System.Drawing.Size)(resources.GetObject("labelUse.Size")));
			this.labelUse.TabIndex = ((int)(resources.GetObject("labelUse.TabIndex")));
			this.labelUse.Text = resources.GetString("labelUse.Text");
			this.labelUse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUse.TextAlign")));
			this.labelUse.Visible = ((bool)(resources.GetObject("labelUse.Visible")));
			// 
			// Remove
			// 
			this.Remove.AccessibleDescription = resources.GetString("Remove.AccessibleDescription");
			this.Remove.AccessibleName = resources.GetString("Remove.AccessibleName");
			this.Remove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Remove.Anchor")));
			this.Remove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Remove.BackgroundImage")));
			this.Remove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Remove.Dock")));
			this.Remove.Enabled = ((bool)(resources.GetObject("Remove.Enabled")));
			this.Remove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Remove.FlatStyle")));
			this.Remove.Font = ((System.Drawing.Font)(resources.GetObject("Remove.Font")));
			this.Remove.Image = ((System.Drawing.Image)(resources.GetObject("Remove.Image")));
			this.Remove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Remove.ImageAlign")));
			this.Remove.ImageIndex = ((int)(resources.GetObject("Remove.ImageIndex")));
			this.Remove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Remove.ImeMode")));
			this.Remove.Location = ((System.Drawing.Point)(resources.GetObject("Remove.Location")));
			this.Remove.Name = "Remove";
			this.Remove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Remove.RightToLeft")));
			this.Remove.Size = ((System.Drawing.Size)(resources.GetObject("Remove.Size")));
			this.Remove.TabIndex = ((int)(resources.GetObject("Remove.TabIndex")));
			this.Remove.Text = resources.GetString("Remove.Text");
			this.Remove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Remove.TextAlign")));
			this.Remove.Visible = ((bool)(resources.GetObject("Remove.Visible")));
			this.Remove.Click += new System.EventHandler(this.Button_Remove_Click);
			// 
			// Up
			// 
			this.Up.AccessibleDescription = resources.GetString("Up.AccessibleDescription");
			this.Up.AccessibleName = resources.GetString("Up.AccessibleName");
			this.Up.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Up.Anchor")));
			this.Up.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Up.BackgroundImage")));
			this.Up.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Up.Dock")));
			this.Up.Enabled = ((bool)(resources.GetObject("Up.Enabled")));
			this.Up.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Up.FlatStyle")));
			this.Up.Font = ((System.Drawing.Font)(resources.GetObject("Up.Font")));
			this.Up.Image = ((System.Drawing.Image)(resources.GetObject("Up.Image")));
			this.Up.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Up.ImageAlign")));
			this.Up.ImageIndex = ((int)(resources.GetObject("Up.ImageIndex")));
			this.Up.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Up.ImeMode")));
			this.Up.Location = ((System.Drawing.Point)(resources.GetObject("Up.Location")));
			this.Up.Name = "Up";
			this.Up.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Up.RightToLeft")));
			this.Up.Size = ((System.Drawing.Size)(resources.GetObject("Up.Size")));
			this.Up.TabIndex = ((int)(resources.GetObject("Up.TabIndex")));
			this.Up.Text = resources.GetString("Up.Text");
			this.Up.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Up.TextAlign")));
			this.Up.Visible = ((bool)(resources.GetObject("Up.Visible")));
			this.Up.Click += new System.EventHandler(this.Button_Up_Click);
			// 
			// Down
			// 
			this.Down.AccessibleDescription = resources.GetString("Down.AccessibleDescription");
			this.Down.AccessibleName = resources.GetString("Down.AccessibleName");
			this.Down.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Down.Anchor")));
			this.Down.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Down.BackgroundImage")));
			this.Down.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Down.Dock")));
			this.Down.Enabled = ((bool)(resources.GetObject("Down.Enabled")));
			this.Down.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Down.FlatStyle")));
			this.Down.Font = ((System.Drawing.Font)(resources.GetObject("Down.Font")));
			this.Down.Image = ((System.Drawing.Image)(resources.GetObject("Down.Image")));
			this.Down.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Down.ImageAlign")));
			this.Down.ImageIndex = ((int)(resources.GetObject("Down.ImageIndex")));
			this.Down.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Down.ImeMode")));
			this.Down.Location = ((System.Drawing.Point)(resources.GetObject("Down.Location")));
			this.Down.Name = "Down";
			this.Down.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Down.RightToLeft")));
			this.Down.Size = ((System.Drawing.Size)(resources.GetObject("Down.Size")));
			this.Down.TabIndex = ((int)(resources.GetObject("Down.TabIndex")));
			this.Down.Text = resources.GetString("Down.Text");
			this.Down.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Down.TextAlign")));
			this.Down.Visible = ((bool)(resources.GetObject("Down.Visible")));
			this.Down.Click += new System.EventHandler(this.Button_Down_Click);
			// 
			// Cancel
			// 
			this.Cancel.AccessibleDescription = resources.GetString("Cancel.AccessibleDescription");
			this.Cancel.AccessibleName = resources.GetString("Cancel.AccessibleName");
			this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Cancel.Anchor")));
			this.Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Cancel.BackgroundImage")));
			this.Cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Cancel.Dock")));
			this.Cancel.Enabled = ((bool)(resources.GetObject("Cancel.Enabled")));
			this.Cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Cancel.FlatStyle")));
			this.Cancel.Font = ((System.Drawing.Font)(resources.GetObject("Cancel.Font")));
			this.Cancel.Image = ((System.Drawing.Image)(resources.GetObject("Cancel.Image")));
			this.Cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel.ImageAlign")));
			this.Cancel.ImageIndex = ((int)(resources.GetObject("Cancel.ImageIndex")));
			this.Cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Cancel.ImeMode")));
			this.Cancel.Location = ((System.Drawing.Point)(resources.GetObject("Cancel.Location")));
			this.Cancel.Name = "Cancel";
			this.Cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Cancel.RightToLeft")));
			this.Cancel.Size = ((System.Drawing.Size)(resources.GetObject("Cancel.Size")));
			this.Cancel.TabIndex = ((int)(resources.GetObject("Cancel.TabIndex")));
			this.Cancel.Text = resources.GetString("Cancel.Text");
			this.Cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel.TextAlign")));
			this.Cancel.Visible = ((bool)(resources.GetObject("Cancel.Visible")));
			this.Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// OK
			// 
			this.OK.AccessibleDescription = resources.GetString("OK.AccessibleDescription");
			this.OK.AccessibleName = resources.GetString("OK.AccessibleName");
			this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OK.Anchor")));
			this.OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OK.BackgroundImage")));
			this.OK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OK.Dock")));
			this.OK.Enabled = ((bool)(resources.GetObject("OK.Enabled")));
			this.OK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("OK.FlatStyle")));
			this.OK.Font = ((System.Drawing.Font)(resources.GetObject("OK.Font")));
			this.OK.Image = ((System.Drawing.Image)(resources.GetObject("OK.Image")));
			this.OK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.ImageAlign")));
			this.OK.ImageIndex = ((int)(resources.GetObject("OK.ImageIndex")));
			this.OK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OK.ImeMode")));
			this.OK.Location = ((System.Drawing.Point)(resources.GetObject("OK.Location")));
			this.OK.Name = "OK";
			this.OK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OK.RightToLeft")));
			this.OK.Size = ((System.Drawing.Size)(resources.GetObject("OK.Size")));
			this.OK.TabIndex = ((int)(resources.GetObject("OK.TabIndex")));
			this.OK.Text = resources.GetString("OK.Text");
			this.OK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.TextAlign")));
			this.OK.Visible = ((bool)(resources.GetObject("OK.Visible")));
			this.OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// gcClassList1
			// 
			this.gcClassList1.AccessibleDescription = resources.GetString("gcClassList1.AccessibleDescription");
			this.gcClassList1.AccessibleName = resources.GetString("gcClassList1.AccessibleName");
			this.gcClassList1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gcClassList1.Anchor")));
			this.gcClassList1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gcClassList1.BackgroundImage")));
			this.gcClassList1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gcClassList1.Dock")));
			this.gcClassList1.Enabled = ((bool)(resources.GetObject("gcClassList1.Enabled")));
			this.gcClassList1.Font = ((System.Drawing.Font)(resources.GetObject("gcClassList1.Font")));
			this.gcClassList1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gcClassList1.ImeMode")));
			this.gcClassList1.Location = ((System.Drawing.Point)(resources.GetObject("gcClassList1.Location")));
			this.gcClassList1.Name = "gcClassList1";
			this.gcClassList1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gcClassList1.RightToLeft")));
			this.gcClassList1.Size = ((System.Drawing.Size)(resources.GetObject("gcClassList1.Size")));
			this.gcClassList1.TabIndex = ((int)(resources.GetObject("gcClassList1.TabIndex")));
			this.gcClassList1.Text = resources.GetString("gcClassList1.Text");
			this.gcClassList1.Visible = ((bool)(resources.GetObject("gcClassList1.Visible")));
			// 
			// dataGrid1
			// 
			this.dataGrid1.AccessibleDescription = resources.GetString("dataGrid1.AccessibleDescription");
			this.dataGrid1.AccessibleName = resources.GetString("dataGrid1.AccessibleName");
			this.dataGrid1.AllowSorting = false;
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataGrid1.Anchor")));
			this.dataGrid1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataGrid1.BackgroundImage")));
			this.dataGrid1.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dataGrid1.CaptionFont")));
			this.dataGrid1.CaptionText = resources.GetString("dataGrid1.CaptionText");
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataGrid1.Dock")));
			this.dataGrid1.Enabled = ((bool)(resources.GetObject("dataGrid1.Enabled")));
			this.dataGrid1.FlatMode = true;
			this.dataGrid1.Font = ((System.Drawing.Font)(resources.GetObject("dataGrid1.Font")));
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataGrid1.ImeMode")));
			this.dataGrid1.Location = ((System.Drawing.Point)(resources.GetObject("dataGrid1.Location")));
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataGrid1.RightToLeft")));
			this.dataGrid1.Size = ((System.Drawing.Size)(resources.GetObject("dataGrid1.Size")));
			this.dataGrid1.TabIndex = ((int)(resources.GetObject("dataGrid1.TabIndex")));
			this.dataGrid1.Visible = ((bool)(resources.GetObject("dataGrid1.Visible")));
			// 
			// labelExplanation
			// 
			this.labelExplanation.AccessibleDescription = resources.GetString("labelExplanation.AccessibleDescription");
			this.labelExplanation.AccessibleName = resources.GetString("labelExplanation.AccessibleName");
			this.labelExplanation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelExplanation.Anchor")));
			this.labelExplanation.AutoSize = ((bool)(resources.GetObject("labelExplanation.AutoSize")));
			this.labelExplanation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelExplanation.Dock")));
			this.labelExplanation.Enabled = ((bool)(resources.GetObject("labelExplanation.Enabled")));
			this.labelExplanation.Font = ((System.Drawing.Font)(resources.GetObject("labelExplanation.Font")));
			this.labelExplanation.Image = ((System.Drawing.Image)(resources.GetObject("labelExplanation.Image")));
			this.labelExplanation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExplanation.ImageAlign")));
			this.labelExplanation.ImageIndex = ((int)(resources.GetObject("labelExplanation.ImageIndex")));
			this.labelExplanation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelExplanation.ImeMode")));
			this.labelExplanation.Location = ((System.Drawing.Point)(resources.GetObject("labelExplanation.Location")));
			this.labelExplanation.Name = "labelExplanation";
			this.labelExplanation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelExplanation.RightToLeft")));
			this.labelExplanation.Size = ((System.Drawing.Size)(resources.GetObject("labelExplanation.Size")));
			this.labelExplanation.TabIndex = ((int)(resources.GetObject("labelExplanation.TabIndex")));
			this.labelExplanation.Text = resources.GetString("labelExplanation.Text");
			this.labelExplanation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExplanation.TextAlign")));
			this.labelExplanation.Visible = ((bool)(resources.GetObject("labelExplanation.Visible")));
			// 
			// WidgetSettingsForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.labelExplanation);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.gcClassList1);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Down);
			this.Controls.Add(this.Up);
			this.Controls.Add(this.Remove);
			this.Controls.Add(this.labelUse);
			this.Controls.Add(this.labelAvailable);
			this.Controls.Add(this.Add);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "WidgetSettingsForm";
			this.Opacity = 0.9;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Button_Add_Click(object sender, System.EventArgs e)
		{
      VelviVia.GCClassList cl = gcClassList1;
      TalviBex.GEOTSTFNODE node = cl.GetCurSel();
			// The row limit is tested first, so AddTypeSubtype adds nothing when the grid is full.
			// The nonzero test keeps the index set below from becoming -1.
			if(dataGrid1.VisibleRowCount < MAXDATAGRIDROWS && AddTypeSubtype(ref node)
				&& dataGrid1.VisibleRowCount != 0)
			{
				// scroll to this item
				dataGrid1.CurrentRowIndex = dataGrid1.VisibleRowCount - 1;
			}
		}

		private void Button_Remove_Click(object sender, System.EventArgs e)
		{
			if(dataGrid1.VisibleRowCount > 0)
			{
				// The grid position is used directly as the table row index. This matches because
				// the grid shows the table's DefaultView and sorting is turned off.
				m_dataSet.Tables[0].Rows.RemoveAt(dataGrid1.CurrentRowIndex);
			}
		}

		private void Button_Up_Click(object sender, System.EventArgs e)
		{
			int index = dataGrid1.CurrentRowIndex;
			if(index > 0)
			{
				DataTable wkTbl = m_dataSet.Tables[0];
				MoveRowTo(ref wkTbl, index, index-1);
			}
		}

		private void Button_Down_Click(object sender, System.EventArgs e)
		{
			int index = dataGrid1.CurrentRowIndex;
			// Down is allowed only when a row is selected and it is above the last visible row.
			if(index >= 0 && index < (dataGrid1.VisibleRowCount-1) )
			{
				DataTable wkTbl = m_dataSet.Tables[0];
				MoveRowTo(ref wkTbl, index, index+1);
			}
		}

		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			StringWriter writer = new StringWriter();
			// Writes data only, without the schema. Reading it back relies on the constructor
			// loading the XSD again.
			m_dataSet.WriteXml(writer);
			
			// take it out, and close
			m_strConfigTest = writer.ToString();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			// The class list is filled for the API's current map, not m_map, and item (1,1) is
			// preselected.
			gcClassList1.InitSingleTypeSubType(m_xgoApi.GetCurrentMapID());
			gcClassList1.SelectItem(1,1);

			base.OnLoad (e);
		}

		/// <summary>
		/// Converts type/subtype to grid string
		/// </summary>
		/// <param name="tstNode">node to convert</param>
		/// <returns>grid display string</returns>
		private string TSTNodeToString(ref TalviBex.GEOTSTFNODE tstNode)
		{
			// Each value becomes four uppercase hex digits. For example, type 10 with subtype 255
			// gives "000A|00FF".
			string strRtn = tstNode.Type.ToString("X4") + '|' + tstNode.SubType.ToString("X4");
			return strRtn;
		}

		/// <summary>
		/// Converts grid string to type/subtype
		/// </summary>
		/// <param name="strNode">grid string to convert</param>
		/// <returns>type/subtype node</returns>
		internal static TalviBex.GEOTSTFNODE TSTNodeFromString(ref string strNode)
		{
			TalviBex.GEOTSTFNODE tstNode = new TalviBex.GEOTSTFNODE();
			char [] split = {'|'};
			// Text after a second '|' lands in a third part, which is ignored. A string with no
			// '|' yields one part, so strParts[1] throws IndexOutOfRangeException.
			string[] strParts = strNode.Split(split, 3);
			// Parsed as hex, so "000A" gives 10.
			tstNode.Type = (ushort)ushort.Parse(strParts[0], System.Globalization.NumberStyles.HexNumber);
			tstNode.SubType = (ushort)ushort.Parse(strParts[1], System.Globalization.NumberStyles.HexNumber);
			tstNode.FieldID = 0;

			return tstNode;
		}

		/// <summary>
		/// Moves row
		/// </summary>
		/// <param name="table">holds rows</param>
		/// <param name="iFrom">row to move from</param>
		/// <param name="iTo">row to move to</param>
		/// <returns>true if we moved</returns>
		private bool MoveRowTo(ref DataTable table, int iFrom, int iTo)
		{
			bool bMoved = false;
			// this is a rotate, and we need a buffer so that we can preserve the 'from' row
			if(table.Rows.Count != 0 && iFrom < table.Rows.Count && iTo < table.Rows.Count && iFrom != iTo )
			{
				DataRow newRow = table.NewRow();
				DataRow wkRow = table.Rows[iFrom];
				newRow[0] = wkRow[0];
				newRow[1] = wkRow[1];
				newRow[2] = wkRow[2];
				table.Rows.RemoveAt(iFrom);
				table.Rows.InsertAt(newRow, iTo);
				// Commits the insert and any other pending changes so the table holds no pending
				// edits.
				table.AcceptChanges();
				bMoved = true;
			}

			return bMoved;
		}
	}
}
