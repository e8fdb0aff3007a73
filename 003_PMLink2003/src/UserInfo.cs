/*
 * Sign-in dialog. The caller presets the m_s fields, m_bSaveLogIn and m_sUserPath, and Load copies
 * them into the text boxes. OK reads the boxes back and tests the credentials against the site;
 * only on success does it write the settings file and close with OK. The title bar has no control
 * box, so the dialog ends only through OK or Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Resources;

namespace PMLink2003
{
	/// <summary>
	/// The sign-in dialog that SetFolder opens when the saved settings are missing or refused. OK
	/// tests the connection as SetFolder.TestConnectUrl does and stays open when it fails; Cancel
	/// sets m_bIsExit, which ends the program.
	/// </summary>
	public class UserInfo : System.Windows.Forms.Form
	{
		[ DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section,
			string key, string val, string filePath);

		private System.Windows.Forms.TextBox textSite;
		private System.Windows.Forms.TextBox textDomain;
		private System.Windows.Forms.TextBox textUserName;
		private System.Windows.Forms.TextBox textPassword;
		private System.Windows.Forms.CheckBox ckSaveLogIn;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Button IDCANCEL;
		public string m_sSite=null;
		public string m_sDomain=null;
		public string m_sUserName=null;
		public string m_sPassword=null;
		/// <summary>
		/// Folder of PMLinkSP2003.ini; it must be set before OK is pressed, because OK writes the
		/// file there.
		/// </summary>
		public string m_sUserPath;
		public bool m_bSaveLogIn=false;
		public bool m_bIsExit=false;
		/// <summary>
		/// Stays -1 until a test succeeds; after each OK it holds the level GetUserPermission
		/// returned, or -1 on failure.
		/// </summary>
		public int m_nUserLevel=-1;

		public UserInfo()
		{
			InitializeComponent();
		}

		private TextBox AddField(string sLabel, int nTop)
		{
			Label label = new Label();
			label.Location = new Point(8, nTop + 3);
			label.Size = new Size(80, 16);
			label.Text = sLabel;
			TextBox text = new TextBox();
			text.Location = new Point(90, nTop);
			text.Size = new Size(222, 20);
			this.Controls.Add(label);
			this.Controls.Add(text);
			return text;
		}

		private void InitializeComponent()
		{
			this.textSite = AddField("Site:", 12);
			this.textDomain = AddField("Domain:", 40);
			this.textUserName = AddField("User name:", 68);
			this.textPassword = AddField("Password:", 96);
			this.textPassword.PasswordChar = '*';
			this.ckSaveLogIn = new System.Windows.Forms.CheckBox();
			this.ckSaveLogIn.Location = new System.Drawing.Point(90, 124);
			this.ckSaveLogIn.Size = new System.Drawing.Size(222, 20);
			this.ckSaveLogIn.Text = "Save the sign-in";
			this.IDOK = new System.Windows.Forms.Button();
			this.IDOK.Location = new System.Drawing.Point(156, 156);
			this.IDOK.Text = "OK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Location = new System.Drawing.Point(237, 156);
			this.IDCANCEL.Text = "Cancel";
			this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
			this.Controls.Add(this.ckSaveLogIn);
			this.Controls.Add(this.IDOK);
			this.Controls.Add(this.IDCANCEL);
			this.AcceptButton = this.IDOK;
			this.CancelButton = this.IDCANCEL;
			this.ClientSize = new System.Drawing.Size(320, 190);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Name = "UserInfo";
			this.Load += new System.EventHandler(this.UserInfo_Load);
		}

		private void UserInfo_Load(object sender, System.EventArgs e)
		{
			ResourceManager rmt = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
			this.Text = rmt.GetString("IDS_INFOTITLE");
			textSite.Text = m_sSite;
			textDomain.Text = m_sDomain;
			textUserName.Text = m_sUserName;
			textPassword.Text = m_sPassword;
			ckSaveLogIn.Checked = m_bSaveLogIn;
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			m_sSite = textSite.Text;
			m_sDomain = textDomain.Text;
			m_sUserName = textUserName.Text;
			m_sPassword = textPassword.Text;
			m_bSaveLogIn = ckSaveLogIn.Checked;
			// The wait cursor covers the network round trip, which blocks the UI thread.
			this.Cursor = Cursors.WaitCursor;
			bool bConnected = TestConnectUrl();
			this.Cursor = Cursors.Default;
			if(!bConnected)
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				MessageBox.Show(String.Format(rm.GetString("msg_LogInErr"),m_sSite),"SharePoint 2003");
				// IDOK has no DialogResult of its own, so returning here keeps the dialog open and
				// the user can correct the fields and press OK again.
				return;
			}
			string filepath = m_sUserPath + @"\PMLinkSP2003.ini";
			// User name, site and domain are written only when saving is chosen, and the password
			// never is; unchecking keeps any earlier saved values in the file but records
			// bSaveLogin=0.
			if(m_bSaveLogIn)
			{
				WritePrivateProfileString("SharePoint","Username",m_sUserName,filepath);
				WritePrivateProfileString("SharePoint","Site",m_sSite,filepath);
				WritePrivateProfileString("SharePoint","Domain",m_sDomain,filepath);
			}
			WritePrivateProfileString("SharePoint","bSaveLogin",m_bSaveLogIn ? "1" : "0",filepath);
			this.DialogResult = DialogResult.OK;
		}

		private void IDCANCEL_Click(object sender, System.EventArgs e)
		{
			// The Escape key also reaches here, because CancelButton clicks IDCANCEL.
			m_bIsExit = true;
		}

		/// <summary>
		/// As SetFolder.TestConnectUrl: GetUserPermission with Basic and NTLM credentials; -1 or an
		/// error is a failure. The level is kept in m_nUserLevel.
		/// </summary>
		private bool TestConnectUrl()
		{
			try
			{
				PMLinkWS.PM2003WS udprxy = new PMLinkWS.PM2003WS(m_sSite);
				System.Net.NetworkCredential userCredential = new System.Net.NetworkCredential(m_sUserName, m_sPassword, m_sDomain);
				System.Net.CredentialCache myCreCache = new System.Net.CredentialCache();
				// The same credential is registered for Basic and for NTLM on the site URI, so the
				// proxy can answer whichever scheme the server asks for; a malformed site URL
				// throws here and counts as a failure.
				myCreCache.Add(new System.Uri(m_sSite), "Basic", userCredential);
				myCreCache.Add(new System.Uri(m_sSite), "NTLM", userCredential);
				udprxy.Credentials=myCreCache;
				m_nUserLevel = udprxy.GetUserPermission();
			}
			catch
			{
				m_nUserLevel = -1;
			}
			return m_nUserLevel != -1;
		}
	}
}
