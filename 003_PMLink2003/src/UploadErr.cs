/*
 * Dialog that shows one list entry for each non-empty piece of a '*'-separated string of names,
 * with an OK button that closes it with DialogResult.OK.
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
	/// Summary description for UploadErr.
	/// </summary>
	public class UploadErr : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.ListBox ErrFileLst;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UploadErr(string sErrorNames)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// For example, "a*b**c*" splits into "a", "b", "", "c", "". The empty pieces from
			// doubled or trailing separators are skipped, so the list shows a, b and c.
			char[] seperator = {'*'};
			string[] strName = sErrorNames.Split(seperator);
			foreach (string str in strName)
			{
				if(str == "")
					continue;

				ErrFileLst.Items.Add(str);
			}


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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UploadErr));
			this.label1 = new System.Windows.Forms.Label();
			this.IDOK = new System.Windows.Forms.Button();
			this.ErrFileLst = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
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
			// IDOK
			// 
			this.IDOK.AccessibleDescription = resources.GetString("IDOK.AccessibleDescription");
			this.IDOK.AccessibleName = resources.GetString("IDOK.AccessibleName");
			this.IDOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("IDOK.Anchor")));
			this.IDOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("IDOK.BackgroundImage")));
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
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
			// 
			// ErrFileLst
			// 
			this.ErrFileLst.AccessibleDescription = resources.GetString("ErrFileLst.AccessibleDescription");
			this.ErrFileLst.AccessibleName = resources.GetString("ErrFileLst.AccessibleName");
			this.ErrFileLst.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ErrFileLst.Anchor")));
			this.ErrFileLst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ErrFileLst.BackgroundImage")));
			this.ErrFileLst.ColumnWidth = ((int)(resources.GetObject("ErrFileLst.ColumnWidth")));
			this.ErrFileLst.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ErrFileLst.Dock")));
			this.ErrFileLst.Enabled = ((bool)(resources.GetObject("ErrFileLst.Enabled")));
			this.ErrFileLst.Font = ((System.Drawing.Font)(resources.GetObject("ErrFileLst.Font")));
			this.ErrFileLst.HorizontalExtent = ((int)(resources.GetObject("ErrFileLst.HorizontalExtent")));
			this.ErrFileLst.HorizontalScrollbar = ((bool)(resources.GetObject("ErrFileLst.HorizontalScrollbar")));
			this.ErrFileLst.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ErrFileLst.ImeMode")));
			this.ErrFileLst.IntegralHeight = ((bool)(resources.GetObject("ErrFileLst.IntegralHeight")));
			this.ErrFileLst.ItemHeight = ((int)(resources.GetObject("ErrFileLst.ItemHeight")));
			this.ErrFileLst.Location = ((System.Drawing.Point)(resources.GetObject("ErrFileLst.Location")));
			this.ErrFileLst.Name = "ErrFileLst";
			this.ErrFileLst.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ErrFileLst.RightToLeft")));
			this.ErrFileLst.ScrollAlwaysVisible = ((bool)(resources.GetObject("ErrFileLst.ScrollAlwaysVisible")));
			this.ErrFileLst.Size = ((System.Drawing.Size)(resources.GetObject("ErrFileLst.Size")));
			this.ErrFileLst.TabIndex = ((int)(resources.GetObject("ErrFileLst.TabIndex")));
			this.ErrFileLst.Visible = ((bool)(resources.GetObject("ErrFileLst.Visible")));
			// 
			// UploadErr
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScale = false;
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.ErrFileLst);
			this.Controls.Add(this.IDOK);
			this.Controls.Add(this.label1);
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
			this.Name = "UploadErr";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
