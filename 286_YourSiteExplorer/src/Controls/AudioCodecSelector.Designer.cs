namespace YourSiteExplorer.Controls
{
    partial class AudioCodecSelector
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tlpRoot;
        private System.Windows.Forms.TableLayoutPanel tlpCodecUpDown;
        private System.Windows.Forms.Button btnCodecUp;
        private System.Windows.Forms.Button btnCodecDown;
        private System.Windows.Forms.CheckedListBox checkedCodecs;
        private System.Windows.Forms.TreeView treeCodes;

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
            this.tlpRoot = new System.Windows.Forms.TableLayoutPanel();
            this.tlpCodecUpDown = new System.Windows.Forms.TableLayoutPanel();
            this.btnCodecUp = new System.Windows.Forms.Button();
            this.btnCodecDown = new System.Windows.Forms.Button();
            this.treeCodes = new System.Windows.Forms.TreeView();
            this.checkedCodecs = new System.Windows.Forms.CheckedListBox();
            this.tlpRoot.SuspendLayout();
            this.tlpCodecUpDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpRoot
            // 
            this.tlpRoot.ColumnCount = 2;
            this.tlpRoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpRoot.Controls.Add(this.tlpCodecUpDown, 1, 2);
            this.tlpRoot.Controls.Add(this.treeCodes, 0, 2);
            this.tlpRoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRoot.Location = new System.Drawing.Point(0, 0);
            this.tlpRoot.Name = "tlpRoot";
            this.tlpRoot.RowCount = 3;
            this.tlpRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRoot.Size = new System.Drawing.Size(211, 135);
            this.tlpRoot.TabIndex = 2;
            // 
            // tlpCodecUpDown
            // 
            this.tlpCodecUpDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlpCodecUpDown.ColumnCount = 1;
            this.tlpCodecUpDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCodecUpDown.Controls.Add(this.btnCodecUp, 0, 0);
            this.tlpCodecUpDown.Controls.Add(this.btnCodecDown, 0, 1);
            this.tlpCodecUpDown.Location = new System.Drawing.Point(164, 39);
            this.tlpCodecUpDown.Name = "tlpCodecUpDown";
            this.tlpCodecUpDown.RowCount = 2;
            this.tlpCodecUpDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCodecUpDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCodecUpDown.Size = new System.Drawing.Size(44, 56);
            this.tlpCodecUpDown.TabIndex = 6;
            // 
            // btnCodecUp
            // 
            this.btnCodecUp.Location = new System.Drawing.Point(3, 3);
            this.btnCodecUp.Name = "btnCodecUp";
            this.btnCodecUp.Size = new System.Drawing.Size(38, 22);
            this.btnCodecUp.TabIndex = 0;
            this.btnCodecUp.UseVisualStyleBackColor = true;
            // 
            // btnCodecDown
            // 
            this.btnCodecDown.Location = new System.Drawing.Point(3, 31);
            this.btnCodecDown.Name = "btnCodecDown";
            this.btnCodecDown.Size = new System.Drawing.Size(38, 22);
            this.btnCodecDown.TabIndex = 1;
            this.btnCodecDown.UseVisualStyleBackColor = true;
            // 
            // treeCodes
            // 
            this.treeCodes.CheckBoxes = true;
            this.treeCodes.FullRowSelect = true;
            this.treeCodes.HideSelection = false;
            this.treeCodes.Location = new System.Drawing.Point(3, 3);
            this.treeCodes.Name = "treeCodes";
            this.treeCodes.ShowLines = false;
            this.treeCodes.ShowPlusMinus = false;
            this.treeCodes.Size = new System.Drawing.Size(143, 106);
            this.treeCodes.TabIndex = 8;
            // 
            // checkedCodecs
            // 
            this.checkedCodecs.FormattingEnabled = true;
            this.checkedCodecs.Location = new System.Drawing.Point(618, 65);
            this.checkedCodecs.Name = "checkedCodecs";
            this.checkedCodecs.Size = new System.Drawing.Size(44, 124);
            this.checkedCodecs.TabIndex = 7;
            // 
            // AudioCodecSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpRoot);
            this.Name = "AudioCodecSelector";
            this.Size = new System.Drawing.Size(211, 135);
            this.tlpRoot.ResumeLayout(false);
            this.tlpCodecUpDown.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
