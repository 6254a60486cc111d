/*
 * A modal dialog that asks for a phone number and, optionally, a key and value of call
 * information. The form's height decides which controls show: 96 shows only the number and the OK
 * and Cancel buttons, 130 adds the More button, and 230 also shows the key and value fields. The
 * constructor with the flag picks 96 or 130, and the More button then switches between 130 and
 * 230. The caller reads the entered text through the properties, which return the text even while
 * a field is hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceMonitor
{
	/// <summary>
	/// Summary description for PhoneNumberForm.
	/// </summary>
	public class PhoneNumberForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set only by the two-argument constructor; the one-argument constructor leaves it false
		/// and keeps the designer's size.
		/// </summary>
		private bool callDetailNeeded = false;

		private System.Windows.Forms.Label labelNumberToCall;
		private System.Windows.Forms.TextBox textboxNumberToCall;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonMore;
		private System.Windows.Forms.Label labelCallInfoKey;
		private System.Windows.Forms.TextBox textBoxCallInfoKey;
		private System.Windows.Forms.Label labelCallInfoValue;
		private System.Windows.Forms.TextBox textBoxCallInfoValue;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label labelCallInfo;

		public string NumberToCall
		{
			get { return this.textboxNumberToCall.Text; }
		}

		public bool CallDetailNeeded
		{
			get { return this.callDetailNeeded; }
		}

		public string CallInfoKey
		{
			get { return this.textBoxCallInfoKey.Text; }
		}

		public string CallInfoValue
		{
			get { return this.textBoxCallInfoValue.Text; }
		}

		public PhoneNumberForm(string title)
		{
			InitializeComponent();

			this.Text = title;
		}

		public PhoneNumberForm(string title, bool callDetailNeeded)
		{
			InitializeComponent();

			this.Text = title;
			this.callDetailNeeded = callDetailNeeded;

			if (!this.callDetailNeeded)
			{
				this.Height = 96;
			}
			else
			{
				this.Height = 130;
			}
		}

		private void buttonMore_Click(object sender, System.EventArgs e)
		{
			// The button's own caption is the only expand or collapse state, so renaming "More" in
			// the designer would stop this branch from ever expanding the form.
			if (this.buttonMore.Text.Equals("More"))
			{
				this.Height = 230;
				this.buttonMore.Text = "Less";
			}
			else
			{
				this.Height = 130;
				this.buttonMore.Text = "More";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelNumberToCall = new System.Windows.Forms.Label();
			this.textboxNumberToCall = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonMore = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.labelCallInfoKey = new System.Windows.Forms.Label();
			this.textBoxCallInfoKey = new System.Windows.Forms.TextBox();
			this.labelCallInfoValue = new System.Windows.Forms.Label();
			this.textBoxCallInfoValue = new System.Windows.Forms.TextBox();
			this.labelCallInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelNumberToCall
			// 
			this.labelNumberToCall.AutoSize = true;
			this.labelNumberToCall.Location = new System.Drawing.Point(12, 17);
			this.labelNumberToCall.Name = "labelNumberToCall";
			this.labelNumberToCall.Size = new System.Drawing.Size(112, 13);
			this.labelNumberToCall.TabIndex = 0;
			this.labelNumberToCall.Text = "Enter a phone number";
			// 
			// textboxNumberToCall
			// 
			this.textboxNumberToCall.Location = new System.Drawing.Point(12, 41);
			this.textboxNumberToCall.Name = "textboxNumberToCall";
			this.textboxNumberToCall.Size = new System.Drawing.Size(118, 20);
			this.textboxNumberToCall.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(158, 12);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(158, 41);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonMore
			// 
			this.buttonMore.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonMore.ImageList = this.imageList;
			this.buttonMore.Location = new System.Drawing.Point(158, 70);
			this.buttonMore.Name = "buttonMore";
			this.buttonMore.Size = new System.Drawing.Size(75, 23);
			this.buttonMore.TabIndex = 4;
			this.buttonMore.Text = "More";
			this.buttonMore.UseVisualStyleBackColor = true;
			this.buttonMore.Click += new System.EventHandler(this.buttonMore_Click);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelCallInfoKey
			// 
			this.labelCallInfoKey.AutoSize = true;
			this.labelCallInfoKey.Location = new System.Drawing.Point(12, 129);
			this.labelCallInfoKey.Name = "labelCallInfoKey";
			this.labelCallInfoKey.Size = new System.Drawing.Size(25, 13);
			this.labelCallInfoKey.TabIndex = 5;
			this.labelCallInfoKey.Text = "Key";
			// 
			// textBoxCallInfoKey
			// 
			this.textBoxCallInfoKey.Location = new System.Drawing.Point(53, 130);
			this.textBoxCallInfoKey.Name = "textBoxCallInfoKey";
			this.textBoxCallInfoKey.Size = new System.Drawing.Size(181, 20);
			this.textBoxCallInfoKey.TabIndex = 6;
			// 
			// labelCallInfoValue
			// 
			this.labelCallInfoValue.AutoSize = true;
			this.labelCallInfoValue.Location = new System.Drawing.Point(12, 159);
			this.labelCallInfoValue.Name = "labelCallInfoValue";
			this.labelCallInfoValue.Size = new System.Drawing.Size(34, 13);
			this.labelCallInfoValue.TabIndex = 7;
			this.labelCallInfoValue.Text = "Value";
			// 
			// textBoxCallInfoValue
			// 
			this.textBoxCallInfoValue.Location = new System.Drawing.Point(53, 159);
			this.textBoxCallInfoValue.Multiline = true;
			this.textBoxCallInfoValue.Name = "textBoxCallInfoValue";
			this.textBoxCallInfoValue.Size = new System.Drawing.Size(181, 32);
			this.textBoxCallInfoValue.TabIndex = 8;
			// 
			// labelCallInfo
			// 
			this.labelCallInfo.AutoSize = true;
			this.labelCallInfo.Location = new System.Drawing.Point(12, 105);
			this.labelCallInfo.Name = "labelCallInfo";
			this.labelCallInfo.Size = new System.Drawing.Size(136, 13);
			this.labelCallInfo.TabIndex = 9;
			this.labelCallInfo.Text = "Enter a customized call info";
			// 
			// PhoneNumberForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(246, 70);
			this.Controls.Add(this.labelCallInfo);
			this.Controls.Add(this.textBoxCallInfoValue);
			this.Controls.Add(this.labelCallInfoValue);
			this.Controls.Add(this.textBoxCallInfoKey);
			this.Controls.Add(this.labelCallInfoKey);
			this.Controls.Add(this.buttonMore);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textboxNumberToCall);
			this.Controls.Add(this.labelNumberToCall);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhoneNumberForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Number";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
