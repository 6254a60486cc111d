namespace YourSiteExplorer.Controls
{
    partial class BrokenRulesCollapsableControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonHeaderGroup = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderCollapse = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.brokenRulesGrid = new YourSiteExplorer.Controls.BrokenRulesGrid();
            this.kryptonHeaderGroup.Panel.SuspendLayout();
            this.kryptonHeaderGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeaderGroup
            // 
            this.kryptonHeaderGroup.AutoSize = true;
            this.kryptonHeaderGroup.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderCollapse});
            this.kryptonHeaderGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonHeaderGroup.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeaderGroup.Name = "kryptonHeaderGroup";
            // 
            // kryptonHeaderGroup.Panel
            // 
            this.kryptonHeaderGroup.Panel.Controls.Add(this.brokenRulesGrid);
            this.kryptonHeaderGroup.Size = new System.Drawing.Size(489, 35);
            this.kryptonHeaderGroup.TabIndex = 0;
            this.kryptonHeaderGroup.Text = " ";
            this.kryptonHeaderGroup.ValuesPrimary.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeaderGroup.ValuesPrimary.Heading = " ";
            this.kryptonHeaderGroup.ValuesPrimary.Image = null;
            this.kryptonHeaderGroup.ValuesSecondary.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeaderGroup.ValuesSecondary.Heading = "";
            this.kryptonHeaderGroup.ValuesSecondary.Image = null;
            this.kryptonHeaderGroup.Resize += new System.EventHandler(this.kryptonHeaderGroup_Resize);
            // 
            // buttonSpecHeaderCollapse
            // 
            this.buttonSpecHeaderCollapse.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.buttonSpecHeaderCollapse.Image = null;
            this.buttonSpecHeaderCollapse.Text = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.buttonSpecHeaderCollapse.ToolTipImage = null;
            this.buttonSpecHeaderCollapse.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown;
            this.buttonSpecHeaderCollapse.UniqueName = "905BDE7D6E37470F905BDE7D6E37470F";
            // 
            // brokenRulesGrid
            // 
            this.brokenRulesGrid.BackColor = System.Drawing.Color.Transparent;
            this.brokenRulesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.brokenRulesGrid.Location = new System.Drawing.Point(0, 0);
            this.brokenRulesGrid.MinimumSize = new System.Drawing.Size(100, 100);
            this.brokenRulesGrid.Name = "brokenRulesGrid";
            this.brokenRulesGrid.Size = new System.Drawing.Size(580, 285);
            this.brokenRulesGrid.TabIndex = 0;
            // 
            // BrokenRulesCollapsableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.kryptonHeaderGroup);
            this.DoubleBuffered = true;
            this.Name = "BrokenRulesCollapsableControl";
            this.Size = new System.Drawing.Size(489, 280);
            this.kryptonHeaderGroup.Panel.ResumeLayout(false);
            this.kryptonHeaderGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private BrokenRulesGrid brokenRulesGrid;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderCollapse;
    }
}
