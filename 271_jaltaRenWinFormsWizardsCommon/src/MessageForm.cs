/*
 * A small fixed tool window that shows a title, a main message and a line of text in an editable
 * box. It closes when OK is clicked. A copy button puts the box's current text on the clipboard,
 * but the designer hides that button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace jaltaRen.WinForms.Wizards.Common
{
	/// <summary>
	/// Summary description for MessageForm.
	/// </summary>
	public class MessageForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOK;
		public System.Windows.Forms.Label lblMainText;
		public System.Windows.Forms.TextBox txtCopyText;
		private System.Windows.Forms.Button btnCopy;

		public MessageForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Applies the title, message and copy text after InitializeComponent, overwriting the
		/// designer's placeholder text.
		/// </summary>
		public MessageForm(string title, string mainMessage, string copyMessage)
		{
			InitializeComponent();

			this.Text = title;
			lblMainText.Text = mainMessage;
			txtCopyText.Text = copyMessage;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			// Copies whatever is currently in the text box, including any edits by the user.
			// Passing true asks for the data to stay on the clipboard after the application exits.
			Clipboard.SetDataObject(txtCopyText.Text, true);
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMainText = new System.Windows.Forms.Label();
			this.txtCopyText = new System.Windows.Forms.TextBox();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMainText
			// 
			this.lblMainText.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblMainText.Location = new System.Drawing.Point(10, 9);
			this.lblMainText.Name = "lblMainText";
			this.lblMainText.Size = new System.Drawing.Size(436, 38);
			this.lblMainText.TabIndex = 0;
			this.lblMainText.Text = "The text for the main message goes here";
			// 
			// txtCopyText
			// 
			this.txtCopyText.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.txtCopyText.Location = new System.Drawing.Point(12, 50);
			this.txtCopyText.Name = "txtCopyText";
			this.txtCopyText.Size = new System.Drawing.Size(365, 21);
			this.txtCopyText.TabIndex = 1;
			// 
			// btnCopy
			// 
			this.btnCopy.Image = Properties.Resources.clipboard;
			this.btnCopy.Location = new System.Drawing.Point(383, 50);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(27, 27);
			this.btnCopy.TabIndex = 3;
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Visible = false;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnOK
			// 
			this.btnOK.Image = Properties.Resources.check2;
			this.btnOK.Location = new System.Drawing.Point(419, 50);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(27, 27);
			this.btnOK.TabIndex = 2;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// MessageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(456, 86);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtCopyText);
			this.Controls.Add(this.lblMainText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MessageForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Title";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
