namespace YourSiteExplorer.Pages
{
    partial class TrafficSplitLayoutPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrafficSplitLayoutPage));
            this.mTrafficCategoryPage = new YourSiteExplorer.Pages.TrafficCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.mTrafficCategoryPage);
            // 
            // splitContainer
            // 
            this.splitContainer.Size = new System.Drawing.Size(1494, 391);
            this.splitContainer.SplitterDistance = 590;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1494, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(1494, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(1494, 413);
            // 
            // mTrafficCategoryPage
            // 
            this.mTrafficCategoryPage.AutoScroll = true;
            this.mTrafficCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mTrafficCategoryPage.BackColor = System.Drawing.Color.White;
            this.mTrafficCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTrafficCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTrafficCategoryPage.FillLastColumn = true;
            this.mTrafficCategoryPage.HeaderVisible = false;
            this.mTrafficCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.mTrafficCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.mTrafficCategoryPage.Name = "mTrafficCategoryPage";
            this.mTrafficCategoryPage.Size = new System.Drawing.Size(594, 388);
            this.mTrafficCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("mTrafficCategoryPage.StandardColumns")));
            this.mTrafficCategoryPage.TabIndex = 0;
            // 
            // TrafficSplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrafficSplitLayoutPage";
            this.Size = new System.Drawing.Size(1494, 453);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private TrafficCategoryPage mTrafficCategoryPage;
    }
}
