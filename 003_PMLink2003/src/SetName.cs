/*
 * Dialog that asks for a name and a choice between two radio buttons, and hands both back to the
 * caller through the public fields m_sFolder and m_bType. The caption comes from the constructor
 * argument. On load, the text box is limited to 256 characters and LstDoc is preselected. OK
 * records the radio choice, rejects an empty name with a message and otherwise stores the text and
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Web.Services.Protocols;
using System.Text;
using System.Resources;

namespace PMLink2003
{
	/// <summary>
	/// Summary description for SetName.
	/// </summary>
	public class SetName : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Button FDOK;
		private System.Windows.Forms.Button FDCANCEL;
		private System.Windows.Forms.RadioButton ListPic;
		private System.Windows.Forms.RadioButton LstDoc;
		private System.Windows.Forms.Label stTitle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set from LstDoc.Checked on each OK click; false until then.
		/// </summary>
		public bool m_bType = false;
		public string m_sFolder = null;
		public SetName(string sTitle)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent, so it overrides the caption loaded from resources.
			this.Text = sTitle;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetName));
			this.textName = new System.Windows.Forms.TextBox();
			this.stTitle = new System.Windows.Forms.Label();
			this.FDOK = new System.Windows.Forms.Button();
			this.FDCANCEL = new System.Windows.Forms.Button();
			this.ListPic = new System.Windows.Forms.RadioButton();
			this.LstDoc = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// textName
			// 
			this.textName.AccessibleDescription = resources.GetString("textName.AccessibleDescription");
			this.textName.AccessibleName = resources.GetString("textName.AccessibleName");
			this.textName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textName.Anchor")));
			this.textName.AutoSize = ((bool)(resources.GetObject("textName.AutoSize")));
			this.textName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textName.BackgroundImage")));
			this.textName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textName.Dock")));
			this.textName.Enabled = ((bool)(resources.GetObject("textName.Enabled")));
			this.textName.Font = ((System.Drawing.Font)(resources.GetObject("textName.Font")));
			this.textName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textName.ImeMode")));
			this.textName.Location = ((System.Drawing.Point)(resources.GetObject("textName.Location")));
			this.textName.MaxLength = ((int)(resources.GetObject("textName.MaxLength")));
			this.textName.Multiline = ((bool)(resources.GetObject("textName.Multiline")));
			this.textName.Name = "textName";
			this.textName.PasswordChar = ((char)(resources.GetObject("textName.PasswordChar")));
			this.textName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textName.RightToLeft")));
			this.textName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textName.ScrollBars")));
			this.textName.Size = ((System.Drawing.Size)(resources.GetObject("textName.Size")));
			this.textName.TabIndex = ((int)(resources.GetObject("textName.TabIndex")));
			this.textName.Text = resources.GetString("textName.Text");
			this.textName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textName.TextAlign")));
			this.textName.Visible = ((bool)(resources.GetObject("textName.Visible")));
			this.textName.WordWrap = ((bool)(resources.GetObject("textName.WordWrap")));
			// 
			// stTitle
			// 
			this.stTitle.AccessibleDescription = resources.GetString("stTitle.AccessibleDescription");
			this.stTitle.AccessibleName = resources.GetString("stTitle.AccessibleName");
			this.stTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stTitle.Anchor")));
			this.stTitle.AutoSize = ((bool)(resources.GetObject("stTitle.AutoSize")));
			this.stTitle.BackColor = System.Drawing.SystemColors.Control;
			this.stTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stTitle.Dock")));
			this.stTitle.Enabled = ((bool)(resources.GetObject("stTitle.Enabled")));
			this.stTitle.Font = ((System.Drawing.Font)(resources.GetObject("stTitle.Font")));
			this.stTitle.Image = ((System.Drawing.Image)(resources.GetObject("stTitle.Image")));
			this.stTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stTitle.ImageAlign")));
			this.stTitle.ImageIndex = ((int)(resources.GetObject("stTitle.ImageIndex")));
			this.stTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stTitle.ImeMode")));
			this.stTitle.Location = ((System.Drawing.Point)(resources.GetObject("stTitle.Location")));
			this.stTitle.Name = "stTitle";
			this.stTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stTitle.RightToLeft")));
			this.stTitle.Size = ((System.Drawing.Size)(resources.GetObject("stTitle.Size")));
			this.stTitle.TabIndex = ((int)(resources.GetObject("stTitle.TabIndex")));
			this.stTitle.Text = resources.GetString("stTitle.Text");
			this.stTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stTitle.TextAlign")));
			this.stTitle.Visible = ((bool)(resources.GetObject("stTitle.Visible")));
			// 
			// FDOK
			// 
			this.FDOK.AccessibleDescription = resources.GetString("FDOK.AccessibleDescription");
			this.FDOK.AccessibleName = resources.GetString("FDOK.AccessibleName");
			this.FDOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FDOK.Anchor")));
			this.FDOK.BackColor = System.Drawing.SystemColors.Control;
			this.FDOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FDOK.BackgroundImage")));
			this.FDOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FDOK.Dock")));
			this.FDOK.Enabled = ((bool)(resources.GetObject("FDOK.Enabled")));
			this.FDOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("FDOK.FlatStyle")));
			this.FDOK.Font = ((System.Drawing.Font)(resources.GetObject("FDOK.Font")));
			this.FDOK.Image = ((System.Drawing.Image)(resources.GetObject("FDOK.Image")));
			this.FDOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FDOK.ImageAlign")));
			this.FDOK.ImageIndex = ((int)(resources.GetObject("FDOK.ImageIndex")));
			this.FDOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FDOK.ImeMode")));
			this.FDOK.Location = ((System.Drawing.Point)(resources.GetObject("FDOK.Location")));
			this.FDOK.Name = "FDOK";
			this.FDOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FDOK.RightToLeft")));
			this.FDOK.Size = ((System.Drawing.Size)(resources.GetObject("FDOK.Size")));
			this.FDOK.TabIndex = ((int)(resources.GetObject("FDOK.TabIndex")));
			this.FDOK.Text = resources.GetString("FDOK.Text");
			this.FDOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FDOK.TextAlign")));
			this.FDOK.Visible = ((bool)(resources.GetObject("FDOK.Visible")));
			this.FDOK.Click += new System.EventHandler(this.FDOK_Click);
			// 
			// FDCANCEL
			// 
			this.FDCANCEL.AccessibleDescription = resources.GetString("FDCANCEL.AccessibleDescription");
			this.FDCANCEL.AccessibleName = resources.GetString("FDCANCEL.AccessibleName");
			this.FDCANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FDCANCEL.Anchor")));
			this.FDCANCEL.BackColor = System.Drawing.SystemColors.Control;
			this.FDCANCEL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FDCANCEL.BackgroundImage")));
			this.FDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.FDCANCEL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FDCANCEL.Dock")));
			this.FDCANCEL.Enabled = ((bool)(resources.GetObject("FDCANCEL.Enabled")));
			this.FDCANCEL.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("FDCANCEL.FlatStyle")));
			this.FDCANCEL.Font = ((System.Drawing.Font)(resources.GetObject("FDCANCEL.Font")));
			this.FDCANCEL.Image = ((System.Drawing.Image)(resources.GetObject("FDCANCEL.Image")));
			this.FDCANCEL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FDCANCEL.ImageAlign")));
			this.FDCANCEL.ImageIndex = ((int)(resources.GetObject("FDCANCEL.ImageIndex")));
			this.FDCANCEL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FDCANCEL.ImeMode")));
			this.FDCANCEL.Location = ((System.Drawing.Point)(resources.GetObject("FDCANCEL.Location")));
			this.FDCANCEL.Name = "FDCANCEL";
			this.FDCANCEL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FDCANCEL.RightToLeft")));
			this.FDCANCEL.Size = ((System.Drawing.Size)(resources.GetObject("FDCANCEL.Size")));
			this.FDCANCEL.TabIndex = ((int)(resources.GetObject("FDCANCEL.TabIndex")));
			this.FDCANCEL.Text = resources.GetString("FDCANCEL.Text");
			this.FDCANCEL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FDCANCEL.TextAlign")));
			this.FDCANCEL.Visible = ((bool)(resources.GetObject("FDCANCEL.Visible")));
			this.FDCANCEL.Click += new System.EventHandler(this.FDCANCEL_Click);
			// 
			// ListPic
			// 
			this.ListPic.AccessibleDescription = resources.GetString("ListPic.AccessibleDescription");
			this.ListPic.AccessibleName = resources.GetString("ListPic.AccessibleName");
			this.ListPic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ListPic.Anchor")));
			this.ListPic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ListPic.Appearance")));
			this.ListPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ListPic.BackgroundImage")));
			this.ListPic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ListPic.CheckAlign")));
			this.ListPic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ListPic.Dock")));
			this.ListPic.Enabled = ((bool)(resources.GetObject("ListPic.Enabled")));
			this.ListPic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ListPic.FlatStyle")));
			this.ListPic.Font = ((System.Drawing.Font)(resources.GetObject("ListPic.Font")));
			this.ListPic.Image = ((System.Drawing.Image)(resources.GetObject("ListPic.Image")));
			this.ListPic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ListPic.ImageAlign")));
			this.ListPic.ImageIndex = ((int)(resources.GetObject("ListPic.ImageIndex")));
			this.ListPic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ListPic.ImeMode")));
			this.ListPic.Location = ((System.Drawing.Point)(resources.GetObject("ListPic.Location")));
			this.ListPic.Name = "ListPic";
			this.ListPic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ListPic.RightToLeft")));
			this.ListPic.Size = ((System.Drawing.Size)(resources.GetObject("ListPic.Size")));
			this.ListPic.TabIndex = ((int)(resources.GetObject("ListPic.TabIndex")));
			this.ListPic.Text = resources.GetString("ListPic.Text");
			this.ListPic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ListPic.TextAlign")));
			this.ListPic.Visible = ((bool)(resources.GetObject("ListPic.Visible")));
			// 
			// LstDoc
			// 
			this.LstDoc.AccessibleDescription = resources.GetString("LstDoc.AccessibleDescription");
			this.LstDoc.AccessibleName = resources.GetString("LstDoc.AccessibleName");
			this.LstDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LstDoc.Anchor")));
			this.LstDoc.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("LstDoc.Appearance")));
			this.LstDoc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LstDoc.BackgroundImage")));
			this.LstDoc.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LstDoc.CheckAlign")));
			this.LstDoc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LstDoc.Dock")));
			this.LstDoc.Enabled = ((bool)(resources.GetObject("LstDoc.Enabled")));
			this.LstDoc.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("LstDoc.FlatStyle")));
			this.LstDoc.Font = ((System.Drawing.Font)(resources.GetObject("LstDoc.Font")));
			this.LstDoc.Image = ((System.Drawing.Image)(resources.GetObject("LstDoc.Image")));
			this.LstDoc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LstDoc.ImageAlign")));
			this.LstDoc.ImageIndex = ((int)(resources.GetObject("LstDoc.ImageIndex")));
			this.LstDoc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LstDoc.ImeMode")));
			this.LstDoc.Location = ((System.Drawing.Point)(resources.GetObject("LstDoc.Location")));
			this.LstDoc.Name = "LstDoc";
			this.LstDoc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LstDoc.RightToLeft")));
			this.LstDoc.Size = ((System.Drawing.Size)(resources.GetObject("LstDoc.Size")));
			this.LstDoc.TabIndex = ((int)(resources.GetObject("LstDoc.TabIndex")));
			this.LstDoc.Text = resources.GetString("LstDoc.Text");
			this.LstDoc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LstDoc.TextAlign")));
			this.LstDoc.Visible = ((bool)(resources.GetObject("LstDoc.Visible")));
			// 
			// SetName
			// 
			this.AcceptButton = this.FDOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScale = false;
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.FDCANCEL;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.LstDoc);
			this.Controls.Add(this.ListPic);
			this.Controls.Add(this.FDCANCEL);
			this.Controls.Add(this.FDOK);
			this.Controls.Add(this.stTitle);
			this.Controls.Add(this.textName);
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
			this.Name = "SetName";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.SetName_Load);
			this.ResumeLayout(false);

		}
		#endregion


		private void SetName_Load(object sender, System.EventArgs e)
		{
			textName.MaxLength = 256;
			LstDoc.Checked = true;
		}

		private void FDOK_Click(object sender, System.EventArgs e)
		{
			// Recorded before the empty-name check, so it changes even when the dialog stays open.
			m_bType = LstDoc.Checked;

			if (textName.Text == "")
			{
				ResourceManager rm = new ResourceManager("PMLink2003.MsgStrings",typeof(UserInfo).Assembly);
				MessageBox.Show(rm.GetString("msg_FDnameerr"), "SharePoint 2003");
				return;
			}
			m_sFolder = textName.Text;
			Close();
		}


		private void FDCANCEL_Click(object sender, System.EventArgs e)
		{
			// Keeps m_sFolder null on cancel; the button's DialogResult of Abort is what closes
			// the dialog.
			m_sFolder = null;
		}

	}
}
