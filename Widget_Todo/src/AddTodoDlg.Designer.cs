using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace Widget_Todo
{
	public partial class AddTodoDlg : System.Windows.Forms.Form
	{

		// Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		internal virtual System.Windows.Forms.Label Label1
		{
			get
			{
				return _Label1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label1 = value;
			}
		}

		private System.Windows.Forms.Label _Label1;

		internal virtual System.Windows.Forms.Label Label2
		{
			get
			{
				return _Label2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label2 = value;
			}
		}

		private System.Windows.Forms.Label _Label2;

		internal virtual System.Windows.Forms.TextBox TodoTitle
		{
			get
			{
				return _TodoTitle;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_TodoTitle = value;
			}
		}

		private System.Windows.Forms.TextBox _TodoTitle;

		internal virtual System.Windows.Forms.TextBox TodoDescription
		{
			get
			{
				return _TodoDescription;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_TodoDescription = value;
			}
		}

		private System.Windows.Forms.TextBox _TodoDescription;

		internal virtual System.Windows.Forms.Button CancelBtn
		{
			get
			{
				return _CancelBtn;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_CancelBtn = value;
			}
		}

		private System.Windows.Forms.Button _CancelBtn;

		internal virtual System.Windows.Forms.Button OKBtn
		{
			get
			{
				return _OKBtn;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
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

		private System.Windows.Forms.Button _OKBtn;

		internal virtual System.Windows.Forms.Label Label3
		{
			get
			{
				return _Label3;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label3 = value;
			}
		}

		private System.Windows.Forms.Label _Label3;

		internal virtual System.Windows.Forms.ComboBox LstPriorities
		{
			get
			{
				return _LstPriorities;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_LstPriorities = value;
			}
		}

		private System.Windows.Forms.ComboBox _LstPriorities;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddTodoDlg));
			Label1 = new System.Windows.Forms.Label();
			Label2 = new System.Windows.Forms.Label();
			TodoTitle = new System.Windows.Forms.TextBox();
			TodoDescription = new System.Windows.Forms.TextBox();
			CancelBtn = new System.Windows.Forms.Button();
			OKBtn = new System.Windows.Forms.Button();
			Label3 = new System.Windows.Forms.Label();
			LstPriorities = new System.Windows.Forms.ComboBox();
			SuspendLayout();
			// 
			// Label1
			// 
			Label1.AccessibleDescription = null;
			Label1.AccessibleName = null;
			resources.ApplyResources(Label1, "Label1");
			Label1.Font = null;
			Label1.Name = "Label1";
			// 
			// Label2
			// 
			Label2.AccessibleDescription = null;
			Label2.AccessibleName = null;
			resources.ApplyResources(Label2, "Label2");
			Label2.Font = null;
			Label2.Name = "Label2";
			// 
			// TodoTitle
			// 
			TodoTitle.AccessibleDescription = null;
			TodoTitle.AccessibleName = null;
			resources.ApplyResources(TodoTitle, "TodoTitle");
			TodoTitle.BackgroundImage = null;
			TodoTitle.Font = null;
			TodoTitle.Name = "TodoTitle";
			// 
			// TodoDescription
			// 
			TodoDescription.AccessibleDescription = null;
			TodoDescription.AccessibleName = null;
			resources.ApplyResources(TodoDescription, "TodoDescription");
			TodoDescription.BackgroundImage = null;
			TodoDescription.Font = null;
			TodoDescription.Name = "TodoDescription";
			// 
			// CancelBtn
			// 
			CancelBtn.AccessibleDescription = null;
			CancelBtn.AccessibleName = null;
			resources.ApplyResources(CancelBtn, "CancelBtn");
			CancelBtn.BackgroundImage = null;
			CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			CancelBtn.Font = null;
			CancelBtn.Name = "CancelBtn";
			// 
			// OKBtn
			// 
			OKBtn.AccessibleDescription = null;
			OKBtn.AccessibleName = null;
			resources.ApplyResources(OKBtn, "OKBtn");
			OKBtn.BackgroundImage = null;
			OKBtn.Font = null;
			OKBtn.Name = "OKBtn";
			// 
			// Label3
			// 
			Label3.AccessibleDescription = null;
			Label3.AccessibleName = null;
			resources.ApplyResources(Label3, "Label3");
			Label3.Font = null;
			Label3.Name = "Label3";
			// 
			// LstPriorities
			// 
			LstPriorities.AccessibleDescription = null;
			LstPriorities.AccessibleName = null;
			resources.ApplyResources(LstPriorities, "LstPriorities");
			LstPriorities.BackgroundImage = null;
			LstPriorities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			LstPriorities.Font = null;
			LstPriorities.Name = "LstPriorities";
			// 
			// AddTodoDlg
			// 
			AcceptButton = OKBtn;
			AccessibleDescription = null;
			AccessibleName = null;
			resources.ApplyResources(this, "$this");
			BackgroundImage = null;
			CancelButton = CancelBtn;
			ControlBox = false;
			Controls.Add(LstPriorities);
			Controls.Add(Label3);
			Controls.Add(OKBtn);
			Controls.Add(CancelBtn);
			Controls.Add(TodoDescription);
			Controls.Add(TodoTitle);
			Controls.Add(Label2);
			Controls.Add(Label1);
			Font = null;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = null;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AddTodoDlg";
			ShowInTaskbar = false;
			ResumeLayout(false);
			PerformLayout();
		}

	}
}
