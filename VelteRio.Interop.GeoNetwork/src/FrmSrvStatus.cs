/*
 * Runs one server request off the UI thread while a modal dialog waits for it. DefineParam must
 * come first; Start then launches ExecuteImport on a background thread and blocks in ShowDialog,
 * while a 50 ms timer polls the volatile flags the worker sets and closes the dialog. After Start
 * returns, GetDialogResult and GetReturnValue give the outcome.
 */
using System;
using System.Threading;
using System.Windows.Forms;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Status dialog shown while one request runs against the server. Start posts the request on
	/// a worker thread and shows the dialog; the dialog closes itself with OK once the page has
	/// arrived, with Abort when the request failed, and with Cancel when the user stops it.
	/// </summary>
	public class FrmSrvStatus : System.Windows.Forms.Form, IConnectHttp
	{
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Timer timerFinish;
		private System.ComponentModel.IContainer components;

		private string m_stgUrl = "";
		private string m_stgParam = "";
		private string m_stgReturnValue = "";
		private string m_stgMessage = "";
		private CGeoNetworkHttpConnection m_cHttpConnectionGeoNetwork = null;
		private Thread m_threadImport = null;
		/// <summary>
		/// Written by the worker and read by the timer on the UI thread; ExecuteImport sets it
		/// last, so the page or error message is already stored when the timer sees it.
		/// </summary>
		private volatile bool m_bFinish = false;
		private volatile bool m_bError = false;

		public FrmSrvStatus()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.timerFinish = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(12, 12);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(268, 40);
			this.lblStatus.Text = "Connecting to the server...";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(105, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// timerFinish
			// 
			this.timerFinish.Interval = 50;
			this.timerFinish.Tick += new System.EventHandler(this.timerFinish_Tick);
			// 
			// FrmSrvStatus
			// 
			this.ClientSize = new System.Drawing.Size(292, 96);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Name = "FrmSrvStatus";
			this.Text = "GeoNetwork";
			this.ResumeLayout(false);
		}
		public void DefineParam(string stgUrl,string stgParam,ref CGeoNetworkHttpConnection cHttpConnectionGeoNetwork)
		{
			m_stgUrl = stgUrl;
			m_stgParam = stgParam;
			m_cHttpConnectionGeoNetwork = cHttpConnectionGeoNetwork;
		}
		/// <summary>
		/// Runs on the worker thread: posts the request and keeps the page, or the error message.
		/// </summary>
		public void ExecuteImport()
		{
			try
			{
				m_stgReturnValue = m_cHttpConnectionGeoNetwork.PostRequest(m_stgUrl,m_stgParam);
			}
			catch(Exception eError)
			{
				m_bError = true;
				m_stgMessage = eError.Message;
			}
			m_bFinish = true;
		}
		public void Start()
		{
			// Cleared so a second Start does not report the previous request's result.
			m_stgReturnValue = "";
			m_bFinish = false;
			m_bError = false;
			m_threadImport = new Thread(new ThreadStart(ExecuteImport));
			// A background thread cannot keep the process alive if the dialog closes while the
			// request is still pending.
			m_threadImport.IsBackground = true;
			m_threadImport.Start();
			timerFinish.Start();
			ShowDialog();
		}
		public DialogResult GetDialogResult()
		{
			return this.DialogResult;
		}
		public string GetReturnValue()
		{
			return m_stgReturnValue;
		}
		public bool IsFinish()
		{
			return m_bFinish;
		}
		public void Stop()
		{
			timerFinish.Stop();
			if(m_threadImport != null)
			{
				m_threadImport.Join();
				m_threadImport = null;
			}
		}
		private void timerFinish_Tick(object sender, System.EventArgs e)
		{
			if(IsFinish())
			{
				timerFinish.Stop();
				if(m_bError)
				{
					lblStatus.Text = m_stgMessage;
					this.DialogResult = DialogResult.Abort;
				}
				else
				{
					this.DialogResult = DialogResult.OK;
				}
			}
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			timerFinish.Stop();
			// Only the dialog closes; the worker keeps waiting on PostRequest, and Stop's Join
			// blocks until that call returns or throws.
			this.DialogResult = DialogResult.Cancel;
		}
	}
}
