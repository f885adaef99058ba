/*
 * A modal dialog for editing the font name, font size and colour of three text elements: the
 * widget title, item titles and item descriptions. The constructor builds the controls, then fills
 * each combo box and colour swatch from the parent widget's current values. Picture boxes act as
 * colour buttons, and the chosen colour is stored only in each swatch's BackColor. The caller
 * reads the results back through the public read-only properties once the dialog closes. The
 * default button refills every control from static defaults on the widget class, and nothing in
 * this class writes back to the parent.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Widget_Todo
{
	public class TodoConfig : Form
	{
		[CLSCompliant(false)]
		public TodoConfig(Widget_Todo parentWidget)
		{
			// Must run first, because the Init methods below dereference the combo boxes and
			// picture boxes it creates and would throw NullReferenceException without them.
			InitializeComponent();

			// In this class the parent is only read, to seed the controls just below.
			m_parentWidget = parentWidget;

			InitFontControls(m_parentWidget.WidgetTitleFont, m_parentWidget.TitleFont, m_parentWidget.DescriptionFont);
			InitSizeControls(m_parentWidget.WidgetTitleFontSize, m_parentWidget.TitleFontSize, m_parentWidget.DescriptionFontSize);
			InitColorControls(m_parentWidget.WidgetTitleColor, m_parentWidget.TitleColor, m_parentWidget.DescriptionColor);
		}


		protected override void Dispose(bool disposing)
		{
			// The check guards against a null container, since InitializeComponent never assigns
			// components.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private Widget_Todo m_parentWidget;
        private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label _Label1;

		internal virtual System.Windows.Forms.Label Label1
		{
			get { return _Label1; }
			// Synchronized makes each setter lock on the form instance while it assigns; the same
			// pattern is used by every control property below.
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label1 = value; }
		}

		private System.Windows.Forms.GroupBox _GroupBox1;

		internal virtual System.Windows.Forms.GroupBox GroupBox1
		{
			get { return _GroupBox1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _GroupBox1 = value; }
		}

		private System.Windows.Forms.Label _Label2;

		internal virtual System.Windows.Forms.Label Label2
		{
			get { return _Label2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label2 = value; }
		}

		private System.Windows.Forms.Label _Label3;

		internal virtual System.Windows.Forms.Label Label3
		{
			get { return _Label3; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label3 = value; }
		}
		private System.Windows.Forms.Button _CancelBtn;

		internal virtual System.Windows.Forms.Button CancelBtn
		{
			get { return _CancelBtn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _CancelBtn = value; }
		}

		private System.Windows.Forms.Button _OKBtn;

		internal virtual System.Windows.Forms.Button OKBtn
		{
			get { return _OKBtn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set
			{
				// Detaching from the old button before attaching to the new one means reassigning
				// this property never leaves a handler on a replaced control or subscribes it
				// twice. The picture-box and SetDefault setters follow the same rule.
				if (_OKBtn != null)
				{
					_OKBtn.Click -= OKBtn_Click;
				}

				_OKBtn = value;
				if (_OKBtn != null)
				{
					_OKBtn.Click += OKBtn_Click;
				}
			}
		}
		private System.Windows.Forms.ColorDialog _ColorDialog1;

		internal virtual System.Windows.Forms.ColorDialog ColorDialog1
		{
			get { return _ColorDialog1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _ColorDialog1 = value; }
		}

		private System.Windows.Forms.PictureBox _ItemDescriptionColorBtn;

		internal virtual System.Windows.Forms.PictureBox ItemDescriptionColorBtn
		{
			get { return _ItemDescriptionColorBtn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set
			{
				if (_ItemDescriptionColorBtn != null)
				{
					_ItemDescriptionColorBtn.Click -= ItemDescriptionColorBtn_Click;
				}

				_ItemDescriptionColorBtn = value;
				if (_ItemDescriptionColorBtn != null)
				{
					_ItemDescriptionColorBtn.Click += ItemDescriptionColorBtn_Click;
				}
			}
		}

		private System.Windows.Forms.PictureBox _ItemTitleColorBtn;

		internal virtual System.Windows.Forms.PictureBox ItemTitleColorBtn
		{
			get { return _ItemTitleColorBtn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set
			{
				if (_ItemTitleColorBtn != null)
				{
					_ItemTitleColorBtn.Click -= ItemTitleColorBtn_Click;
				}

				_ItemTitleColorBtn = value;
				if (_ItemTitleColorBtn != null)
				{
					_ItemTitleColorBtn.Click += ItemTitleColorBtn_Click;
				}
			}
		}

		private System.Windows.Forms.PictureBox _GlobalTitleColorBtn;

		internal virtual System.Windows.Forms.PictureBox GlobalTitleColorBtn
		{
			get { return _GlobalTitleColorBtn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set
			{
				if (_GlobalTitleColorBtn != null)
				{
					_GlobalTitleColorBtn.Click -= GlobalTitleColorBtn_Click;
				}

				_GlobalTitleColorBtn = value;
				if (_GlobalTitleColorBtn != null)
				{
					_GlobalTitleColorBtn.Click += GlobalTitleColorBtn_Click;
				}
			}
		}

		private System.Windows.Forms.ComboBox _GlobalTitleFontCbx;

		internal virtual System.Windows.Forms.ComboBox GlobalTitleFontCbx
		{
			get { return _GlobalTitleFontCbx; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _GlobalTitleFontCbx = value; }
		}

		private System.Windows.Forms.ComboBox _ItemTitleFontCbx;

		internal virtual System.Windows.Forms.ComboBox ItemTitleFontCbx
		{
			get { return _ItemTitleFontCbx; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _ItemTitleFontCbx = value; }
		}

		private System.Windows.Forms.ComboBox _ItemDescriptionFontCbx;

		internal virtual System.Windows.Forms.ComboBox ItemDescriptionFontCbx
		{
			get { return _ItemDescriptionFontCbx; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _ItemDescriptionFontCbx = value; }
		}

		private System.Windows.Forms.ComboBox _GlobalTitleSizeCbx;

		internal virtual System.Windows.Forms.ComboBox GlobalTitleSizeCbx
		{
			get { return _GlobalTitleSizeCbx; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _GlobalTitleSizeCbx = value; }
		}

		private System.Windows.Forms.ComboBox _ItemTitleSizeCbx;

		internal virtual System.Windows.Forms.ComboBox ItemTitleSizeCbx
		{
			get { return _ItemTitleSizeCbx; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _ItemTitleSizeCbx = value; }
		}

		private System.Windows.Forms.ComboBox _ItemDescriptionSizeCbx;

		internal virtual System.Windows.Forms.ComboBox ItemDescriptionSizeCbx
		{
			get { return _ItemDescriptionSizeCbx; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set { _ItemDescriptionSizeCbx = value; }
		}

		/// <summary>
		/// Assigning each control through its property runs the setters, which wire the Click
		/// handlers. Text, layout and size come from the resource file via ApplyResources. The
		/// swatch BackColor values set here are overwritten by InitColorControls in the
		/// constructor.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TodoConfig));
			Label1 = new System.Windows.Forms.Label();
			GroupBox1 = new System.Windows.Forms.GroupBox();
			ItemDescriptionSizeCbx = new System.Windows.Forms.ComboBox();
			ItemTitleSizeCbx = new System.Windows.Forms.ComboBox();
			ItemDescriptionFontCbx = new System.Windows.Forms.ComboBox();
			ItemTitleFontCbx = new System.Windows.Forms.ComboBox();
			ItemDescriptionColorBtn = new System.Windows.Forms.PictureBox();
			ItemTitleColorBtn = new System.Windows.Forms.PictureBox();
			Label3 = new System.Windows.Forms.Label();
			Label2 = new System.Windows.Forms.Label();
			GlobalTitleColorBtn = new System.Windows.Forms.PictureBox();
			CancelBtn = new System.Windows.Forms.Button();
			OKBtn = new System.Windows.Forms.Button();
			ColorDialog1 = new System.Windows.Forms.ColorDialog();
			GlobalTitleFontCbx = new System.Windows.Forms.ComboBox();
			GlobalTitleSizeCbx = new System.Windows.Forms.ComboBox();
			SetDefault = new System.Windows.Forms.Button();
			GroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)ItemDescriptionColorBtn).BeginInit();
			((System.ComponentModel.ISupportInitialize)ItemTitleColorBtn).BeginInit();
			((System.ComponentModel.ISupportInitialize)GlobalTitleColorBtn).BeginInit();
			SuspendLayout();
			//
			//Label1
			//
            Label1.AccessibleDescription = null;
            Label1.AccessibleName = null;
            resources.ApplyResources(Label1, "Label1");
            Label1.Font = null;
            Label1.Name = "Label1";
            //
            //GroupBox1
            //
            GroupBox1.AccessibleDescription = null;
            GroupBox1.AccessibleName = null;
            resources.ApplyResources(GroupBox1, "GroupBox1");
            GroupBox1.BackgroundImage = null;
            GroupBox1.Controls.Add(ItemDescriptionSizeCbx);
            GroupBox1.Controls.Add(ItemTitleSizeCbx);
            GroupBox1.Controls.Add(ItemDescriptionFontCbx);
            GroupBox1.Controls.Add(ItemTitleFontCbx);
            GroupBox1.Controls.Add(ItemDescriptionColorBtn);
            GroupBox1.Controls.Add(ItemTitleColorBtn);
            GroupBox1.Controls.Add(Label3);
            GroupBox1.Controls.Add(Label2);
            GroupBox1.Font = null;
            GroupBox1.Name = "GroupBox1";
            GroupBox1.TabStop = false;
            //
            //ItemDescriptionSizeCbx
            //
            ItemDescriptionSizeCbx.AccessibleDescription = null;
            ItemDescriptionSizeCbx.AccessibleName = null;
            resources.ApplyResources(ItemDescriptionSizeCbx, "ItemDescriptionSizeCbx");
            ItemDescriptionSizeCbx.BackgroundImage = null;
            ItemDescriptionSizeCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ItemDescriptionSizeCbx.Font = null;
            ItemDescriptionSizeCbx.Name = "ItemDescriptionSizeCbx";
            //
            //ItemTitleSizeCbx
            //
            ItemTitleSizeCbx.AccessibleDescription = null;
            ItemTitleSizeCbx.AccessibleName = null;
            resources.ApplyResources(ItemTitleSizeCbx, "ItemTitleSizeCbx");
            ItemTitleSizeCbx.BackgroundImage = null;
            ItemTitleSizeCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ItemTitleSizeCbx.Font = null;
            ItemTitleSizeCbx.Name = "ItemTitleSizeCbx";
            //
            //ItemDescriptionFontCbx
            //
            ItemDescriptionFontCbx.AccessibleDescription = null;
            ItemDescriptionFontCbx.AccessibleName = null;
            resources.ApplyResources(ItemDescriptionFontCbx, "ItemDescriptionFontCbx");
            ItemDescriptionFontCbx.BackgroundImage = null;
            ItemDescriptionFontCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ItemDescriptionFontCbx.Font = null;
            ItemDescriptionFontCbx.Name = "ItemDescriptionFontCbx";
            //
            //ItemTitleFontCbx
            //
            ItemTitleFontCbx.AccessibleDescription = null;
            ItemTitleFontCbx.AccessibleName = null;
            resources.ApplyResources(ItemTitleFontCbx, "ItemTitleFontCbx");
            ItemTitleFontCbx.BackgroundImage = null;
            ItemTitleFontCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ItemTitleFontCbx.Font = null;
            ItemTitleFontCbx.Name = "ItemTitleFontCbx";
            //
            //ItemDescriptionColorBtn
            //
            ItemDescriptionColorBtn.AccessibleDescription = null;
            ItemDescriptionColorBtn.AccessibleName = null;
            resources.ApplyResources(ItemDescriptionColorBtn, "ItemDescriptionColorBtn");
            ItemDescriptionColorBtn.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            ItemDescriptionColorBtn.BackgroundImage = null;
            ItemDescriptionColorBtn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ItemDescriptionColorBtn.Font = null;
            ItemDescriptionColorBtn.ImageLocation = null;
            ItemDescriptionColorBtn.Name = "ItemDescriptionColorBtn";
            ItemDescriptionColorBtn.TabStop = false;
            //
            //ItemTitleColorBtn
            //
            ItemTitleColorBtn.AccessibleDescription = null;
            ItemTitleColorBtn.AccessibleName = null;
            resources.ApplyResources(ItemTitleColorBtn, "ItemTitleColorBtn");
            ItemTitleColorBtn.BackColor = System.Drawing.Color.Yellow;
            ItemTitleColorBtn.BackgroundImage = null;
            ItemTitleColorBtn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ItemTitleColorBtn.Font = null;
            ItemTitleColorBtn.ImageLocation = null;
            ItemTitleColorBtn.Name = "ItemTitleColorBtn";
            ItemTitleColorBtn.TabStop = false;
            //
            //Label3
            //
            Label3.AccessibleDescription = null;
            Label3.AccessibleName = null;
            resources.ApplyResources(Label3, "Label3");
            Label3.Font = null;
            Label3.Name = "Label3";
            //
            //Label2
            //
            Label2.AccessibleDescription = null;
            Label2.AccessibleName = null;
            resources.ApplyResources(Label2, "Label2");
            Label2.Font = null;
            Label2.Name = "Label2";
            //
            //GlobalTitleColorBtn
            //
            GlobalTitleColorBtn.AccessibleDescription = null;
            GlobalTitleColorBtn.AccessibleName = null;
            resources.ApplyResources(GlobalTitleColorBtn, "GlobalTitleColorBtn");
            GlobalTitleColorBtn.BackColor = System.Drawing.Color.Red;
            GlobalTitleColorBtn.BackgroundImage = null;
            GlobalTitleColorBtn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            GlobalTitleColorBtn.Font = null;
            GlobalTitleColorBtn.ImageLocation = null;
            GlobalTitleColorBtn.Name = "GlobalTitleColorBtn";
            GlobalTitleColorBtn.TabStop = false;
            //
            //CancelBtn
            //
            CancelBtn.AccessibleDescription = null;
            CancelBtn.AccessibleName = null;
            resources.ApplyResources(CancelBtn, "CancelBtn");
            CancelBtn.BackgroundImage = null;
            CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CancelBtn.Font = null;
            CancelBtn.Name = "CancelBtn";
            //
            //OKBtn
            //
            OKBtn.AccessibleDescription = null;
            OKBtn.AccessibleName = null;
            resources.ApplyResources(OKBtn, "OKBtn");
            OKBtn.BackgroundImage = null;
            OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            OKBtn.Font = null;
            OKBtn.Name = "OKBtn";
            //
            //GlobalTitleFontCbx
            //
            GlobalTitleFontCbx.AccessibleDescription = null;
            GlobalTitleFontCbx.AccessibleName = null;
            resources.ApplyResources(GlobalTitleFontCbx, "GlobalTitleFontCbx");
            GlobalTitleFontCbx.BackgroundImage = null;
            GlobalTitleFontCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            GlobalTitleFontCbx.Font = null;
            GlobalTitleFontCbx.Name = "GlobalTitleFontCbx";
            //
            //GlobalTitleSizeCbx
            //
            GlobalTitleSizeCbx.AccessibleDescription = null;
            GlobalTitleSizeCbx.AccessibleName = null;
            resources.ApplyResources(GlobalTitleSizeCbx, "GlobalTitleSizeCbx");
            GlobalTitleSizeCbx.BackgroundImage = null;
            GlobalTitleSizeCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            GlobalTitleSizeCbx.Font = null;
            GlobalTitleSizeCbx.Name = "GlobalTitleSizeCbx";
            //
            //SetDefault
            //
            SetDefault.AccessibleDescription = null;
            SetDefault.AccessibleName = null;
            resources.ApplyResources(SetDefault, "SetDefault");
            SetDefault.BackgroundImage = null;
            SetDefault.Font = null;
            SetDefault.Name = "SetDefault";
            //
            //TodoConfig
            //
            AcceptButton = OKBtn;
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            BackgroundImage = null;
            CancelButton = CancelBtn;
            ControlBox = false;
            Controls.Add(SetDefault);
            Controls.Add(GlobalTitleSizeCbx);
            Controls.Add(GlobalTitleFontCbx);
            Controls.Add(OKBtn);
            Controls.Add(CancelBtn);
            Controls.Add(GlobalTitleColorBtn);
            Controls.Add(GroupBox1);
            Controls.Add(Label1);
            Font = null;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = null;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TodoConfig";
            GroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ItemDescriptionColorBtn).EndInit();
            ((System.ComponentModel.ISupportInitialize)ItemTitleColorBtn).EndInit();
            ((System.ComponentModel.ISupportInitialize)GlobalTitleColorBtn).EndInit();
            ResumeLayout(false);
		}
		/// <summary>
		/// The button's DialogResult is already OK from InitializeComponent, and this sets it again
		/// before closing explicitly, so ShowDialog returns OK to the caller.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// The shared dialog is preset to the swatch's current colour. Only an OK result changes
		/// the swatch, so cancelling leaves the stored value untouched.
		/// </summary>
		private void SetColor(PictureBox pct)
		{
			ColorDialog1.Color = pct.BackColor;
			if (ColorDialog1.ShowDialog() == DialogResult.OK)
			{
				pct.BackColor = ColorDialog1.Color;
			}
		}

		/// <summary>
		/// The cast holds because these handlers are attached only to PictureBox controls, by the
		/// property setters.
		/// </summary>
		private void GlobalTitleColorBtn_Click(object sender, System.EventArgs e)
		{
			SetColor((PictureBox)sender);
		}

		private void ItemTitleColorBtn_Click(object sender, System.EventArgs e)
		{
			SetColor((PictureBox)sender);
		}

		private void ItemDescriptionColorBtn_Click(object sender, System.EventArgs e)
		{
			SetColor((PictureBox)sender);
		}
		
		/// <summary>
		/// Each list is cleared first, so a second call from SetDefault_Click does not duplicate
		/// entries. All three lists receive the same installed family names, and each selection is
		/// then made by assigning the font name to Text.
		/// </summary>
		private void InitFontControls(string strWdgFont, string strTitleFont, string strDescrFont)
		{
			System.Drawing.Text.InstalledFontCollection inftFontColl = new System.Drawing.Text.InstalledFontCollection();
			System.Drawing.FontFamily fontFamily;
			GlobalTitleFontCbx.Items.Clear();
			ItemTitleFontCbx.Items.Clear();
			ItemDescriptionFontCbx.Items.Clear();
			foreach (System.Drawing.FontFamily itmFontFamily in inftFontColl.Families)
			{
				fontFamily = itmFontFamily;
				GlobalTitleFontCbx.Items.Add(fontFamily.Name);
				ItemTitleFontCbx.Items.Add(fontFamily.Name);
				ItemDescriptionFontCbx.Items.Add(fontFamily.Name);
			}

			GlobalTitleFontCbx.Text = strWdgFont;
			ItemTitleFontCbx.Text = strTitleFont;
			ItemDescriptionFontCbx.Text = strDescrFont;
		}

		/// <summary>
		/// Offers the fixed sizes 1 through 7 in every list, clearing them first as the font lists
		/// do. The items are boxed ints, so a size of 3 is written as "3", which matches that
		/// item's displayed text.
		/// </summary>
		private void InitSizeControls(int iWdgSize, int iTitleSize, int iDescrSize)
		{
			System.Collections.ArrayList fontSizes = new System.Collections.ArrayList();
			fontSizes.Add(1);
			fontSizes.Add(2);
			fontSizes.Add(3);
			fontSizes.Add(4);
			fontSizes.Add(5);
			fontSizes.Add(6);
			fontSizes.Add(7);
			GlobalTitleSizeCbx.Items.Clear();
			ItemTitleSizeCbx.Items.Clear();
			ItemDescriptionSizeCbx.Items.Clear();
			foreach (int iSize in fontSizes)
			{
				GlobalTitleSizeCbx.Items.Add(iSize);
				ItemTitleSizeCbx.Items.Add(iSize);
				ItemDescriptionSizeCbx.Items.Add(iSize);
			}

			GlobalTitleSizeCbx.Text = iWdgSize.ToString();
			ItemTitleSizeCbx.Text = iTitleSize.ToString();
			ItemDescriptionSizeCbx.Text = iDescrSize.ToString();
		}

		/// <summary>
		/// Colours are held only as the swatches' BackColor, which the colour properties read back
		/// directly.
		/// </summary>
		private void InitColorControls(Color wdgColor, Color titleColor, Color descrColor)
		{
			GlobalTitleColorBtn.BackColor = wdgColor;
			ItemTitleColorBtn.BackColor = titleColor;
			ItemDescriptionColorBtn.BackColor = descrColor;
		}
		/// <summary>
		/// These properties read the controls live, so they reflect whatever the user left in place
		/// when the dialog closed.
		/// </summary>
		public Color GlobalTitleColor
		{
			get { return GlobalTitleColorBtn.BackColor; }
		}

		public string GlobalTitleFont
		{
			get { return GlobalTitleFontCbx.Text; }
		}
		/// <summary>
		/// Text holds the selected item's text, for example "4", which is parsed back to 4. An
		/// empty Text makes int.Parse throw FormatException.
		/// </summary>
		public int GlobalTitleFontSize
		{
			get { return (int.Parse(GlobalTitleSizeCbx.Text)); }
		}

		public Color ItemTitleColor
		{
			get { return ItemTitleColorBtn.BackColor; }
		}
		public string ItemTitleFont
		{
			get { return ItemTitleFontCbx.Text; }
		}
		/// <summary>
		/// Same parsing as GlobalTitleFontSize, applied to the item title size list.
		/// </summary>
		public int ItemTitleFontSize
		{
			get { return (int.Parse(ItemTitleSizeCbx.Text)); }
		}

		public Color ItemDescriptionColor
		{
			get { return ItemDescriptionColorBtn.BackColor; }
		}
		public string ItemDescriptionFont
		{
			get { return ItemDescriptionFontCbx.Text; }
		}
		/// <summary>
		/// Same parsing as GlobalTitleFontSize, applied to the item description size list.
		/// </summary>
		public int ItemDescriptionFontSize
		{
			get { return (int.Parse(ItemDescriptionSizeCbx.Text)); }
		}

		/// <summary>
		/// Reruns the three constructor initialisers with the widget's static defaults. Only the
		/// controls change; the parent sees the defaults only if the caller reads the properties
		/// after OK.
		/// </summary>
		private void SetDefault_Click(object sender, EventArgs e)
		{
			InitFontControls(Widget_Todo.DefWidgetTitleFont, Widget_Todo.DefTitleFont, Widget_Todo.DefDescriptionFont);
			InitSizeControls(Widget_Todo.DefWidgetTitleFontSize, Widget_Todo.DefTitleFontSize, Widget_Todo.DefDescriptionFontSize);
			InitColorControls(Widget_Todo.DefWidgetTitleColor, Widget_Todo.DefTitleColor, Widget_Todo.DefDescriptionColor);
		}

		private System.Windows.Forms.Button _SetDefault;

		/// <summary>
		/// Setting this property wires SetDefault_Click, so the assignment in InitializeComponent
		/// is what connects the default button to its handler.
		/// </summary>
		internal virtual System.Windows.Forms.Button SetDefault
		{
			get { return _SetDefault; }
			[MethodImpl(MethodImplOptions.Synchronized)]
            set
			{
				if (_SetDefault != null)
				{
					_SetDefault.Click -= SetDefault_Click;
				}

				_SetDefault = value;
				if (_SetDefault != null)
				{
					_SetDefault.Click += SetDefault_Click;
				}
			}
		}
	}
}
