/*
 * A small fixed tool window, centred on its parent, that takes a name and a registration code.
 * Enter presses OK and Escape presses Cancel, whose DialogResult closes the dialog with no handler
 * of its own. btnOK_Click does the check, and it is the only place in this form that writes to
 * Settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYMENEX.VerseeZ152
{
	/// <summary>
	/// Registration dialog. OK stores the name and code only when the code is the one Encryption
	/// makes from the name; Cancel stores nothing.
	/// </summary>
	public class Register : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.Container components = null;

		public Register()
		{
			InitializeComponent();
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
			this.lblName = new System.Windows.Forms.Label();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 11);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(48, 16);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(8, 43);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(48, 16);
			this.lblCode.TabIndex = 2;
			this.lblCode.Text = "Code";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(64, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(216, 20);
			this.txtName.TabIndex = 1;
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(64, 40);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(216, 20);
			this.txtCode.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(120, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(205, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// Register
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(288, 103);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblCode);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Register";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Register VerseeZ";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// An empty name or code is refused like a code that does not match the name, and the
			// dialog stays open.
			string name = txtName.Text.Trim();
			string code = txtCode.Text.Trim();
			// Both values are trimmed first, so surrounding spaces are neither hashed nor stored.
			// Because && stops early, CreateHash runs only when both boxes hold text.
			if (name != "" && code != "" && code == new Encryption().CreateHash(name))
			{
				new Settings().setRegistration(name, code);
				this.Close();
			}
			else
				MessageBox.Show("The registration code does not match the name.  \nPlease check both and try again.",
					"VerseeZ Registration",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
		}
	}
}
