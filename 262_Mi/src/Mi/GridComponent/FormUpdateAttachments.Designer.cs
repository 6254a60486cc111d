namespace Mi.GridComponent
{
    partial class FormUpdateAttachments
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LblName = new System.Windows.Forms.Label();
            this.TbName = new System.Windows.Forms.TextBox();
            this.LblType = new System.Windows.Forms.Label();
            this.TbType = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.LblSize = new System.Windows.Forms.Label();
            this.TbSize = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.CbAttachments = new System.Windows.Forms.ComboBox();
            this.PgBarLoadContent = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.TbContent = new System.Windows.Forms.RichTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.BtnExtract = new System.Windows.Forms.Button();
            this.BtnDelete = new System.Windows.Forms.Button();
            this.BtnUpdate = new System.Windows.Forms.Button();
            this.PgBarUpdate = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TbSize)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblName
            // 
            this.LblName.AutoSize = true;
            this.LblName.Location = new System.Drawing.Point(5, 5);
            this.LblName.Margin = new System.Windows.Forms.Padding(5);
            this.LblName.Name = "LblName";
            this.LblName.Size = new System.Drawing.Size(35, 13);
            this.LblName.TabIndex = 1;
            this.LblName.Text = "Name";
            // 
            // TbName
            // 
            this.TbName.Location = new System.Drawing.Point(74, 3);
            this.TbName.Name = "TbName";
            this.TbName.ReadOnly = true;
            this.TbName.Size = new System.Drawing.Size(400, 20);
            this.TbName.TabIndex = 2;
            // 
            // LblType
            // 
            this.LblType.AutoSize = true;
            this.LblType.Location = new System.Drawing.Point(5, 31);
            this.LblType.Margin = new System.Windows.Forms.Padding(5);
            this.LblType.Name = "LblType";
            this.LblType.Size = new System.Drawing.Size(31, 13);
            this.LblType.TabIndex = 3;
            this.LblType.Text = "Type";
            // 
            // TbType
            // 
            this.TbType.Location = new System.Drawing.Point(74, 29);
            this.TbType.Name = "TbType";
            this.TbType.ReadOnly = true;
            this.TbType.Size = new System.Drawing.Size(100, 20);
            this.TbType.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.LblType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.LblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.TbName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.TbType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.LblSize, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.TbSize, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 42);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(769, 80);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // LblSize
            // 
            this.LblSize.AutoSize = true;
            this.LblSize.Location = new System.Drawing.Point(5, 57);
            this.LblSize.Margin = new System.Windows.Forms.Padding(5);
            this.LblSize.Name = "LblSize";
            this.LblSize.Size = new System.Drawing.Size(61, 13);
            this.LblSize.TabIndex = 5;
            this.LblSize.Text = "Size (bytes)";
            // 
            // TbSize
            // 
            this.TbSize.BackGroundColor = System.Drawing.SystemColors.Window;
            this.TbSize.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TbSize.IntegerValue = ((long)(0));
            this.TbSize.Location = new System.Drawing.Point(74, 55);
            this.TbSize.Metrocolor = System.Drawing.Color.Empty;
            this.TbSize.MinValue = ((long)(0));
            this.TbSize.Name = "TbSize";
            this.TbSize.NullString = "";
            this.TbSize.Size = new System.Drawing.Size(100, 20);
            this.TbSize.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.TbSize.TabIndex = 6;
            this.TbSize.Text = "0";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.TbContent);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(784, 562);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.CbAttachments);
            this.flowLayoutPanel2.Controls.Add(this.PgBarLoadContent);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(769, 33);
            this.flowLayoutPanel2.TabIndex = 9;
            // 
            // CbAttachments
            // 
            this.CbAttachments.Dock = System.Windows.Forms.DockStyle.Left;
            this.CbAttachments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbAttachments.FormattingEnabled = true;
            this.CbAttachments.Location = new System.Drawing.Point(5, 5);
            this.CbAttachments.Margin = new System.Windows.Forms.Padding(5);
            this.CbAttachments.Name = "CbAttachments";
            this.CbAttachments.Size = new System.Drawing.Size(400, 21);
            this.CbAttachments.TabIndex = 1;
            // 
            // PgBarLoadContent
            // 
            this.PgBarLoadContent.Location = new System.Drawing.Point(415, 5);
            this.PgBarLoadContent.Margin = new System.Windows.Forms.Padding(5);
            this.PgBarLoadContent.MarqueeAnimationSpeed = 10;
            this.PgBarLoadContent.Name = "PgBarLoadContent";
            this.PgBarLoadContent.Size = new System.Drawing.Size(345, 23);
            this.PgBarLoadContent.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.PgBarLoadContent.TabIndex = 2;
            this.PgBarLoadContent.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Content";
            // 
            // TbContent
            // 
            this.TbContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TbContent.Location = new System.Drawing.Point(5, 143);
            this.TbContent.Margin = new System.Windows.Forms.Padding(5);
            this.TbContent.Name = "TbContent";
            this.TbContent.Size = new System.Drawing.Size(765, 369);
            this.TbContent.TabIndex = 6;
            this.TbContent.Text = "";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.BtnExtract);
            this.panel3.Controls.Add(this.BtnDelete);
            this.panel3.Controls.Add(this.BtnUpdate);
            this.panel3.Controls.Add(this.PgBarUpdate);
            this.panel3.Location = new System.Drawing.Point(3, 520);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(767, 33);
            this.panel3.TabIndex = 13;
            // 
            // BtnExtract
            // 
            this.BtnExtract.AutoSize = true;
            this.BtnExtract.Location = new System.Drawing.Point(120, 5);
            this.BtnExtract.Margin = new System.Windows.Forms.Padding(5);
            this.BtnExtract.Name = "BtnExtract";
            this.BtnExtract.Size = new System.Drawing.Size(157, 23);
            this.BtnExtract.TabIndex = 10;
            this.BtnExtract.Text = "Extract attachments from Msg";
            this.BtnExtract.UseVisualStyleBackColor = true;
            this.BtnExtract.Click += new System.EventHandler(this.BtnExtract_Click);
            // 
            // BtnDelete
            // 
            this.BtnDelete.AutoSize = true;
            this.BtnDelete.Location = new System.Drawing.Point(280, 5);
            this.BtnDelete.Margin = new System.Windows.Forms.Padding(5);
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.Size = new System.Drawing.Size(153, 23);
            this.BtnDelete.TabIndex = 9;
            this.BtnDelete.Text = "Delete Msg and attachments";
            this.BtnDelete.UseVisualStyleBackColor = true;
            this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // BtnUpdate
            // 
            this.BtnUpdate.AutoSize = true;
            this.BtnUpdate.Location = new System.Drawing.Point(67, 5);
            this.BtnUpdate.Margin = new System.Windows.Forms.Padding(5);
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.Size = new System.Drawing.Size(50, 23);
            this.BtnUpdate.TabIndex = 8;
            this.BtnUpdate.Text = "Save";
            this.BtnUpdate.UseVisualStyleBackColor = true;
            this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
            // 
            // PgBarUpdate
            // 
            this.PgBarUpdate.Location = new System.Drawing.Point(437, 5);
            this.PgBarUpdate.MarqueeAnimationSpeed = 10;
            this.PgBarUpdate.Name = "PgBarUpdate";
            this.PgBarUpdate.Size = new System.Drawing.Size(327, 23);
            this.PgBarUpdate.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.PgBarUpdate.TabIndex = 9;
            this.PgBarUpdate.Visible = false;
            // 
            // FormUpdateAttachments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormUpdateAttachments";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attachments";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TbSize)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblName;
        private System.Windows.Forms.TextBox TbName;
        private System.Windows.Forms.Label LblType;
        private System.Windows.Forms.TextBox TbType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label LblSize;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox TbSize;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox TbContent;
        private System.Windows.Forms.Button BtnUpdate;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.ComboBox CbAttachments;
        private System.Windows.Forms.ProgressBar PgBarLoadContent;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ProgressBar PgBarUpdate;
        private System.Windows.Forms.Button BtnExtract;
        private System.Windows.Forms.Button BtnDelete;
    }
}
