namespace YourSiteExplorer.Pages
{
    partial class RateCategorySplitLayoutPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RateCategorySplitLayoutPage));
			this.callRateCategoryPage = new YourSiteExplorer.Pages.RateCategoryPage();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.panelContentContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Panel1.Controls.Add(this.callRateCategoryPage);
			resources.ApplyResources(this.splitContainer, "splitContainer");
			// 
			// kryptonHeader
			// 
			resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
			this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
			this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
			this.kryptonHeader.Values.Image = null;
			// 
			// informationBarControl
			// 
			this.informationBarControl.CloseVisible = false;
			resources.ApplyResources(this.informationBarControl, "informationBarControl");
			// 
			// panelContentContainer
			// 
			resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			// 
			// callRateCategoryPage
			// 
			resources.ApplyResources(this.callRateCategoryPage, "callRateCategoryPage");
			this.callRateCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.callRateCategoryPage.BackColor = System.Drawing.Color.White;
			this.callRateCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.callRateCategoryPage.FillLastColumn = true;
			this.callRateCategoryPage.HeaderVisible = false;
			this.callRateCategoryPage.MinimumSize = new System.Drawing.Size(100, 2);
			this.callRateCategoryPage.Name = "callRateCategoryPage";
			this.callRateCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("callRateCategoryPage.StandardColumns")));
			// 
			// RateCategorySplitLayoutPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.HeaderVisible = true;
			this.Name = "RateCategorySplitLayoutPage";
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.panelContentContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		#endregion

		protected RateCategoryPage callRateCategoryPage;
	}
}
