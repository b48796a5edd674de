/*
 * Edits the stored options for citations, verse markers, font use and font. It also offers help, a
 * link to the web site, the About box and registration. The checkboxes are filled from Settings
 * when the form is built and written back only by OK. The title shows registration state and, with
 * a leading star, whether logging is on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace CYMENEX.VerseeZ152
{
	public class ControlPanel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.CheckBox ckbVerseMarkers;
		private System.Windows.Forms.CheckBox ckbCitation;
		private System.Windows.Forms.CheckBox ckbUseFontSettings;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.ToolTip tltHelpBtn;
		private System.Windows.Forms.ToolTip tltFontBtn;
		private System.Windows.Forms.ContextMenu mnuHelp;
		private System.Windows.Forms.MenuItem mnuVerseeZHelp;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuCYMENEXWeb;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.Button btnRegister;

		private System.ComponentModel.Container components = null;

		ErrorLog errorLog = new ErrorLog("VerseeZ.log");

		Settings settings = new Settings();

		public ControlPanel()
		{
		
			InitializeComponent();

			tltFontBtn = new ToolTip();
			tltFontBtn.SetToolTip (btnFont , "Set VerseeZ Font");
			tltHelpBtn = new ToolTip();
			tltHelpBtn.SetToolTip (btnHelp, "VerseeZ Help");

			// These values are saved only in btnOK_Click, so closing the panel any other way
			// discards checkbox changes.
			ckbCitation.Checked = settings.getCitationSetting();
			ckbVerseMarkers.Checked = settings.getVerseMarkerSetting();
			ckbUseFontSettings.Checked = settings.getUseFontSetting();

			if (settings.isRegistered())
			{
				//turn registration button off.
				btnRegister.Visible = false;
				btnRegister.Enabled = false;
			}
			else 
			{
				//turn registration button on.
				btnRegister.Visible = true;
				btnRegister.Enabled = true;
				// "[Unregistered]" is appended before the star is prepended, giving e.g. "*
				// VerseeZ ControlPanel [Unregistered]".
				this.Text += " [Unregistered]";
			}

			if (settings.getLogSetting())
				this.Text = "* " + this.Text;
		}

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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ControlPanel));
			this.btnOK = new System.Windows.Forms.Button();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.btnFont = new System.Windows.Forms.Button();
			this.ckbVerseMarkers = new System.Windows.Forms.CheckBox();
			this.ckbCitation = new System.Windows.Forms.CheckBox();
			this.ckbUseFontSettings = new System.Windows.Forms.CheckBox();
			this.btnHelp = new System.Windows.Forms.Button();
			this.mnuHelp = new System.Windows.Forms.ContextMenu();
			this.mnuVerseeZHelp = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuCYMENEXWeb = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.btnRegister = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(208, 56);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnFont
			// 
			this.btnFont.Image = ((System.Drawing.Image)(resources.GetObject("btnFont.Image")));
			this.btnFont.Location = new System.Drawing.Point(8, 8);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(32, 32);
			this.btnFont.TabIndex = 2;
			this.btnFont.Text = "Font";
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// ckbVerseMarkers
			// 
			this.ckbVerseMarkers.Location = new System.Drawing.Point(56, 32);
			this.ckbVerseMarkers.Name = "ckbVerseMarkers";
			this.ckbVerseMarkers.Size = new System.Drawing.Size(144, 24);
			this.ckbVerseMarkers.TabIndex = 3;
			this.ckbVerseMarkers.Text = "Display Verse Markers";
			// 
			// ckbCitation
			// 
			this.ckbCitation.Location = new System.Drawing.Point(56, 56);
			this.ckbCitation.Name = "ckbCitation";
			this.ckbCitation.Size = new System.Drawing.Size(144, 24);
			this.ckbCitation.TabIndex = 4;
			this.ckbCitation.Text = "Display Citation";
			// 
			// ckbUseFontSettings
			// 
			this.ckbUseFontSettings.Location = new System.Drawing.Point(56, 8);
			this.ckbUseFontSettings.Name = "ckbUseFontSettings";
			this.ckbUseFontSettings.Size = new System.Drawing.Size(144, 24);
			this.ckbUseFontSettings.TabIndex = 5;
			this.ckbUseFontSettings.Text = "Use Font Settings";
			// 
			// btnHelp
			// 
			this.btnHelp.ContextMenu = this.mnuHelp;
			this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
			this.btnHelp.Location = new System.Drawing.Point(8, 48);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(32, 32);
			this.btnHelp.TabIndex = 6;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuVerseeZHelp,
																					this.menuItem2,
																					this.mnuCYMENEXWeb,
																					this.mnuAbout});
			// 
			// mnuVerseeZHelp
			// 
			this.mnuVerseeZHelp.Index = 0;
			this.mnuVerseeZHelp.Text = "VerseeZ Help...";
			this.mnuVerseeZHelp.Click += new System.EventHandler(this.mnuVerseeZHelp_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// 
			// mnuCYMENEXWeb
			// 
			this.mnuCYMENEXWeb.Index = 2;
			this.mnuCYMENEXWeb.Text = "IxtaRen Software Web Site";
			this.mnuCYMENEXWeb.Click += new System.EventHandler(this.mnuCYMENEXWeb_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 3;
			this.mnuAbout.Text = "About VerseeZ";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(208, 24);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.TabIndex = 7;
			this.btnRegister.Text = "Register";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// ControlPanel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 85);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.ckbUseFontSettings);
			this.Controls.Add(this.ckbCitation);
			this.Controls.Add(this.ckbVerseMarkers);
			this.Controls.Add(this.btnFont);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "ControlPanel";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "VerseeZ ControlPanel";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ControlPanel_KeyUp);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			settings.setCitationSetting (ckbCitation.Checked);
			settings.setVerseMarkerSetting (ckbVerseMarkers.Checked);
			settings.setUseFontSetting (ckbUseFontSettings.Checked);
			this.Close();
		}

		private void btnFont_Click(object sender, System.EventArgs e)
		{
			// The dialog opens on the stored font, and a confirmed choice is saved at once,
			// independent of the panel's OK button.
			fontDialog1.Font = settings.getFontSettings();
			DialogResult dr = fontDialog1.ShowDialog();
			if (dr == DialogResult.OK)
				settings.setFontSettings (fontDialog1.Font);
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// This opens the help context menu on a normal left click too, not only on right
			// click.
			mnuHelp.Show (btnHelp, new Point(btnHelp.Location.X,btnHelp.Location.Y-25));
		}


		private void ControlPanel_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set in InitializeComponent so the form sees F12 before the focused
			// control. The title star is not refreshed here, only when the panel is reopened.
			if (e.KeyCode == Keys.F12)
				settings.toggleLogSetting ();
		}

		private void mnuVerseeZHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process.Start (settings.getPath()+"\\VerseeZ.chm");
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to launch VerseeZ help file.");
				errorLog.logError("mnuVerseeZHelp_Click --> "+ex.Message);
			}
		}

		private void mnuCYMENEXWeb_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process.Start ("http://www.ixtarensoftware.example");
			}
			catch (Exception ex)
			{
				MessageBox.Show ("Unable to reach IxtaRen Software Web Site.  \nPlease verify you are connected to the internet and then retry your request");
				errorLog.logError("mnuCYMENEXWeb_Click --> "+ex.Message);
			}
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			About about = new About();
			about.ShowDialog();
		}

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			Register register = new Register();
			register.ShowDialog();
			// Registration is re-read after the dialog closes. On success the title is rebuilt
			// from scratch, which drops "[Unregistered]" but keeps the star when logging is on.
			if (settings.isRegistered ())
			{
				// turn off registration button
				btnRegister.Visible = false;
				btnRegister.Enabled = false;
				this.Text = "VerseeZ ControlPanel";
				if (settings.getLogSetting())
					this.Text = "* " + this.Text;
			}

		}

	} // class ControlPanel
}
