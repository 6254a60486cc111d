namespace Mi.GridComponent
{
    partial class FormUpdateBody
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.BtnUpdate = new System.Windows.Forms.Button();
            this.PgBar = new System.Windows.Forms.ProgressBar();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tbBody = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BtnExtract = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnUpdate
            // 
            this.BtnUpdate.Location = new System.Drawing.Point(251, 5);
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.Size = new System.Drawing.Size(50, 23);
            this.BtnUpdate.TabIndex = 1;
            this.BtnUpdate.Text = "Save";
            this.BtnUpdate.UseVisualStyleBackColor = true;
            this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
            // 
            // PgBar
            // 
            this.PgBar.Location = new System.Drawing.Point(439, 5);
            this.PgBar.Margin = new System.Windows.Forms.Padding(5);
            this.PgBar.Name = "PgBar";
            this.PgBar.Size = new System.Drawing.Size(318, 23);
            this.PgBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.PgBar.TabIndex = 2;
            this.PgBar.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.tbBody);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(784, 562);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // tbBody
            // 
            this.tbBody.Location = new System.Drawing.Point(3, 3);
            this.tbBody.Name = "tbBody";
            this.tbBody.Size = new System.Drawing.Size(769, 515);
            this.tbBody.TabIndex = 3;
            this.tbBody.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BtnExtract);
            this.panel1.Controls.Add(this.BtnUpdate);
            this.panel1.Controls.Add(this.PgBar);
            this.panel1.Location = new System.Drawing.Point(3, 524);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(769, 33);
            this.panel1.TabIndex = 4;
            // 
            // BtnExtract
            // 
            this.BtnExtract.Location = new System.Drawing.Point(309, 5);
            this.BtnExtract.Margin = new System.Windows.Forms.Padding(5);
            this.BtnExtract.Name = "BtnExtract";
            this.BtnExtract.Size = new System.Drawing.Size(160, 23);
            this.BtnExtract.TabIndex = 3;
            this.BtnExtract.Text = "Extract content from .msg file";
            this.BtnExtract.UseVisualStyleBackColor = true;
            this.BtnExtract.Click += new System.EventHandler(this.BtnExtract_Click);
            // 
            // FormUpdateBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormUpdateBody";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Body";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUpdateBody_Closing);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button BtnUpdate;
        private System.Windows.Forms.ProgressBar PgBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RichTextBox tbBody;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button BtnExtract;
    }
}
