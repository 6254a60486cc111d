/*
 * Shows a fixed reminder dialog with a picture, a message and a "don't show" check box; OK, or
 * Enter through AcceptButton, closes it with DialogResult.OK.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone
{
	/// <summary>
	/// Summary description for frmLogonReminder.
	/// </summary>
	public class frmLogonReminder : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.CheckBox cbDontShow;
		private System.Windows.Forms.Button btnOK;

		public frmLogonReminder()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the inverse of the check box, so it is true unless the user ticked it; hidden
		/// from the designer's property grid.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool ShowAgain
		{
			get
			{
				return !cbDontShow.Checked;
			}
		}

		#region Windows Form Designer generated code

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

		#endregion

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogonReminder));
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.cbDontShow = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// cbDontShow
			// 
			resources.ApplyResources(this.cbDontShow, "cbDontShow");
			this.cbDontShow.Name = "cbDontShow";
			this.cbDontShow.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// frmLogonReminder
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cbDontShow);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogonReminder";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
