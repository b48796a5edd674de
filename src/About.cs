/*
 * Shows the product name, version and registration status, and fades the dialog in and out. The
 * form starts fully transparent. timerOpacity then raises the opacity every 50 ms until it is
 * opaque. Clicking OK hands over to timerClose, which lowers the opacity on the same interval and
 * closes the form once it is nearly invisible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYMENEX.VerseeZ152
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Timer timerOpacity;
		private System.Windows.Forms.Timer timerClose;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblRegisteredTo;
		private System.ComponentModel.IContainer components;

		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// ProductName and ProductVersion are read from the assembly's attributes, so the
			// labels follow the built assembly and not the designer text.
			lblTitle.Text = this.ProductName;

			Settings settings = new Settings ();
			// An unregistered copy gets a suffix on the title and a blank "Registered to" line,
			// never the stored name.
			if (!settings.isRegistered ())
			{
				lblTitle.Text = lblTitle.Text + " [Unregistered Copy]";
				lblRegisteredTo.Text = "";
			}
			else
				lblRegisteredTo.Text = "Registered to: " + settings.RegisteredTo;

			lblVersion.Text = "Version " + this.ProductVersion;


		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(About));
			this.timerOpacity = new System.Windows.Forms.Timer(this.components);
			this.timerClose = new System.Windows.Forms.Timer(this.components);
			this.butOK = new System.Windows.Forms.Button();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblRegisteredTo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// timerOpacity
			// 
			this.timerOpacity.Enabled = true;
			this.timerOpacity.Interval = 50;
			this.timerOpacity.Tick += new System.EventHandler(this.timerOpacity_Tick);
			// 
			// timerClose
			// 
			this.timerClose.Interval = 50;
			this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
			// 
			// butOK
			// 
			this.butOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(110)), ((System.Byte)(28)), ((System.Byte)(34)));
			this.butOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(187)), ((System.Byte)(0)));
			this.butOK.Location = new System.Drawing.Point(216, 120);
			this.butOK.Name = "butOK";
			this.butOK.TabIndex = 0;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.White;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, (System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(110)), ((System.Byte)(28)), ((System.Byte)(34)));
			this.lblTitle.Location = new System.Drawing.Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(288, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Application Title";
			// 
			// lblCopyright
			// 
			this.lblCopyright.BackColor = System.Drawing.Color.White;
			this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCopyright.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(110)), ((System.Byte)(28)), ((System.Byte)(34)));
			this.lblCopyright.Location = new System.Drawing.Point(80, 64);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(240, 16);
			this.lblCopyright.TabIndex = 2;
			this.lblCopyright.Text = "Copyright © 2001-2003 IxtaRen Software";
			// 
			// lblVersion
			// 
			this.lblVersion.BackColor = System.Drawing.Color.White;
			this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(110)), ((System.Byte)(28)), ((System.Byte)(34)));
			this.lblVersion.Location = new System.Drawing.Point(88, 80);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(240, 16);
			this.lblVersion.TabIndex = 3;
			this.lblVersion.Text = "Version";
			// 
			// lblRegisteredTo
			// 
			this.lblRegisteredTo.BackColor = System.Drawing.Color.White;
			this.lblRegisteredTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRegisteredTo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(110)), ((System.Byte)(28)), ((System.Byte)(34)));
			this.lblRegisteredTo.Location = new System.Drawing.Point(64, 40);
			this.lblRegisteredTo.Name = "lblRegisteredTo";
			this.lblRegisteredTo.Size = new System.Drawing.Size(240, 16);
			this.lblRegisteredTo.TabIndex = 4;
			// 
			// About
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(306, 159);
			this.Controls.Add(this.lblRegisteredTo);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.butOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.Opacity = 0;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);

		}
		#endregion

		//for transitions
		private void timerOpacity_Tick(object sender, System.EventArgs e)
		{
			openForm();
		}

		private void timerClose_Tick(object sender, System.EventArgs e)
		{
			closeForm();
		}

		private void openForm()
		{
			// Each tick adds .05, so from 0 it takes about 20 ticks (roughly one second at 50 ms)
			// to pass .95. The opacity is then set to exactly 1 and the timer stops, which keeps
			// it from firing for the life of the form.
			if (this.Opacity <= .95)
				this.Opacity += .05;
			else
			{
				this.Opacity = 1;
				this.timerOpacity.Enabled = false;
			}
		}

		private void closeForm()
		{
			// This mirrors the fade-in. Close is called only once the opacity has dropped below
			// .05, and timerClose keeps ticking until then.
			if (this.Opacity >= .05)
				this.Opacity -= .05;
			else
				this.Close();
		}

		/// <summary>
		/// OK starts the fade-out instead of closing at once, and ends a fade-in that is still
		/// running, which would otherwise undo each step of the fade-out.
		/// </summary>
		private void butOK_Click(object sender, System.EventArgs e)
		{
			this.timerOpacity.Enabled = false;
			this.timerClose.Enabled = true;
		}
	}
}
