using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Resources;
using TalviBex;
using System.IO;
using System.Reflection;
using SmartIso;
namespace GEExporter
{
	/// <summary>
	/// This class represents the UI for the options in the tool
	/// </summary>
	public class SettingsForm : System.Windows.Forms.Form
	{
		#region "Form Variables"
		// Group Box
		private System.Windows.Forms.GroupBox groupBox1;
		// Determines whether we export in Image mode
		private System.Windows.Forms.CheckBox m_chkImageExport;
		// Label
		private System.Windows.Forms.Label label1;
		// Name for the resultant KMZ file.
		private System.Windows.Forms.TextBox m_txtExportPath;
		// button for choosing a path for exporting KMZ
		private System.Windows.Forms.Button m_btnChoosePath;
		// Group Box that contaings Mode and Options Group Box
		private System.Windows.Forms.GroupBox grpBox;
		// Determines whether we open the exported KMZ in Google Earth
		private System.Windows.Forms.CheckBox m_chkOpenInGE;
		// Determines whether we export location only mode KMZ 
		private System.Windows.Forms.CheckBox m_chkLocationExport;
		// Label for showing Mode as text
		private System.Windows.Forms.Label m_lblImageMode;
		// Label for the screen limits text
		private System.Windows.Forms.Label m_lblScreenLimits;
		// Label for the open in Google Earth option
		private System.Windows.Forms.Label m_lblOpenInGE;
		// Button showing the rectangle color
		private System.Windows.Forms.Button m_btnColor;
		// Label for color box
		private System.Windows.Forms.Label m_lblRectColor;
		// OK Button
		private System.Windows.Forms.Button m_btnOK;
		// Variable for storing path of Google Earth
		private string m_strGEExportPath;
		// Checkbox for three-dimensional mode
		private System.Windows.Forms.CheckBox m_chk3D;
		// textual label for the 3-d checkbox
		private System.Windows.Forms.Label m_lbl3D;
		// option to decide whether to extrude 3-d exports
		private System.Windows.Forms.CheckBox m_chkExtrude;
		// radio for deciding whether to plot points at intersection block heights
		private System.Windows.Forms.RadioButton m_rdoZHeights;
		// radio to decide whether to plot points at the altitude specified by the user
		private System.Windows.Forms.RadioButton m_rdoZAlt;
		/// <summary>
		/// This is held as opaque ARGB. It changes only through the colour picker and is saved to
		/// the settings only when OK succeeds.
		/// </summary>
		private System.Drawing.Color m_RectangleColor;
        
		/// <summary>
		/// Cancel Button returns whatever settings were originally picked
		/// and dismisses the dialog
		/// </summary>
		private System.Windows.Forms.Button m_btnCancel;
		#endregion
		#region "Public properties"
		/// <summary>
		/// Path of the exported KMZ file
		/// </summary>
		public string ExportPath
		{
			get
			{
				return m_txtExportPath.Text;
			}
			set
			{
				m_txtExportPath.Text = value;
			}
		}

		/// <summary>
		/// Boolean that informs whether Location only mode Checkbox is checked
		/// </summary>
		public bool IsModeLocation
		{
			get
			{
				return m_chkLocationExport.Checked;
			}
			set
			{
				m_chkLocationExport.Checked = value;
			}
		}

		/// <summary>
		/// Boolean that informs whether Image mode Checkbox is checked
		/// </summary>
		public bool IsModeImage
		{
			get
			{
				return m_chkImageExport.Checked;
			}
			set
			{
				m_chkImageExport.Checked = value;
			}
		}

		/// <summary>
		/// Draw Rectangle mode color
		/// </summary>
		public System.Drawing.Color RectangleColor
		{
			get
			{
				return m_RectangleColor;
			}
		}

		/// <summary>
		/// Enables or disables the ImageMode option
		/// </summary>
		public bool EnableImage
		{
			set
			{
				// Disabling does not uncheck the box. IsModeImage and the OK handler still read
				// its checked state.
				m_chkImageExport.Enabled = value;
				m_lblImageMode.Enabled = value;
			}
		}

