/*
 * Uploads a list of local files into a chosen folder of a document list on a web site, running as
 * a single instance. Main refuses a second copy and needs a file path argument. Load takes that
 * file's directory as the working folder, reads FileList.ini there, and tests the saved site and
 * user settings from PMLinkSP2003.ini, showing the UserInfo login dialog if that test fails. The
 * resulting credentials go into one CredentialCache shared by every later web-service proxy.
 * Writable lists fill the combo box, and picking a list rebuilds the folder tree; OK uploads every
 * file into the selected tree folder.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using System.Runtime.InteropServices;
using System.Resources;

namespace PMLink2003
{
	/// <summary>
	/// Form whose fields carry the site, credentials, permission level and file list from
	/// SetFolder_Load to the button handlers.
	/// </summary>
	public class SetFolder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Win32 INI read: copies the value into retVal, at most size-1 characters, or copies def
		/// when the key is missing.
		/// </summary>
		[ DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section,
             string key, string def,
             StringBuilder retVal, int size, string filePath);

		/// <summary>
		/// Win32 INI read of an integer; returns nDefault when the key is missing.
		/// </summary>
		[ DllImport("kernel32")]
		private static extern int GetPrivateProfileInt(string lpAppName,string lpKeyName,int nDefault,string lpFileName);

		/// <summary>
		/// Win32 INI write; creates the file, section or key as needed.
		/// </summary>
		[ DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section,
			string key, string val, string filePath);

		/// <summary>
		/// Native call that takes the key path built in GetDecryptPass and writes the password text
		/// into retVal, whose capacity is 256 there.
		/// </summary>
		[ DllImport("Encrypt")]
		private static extern int PMLinkSP_Decrypt(string section,StringBuilder retVal);

		[ DllImport("User32")]
		private static extern IntPtr FindWindow(string className,string windowName);

		[ DllImport("User32")]
		private static extern IntPtr SendMessage(IntPtr hWnd,uint Msg,IntPtr wParam,IntPtr lParam);

		[ DllImport("User32")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		[ DllImport("User32")]
		private static extern bool SetWindowPlacement(IntPtr hWnd,[In] ref WINDOWPLACEMENT lpwndpl);

		[ DllImport("User32")]
		private static extern bool GetWindowPlacement(IntPtr hWnd,[In] ref WINDOWPLACEMENT lpwndpl);

		/// <summary>
		/// Field order and sizes must match the Win32 layout for marshaling, and length must hold
		/// the struct size before GetWindowPlacement is called.
		/// </summary>
		private struct WINDOWPLACEMENT
		{
			public int length;
			public int flags;
			public int showCmd;
			public POINTAPI ptMinPosition;
			public POINTAPI ptMaxPosition;
			public RECT rcNormalPosition;
		}

		private struct POINTAPI 
		{ 
			public int x; 
			public int y;
		}

		private struct RECT 
		{ 
			public int left; 
			public int top;
			public int right;
			public int bottom;
		}

		private const int SW_NORMAL = 1;
		/// <summary>
		/// SW_RESTORE brings a minimized or maximized window back to its normal rectangle.
		/// </summary>
		private const int SW_RESTORE= 9;
		private const int SW_HIDE = 0;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnCreateFolder;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox ckOpenFolder;
		public string m_sSite=null;
		public string m_sUserName=null;
		/// <summary>
		/// Directory of the command-line file; both PMLinkSP2003.ini and FileList.ini are read from
		/// here.
		/// </summary>
		public string m_sUserPath;
		public string m_sDomain=null;
		public bool m_bSaveLogIn=false;
		/// <summary>
		/// Set from GetUserPermission, where -1 means failure; SetControls enables list creation
		/// for 1 and disables it for 2.
		/// </summary>
		public int m_nUserLevel=-1;
		/// <summary>
		/// Local file paths read by ReadFileNameLst; each becomes one upload attempt.
		/// </summary>
		private ArrayList m_LstFileName=null;
		/// <summary>
		/// m_bApplyToAll and m_nChoose keep the overwrite answer across files in one UploadDocument
		/// run, so the prompt stops once apply-to-all is ticked.
		/// </summary>
		private bool m_bApplyToAll=false;
		private int m_nChoose = 0;
		/// <summary>
		/// True while no writable list is loaded; SetControls uses it to disable every upload
		/// control.
		/// </summary>
		private bool m_bNullSite=true;
		public string m_sPassword=null;
		/// <summary>
		/// Built in SetFolder_Load once credentials are final and assigned to every proxy after
		/// that, so nothing may call the web services before Load reaches that point.
		/// </summary>
		private System.Net.CredentialCache m_myCreCache;
		private System.Windows.Forms.RadioButton rdCheckOut;
		private System.Windows.Forms.RadioButton rdCheckIn;
		private System.Windows.Forms.TreeView treeFolder;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbList;
		private System.Windows.Forms.Button btnCreateLst;
		private System.Windows.Forms.TextBox textSite;

		public SetFolder()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetFolder));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnCreateFolder = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdCheckOut = new System.Windows.Forms.RadioButton();
			this.rdCheckIn = new System.Windows.Forms.RadioButton();
			this.ckOpenFolder = new System.Windows.Forms.CheckBox();
			this.treeFolder = new System.Windows.Forms.TreeView();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbList = new System.Windows.Forms.ComboBox();
			this.btnCreateLst = new System.Windows.Forms.Button();
			this.textSite = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.BackColor = System.Drawing.SystemColors.Control;
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// btnCreateFolder
			// 
			this.btnCreateFolder.AccessibleDescription = resources.GetString("btnCreateFolder.AccessibleDescription");
			this.btnCreateFolder.AccessibleName = resources.GetString("btnCreateFolder.AccessibleName");
			this.btnCreateFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCreateFolder.Anchor")));
			this.btnCreateFolder.BackColor = System.Drawing.SystemColors.Control;
			this.btnCreateFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCreateFolder.BackgroundImage")));
			this.btnCreateFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCreateFolder.Dock")));
			this.btnCreateFolder.Enabled = ((bool)(resources.GetObject("btnCreateFolder.Enabled")));
			this.btnCreateFolder.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCreateFolder.FlatStyle")));
			this.btnCreateFolder.Font = ((System.Drawing.Font)(resources.GetObject("btnCreateFolder.Font")));
			this.btnCreateFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateFolder.Image")));
			this.btnCreateFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCreateFolder.ImageAlign")));
			this.btnCreateFolder.ImageIndex = ((int)(resources.GetObject("btnCreateFolder.ImageIndex")));
			this.btnCreateFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCreateFolder.ImeMode")));
			this.btnCreateFolder.Location = ((System.Drawing.Point)(resources.GetObject("btnCreateFolder.Location")));
			this.btnCreateFolder.Name = "btnCreateFolder";
			this.btnCreateFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCreateFolder.RightToLeft")));
			this.btnCreateFolder.Size = ((System.Drawing.Size)(resources.GetObject("btnCreateFolder.Size")));
			this.btnCreateFolder.TabIndex = ((int)(resources.GetObject("btnCreateFolder.TabIndex")));
			this.btnCreateFolder.Text = resources.GetString("btnCreateFolder.Text");
			this.btnCreateFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCreateFolder.TextAlign")));
			this.btnCreateFolder.Visible = ((bool)(resources.GetObject("btnCreateFolder.Visible")));
			this.btnCreateFolder.Click += new System.EventHandler(this.btnCreateFolder_Click);
			// 
			// IDOK
			// 
			this.IDOK.AccessibleDescription = resources.GetString("IDOK.AccessibleDescription");
			this.IDOK.AccessibleName = resources.GetString("IDOK.AccessibleName");
			this.IDOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("IDOK.Anchor")));
			this.IDOK.BackColor = System.Drawing.SystemColors.Control;
			this.IDOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("IDOK.BackgroundImage")));
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("IDOK.Dock")));
			this.IDOK.Enabled = ((bool)(resources.GetObject("IDOK.Enabled")));
			this.IDOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("IDOK.FlatStyle")));
			this.IDOK.Font = ((System.Drawing.Font)(resources.GetObject("IDOK.Font")));
			this.IDOK.Image = ((System.Drawing.Image)(resources.GetObject("IDOK.Image")));
			this.IDOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDOK.ImageAlign")));
			this.IDOK.ImageIndex = ((int)(resources.GetObject("IDOK.ImageIndex")));
			this.IDOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("IDOK.ImeMode")));
			this.IDOK.Location = ((System.Drawing.Point)(resources.GetObject("IDOK.Location")));
			this.IDOK.Name = "IDOK";
			this.IDOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("IDOK.RightToLeft")));
			this.IDOK.Size = ((System.Drawing.Size)(resources.GetObject("IDOK.Size")));
			this.IDOK.TabIndex = ((int)(resources.GetObject("IDOK.TabIndex")));
			this.IDOK.Text = resources.GetString("IDOK.Text");
			this.IDOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDOK.TextAlign")));
			this.IDOK.Visible = ((bool)(resources.GetObject("IDOK.Visible")));
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// 
			// IDCANCEL
			// 
			this.IDCANCEL.AccessibleDescription = resources.GetString("IDCANCEL.AccessibleDescription");
			this.IDCANCEL.AccessibleName = resources.GetString("IDCANCEL.AccessibleName");
			this.IDCANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("IDCANCEL.Anchor")));
			this.IDCANCEL.BackColor = System.Drawing.SystemColors.Control;
			this.IDCANCEL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("IDCANCEL.BackgroundImage")));
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("IDCANCEL.Dock")));
			this.IDCANCEL.Enabled = ((bool)(resources.GetObject("IDCANCEL.Enabled")));
			this.IDCANCEL.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("IDCANCEL.FlatStyle")));
			this.IDCANCEL.Font = ((System.Drawing.Font)(resources.GetObject("IDCANCEL.Font")));
			this.IDCANCEL.Image = ((System.Drawing.Image)(resources.GetObject("IDCANCEL.Image")));
			this.IDCANCEL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDCANCEL.ImageAlign")));
			this.IDCANCEL.ImageIndex = ((int)(resources.GetObject("IDCANCEL.ImageIndex")));
			this.IDCANCEL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("IDCANCEL.ImeMode")));
			this.IDCANCEL.Location = ((System.Drawing.Point)(resources.GetObject("IDCANCEL.Location")));
			this.IDCANCEL.Name = "IDCANCEL";
			this.IDCANCEL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("IDCANCEL.RightToLeft")));
			this.IDCANCEL.Size = ((System.Drawing.Size)(resources.GetObject("IDCANCEL.Size")));
			this.IDCANCEL.TabIndex = ((int)(resources.GetObject("IDCANCEL.TabIndex")));
			this.IDCANCEL.Text = resources.GetString("IDCANCEL.Text");
			this.IDCANCEL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDCANCEL.TextAlign")));
			this.IDCANCEL.Visible = ((bool)(resources.GetObject("IDCANCEL.Visible")));
			this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.rdCheckOut);
			this.groupBox1.Controls.Add(this.rdCheckIn);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// rdCheckOut
			// 
			this.rdCheckOut.AccessibleDescription = resources.GetString("rdCheckOut.AccessibleDescription");
			this.rdCheckOut.AccessibleName = resources.GetString("rdCheckOut.AccessibleName");
			this.rdCheckOut.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdCheckOut.Anchor")));
			this.rdCheckOut.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdCheckOut.Appearance")));
			this.rdCheckOut.BackColor = System.Drawing.SystemColors.Control;
			this.rdCheckOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdCheckOut.BackgroundImage")));
			this.rdCheckOut.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdCheckOut.CheckAlign")));
			this.rdCheckOut.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdCheckOut.Dock")));
			this.rdCheckOut.Enabled = ((bool)(resources.GetObject("rdCheckOut.Enabled")));
			this.rdCheckOut.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdCheckOut.FlatStyle")));
			this.rdCheckOut.Font = ((System.Drawing.Font)(resources.GetObject("rdCheckOut.Font")));
			this.rdCheckOut.Image = ((System.Drawing.Image)(resources.GetObject("rdCheckOut.Image")));
			this.rdCheckOut.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdCheckOut.ImageAlign")));
			this.rdCheckOut.ImageIndex = ((int)(resources.GetObject("rdCheckOut.ImageIndex")));
			this.rdCheckOut.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdCheckOut.ImeMode")));
			this.rdCheckOut.Location = ((System.Drawing.Point)(resources.GetObject("rdCheckOut.Location")));
			this.rdCheckOut.Name = "rdCheckOut";
			this.rdCheckOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdCheckOut.RightToLeft")));
			this.rdCheckOut.Size = ((System.Drawing.Size)(resources.GetObject("rdCheckOut.Size")));
			this.rdCheckOut.TabIndex = ((int)(resources.GetObject("rdCheckOut.TabIndex")));
			this.rdCheckOut.Text = resources.GetString("rdCheckOut.Text");
			this.rdCheckOut.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdCheckOut.TextAlign")));
			this.rdCheckOut.Visible = ((bool)(resources.GetObject("rdCheckOut.Visible")));
			// 
			// rdCheckIn
			// 
			this.rdCheckIn.AccessibleDescription = resources.GetString("rdCheckIn.AccessibleDescription");
			this.rdCheckIn.AccessibleName = resources.GetString("rdCheckIn.AccessibleName");
			this.rdCheckIn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdCheckIn.Anchor")));
			this.rdCheckIn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdCheckIn.Appearance")));
			this.rdCheckIn.BackColor = System.Drawing.SystemColors.Control;
			this.rdCheckIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdCheckIn.BackgroundImage")));
			this.rdCheckIn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdCheckIn.CheckAlign")));
			this.rdCheckIn.Checked = true;
			this.rdCheckIn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdCheckIn.Dock")));
			this.rdCheckIn.Enabled = ((bool)(resources.GetObject("rdCheckIn.Enabled")));
			this.rdCheckIn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdCheckIn.FlatStyle")));
			this.rdCheckIn.Font = ((System.Drawing.Font)(resources.GetObject("rdCheckIn.Font")));
			this.rdCheckIn.Image = ((System.Drawing.Image)(resources.GetObject("rdCheckIn.Image")));
			this.rdCheckIn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdCheckIn.ImageAlign")));
			this.rdCheckIn.ImageIndex = ((int)(resources.GetObject("rdCheckIn.ImageIndex")));
			this.rdCheckIn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdCheckIn.ImeMode")));
			this.rdCheckIn.Location = ((System.Drawing.Point)(resources.GetObject("rdCheckIn.Location")));
			this.rdCheckIn.Name = "rdCheckIn";
			this.rdCheckIn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdCheckIn.RightToLeft")));
			this.rdCheckIn.Size = ((System.Drawing.Size)(resources.GetObject("rdCheckIn.Size")));
			this.rdCheckIn.TabIndex = ((int)(resources.GetObject("rdCheckIn.TabIndex")));
			this.rdCheckIn.TabStop = true;
			this.rdCheckIn.Text = resources.GetString("rdCheckIn.Text");
			this.rdCheckIn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdCheckIn.TextAlign")));
			this.rdCheckIn.Visible = ((bool)(resources.GetObject("rdCheckIn.Visible")));
			// 
			// ckOpenFolder
			// 
			this.ckOpenFolder.AccessibleDescription = resources.GetString("ckOpenFolder.AccessibleDescription");
			this.ckOpenFolder.AccessibleName = resources.GetString("ckOpenFolder.AccessibleName");
			this.ckOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckOpenFolder.Anchor")));
			this.ckOpenFolder.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckOpenFolder.Appearance")));
			this.ckOpenFolder.BackColor = System.Drawing.SystemColors.Control;
			this.ckOpenFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckOpenFolder.BackgroundImage")));
			this.ckOpenFolder.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckOpenFolder.CheckAlign")));
			this.ckOpenFolder.Checked = true;
			this.ckOpenFolder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckOpenFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckOpenFolder.Dock")));
			this.ckOpenFolder.Enabled = ((bool)(resources.GetObject("ckOpenFolder.Enabled")));
			this.ckOpenFolder.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckOpenFolder.FlatStyle")));
			this.ckOpenFolder.Font = ((System.Drawing.Font)(resources.GetObject("ckOpenFolder.Font")));
			this.ckOpenFolder.Image = ((System.Drawing.Image)(resources.GetObject("ckOpenFolder.Image")));
			this.ckOpenFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckOpenFolder.ImageAlign")));
			this.ckOpenFolder.ImageIndex = ((int)(resources.GetObject("ckOpenFolder.ImageIndex")));
			this.ckOpenFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckOpenFolder.ImeMode")));
			this.ckOpenFolder.Location = ((System.Drawing.Point)(resources.GetObject("ckOpenFolder.Location")));
			this.ckOpenFolder.Name = "ckOpenFolder";
			this.ckOpenFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckOpenFolder.RightToLeft")));
			this.ckOpenFolder.Size = ((System.Drawing.Size)(resources.GetObject("ckOpenFolder.Size")));
			this.ckOpenFolder.TabIndex = ((int)(resources.GetObject("ckOpenFolder.TabIndex")));
			this.ckOpenFolder.Text = resources.GetString("ckOpenFolder.Text");
			this.ckOpenFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckOpenFolder.TextAlign")));
			this.ckOpenFolder.Visible = ((bool)(resources.GetObject("ckOpenFolder.Visible")));
			// 
			// treeFolder
			// 
			this.treeFolder.AccessibleDescription = resources.GetString("treeFolder.AccessibleDescription");
			this.treeFolder.AccessibleName = resources.GetString("treeFolder.AccessibleName");
			this.treeFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeFolder.Anchor")));
			this.treeFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeFolder.BackgroundImage")));
			this.treeFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeFolder.Dock")));
			this.treeFolder.Enabled = ((bool)(resources.GetObject("treeFolder.Enabled")));
			this.treeFolder.Font = ((System.Drawing.Font)(resources.GetObject("treeFolder.Font")));
			this.treeFolder.HideSelection = false;
			this.treeFolder.ImageIndex = ((int)(resources.GetObject("treeFolder.ImageIndex")));
			this.treeFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeFolder.ImeMode")));
			this.treeFolder.Indent = ((int)(resources.GetObject("treeFolder.Indent")));
			this.treeFolder.ItemHeight = ((int)(resources.GetObject("treeFolder.ItemHeight")));
			this.treeFolder.Location = ((System.Drawing.Point)(resources.GetObject("treeFolder.Location")));
			this.treeFolder.Name = "treeFolder";
			this.treeFolder.PathSeparator = "/";
			this.treeFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeFolder.RightToLeft")));
			this.treeFolder.SelectedImageIndex = ((int)(resources.GetObject("treeFolder.SelectedImageIndex")));
			this.treeFolder.Size = ((System.Drawing.Size)(resources.GetObject("treeFolder.Size")));
			this.treeFolder.TabIndex = ((int)(resources.GetObject("treeFolder.TabIndex")));
			this.treeFolder.Text = resources.GetString("treeFolder.Text");
			this.treeFolder.Visible = ((bool)(resources.GetObject("treeFolder.Visible")));
			this.treeFolder.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFolder_AfterSelect);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.BackColor = System.Drawing.SystemColors.Control;
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// cmbList
			// 
			this.cmbList.AccessibleDescription = resources.GetString("cmbList.AccessibleDescription");
			this.cmbList.AccessibleName = resources.GetString("cmbList.AccessibleName");
			this.cmbList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbList.Anchor")));
			this.cmbList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbList.BackgroundImage")));
			this.cmbList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbList.Dock")));
			this.cmbList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbList.Enabled = ((bool)(resources.GetObject("cmbList.Enabled")));
			this.cmbList.Font = ((System.Drawing.Font)(resources.GetObject("cmbList.Font")));
			this.cmbList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbList.ImeMode")));
			this.cmbList.IntegralHeight = ((bool)(resources.GetObject("cmbList.IntegralHeight")));
			this.cmbList.ItemHeight = ((int)(resources.GetObject("cmbList.ItemHeight")));
			this.cmbList.Location = ((System.Drawing.Point)(resources.GetObject("cmbList.Location")));
			this.cmbList.MaxDropDownItems = ((int)(resources.GetObject("cmbList.MaxDropDownItems")));
			this.cmbList.MaxLength = ((int)(resources.GetObject("cmbList.MaxLength")));
			this.cmbList.Name = "cmbList";
			this.cmbList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbList.RightToLeft")));
			this.cmbList.Size = ((System.Drawing.Size)(resources.GetObject("cmbList.Size")));
			this.cmbList.TabIndex = ((int)(resources.GetObject("cmbList.TabIndex")));
			this.cmbList.Text = resources.GetString("cmbList.Text");
			this.cmbList.Visible = ((bool)(resources.GetObject("cmbList.Visible")));
			this.cmbList.SelectedIndexChanged += new System.EventHandler(this.cmbList_SelectedIndexChanged);
			// 
			// btnCreateLst
			// 
			this.btnCreateLst.AccessibleDescription = resources.GetString("btnCreateLst.AccessibleDescription");
			this.btnCreateLst.AccessibleName = resources.GetString("btnCreateLst.AccessibleName");
			this.btnCreateLst.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCreateLst.Anchor")));
			this.btnCreateLst.BackColor = System.Drawing.SystemColors.Control;
			this.btnCreateLst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCreateLst.BackgroundImage")));
			this.btnCreateLst.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCreateLst.Dock")));
			this.btnCreateLst.Enabled = ((bool)(resources.GetObject("btnCreateLst.Enabled")));
			this.btnCreateLst.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCreateLst.FlatStyle")));
			this.btnCreateLst.Font = ((System.Drawing.Font)(resources.GetObject("btnCreateLst.Font")));
			this.btnCreateLst.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateLst.Image")));
			this.btnCreateLst.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCreateLst.ImageAlign")));
			this.btnCreateLst.ImageIndex = ((int)(resources.GetObject("btnCreateLst.ImageIndex")));
			this.btnCreateLst.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCreateLst.ImeMode")));
			this.btnCreateLst.Location = ((System.Drawing.Point)(resources.GetObject("btnCreateLst.Location")));
			this.btnCreateLst.Name = "btnCreateLst";
			this.btnCreateLst.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCreateLst.RightToLeft")));
			this.btnCreateLst.Size = ((System.Drawing.Size)(resources.GetObject("btnCreateLst.Size")));
			this.btnCreateLst.TabIndex = ((int)(resources.GetObject("btnCreateLst.TabIndex")));
			this.btnCreateLst.Text = resources.GetString("btnCreateLst.Text");
			this.btnCreateLst.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCreateLst.TextAlign")));
			this.btnCreateLst.Visible = ((bool)(resources.GetObject("btnCreateLst.Visible")));
			this.btnCreateLst.Click += new System.EventHandler(this.btnCreateLst_Click);
			// 
			// textSite
			// 
			this.textSite.AccessibleDescription = resources.GetString("textSite.AccessibleDescription");
			this.textSite.AccessibleName = resources.GetString("textSite.AccessibleName");
			this.textSite.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSite.Anchor")));
			this.textSite.AutoSize = ((bool)(resources.GetObject("textSite.AutoSize")));
			this.textSite.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSite.BackgroundImage")));
			this.textSite.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textSite.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSite.Dock")));
			this.textSite.Enabled = ((bool)(resources.GetObject("textSite.Enabled")));
			this.textSite.Font = ((System.Drawing.Font)(resources.GetObject("textSite.Font")));
			this.textSite.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSite.ImeMode")));
			this.textSite.Location = ((System.Drawing.Point)(resources.GetObject("textSite.Location")));
			this.textSite.MaxLength = ((int)(resources.GetObject("textSite.MaxLength")));
			this.textSite.Multiline = ((bool)(resources.GetObject("textSite.Multiline")));
			this.textSite.Name = "textSite";
			this.textSite.PasswordChar = ((char)(resources.GetObject("textSite.PasswordChar")));
			this.textSite.ReadOnly = true;
			this.textSite.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSite.RightToLeft")));
			this.textSite.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSite.ScrollBars")));
			this.textSite.Size = ((System.Drawing.Size)(resources.GetObject("textSite.Size")));
			this.textSite.TabIndex = ((int)(resources.GetObject("textSite.TabIndex")));
			this.textSite.TabStop = false;
			this.textSite.Text = resources.GetString("textSite.Text");
			this.textSite.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSite.TextAlign")));
			this.textSite.Visible = ((bool)(resources.GetObject("textSite.Visible")));
			this.textSite.WordWrap = ((bool)(resources.GetObject("textSite.WordWrap")));
			// 
			// SetFolder
			// 
			this.AcceptButton = this.IDOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScale = false;
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.IDCANCEL;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.btnCreateLst);
			this.Controls.Add(this.cmbList);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.treeFolder);
			this.Controls.Add(this.ckOpenFolder);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.IDCANCEL);
			this.Controls.Add(this.IDOK);
			this.Controls.Add(this.btnCreateFolder);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textSite);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SetFolder";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.SetFolder_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			//查看是否已有此程序的运行
			ResourceManager rmt = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
			bool bCreatedNew;
			// The mutex starts owned, and bCreatedNew comes back false when another process
			// already holds the name, which makes this run only surface that instance.
			Mutex runOnce = new Mutex(true,"SPS2003",out bCreatedNew);
			if(!bCreatedNew)
			{

				string sTitle = rmt.GetString("IDS_TRANSTITLE");
				// Finds the running instance's window by class name and translated title; if its
				// login window is open, that window is raised instead.
				IntPtr mainhWnd = FindWindow("WindowsForms10.Window.8.app3",sTitle);
				if(mainhWnd!=IntPtr.Zero)
				{
					WINDOWPLACEMENT struWindowPlacement = new WINDOWPLACEMENT();
					// GetWindowPlacement and SetWindowPlacement need length set to the struct size
					// first.
					struWindowPlacement.length=Marshal.SizeOf(struWindowPlacement);
		
					sTitle = rmt.GetString("IDS_INFOTITLE");
					IntPtr cfghWnd = FindWindow("WindowsForms10.Window.8.app3",sTitle);
					if(cfghWnd != IntPtr.Zero)
					{
						// Only showCmd is changed to SW_RESTORE, so a minimized window returns to
						// its saved normal rectangle before being brought to the front.
						GetWindowPlacement(cfghWnd,ref struWindowPlacement);
						struWindowPlacement.showCmd=SW_RESTORE;
						SetWindowPlacement(cfghWnd,ref struWindowPlacement);
						SetForegroundWindow(cfghWnd); 
					}
					else
					{
						GetWindowPlacement(mainhWnd,ref struWindowPlacement);
						struWindowPlacement.showCmd=SW_RESTORE;
						SetWindowPlacement(mainhWnd,ref struWindowPlacement);
						SetForegroundWindow(mainhWnd); 
					}


				}
				return;
			}

			string[] args = System.Environment.GetCommandLineArgs();
			if(args==null)
			{	
				return;
			}

			// args[0] is the executable path, so fewer than two entries means no file argument was
			// given and the program quits silently.
			if(args.Length<2)
			{
				return;
			}

			string sFileName = args[1];
			if(!File.Exists(sFileName))
			{
				string msgfileerr = rmt.GetString("msg_FileLstErr");
				MessageBox.Show(String.Format(msgfileerr,sFileName),"SharePoint 2003");
				return;
			}
			Application.Run(new SetFolder());
			// Keeps the mutex referenced until Run returns; without this it could be collected
			// while the form is open, and a second instance could then start.
			GC.KeepAlive(runOnce);
		}

		private void IDCANCEL_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// The upload runs on the UI thread, so the wait cursor covers the whole batch, and the
			// form closes afterwards whatever the outcome.
			this.Cursor = Cursors.WaitCursor;
			UploadDocument();
			this.Cursor = Cursors.Default;
			this.Close();
		}

		private void SetFolder_Load(object sender, System.EventArgs e)
		{
			ResourceManager rmt = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
			this.Text = rmt.GetString("IDS_TRANSTITLE");
			string[] args = System.Environment.GetCommandLineArgs();
			if(args==null)
			{	
				System.Windows.Forms.Application.Exit();
				return;
			}

			if(args.Length<2)
			{
				System.Windows.Forms.Application.Exit();
				return;
			}

			string sFileName = args[1];
			if(!File.Exists(sFileName))
			{
				string msgfileerr = rmt.GetString("msg_FileLstErr");
				MessageBox.Show(String.Format(msgfileerr,sFileName),"SharePoint 2003");
				System.Windows.Forms.Application.Exit();
				return;
			}
			// Cuts off the last path segment, so "C:\work\list.txt" becomes "C:\work"; a path with
			// no backslash is kept whole.
			int m = sFileName.LastIndexOf("\\");
			if(m!=-1)
			{
				sFileName = sFileName.Substring(0,m);
			}
			m_sUserPath = sFileName;
			// The file list must load before any connection is tried; on failure the program
			// exits.
			if(!ReadFileNameLst(m_sUserPath))
			{
				System.Windows.Forms.Application.Exit();
				return;
			}

			this.Cursor = Cursors.WaitCursor;
			// When the saved settings don't connect, this form hides and the login dialog is
			// shown, prefilled with whatever was read.
			if(!TestConnectByReadIni(m_sUserPath))
			{
				this.Cursor = Cursors.Default;
				this.Hide();
				UserInfo infoUser = new UserInfo();
				infoUser.m_sSite = m_sSite;
				infoUser.m_sDomain = m_sDomain;
				infoUser.m_sUserName = m_sUserName;
				infoUser.m_sPassword = m_sPassword;
				infoUser.m_sUserPath = m_sUserPath;
				infoUser.m_bSaveLogIn = m_bSaveLogIn;
				DialogResult dlgResult;
				dlgResult = infoUser.ShowDialog();
				// Cancel exits only when the dialog sets m_bIsExit; otherwise its current values
				// are copied back as if accepted.
				if(dlgResult==DialogResult.Cancel)
				{
					if(infoUser.m_bIsExit==true)
					{
						System.Windows.Forms.Application.Exit();
						return;
					}
				}
				m_sSite = infoUser.m_sSite;
				m_sUserName = infoUser.m_sUserName;
				m_sPassword = infoUser.m_sPassword;
				m_sDomain = infoUser.m_sDomain;
				m_nUserLevel = infoUser.m_nUserLevel;
				this.Show();
			}
			this.Cursor = Cursors.Default;

			// Both NTLM and Basic are registered on the site URI; new Uri requires m_sSite to be
			// an absolute URI.
			m_myCreCache = new System.Net.CredentialCache();
			System.Net.NetworkCredential userCredential = new System.Net.NetworkCredential(m_sUserName, m_sPassword, m_sDomain);
			m_myCreCache.Add(new System.Uri(m_sSite), "NTLM", userCredential);
			m_myCreCache.Add(new System.Uri(m_sSite), "Basic", userCredential);
			this.textSite.Text = m_sSite;
			this.Cursor = Cursors.WaitCursor;
			// ShowList sets the combo's index to 0, which fires SelectedIndexChanged and builds
			// the tree. SetControls must run after it because it reads m_bNullSite, which ShowList
			// sets.
			ShowList(m_sSite);
			SetControls();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The [sites] section holds Site0..Site{Count-1} plus Count, and the site is appended only
		/// if no entry matches it exactly. For example, with Count=2 and no match, the loop leaves
		/// i=2, so Site2 is written and Count becomes 3. Returns true only when the site was
		/// already listed.
		/// </summary>
		private bool WriteCurSiteToIni(string sUserPath,string sSite)
		{
			string filepath = sUserPath + @"\PMLinkSP2003.ini";
			int nsitecount = 0;
			try
			{
				nsitecount = GetPrivateProfileInt("sites","Count",0,filepath);
			}
			catch
			{
				nsitecount = 0;
			}
			bool bexist=false;
			const int maxsitelen = 260;
			int i=0;
			for(i=0;i<nsitecount;i++)
			{
				string strKeyName="Site" + Convert.ToString(i);
				string strDfval = "";
				try
				{
					System.Text.StringBuilder temp = new System.Text.StringBuilder(maxsitelen);
					GetPrivateProfileString("sites",strKeyName,strDfval,temp,maxsitelen,filepath);
					string tempstr = temp.ToString();
					if(tempstr!=string.Empty && sSite.CompareTo(tempstr)==0)
					{
						bexist=true;
						break;
					}
				}
				catch
				{}
			}

			if(bexist==false)
			{
				try
				{
					string strKeyName="Site" + Convert.ToString(i);
					WritePrivateProfileString("sites",strKeyName,sSite,filepath);
					i++;
				}
				catch
				{
					return bexist;
				}
				try
				{
					WritePrivateProfileString("sites","Count",i.ToString(),filepath);
				}
				catch
				{
					return bexist;
				}
			}
			return bexist;
		}

		/// <summary>
		/// Succeeds only if the INI gives a user, password and site and the server returns a
		/// permission level other than -1; the site is then recorded in the site list.
		/// </summary>
		private bool TestConnectByReadIni(string sUserPath)
		{
			if(!ReadUserInfoFromINI(sUserPath))
				return false;
			if(!TestConnectUrl(m_sSite,m_sUserName,m_sDomain,m_sPassword))
			{			
				return false;
			}
			WriteCurSiteToIni(sUserPath,m_sSite);
			return true;
		}

		/// <summary>
		/// Each [SharePoint] string defaults to "" when missing, and bSaveLogin is true only for
		/// exactly 1. The password comes from GetDecryptPass, not from this file. An empty user,
		/// password or site fails the read; an empty domain is allowed.
		/// </summary>
		private bool ReadUserInfoFromINI(string sUserPath)
		{
			string filepath = sUserPath + @"\PMLinkSP2003.ini";
			string strDfval="";
			int maxlenth = 256;
			try
			{
				System.Text.StringBuilder temp = new System.Text.StringBuilder(maxlenth);
				GetPrivateProfileString("SharePoint","Username",strDfval,temp,maxlenth,filepath);
				m_sUserName = temp.ToString();
			}
			catch
			{
				m_sUserName = "";
			}

			m_sPassword = GetDecryptPass();


			try
			{
				System.Text.StringBuilder temp = new System.Text.StringBuilder(maxlenth);
				GetPrivateProfileString("SharePoint","Site",strDfval,temp,maxlenth,filepath);
				m_sSite = temp.ToString();
			}
			catch
			{
				m_sSite = "";
			}

			try
			{
				System.Text.StringBuilder temp = new System.Text.StringBuilder(maxlenth);
				GetPrivateProfileString("SharePoint","Domain",strDfval,temp,maxlenth,filepath);
				m_sDomain = temp.ToString();
			}
			catch
			{
				m_sDomain = "";
			}

			try
			{
				int bsave=0;
				bsave = GetPrivateProfileInt("SharePoint","bSaveLogin",0,filepath);
				if(bsave==1)
				{
					m_bSaveLogIn = true;
				}
				else
				{
					m_bSaveLogIn = false;
				}
			}
			catch
			{
				m_bSaveLogIn = false;
			}
			if(m_sUserName==string.Empty)
			{
				return false;
			}
			if(m_sPassword==string.Empty)
			{
				return false;
			}
			if(m_sSite==string.Empty)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads Pm.ini beside the executable and builds prefix + ProductName + "\" +
		/// ProductOriVersion + "\PMLinkSP2003\" as the decrypt key. Returns "" if Pm.ini is missing
		/// or any call throws, including a missing native library.
		/// </summary>
		private string GetDecryptPass()
		{
			string szDecryptPass="";
			int maxlenth = 256;
			string strIniPath = Application.StartupPath;
			strIniPath=strIniPath+"\\Pm.ini";
			if(!System.IO.File.Exists(strIniPath))
			{	
				return szDecryptPass;
			}
			string sSubName = "SOFTWARE\\Renvoria\\";
			try
			{
				System.Text.StringBuilder temp = new System.Text.StringBuilder(maxlenth);
				GetPrivateProfileString("ProductInfo","ProductName","",temp,maxlenth,strIniPath);
				sSubName += temp.ToString() + "\\";
				System.Text.StringBuilder tempver = new System.Text.StringBuilder(maxlenth);
				GetPrivateProfileString("ProductInfo","ProductOriVersion","",tempver,maxlenth,strIniPath);
				sSubName +=  tempver + "\\PMLinkSP2003\\";
			}
			catch
			{
				return szDecryptPass;
			}

			try
			{
				System.Text.StringBuilder temp = new System.Text.StringBuilder(maxlenth);
				PMLinkSP_Decrypt(sSubName,temp);
				szDecryptPass = temp.ToString();
			}
			catch
			{
				return szDecryptPass;
			}
			return szDecryptPass;
		}

		/// <summary>
		/// The proxy is built from m_sSite while the credentials use sSite; the one caller passes
		/// m_sSite for both. As a side effect it stores the level in m_nUserLevel.
		/// </summary>
		private bool TestConnectUrl(string sSite,string sUserName,string sDomain,string sPassword)
		{
			PMLinkWS.PM2003WS udprxy = null;
			try
			{
				udprxy = new PMLinkWS.PM2003WS(m_sSite);
			}
			catch
			{
				return false;
			}
			try
			{
				System.Net.NetworkCredential userCredential = new System.Net.NetworkCredential(sUserName, sPassword, sDomain);
				System.Net.CredentialCache myCreCache = new System.Net.CredentialCache();
				myCreCache.Add(new System.Uri(sSite), "Basic", userCredential);
				myCreCache.Add(new System.Uri(sSite), "NTLM", userCredential);
				udprxy.Credentials=myCreCache;
			}
			catch
			{
				return false;
			}
			try
			{
				m_nUserLevel = udprxy.GetUserPermission();
				if(m_nUserLevel==-1)
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// A level other than 1 or 2 forces m_bNullSite to true, so upload stays disabled even if
		/// lists were found.
		/// </summary>
		private void SetControls()
		{
			if(m_nUserLevel==1)
			{
				btnCreateLst.Enabled=true;
			}
			else if(m_nUserLevel==2)
			{
				btnCreateLst.Enabled = false;
			}
			else
			{
				m_bNullSite = true;
			}

			btnCreateFolder.Enabled = !m_bNullSite;
			ckOpenFolder.Enabled = !m_bNullSite;
			rdCheckIn.Enabled = !m_bNullSite;
			rdCheckOut.Enabled = !m_bNullSite;
			IDOK.Enabled = !m_bNullSite;
		}

		/// <summary>
		/// Returns false only when a web call fails; an empty or fully filtered result returns true
		/// with m_bNullSite set.
		/// </summary>
		private bool ShowList(string a_sSite)
		{
			PMLink2003.ListsWS.Lists wsList=null;
			try
			{
				wsList = new PMLink2003.ListsWS.Lists(a_sSite);
				wsList.Credentials = m_myCreCache;
			}
			catch
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				MessageBox.Show(rm.GetString("msg_GetLstErr"),"SharePoint 2003");
				return false;
			}
			System.Xml.XmlNode resultLst = null;
			try
			{
				resultLst = wsList.GetListCollection();
			}
			catch
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				MessageBox.Show(rm.GetString("msg_GetLstErr"),"SharePoint 2003");
				return false;
			}
			if(resultLst==null)
			{
				return false;
			}
			foreach(System.Xml.XmlNode eachNode in resultLst)
			{
				String sSvrTemplate="";
				try
				{
					// A node without the attribute throws on the null indexer result and is
					// skipped.
					sSvrTemplate = eachNode.Attributes["ServerTemplate"].Value;
				}
				catch
				{
					continue;
				}

				// Only templates "109" and "101" are listed, the same two values
				// btnCreateLst_Click creates. Each kept list then costs one permission call.
				if(sSvrTemplate.CompareTo("109")==0 || sSvrTemplate.CompareTo("101")==0)
				{
					string sListName = eachNode.Attributes["Title"].Value;
					bool bPerMission = GetListPermission(sListName);
					if(bPerMission)
					{
						cmbList.Items.Add(sListName);
					}
				}
			}
			if(cmbList.Items.Count>0)
			{
				cmbList.SelectedIndex=0;
				m_bNullSite=false;
			}
			else
			{
				m_bNullSite=true;
			}
			return true;
		}

		private bool GetListPermission(string sListName)
		{
			bool bPermission = false;
			PMLinkWS.PM2003WS ssvc = null;
			try
			{
				ssvc = new PMLinkWS.PM2003WS(m_sSite);
				ssvc.Credentials = m_myCreCache;
			}
			catch
			{
				return bPermission;
			}
			try
			{
				bPermission = ssvc.GetPermissonOfList(sListName);
			}
			catch
			{
				bPermission = false;
			}
			return bPermission;
		}

		/// <summary>
		/// The root node shows the list's display title and is selected before enumeration. If
		/// GetListUrl fails, an empty root still remains for uploads.
		/// </summary>
		private void ShowFolder(string a_sSite)
		{
			int index = cmbList.SelectedIndex;
			if(index==-1)
			{
				return;
			}
			string sListName = cmbList.SelectedItem.ToString();
			if(sListName==string.Empty)
			{
				return;
			}
			PMLink2003.SiteWS.SiteData srvsiteData = null;
			try
			{
				srvsiteData = new PMLink2003.SiteWS.SiteData(a_sSite);
				srvsiteData.Credentials = m_myCreCache;
			}
			catch
			{
				return;
			}

			TreeNode tnode = new TreeNode(sListName);
			treeFolder.Nodes.Add(tnode);
			treeFolder.SelectedNode = tnode;

			sListName = GetListUrl(sListName);
			if(sListName==string.Empty)
			{
				return;
			}
			ShowSubFolder(tnode,sListName,a_sSite,srvsiteData);
		}

		/// <summary>
		/// Depth-first recursion with one EnumerateFolder call per folder. A failure stops only
		/// that branch, and non-folder entries are ignored.
		/// </summary>
		private void ShowSubFolder(TreeNode prtNode,string sSubFolder,string a_sSite,PMLink2003.SiteWS.SiteData srvSiteData)
		{
			PMLink2003.SiteWS._sFPUrl[] vUrls=null;
			try
			{
				srvSiteData.EnumerateFolder(sSubFolder,out vUrls);
			}
			catch
			{
				return;
			}
			if(vUrls==null)
			{
				return;
			}
			int ncount = vUrls.Length;
			if(ncount<=0)
				return;
			for(int i=0;i<ncount;i++)
			{
				bool bfolder=false;
				try
				{
					bfolder=vUrls[i].IsFolder;
				}
				catch
				{
					continue;
				}
				if(bfolder)
				{	
					string sSubUrl = vUrls[i].Url.ToString();
					// The node text is what follows the last '/', so "Docs/Plans/2004" gives
					// "2004", while the full URL is passed down for the next level.
					string sSubFd = sSubUrl.Substring(sSubUrl.LastIndexOf("/")+1);
					// These names are matched case-sensitively here, but btnCreateFolder_Click
					// rejects them case-insensitively.
					if(sSubFd.CompareTo("Forms")==0 || sSubFd.CompareTo("_w")==0 || sSubFd.CompareTo("_t")==0)
					{
						continue;
					}
					TreeNode node = new TreeNode(sSubFd);
					if(prtNode!=null)
					{
						prtNode.Nodes.Add(node);
					}
					else
					{
						treeFolder.Nodes.Add(node);
					}
					ShowSubFolder(node,sSubUrl,a_sSite,srvSiteData);
				}
			}
		}

		private void btnCreateFolder_Click(object sender, System.EventArgs e)
		{
			if(treeFolder.Nodes.Count==0)
			{
				return;
			}
			string sTitle = btnCreateFolder.Text;
			SetName dlgName = new SetName(sTitle);
			DialogResult dlgRes = dlgName.ShowDialog(this);
			// Only Abort cancels; any other result goes on to read m_sFolder, and an empty name
			// returns.
			if(dlgRes==DialogResult.Abort)
			{
				return;
			}
			string sFolderName = dlgName.m_sFolder;
			if(sFolderName==string.Empty)
			{
				return;
			}
			TreeNode selnode = treeFolder.SelectedNode;
			// Reserved names are refused only directly under the list root.
			if(selnode==treeFolder.Nodes[0])
			{
				string tempFoldername = sFolderName.ToLower();
				if(tempFoldername.CompareTo("_w")==0 || tempFoldername.CompareTo("_t")==0 || tempFoldername.CompareTo("forms")==0)
				{
					ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
					string sMsg = rm.GetString("msg_SysFd");
					MessageBox.Show(String.Format(sMsg,sFolderName),"SharePoint 2003");
					return;
				}
			}
			// Duplicate check covers only the child nodes already in the tree under the selection,
			// ignoring case.
			if(IsFolderExist(sFolderName))
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				string sMsg = rm.GetString("msg_FdExist");
				MessageBox.Show(String.Format(sMsg,sFolderName),"SharePoint 2003");
				return;
			}

			string sListName = treeFolder.Nodes[0].Text;
			string sUrlListName = GetListUrl(sListName);
			if(sUrlListName==string.Empty)
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				MessageBox.Show(rm.GetString("msg_CreateFDErr"),"SharePoint 2003");
				this.Cursor = Cursors.Default;
				return;
			}
			// Maps the tree's display path to a URL path: with title "My Docs" and URL name
			// "MyDocs", FullPath "My Docs/A/B" becomes "MyDocs/A/B", and the new folder becomes
			// "MyDocs/A/B/New".
			string sCurFolder = selnode.FullPath;
			int nListName=sListName.Length;
			if(sCurFolder.StartsWith(sListName))
			{
				if(sCurFolder.CompareTo(sListName)==0)
				{
					sCurFolder=sUrlListName;
				}
				else
				{
					sCurFolder=sCurFolder.Substring(nListName);
					sCurFolder=sUrlListName+sCurFolder;
				}
			}
			string sCrFolder = sCurFolder + '/'+ sFolderName;
			if(IsURLExceed(m_sSite + '/' + sCrFolder))
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				string sMsg = rm.GetString("msg_URLErr");
				MessageBox.Show(sMsg,"SharePoint 2003");
				return;
			}
			this.Cursor=Cursors.WaitCursor;
			PMLinkWS.PM2003WS udprxy=null;
			try
			{
				udprxy = new PMLinkWS.PM2003WS(m_sSite);
				udprxy.Credentials = m_myCreCache;
			}
			catch
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				MessageBox.Show(rm.GetString("msg_CreateFDErr"),"SharePoint 2003");
				this.Cursor=Cursors.Default;
				return;
			}
			bool flag=false;
			try
			{
				flag = udprxy.CreateMyFolder(sUrlListName,sCrFolder);
			}
			catch
			{
				flag=false;
			}
			if(flag==false)
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				MessageBox.Show(rm.GetString("msg_CreateFDErr"),"SharePoint 2003");
				this.Cursor=Cursors.Default;
				return;
			}
			// On success the node is added locally without re-enumerating, and it is selected so
			// the next upload targets it.
			TreeNode addNode = new TreeNode(sFolderName);
			TreeNode parentNode = treeFolder.SelectedNode;
			parentNode.Nodes.Add(addNode);
			parentNode.Expand();
			treeFolder.SelectedNode=addNode;
			this.Cursor=Cursors.Default;
		}

		/// <summary>
		/// Compares only direct children of the selected node, ignoring case.
		/// </summary>
		private bool IsFolderExist(string sFolderName)
		{
			TreeNode tnode = treeFolder.SelectedNode;
			int cnt = tnode.GetNodeCount(false);
			for(int i=0;i<cnt;i++)
			{
				string tempName = tnode.Nodes[i].Text;
				tempName=tempName.ToLower();
				if(tempName.CompareTo(sFolderName.ToLower())==0)
				{
					return true;
				}
			}
			return false;
		}

		private bool ReadFileNameLst(string sUserPath)
		{
			ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
			string filepath = sUserPath + @"\FileList.ini";
			if(!File.Exists(filepath))
			{
				string msgfileerr = rm.GetString("msg_FileLstErr");
				MessageBox.Show(String.Format(msgfileerr,filepath),"SharePoint 2003");
				return false;
			}
			int nFilesCount = 0;
			m_LstFileName = new ArrayList();

			try
			{
				// The file list is [FileList] Count plus file0..file{Count-1}.
				nFilesCount=GetPrivateProfileInt("FileList","Count",0,filepath);
			}
			catch
			{
				nFilesCount=0;
			}
			if(nFilesCount==0)
			{		
				string msgfileerr = rm.GetString("msg_FileLstErr");
				MessageBox.Show(String.Format(msgfileerr,filepath),"SharePoint 2003");
				// A zero count exits here and also returns false, so Load exits too.
				Application.Exit();			
				return false;
			}
			const int MAX_PATH=260;
			for(int i=0;i<nFilesCount;i++)
			{
				string strKeyName = "file" + Convert.ToString(i);
				// A missing key yields this localized text as its value; only an empty value is
				// dropped, and values are capped at 259 characters by the buffer.
				string strDfval = rm.GetString("msg_ReadPatherr");
				try
				{
					System.Text.StringBuilder temp = new System.Text.StringBuilder(MAX_PATH);
					GetPrivateProfileString("FileList",strKeyName,strDfval,temp,MAX_PATH,filepath);
					string sPath = temp.ToString();
					if(sPath!=string.Empty)
					{
						m_LstFileName.Add(sPath);
					}
				}
				catch
				{}
			}
			m_LstFileName.TrimToSize();
			if(m_LstFileName.Count>0)
			{
				return true;
			}
			return false;
		}

		private void UploadDocument()
		{
			if(m_LstFileName.Count<=0)
				return;
			ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
			TreeNode selnode = treeFolder.SelectedNode;
			if(selnode==null)
			{
				return;
			}
			string sListName = treeFolder.Nodes[0].Text;
			string sListUrl = GetListUrl(sListName);
			if(sListUrl==string.Empty)
			{
				MessageBox.Show(rm.GetString("msg_FileURLErr"),"SharePoint 2003");
				return;
			}
			// Same display-path to URL-path mapping as in btnCreateFolder_Click.
			string sCurFolder = selnode.FullPath;
			int nListName=sListName.Length;
			if(sCurFolder.StartsWith(sListName))
			{
				if(sCurFolder.CompareTo(sListName)==0)
				{	
					sCurFolder=sListUrl;
				}
				else
				{
					sCurFolder=sCurFolder.Substring(nListName);
					sCurFolder=sListUrl+sCurFolder;
				}
			}
			if(IsURLExceed(m_sSite + '/' + sCurFolder))
			{
				MessageBox.Show(rm.GetString("msg_FileURLErr"),"SharePoint 2003");
				return;
			}
			PMLinkWS.PM2003WS udprxy=null;
			try
			{
				udprxy = new PMLinkWS.PM2003WS(m_sSite);
				udprxy.Credentials = m_myCreCache;
			}
			catch
			{
				MessageBox.Show(rm.GetString("msg_UploadErr"),"SharePoint 2003");
				return;
			}
			string sFailedFiles="";
			for(int i=0;i<m_LstFileName.Count;i++)
			{
				string tempPath = m_LstFileName[i].ToString();
				//取出文件名
				string sFileName = tempPath.Substring(tempPath.LastIndexOf(@"\")+1);
				//文档库上文件的URL路径
				string sCurFile = sCurFolder + "/" + sFileName;
				// A file is refused if the full URL exceeds 260 characters or the relative path
				// exceeds 128. Refused paths are joined with '*' for the UploadErr dialog.
				if(IsURLExceed(m_sSite + '/' + sCurFile) || sCurFile.Length>128)
				{
					sFailedFiles += m_LstFileName[i].ToString() + '*';
				}
				else
				{
					bool flagInServer=false;
					try
					{
						flagInServer = udprxy.HasFileExist(sFileName,sCurFolder);
					}
					catch
					{
						flagInServer=false;
					}
					if(flagInServer)
					{
						// The prompt appears only for files already on the server and only until
						// apply-to-all is chosen; a dialog closed without OK keeps the previous
						// choice, initially 0.
						if(m_bApplyToAll==false)
						{
							UploadSet UpSetDlg = new UploadSet();
							if(m_LstFileName.Count>1)
							{
								UpSetDlg.m_bShowApplyAll=true;
							}
							UpSetDlg.m_sFileName=sFileName;
							DialogResult dlgRes = UpSetDlg.ShowDialog(this);
							if(dlgRes==DialogResult.OK)
							{
								m_nChoose = UpSetDlg.m_nMethod;
								m_bApplyToAll = UpSetDlg.m_bApplyAll;
							}
						}
						// Choice 2 sends this file and all remaining files to the failed list and
						// ends the loop.
						if(m_nChoose==2)
						{
							//为跳过，把当前文件以及后面的文件加入错误列表中
							for(int j=i;j<m_LstFileName.Count;j++)
							{
								sFailedFiles += m_LstFileName[j].ToString() + '*';
							}
							break;
						}
					}
					try
					{
						// The whole file is read into memory; FileShare.ReadWrite lets it be read
						// while another program has it open.
						FileStream sFile = new FileStream(tempPath,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
						byte[] pByte = new byte[sFile.Length];
						sFile.Read(pByte,0,(int)sFile.Length);
						sFile.Close();
						bool flagUpload=false;
						// A file that is not on the server is sent with mode 0 when the choice is
						// 1; otherwise the stored choice is sent as-is.
						if(!flagInServer && m_nChoose==1)
						{
							flagUpload = udprxy.UploadDocument(sFileName,pByte,sCurFolder,0);
						}
						else
						{
							flagUpload = udprxy.UploadDocument(sFileName,pByte,sCurFolder,m_nChoose);
						}
						if(flagUpload==false)
						{
							sFailedFiles += m_LstFileName[i].ToString() + '*';
							continue;
						}
					}
					catch
					{
						sFailedFiles += m_LstFileName[i].ToString() + '*';
						continue;
					}
					// Check-out follows any successful upload when selected; otherwise check-in
					// happens only for files that already existed. Errors from either call are
					// ignored.
					if(rdCheckOut.Checked==true)
					{
						try
						{
							udprxy.CheckOutDocument(sCurFile);
						}
						catch
						{}
					}
					else if(flagInServer==true)
					{
						try
						{
							udprxy.CheckInDocument(sCurFile,"");
						}
						catch
						{}
					}
				}
			}
			if(sFailedFiles != string.Empty)
			{
				UploadErr dlgUploadErr = new UploadErr(sFailedFiles);
				dlgUploadErr.ShowDialog();
			}
			// Opens the folder URL through the shell unless the user chose to skip.
			if(ckOpenFolder.Checked && m_nChoose != 2)
			{
				string strOpenFd = m_sSite + "/" + sCurFolder;
				try
				{
					System.Diagnostics.Process.Start(strOpenFd);
				}
				catch
				{}
			}
		}

		private void btnCreateLst_Click(object sender, System.EventArgs e)
		{
			string sTitle = btnCreateLst.Text;
			SetName dlgName = new SetName(sTitle);
			DialogResult dlgRes = dlgName.ShowDialog(this);
			if(dlgRes==DialogResult.Abort)
			{
				return;
			}
			string sListName = dlgName.m_sFolder;
			if(sListName==string.Empty)
			{
				return;
			}
			if(IsURLExceed(m_sSite))
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				string sMsg = rm.GetString("msg_URLErr");
				MessageBox.Show(sMsg,"SharePoint 2003");
				return;
			}
			this.Cursor=Cursors.WaitCursor;
			// Template 101 when m_bType is true, else 109, matching the filter in ShowList.
			int nTemplate=101;
			if(dlgName.m_bType==false)
			{
				nTemplate=109;
			}
			PMLink2003.ListsWS.Lists wsList = null;
			try
			{
				wsList = new PMLink2003.ListsWS.Lists(m_sSite);
				wsList.Credentials = m_myCreCache;
			}
			catch
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				MessageBox.Show(rm.GetString("msg_CreateLstErr"),"SharePoint 2003");
			}

			bool flag = false;
			// GetList succeeding means the list exists, so a message is shown and the method
			// returns; an exception is taken to mean the name is free.
			try
			{
				wsList.GetList(sListName);
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				string sMsg = rm.GetString("msg_LstExist");
				MessageBox.Show(String.Format(sMsg,sListName),"SharePoint 2003");
				this.Cursor=Cursors.Default;
			}
			catch
			{
				flag=true;
			}
			if(!flag)return;

			try
			{
				wsList.AddList(sListName,"",nTemplate);
				// The new list goes to the top and is selected, which rebuilds the tree; if it is
				// the first writable list, the upload controls are enabled.
				cmbList.Items.Insert(0,sListName);
				// Where the insert leaves the index at 0 (Mono), -1 first makes the change below reload.
				cmbList.SelectedIndex=-1;
				cmbList.SelectedIndex=0;
				if(m_bNullSite)
				{
					m_bNullSite=false;
					SetControls();
				}
			}
			catch
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				MessageBox.Show(rm.GetString("msg_CreateLstErr"),"SharePoint 2003");
			}
			this.Cursor=Cursors.Default;
		}

		private void treeFolder_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			treeFolder.SelectedNode = e.Node;
		}

		private void cmbList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing first keeps Nodes[0] as the root of the selected list, which the folder and
			// upload code rely on.
			treeFolder.Nodes.Clear();
			ShowFolder(m_sSite);
		}
		
		/// <summary>
		/// Takes the text after the last '/' of RootFolder, so "/sites/team/MyDocs" gives "MyDocs",
		/// and a value with no '/' is kept whole. Returns "" on any failure, which callers treat as
		/// an error.
		/// </summary>
		private string GetListUrl(string sListName)
		{
			string sUrlPath ="";
			PMLink2003.ListsWS.Lists wsList = null;
			try
			{
				wsList = new PMLink2003.ListsWS.Lists(m_sSite);
				wsList.Credentials = m_myCreCache;
			}
			catch
			{
				return sUrlPath;
			}
			try
			{
				System.Xml.XmlNode rstNode = wsList.GetList(sListName);
				if(rstNode!=null)
				{
					String sSubUrl = rstNode.Attributes["RootFolder"].Value;
					int n = sSubUrl.LastIndexOf('/');
					sSubUrl = sSubUrl.Substring(n+1,sSubUrl.Length-n-1);
					sUrlPath = sSubUrl;
				}
			}
			catch
			{
				return sUrlPath;
			}
			return sUrlPath;
		}

		private bool IsURLExceed(string sUrl)
		{
			// The limit is strictly greater than 260, so a URL of exactly 260 characters passes.
			if(sUrl.Length>260)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
