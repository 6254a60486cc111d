namespace jaltaRen.CCS.Client.CustomControls
{
    partial class ListBoxSelector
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.listBoxAssigned = new System.Windows.Forms.ListBox();
            this.buttonMoveAllToAvailable = new System.Windows.Forms.Button();
            this.buttonMoveToAvailable = new System.Windows.Forms.Button();
            this.buttonMoveToAssigned = new System.Windows.Forms.Button();
            this.buttonMoveAllToAssigned = new System.Windows.Forms.Button();
            this.listBoxAvailable = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxAssigned
            // 
            this.listBoxAssigned.Dock = System.Windows.Forms.DockStyle.Right;
            this.listBoxAssigned.FormattingEnabled = true;
            this.listBoxAssigned.Location = new System.Drawing.Point(318, 0);
            this.listBoxAssigned.Name = "listBoxAssigned";
            this.listBoxAssigned.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxAssigned.Size = new System.Drawing.Size(210, 134);
            this.listBoxAssigned.TabIndex = 11;
            // 
            // buttonMoveAllToAvailable
            // 
            this.buttonMoveAllToAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveAllToAvailable.Location = new System.Drawing.Point(225, 113);
            this.buttonMoveAllToAvailable.Name = "buttonMoveAllToAvailable";
            this.buttonMoveAllToAvailable.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveAllToAvailable.TabIndex = 10;
            this.buttonMoveAllToAvailable.Text = "<<";
            this.buttonMoveAllToAvailable.UseVisualStyleBackColor = true;
            this.buttonMoveAllToAvailable.Click += new System.EventHandler(this.buttonMoveAllToAvailable_Click);
            // 
            // buttonMoveToAvailable
            // 
            this.buttonMoveToAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveToAvailable.Location = new System.Drawing.Point(225, 84);
            this.buttonMoveToAvailable.Name = "buttonMoveToAvailable";
            this.buttonMoveToAvailable.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveToAvailable.TabIndex = 9;
            this.buttonMoveToAvailable.Text = "<";
            this.buttonMoveToAvailable.UseVisualStyleBackColor = true;
            this.buttonMoveToAvailable.Click += new System.EventHandler(this.buttonMoveToAvailable_Click);
            // 
            // buttonMoveToAssigned
            // 
            this.buttonMoveToAssigned.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveToAssigned.Location = new System.Drawing.Point(225, 34);
            this.buttonMoveToAssigned.Name = "buttonMoveToAssigned";
            this.buttonMoveToAssigned.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveToAssigned.TabIndex = 8;
            this.buttonMoveToAssigned.Text = ">";
            this.buttonMoveToAssigned.UseVisualStyleBackColor = true;
            this.buttonMoveToAssigned.Click += new System.EventHandler(this.buttonMoveToAssigned_Click);
            // 
            // buttonMoveAllToAssigned
            // 
            this.buttonMoveAllToAssigned.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveAllToAssigned.Location = new System.Drawing.Point(225, 5);
            this.buttonMoveAllToAssigned.Name = "buttonMoveAllToAssigned";
            this.buttonMoveAllToAssigned.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveAllToAssigned.TabIndex = 7;
            this.buttonMoveAllToAssigned.Text = ">>";
            this.buttonMoveAllToAssigned.UseVisualStyleBackColor = true;
            this.buttonMoveAllToAssigned.Click += new System.EventHandler(this.buttonMoveAllToAssigned_Click);
            // 
            // listBoxAvailable
            // 
            this.listBoxAvailable.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBoxAvailable.FormattingEnabled = true;
            this.listBoxAvailable.Location = new System.Drawing.Point(0, 0);
            this.listBoxAvailable.Name = "listBoxAvailable";
            this.listBoxAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxAvailable.Size = new System.Drawing.Size(210, 134);
            this.listBoxAvailable.TabIndex = 6;
            // 
            // ListBoxSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBoxAssigned);
            this.Controls.Add(this.buttonMoveAllToAvailable);
            this.Controls.Add(this.buttonMoveToAvailable);
            this.Controls.Add(this.buttonMoveToAssigned);
            this.Controls.Add(this.buttonMoveAllToAssigned);
            this.Controls.Add(this.listBoxAvailable);
            this.Name = "ListBoxSelector";
            this.Size = new System.Drawing.Size(528, 141);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox listBoxAssigned;
        private System.Windows.Forms.Button buttonMoveAllToAvailable;
        private System.Windows.Forms.Button buttonMoveToAvailable;
        private System.Windows.Forms.Button buttonMoveToAssigned;
        private System.Windows.Forms.Button buttonMoveAllToAssigned;
        private System.Windows.Forms.ListBox listBoxAvailable;
    }
}
