/*
 * Places a subroutine category page in the left panel of a workflow split layout and exposes it as
 * CategoryPage. LoadState suspends binding, hands the child this page's data container, loads the
 * child and then the base, and lifts the suspension afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using YourSiteExplorer.Pages;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    public class SubroutineCategorySplitLayoutPage : WorkflowCategorySplitLayoutBasePage
    {
        #region Designer Object Declaration

        private System.ComponentModel.IContainer components;

        #endregion

        ////////////////////////////////////////////////////////////

        //Subroutine manager page.
        private SubroutineCategoryPage subroutineCategoryPage;

        public override CategoryPageBase CategoryPage
        {
            // The child is created in InitializeComponent, which the constructor runs.
            get { return this.subroutineCategoryPage; }
        }

        #region Constructors

        public SubroutineCategorySplitLayoutPage()
            : base()
        {
            this.InitializeComponent();
        }

        #endregion

        ////////////////////////////////////////////////////////////

        #region Methods

        public override void LoadState()
        {
            this.BindingSuspended = true;

            // The child needs the shared container before its own LoadState runs, so that both
            // pages work over the same data.
            this.subroutineCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.subroutineCategoryPage.LoadState();

            base.LoadState();

            // If either load throws, this line is not reached and binding remains suspended.
            this.BindingSuspended = false;
        }

        #endregion

        ////////////////////////////////////////////////////////////

        #region Dispose, Designer and Private Methods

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubroutineCategorySplitLayoutPage));
            this.subroutineCategoryPage = new SubroutineCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.subroutineCategoryPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.LinearVerticalBottomLeft;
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
            // userControlDoubleBuffer3
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // subroutineCategoryPage
            // 
            resources.ApplyResources(this.subroutineCategoryPage, "subroutineCategoryPage");
            this.subroutineCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.subroutineCategoryPage.BackColor = System.Drawing.Color.White;
            this.subroutineCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subroutineCategoryPage.FillLastColumn = true;
            this.subroutineCategoryPage.HeaderVisible = false;
            this.subroutineCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.subroutineCategoryPage.Name = "subroutineCategoryPage";
            this.subroutineCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("subroutineCategoryPage.StandardColumns")));
            //
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SubroutineCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
