/*
 * Lets the user produce a random password with PasswordGenerator, copy it to the clipboard, and
 * close with OK or Cancel. The text box is read-only and masked, so the Generate button is its
 * only source of text. Callers read the result through getGeneratedRandomPassword after the dialog
 * closes.
 */
namespace YourSiteExplorer.Dialogs
{
    using ComponentFactory.Krypton.Toolkit;
    using static jaltaRen.Framework.Common.Security.SecurityUtils;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms;
    using System.Drawing;

    public class GeneratePasswordDialog : Office2007Form
    {
        private IContainer components;
        private TextBox txtRandomPassword;
        private Label lblPassword;
        private ButtonAdv btnGenerate;
        private ButtonAdv btnCopy;
        private ButtonAdv btnOk;
        private ButtonAdv btnCancel;
        private TableLayoutPanel tableLayoutPanel1;

        public GeneratePasswordDialog()
        {
            this.InitializeComponent();
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// OK and Cancel each carry a DialogResult, so ShowDialog returns whichever button closed
        /// the form; the handlers themselves only close it.
        /// </summary>
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            base.Close();
        }

        private void OnBtnCopyClick(object sender, EventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, this.txtRandomPassword.Text);
        }

        private void OnBtnGenerateClick(object sender, EventArgs e)
        {
            this.txtRandomPassword.Text = PasswordGenerator.GenerateRandomPassword(8, true, true, true, true);
        }

        /// <summary>
        /// Returns an empty string if Generate was never clicked, whichever button closed the
        /// dialog.
        /// </summary>
        public string getGeneratedRandomPassword()
        {
            return this.txtRandomPassword.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.txtRandomPassword = new TextBox();
            this.lblPassword = new Label();
            this.btnGenerate = new ButtonAdv();
            this.btnCopy = new ButtonAdv();
            this.btnOk = new ButtonAdv();
            this.btnCancel = new ButtonAdv();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            this.txtRandomPassword.Anchor = AnchorStyles.None;
            this.txtRandomPassword.Location = new System.Drawing.Point(0x40, 3);
            this.txtRandomPassword.Name = "txtRandomPassword";
            this.txtRandomPassword.ReadOnly = true;
            this.txtRandomPassword.Size = new System.Drawing.Size(0x8a, 20);
            this.txtRandomPassword.TabIndex = 0;
            this.txtRandomPassword.UseSystemPasswordChar = true;
            this.lblPassword.Anchor = AnchorStyles.None;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(4, 6);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(0x35, 13);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password";
            this.btnGenerate.Anchor = AnchorStyles.Left;
            this.btnGenerate.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnGenerate.Location = new System.Drawing.Point(0xd0, 3);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(0x65, 20);
            this.btnGenerate.TabIndex = 1;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Click += new EventHandler(this.OnBtnGenerateClick);
            this.btnCopy.Anchor = AnchorStyles.Left;
            this.btnCopy.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCopy.BorderStyleAdv = default(ButtonAdvBorderStyle);
            this.btnCopy.Location = new System.Drawing.Point(0x40, 0x1d);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(0x74, 0x17);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "Copy password";
            this.btnCopy.Click += new EventHandler(this.OnBtnCopyClick);
            this.btnOk.Anchor = AnchorStyles.Right;
            this.btnOk.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(0x129, 0x40);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(0x36, 0x17);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.OnBtnOkClick);
            this.btnCancel.Anchor = AnchorStyles.Left;
            this.btnCancel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(0x165, 0x40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(0x40, 0x17);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.OnBtnCancelClick);
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 29.7561f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70.2439f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 149f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 137f));
            this.tableLayoutPanel1.Controls.Add(this.txtRandomPassword, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGenerate, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCopy, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 2, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0x1b, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 46.2963f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 53.7037f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 38f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(0x1ec, 0x5f);
            this.tableLayoutPanel1.TabIndex = 6;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            base.ClientSize = new System.Drawing.Size(0x213, 0x74);
            base.Controls.Add(this.tableLayoutPanel1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "GeneratePasswordDialog";
            base.ShowIcon = false;
            this.Text = "Generate Random Password";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
