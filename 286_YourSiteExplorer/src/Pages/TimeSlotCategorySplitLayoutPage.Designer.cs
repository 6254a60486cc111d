using System.Collections.Generic;
using System.Activities;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;


namespace YourSiteExplorer.Pages
{
    partial class TimeSlotCategorySplitLayoutPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YourSiteExplorer.Pages.TimeSlotCategorySplitLayoutPage));
            this.mTimeSlotCategoryPage = new YourSiteExplorer.Pages.TimeSlotCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.mTimeSlotCategoryPage);
            // 
            // splitContainer
            // 
            this.splitContainer.Size = new System.Drawing.Size(1498, 355);
            this.splitContainer.SplitterDistance = 592;
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1498, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(1498, 22);
            // 
            // mTimeSlotCategoryPage
            // 
            this.mTimeSlotCategoryPage.AutoScroll = true;
            this.mTimeSlotCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mTimeSlotCategoryPage.BackColor = System.Drawing.Color.White;
            this.mTimeSlotCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTimeSlotCategoryPage.DataSourceContainer = null;
            this.mTimeSlotCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTimeSlotCategoryPage.FillLastColumn = true;
            this.mTimeSlotCategoryPage.HeaderVisible = false;
            this.mTimeSlotCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.mTimeSlotCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.mTimeSlotCategoryPage.Name = "mTimeSlotCategoryPage";
            this.mTimeSlotCategoryPage.Size = new System.Drawing.Size(592, 355);
            this.mTimeSlotCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("mTimeSlotCategoryPage.StandardColumns")));
            this.mTimeSlotCategoryPage.TabIndex = 0;
            // 
            // TimeSlotCategorySplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "TimeSlotCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