		/// <summary>
		/// Boolean that indicates the status of the ExtrudeOpt checkbox
		/// </summary>
		public bool Extrude
		{
			get
			{
				return m_chkExtrude.Checked;
			}

			set
			{
				m_chkExtrude.Checked = value;
			}
		}

		/// <summary>
		/// Returns whether to plot 3-d exports or 2-d exports
		/// </summary>
		public bool Mode3D
		{
			get
			{
				return m_chk3D.Checked;
			}

			set
			{
				m_chk3D.Checked = value;
			}
		}

		/// <summary>
		/// To plot blocks at their altitude heights or at user specified altitude
		/// </summary>
		public bool IsZCntHeight
		{
			get
			{
				return m_rdoZHeights.Checked;
			}

			set
			{
				// Both radios share grpBox, so checking one unchecks the other. Setting false does
				// not check the other one.
				m_rdoZHeights.Checked = value;
			}
		}

		/// <summary>
		/// To plot blocks at their altitude heights or at user specified altitude
		/// </summary>
		public bool IsZAltitude
		{
			get
			{
				return m_rdoZAlt.Checked;
			}

			set
			{
				// Setting true clears m_rdoZHeights, because the two radios share a group box.
				m_rdoZAlt.Checked = value;
			}
		}

		/// <summary>
		/// Property that always returns true
		/// </summary>
		public bool IsModeObject
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Read/Write property that sets and gets the google earth path from the dialog box
		/// </summary>
		public string GEPath
		{
			get
			{
				return m_strGEExportPath;
			}
			set
			{
				m_strGEExportPath = value;
			}
		}

		/// <summary>
		/// Read/Write property that checks/unchecks the OpenInGE checkbox
		/// </summary>
		public bool IsGELaunchChecked
		{
			get
			{
				return m_chkOpenInGE.Checked;
			}
			set
			{
				m_chkOpenInGE.Checked = value;
			}
		}

		#endregion
		// Global geoMediaInterface pointer
		IXgoApi m_xgoApi = null;
		// Container property
		private System.ComponentModel.Container components;
		
