/*
 * Modal dialog about one file that is already on the server. The caller fills m_sFileName and
 * m_bShowApplyAll before showing it, Load copies them into the label and the check box, and OK
 * copies the chosen radio button and check box back into the public fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PMLink2003
{
	/// <summary>
	/// Asks what to do with a file that is in the folder already. OK sets m_nMethod (0 uploads over
	/// the old file, 1 deletes it first, 2 skips this file and all that follow) and m_bApplyAll;
	/// any other way out gives a result other than OK.
	/// </summary>
	public class UploadSet : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label stFileName;
		private System.Windows.Forms.RadioButton rdOverwrite;
		private System.Windows.Forms.RadioButton rdDelete;
		private System.Windows.Forms.RadioButton rdSkip;
		private System.Windows.Forms.CheckBox ckApplyAll;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Button IDCANCEL;
		public string m_sFileName="";
		public bool m_bShowApplyAll=false;
		public int m_nMethod=0;
		public bool m_bApplyAll=false;

		public UploadSet()
		{
			InitializeComponent();
		}

		private RadioButton AddChoice(string sText, int nTop)
		{
			RadioButton choice = new RadioButton();
			choice.Location = new Point(16, nTop);
			choice.Size = new Size(316, 22);
			choice.Text = sText;
			this.Controls.Add(choice);
			return choice;
		}

		private void InitializeComponent()
		{
			this.stFileName = new System.Windows.Forms.Label();
			this.stFileName.Location = new System.Drawing.Point(8, 8);
			this.stFileName.Size = new System.Drawing.Size(324, 32);
			this.Controls.Add(this.stFileName);
			this.rdOverwrite = AddChoice("Upload the new file over the old one", 44);
			this.rdOverwrite.Checked = true;
			this.rdDelete = AddChoice("Delete the old file, then upload the new one", 68);
			this.rdSkip = AddChoice("Skip this file and all that follow", 92);
			this.ckApplyAll = new System.Windows.Forms.CheckBox();
			this.ckApplyAll.Location = new System.Drawing.Point(16, 120);
			this.ckApplyAll.Size = new System.Drawing.Size(316, 22);
			this.ckApplyAll.Text = "Do this for all files that are there already";
			this.IDOK = new System.Windows.Forms.Button();
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Location = new System.Drawing.Point(176, 152);
			this.IDOK.Text = "OK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Location = new System.Drawing.Point(257, 152);
			this.IDCANCEL.Text = "Cancel";
			this.Controls.Add(this.ckApplyAll);
			this.Controls.Add(this.IDOK);
			this.Controls.Add(this.IDCANCEL);
			this.AcceptButton = this.IDOK;
			this.CancelButton = this.IDCANCEL;
			this.ClientSize = new System.Drawing.Size(340, 186);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "UploadSet";
			this.Text = "SharePoint 2003";
			this.Load += new System.EventHandler(this.UploadSet_Load);
		}

		private void UploadSet_Load(object sender, System.EventArgs e)
		{
			stFileName.Text = "\"" + m_sFileName + "\" is in the folder already.";
			// A hidden box keeps its default unchecked state, so m_bApplyAll comes back false.
			ckApplyAll.Visible = m_bShowApplyAll;
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// The three buttons share one container, so they exclude each other, and rdOverwrite
			// starts checked; when neither of the first two is checked the choice is 2.
			m_nMethod = rdOverwrite.Checked ? 0 : (rdDelete.Checked ? 1 : 2);
			m_bApplyAll = ckApplyAll.Checked;
		}
	}
}