		/// <summary>
		/// Constructor for the dialog box displaying the settings related
		/// to export file. Constructor sets the default settings for the options dialog box
		/// </summary>
		/// <param name="ixapi">Reference to the geoMediaInterface api</param>
		public SettingsForm(IXgoApi ixapi)
		{
			// This must run first because it creates m_btnColor, whose BackColor is set below.
			InitializeComponent();
			// Store the ixApi reference		
			m_xgoApi = ixapi;
			// Get the background color for the rectangles
			string strColorTmp;
			// Read the last color set to the Draw Zoom to A rectangle mode. This color is stored in a AABBGGRR format
			m_xgoApi.GetStringParam("GEarth", "BoxColor", out strColorTmp, "00b7cbed" );
			// parse the color to get the colorref ref. (red is the least significant byte, followed by green and blue)
			UInt32 colortmp = Convert.ToUInt32(strColorTmp, 16);
			// The stored string is AABBGGRR, so red sits in the low byte and is shifted up into
			// bits 16 to 23 to match ARGB order. For the default "00b7cbed": R = 0xed (237), G =
			// 0xcb (203), B = 0xb7 (183).
			UInt32 mask =  colortmp & 0x000000ff;
			mask = mask << 16;
			// Green is in bits 8 to 15 in both layouts, so it is only masked and never shifted.
			UInt32 mask1 =  colortmp & 0x0000ff00;
			// Blue is taken from bits 16 to 23 and shifted down to the low byte. The top byte, the
			// stored alpha, is never read.
			UInt32 mask2 = colortmp & 0x00ff0000;
			// remove the alpha values and form an ARGB color
			mask2 = mask2 >> 16;
			// The colour is always made fully opaque, whatever alpha was stored. The default gives
			// 0xFFEDCBB7, which equals the designer's FromArgb(237, 203, 183).
			const UInt32 alpha = 0xff000000;
			UInt32 tmpColor = alpha | mask | mask1 |  mask2;
			// Form a color object from the ARGB
			m_RectangleColor = Color.FromArgb((int)tmpColor);
			// Set the button's backcolor
			m_btnColor.BackColor =  m_RectangleColor;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_txtExportPath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_btnChoosePath = new System.Windows.Forms.Button();
			this.m_chkOpenInGE = new System.Windows.Forms.CheckBox();
			this.m_chkImageExport = new System.Windows.Forms.CheckBox();
			this.grpBox = new System.Windows.Forms.GroupBox();
			this.m_rdoZAlt = new System.Windows.Forms.RadioButton();
			this.m_rdoZHeights = new System.Windows.Forms.RadioButton();
			this.m_chkExtrude = new System.Windows.Forms.CheckBox();
			this.m_lbl3D = new System.Windows.Forms.Label();
			this.m_chk3D = new System.Windows.Forms.CheckBox();
			this.m_btnColor = new System.Windows.Forms.Button();
			this.m_lblRectColor = new System.Windows.Forms.Label();
			this.m_lblImageMode = new System.Windows.Forms.Label();
			this.m_lblScreenLimits = new System.Windows.Forms.Label();
			this.m_lblOpenInGE = new System.Windows.Forms.Label();
			this.m_chkLocationExport = new System.Windows.Forms.CheckBox();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.grpBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.m_btnChoosePath,
																					this.m_txtExportPath,
																					this.label1});
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// m_txtExportPath
			// 
			resources.ApplyResources(this.m_txtExportPath, "m_txtExportPath");
			this.m_txtExportPath.Name = "m_txtExportPath";
			this.m_txtExportPath.ReadOnly = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_btnChoosePath
			// 
			resources.ApplyResources(this.m_btnChoosePath, "m_btnChoosePath");
			this.m_btnChoosePath.Name = "m_btnChoosePath";
			this.m_btnChoosePath.Click += new System.EventHandler(this.m_btnChoosePath_Click);
			// 
			// m_chkOpenInGE
			// 
			resources.ApplyResources(this.m_chkOpenInGE, "m_chkOpenInGE");
			this.m_chkOpenInGE.Name = "m_chkOpenInGE";
			this.m_chkOpenInGE.Paint += new System.Windows.Forms.PaintEventHandler(this.m_chkOpenInGE_Paint);
			// 
			// m_chkImageExport
			// 
			resources.ApplyResources(this.m_chkImageExport, "m_chkImageExport");
			this.m_chkImageExport.Name = "m_chkImageExport";
			this.m_chkImageExport.Paint += new System.Windows.Forms.PaintEventHandler(this.m_chkImageExport_Paint);
			// 
			// grpBox
			// 
			this.grpBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.m_rdoZAlt,
																				 this.m_rdoZHeights,
																				 this.m_chkExtrude,
																				 this.m_lbl3D,
																				 this.m_chk3D,
																				 this.m_btnColor,
																				 this.m_lblRectColor,
																				 this.m_lblImageMode,
																				 this.m_lblScreenLimits,
																				 this.m_lblOpenInGE,
																				 this.m_chkLocationExport,
																				 this.m_chkOpenInGE,
																				 this.m_chkImageExport});
			resources.ApplyResources(this.grpBox, "grpBox");
			this.grpBox.Name = "grpBox";
			this.grpBox.TabStop = false;
			// 
			// m_rdoZAlt
			// 
			resources.ApplyResources(this.m_rdoZAlt, "m_rdoZAlt");
			this.m_rdoZAlt.Checked = true;
			this.m_rdoZAlt.Name = "m_rdoZAlt";
			this.m_rdoZAlt.TabStop = true;
			this.m_rdoZAlt.UseVisualStyleBackColor = true;
			// 
			// m_rdoZHeights
			// 
			resources.ApplyResources(this.m_rdoZHeights, "m_rdoZHeights");
			this.m_rdoZHeights.Name = "m_rdoZHeights";
			this.m_rdoZHeights.UseVisualStyleBackColor = true;
			// 
			// m_chkExtrude
			// 
			resources.ApplyResources(this.m_chkExtrude, "m_chkExtrude");
			this.m_chkExtrude.Name = "m_chkExtrude";
			this.m_chkExtrude.UseVisualStyleBackColor = true;
			// 
			// m_lbl3D
			// 
			resources.ApplyResources(this.m_lbl3D, "m_lbl3D");
			this.m_lbl3D.Name = "m_lbl3D";
			// 
			// m_chk3D
			// 
			resources.ApplyResources(this.m_chk3D, "m_chk3D");
			this.m_chk3D.Image = (System.Drawing.Image)StringResources.Image3D;
			this.m_chk3D.Name = "m_chk3D";
			this.m_chk3D.Paint += new System.Windows.Forms.PaintEventHandler(this.m_chk3D_Paint);
			this.m_chk3D.CheckedChanged += new System.EventHandler(this.m_chk3D_CheckedChanged);
			// 
			// m_btnColor
			// 
			this.m_btnColor.BackColor = System.Drawing.Color.FromArgb(237, 203, 183);
			resources.ApplyResources(this.m_btnColor, "m_btnColor");
			this.m_btnColor.Name = "m_btnColor";
			this.m_btnColor.UseVisualStyleBackColor = false;
			this.m_btnColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnColor_MouseDown);
			// 
			// m_lblRectColor
			// 
			resources.ApplyResources(this.m_lblRectColor, "m_lblRectColor");
			this.m_lblRectColor.Name = "m_lblRectColor";
			// 
			// m_lblImageMode
			// 
			resources.ApplyResources(this.m_lblImageMode, "m_lblImageMode");
			this.m_lblImageMode.Name = "m_lblImageMode";
			// 
			// m_lblScreenLimits
			// 
			resources.ApplyResources(this.m_lblScreenLimits, "m_lblScreenLimits");
			this.m_lblScreenLimits.Name = "m_lblScreenLimits";
			// 
			// m_lblOpenInGE
			// 
			resources.ApplyResources(this.m_lblOpenInGE, "m_lblOpenInGE");
			this.m_lblOpenInGE.Name = "m_lblOpenInGE";
			// 
			// m_chkLocationExport
			// 
			resources.ApplyResources(this.m_chkLocationExport, "m_chkLocationExport");
			this.m_chkLocationExport.Name = "m_chkLocationExport";
			this.m_chkLocationExport.Paint += new System.Windows.Forms.PaintEventHandler(this.m_chkLocationExport_Paint);
			this.m_chkLocationExport.CheckedChanged += new System.EventHandler(this.m_chkLocationExport_CheckedChanged);
			// 
			// m_btnOK
			// 
			resources.ApplyResources(this.m_btnOK, "m_btnOK");
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// SettingsForm
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_btnCancel,
																		  this.m_btnOK,
																		  this.grpBox,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.Load += new System.EventHandler(this.SettingsForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.grpBox.ResumeLayout(false);
			this.grpBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Load event handler
		/// </summary>
		private void SettingsForm_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Shows a SaveFileDialog and lets the user choose a path in which to save the KMZ file
		/// </summary>
		private void m_btnChoosePath_Click(object sender, System.EventArgs e)
		{
			// Create a new SaveFileDialog and modify the options
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.RestoreDirectory = true;
			sfd.Filter = "KMZ Files (*.kmz)|*.kmz";
			// The text box is read-only, so its text comes only from ExportPath or from this
			// dialog. The dialog opens in the folder of the current path.
			sfd.InitialDirectory = Path.GetDirectoryName(m_txtExportPath.Text);
			sfd.Title = "Save Exported KMZ File";
			// The suggested name is always gc.kmz, whatever file is currently chosen.
			sfd.FileName = "gc.kmz";
			// don't prompt the user when the chosen file already exists
			sfd.OverwritePrompt = false;
			sfd.CheckPathExists = true;
			// Show
			DialogResult res = sfd.ShowDialog();
			if(res == DialogResult.OK)
			{
				// The full path is kept here. OK stores its directory and file name as separate
				// resources.
				m_txtExportPath.Text = sfd.FileName;
			}
		}

		/// <summary>
		/// Handler for OKButton clicked event
		/// </summary>
		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			// Get the current root map's application GUID
			GEOMAP ID = m_xgoApi.GetCurrentMapID();
			// Copy the ImageMode bool to the StringResource
			m_xgoApi.CreateStrResource(ID,"EMI","rsImageMode",m_chkImageExport.Checked.ToString());
			// Copy the LocationMode bool to the StringResource
			m_xgoApi.CreateStrResource(ID,"EML","rsLocationMode",m_chkLocationExport.Checked.ToString());
			// Copy the ExportPath string to the StringResource
			m_xgoApi.CreateStrResource(ID,"EXX","ExportPathGE",Path.GetDirectoryName(m_txtExportPath.Text));
			// Copy the ExportFile string to the StringResource
			m_xgoApi.CreateStrResource(ID,"EXY","ExportFileGE",Path.GetFileName(m_txtExportPath.Text));
			// Copy the Three Dimensional Mode to the StringResource
			m_xgoApi.CreateStrResource(ID,"TTD","ThreeD",m_chk3D.Checked.ToString());
			// Copy the Extrude Mode to the StringResource
			m_xgoApi.CreateStrResource(ID,"MEX","ExtrudeOpt",m_chkExtrude.Checked.ToString());
			// Copy the Z Count type to the StringResource
			m_xgoApi.CreateStrResource(ID,"ZHT","ZCntHeight",m_rdoZHeights.Checked.ToString());
			// The resources written above are already stored when this check fails. The dialog
			// then stays open, and rsOpenEarth and the box colour are not written. File.Exists
			// also returns false for a null or empty path.
			if(m_chkOpenInGE.Checked == true  && ! File.Exists(m_strGEExportPath) )
			{
				// The message text comes from the GEExporter.StringResources table in this
				// assembly.
				ResourceManager rm = new ResourceManager("GEExporter.StringResources", Assembly.GetExecutingAssembly());
				string str = rm.GetString("IDS_ERR_GE_PATH");
				string title = rm.GetString("IDS_EXPORT_ERROR_TITLE");
				MessageBox.Show(str, title);
				return;
			}

			// Copy the OpenInGE bool to the StringResource
			m_xgoApi.CreateStrResource(m_xgoApi.GetCurrentMapID(),"OGE","rsOpenEarth",m_chkOpenInGE.Checked.ToString());

			// Convert to an AABBGGRR
			uint val = Convert.ToUInt32(m_RectangleColor.B);
			// The "x" format gives lowercase hex with no leading zero, so 10 becomes "a". Padding
			// to two digits keeps each channel at a fixed width.
			string strB = val.ToString("x");
			strB = strB.PadLeft(2, '0');
			val = Convert.ToUInt32(m_RectangleColor.G);
			string strG = val.ToString("x");
			strG = strG.PadLeft(2, '0');
			string strR = (Convert.ToUInt32(m_RectangleColor.R)).ToString("x");
			strR = strR.PadLeft(2, '0');
			// Alpha is always written as "00". The constructor ignores it and forces the colour
			// opaque.
			const string strA = "00";

			// The string is written in the same AABBGGRR order the constructor reads. R = 237, G =
			// 203, B = 183 gives "00" + "b7" + "cb" + "ed" = "00b7cbed".
			string strBGR = strA + strB + strG + strR;
			m_xgoApi.WriteStringParam("GEarth", "BoxColor", strBGR);
			// Close the dialog
			this.Close();
		}

		/// <summary>
		/// Cancel Button Click event fires this function to dismiss the dialog box
		/// </summary>
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is written to the map or the settings on this path. The controls keep any
			// edits, so the public properties return the edited values after the dialog closes.
			this.Close();
		}

		/// <summary>
		/// The user has an option to save the KMZ with only locations as markers and not as a raster graphic
		/// To determine whether this option is chosen, he enables the Location mode option
		/// </summary>
		private void m_chkLocationExport_CheckedChanged(object sender, System.EventArgs e)
		{
			// The colour button and its label are usable only in location mode. This runs only
			// when the checked state changes.
			if(m_chkLocationExport.Checked == true)
			{
				m_lblRectColor.Enabled = true;
				m_btnColor.Enabled = true;
			}
			else
			{
				m_lblRectColor.Enabled = false;
				m_btnColor.Enabled = false;
			}
		}

		/// <summary>
		/// Custom paints the checkbox. If visual styles are turned on, then all checkboxes appear flat.
		/// Our implementation has it appear 3D, Windows XP-like.
		/// </summary>
		private void m_chkOpenInGE_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawingTools.PaintCheckBox((CheckBox)sender, e);
		}

		/// <summary>
		/// Custom paints the checkbox. If visual styles are turned on, then all checkboxes appear flat.
		/// Our implementation has it appear 3D, Windows XP-like.
		/// </summary>
		private void m_chkLocationExport_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawingTools.PaintCheckBox((CheckBox)sender, e);
		}

		/// <summary>
		/// Custom paints the checkbox. If visual styles are turned on, then all checkboxes appear flat.
		/// Our implementation has it appear 3D, Windows XP-like.
		/// </summary>
		private void m_chkImageExport_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawingTools.PaintCheckBox((CheckBox)sender, e);
		}

		/// <summary>
		/// Displays the ColorPicker control to enable the user to pick a color.
		/// </summary>
		private void m_btnColor_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Prepare the inital color
			UInt32 red = m_RectangleColor.R;
			UInt32 green = m_RectangleColor.G;
			UInt32 blue = m_RectangleColor.B;
			green = green << 8;
			blue = blue << 16;
			// This builds the 0x00BBGGRR value the colour control takes. R = 237, G = 203, B = 183
			// gives 0x00B7CBED.
			UInt32 colorInitial = (blue | green | red);

			// Get the location of the button to show the color control
			System.Drawing.Point pt = new System.Drawing.Point(0,m_btnColor.Size.Height);
			// Convert that to screen coordinates
			pt = m_btnColor.PointToScreen(pt);
			// Show the color control to enable the user to pick a color
			m_xgoApi.Ctl_Color((int)((System.IntPtr)this.Handle), ref pt, ref colorInitial, true);
			// Result of the picking is a BGR
			int tmp = (int)colorInitial;
			// Flip it - red should be first
			int tmpBlue = (int)tmp & 0x000000ff;
			// The control returns 0x00BBGGRR, so red comes from the low byte and is moved up to
			// bits 16 to 23.
			tmpBlue = tmpBlue << 16;
			int tmpGreen = (int)tmp & 0x0000ff00;
			// Blue comes from bits 16 to 23 and is shifted down to the low byte.
			int tmpRed = (int)tmp  & 0x00ff0000;
			tmpRed = tmpRed >> 16;
			const UInt32 alpha = 0xff000000;
			// Alpha is forced to 0xff, so m_RectangleColor always stays opaque.
			UInt32 tmpColor = alpha | (uint)tmpBlue | (uint)tmpGreen | (uint)tmpRed;
			// Convert to still another format - to AARRGGBB
			System.Drawing.Color colorNew;
			colorNew = System.Drawing.Color.FromArgb((int)tmpColor);
			// Set the new color to button
			m_btnColor.BackColor = colorNew;
			// Save the rectangle color
			m_RectangleColor = colorNew;
		}

		/// <summary>
		/// Three dimensional mode requires lots of additional options, so if 3-d checkbox is not set
		/// these options are disabled.
		/// </summary>
		private void m_chk3D_CheckedChanged(object sender, System.EventArgs e)
		{
			// The extrude and height-source controls are usable only while 3D is checked. Their
			// values are still saved on OK when they are disabled.
			if(m_chk3D.Checked == true)
			{
				m_chkExtrude.Enabled = true;
				m_rdoZHeights.Enabled = true;
				m_rdoZAlt.Enabled = true;
			}
			else
			{
				m_chkExtrude.Enabled = false;
				m_rdoZHeights.Enabled = false;
				m_rdoZAlt.Enabled = false;
			}
		}

		/// <summary>
		/// Custom paints the checkbox. If visual styles are turned on, then all checkboxes appear flat.
		/// Our implementation has it appear 3D, Windows XP-like.
		/// </summary>
		private void m_chk3D_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawingTools.PaintCheckBox((CheckBox)sender, e);
		}

	}
}
