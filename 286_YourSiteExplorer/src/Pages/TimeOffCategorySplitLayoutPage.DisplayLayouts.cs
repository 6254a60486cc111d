/*
 * Shows a time-off category list in the first panel of an inherited split container and an editor
 * for time-off records in the second panel. Both are arranged according to
 * App.Options.DisplayLayout. createUIEditorFor builds the editor from the type that
 * getUIEditorTypeFor picks for the current layout. ChangeDisplayLayout then sets the container's
 * orientation, collapse state and splitter position to suit that editor. LoadState and ResetState
 * also run on the embedded category page, which is given this page's DataSourceContainer first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using ComponentFactory.Krypton.Toolkit;

using YourSiteExplorer;



namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class TimeOffCategorySplitLayoutPage : DataSplitLayoutPageBase
    {

        #region Constructor

        public TimeOffCategorySplitLayoutPage()
            : base()
        {
            InitializeComponent();

            // Panel2 holds the editor, so keeping it fixed means resizing the page changes the
            // list panel's size instead.
            this.splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
        }

        #endregion

        #region Public Properties

        public override CategoryPageBase CategoryPage { get { return timeoffCategoryPage; } }

        #endregion

        #region Protected Methods

        protected override Type getUIEditorTypeFor(Type selectionType)
        {

            Type[] t = App.GetAllUIEditorTypesFor(typeof(TimeOff));

            // selectionType is not used; the choice rests only on the layout. Index 1 is used for
            // Vertical and any unlisted layout, and index 2 for Horizontal and Extended, so at
            // least three editor types must be registered for TimeOff.
            Type ret = t[1];

            if (App.Options.DisplayLayout == ObjectModel.Types.DisplayLayout.Vertical)
                ret = t[1];
            else if (App.Options.DisplayLayout == ObjectModel.Types.DisplayLayout.Horizontal ||
                App.Options.DisplayLayout == ObjectModel.Types.DisplayLayout.Extended)
                ret = t[2];
            else
                return ret;

            return ret;
        }

        protected override Control createUIEditorFor(Type selectionType)
        {
            Type t = getUIEditorTypeFor(selectionType);
            // If the created object is not a Control, the cast yields null.
            return Activator.CreateInstance(t) as Control;
        }

        #endregion

        #region Public Methods

        public override void LoadState()
        {
            // Binding is suspended before both the category page and the base page load their
            // state.
            this.BindingSuspended = true;

            // The category page must receive the container before its own LoadState so it reads
            // the same data as this page.
            this.timeoffCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.timeoffCategoryPage.LoadState();

            base.LoadState();
        }

        public override void ResetState()
        {
            // The base page resets first, then the embedded category page.
            base.ResetState();

            this.timeoffCategoryPage.ResetState();
        }

        #endregion

        #region Public Properties

        public override DisplayLayout PageLayout
        {
            get
            {
                // All three layouts are reported as supported, combined as flags.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        #endregion

        protected override void ChangeDisplayLayout()
        {
            // Nothing is rearranged until an editor exists, but the base method still runs
            // afterwards.
            if (this.m_propertyPage != null)
            {
                switch (App.Options.DisplayLayout)
                {
                    case DisplayLayout.Vertical:

                        // When the current editor is not the vertical one, processSelectedRecords
                        // runs before the container is reshaped.
                        if (!(this.m_propertyPage is TimeOffPageVerticalLayout))
                            processSelectedRecords();

                        this.splitContainer.Orientation = Orientation.Horizontal;
                        this.splitContainer.Panel2Collapsed = false;

                        // For example, with a page width of 800 and a RecommendedSize of 300, the
                        // splitter lands at 500. If the split container is narrower than 300, the
                        // distance is 0.
                        if (this.m_propertyPage is TimeOffPageVerticalLayout)
                            this.splitContainer.SplitterDistance = this.splitContainer.Width < (this.m_propertyPage as TimeOffPageVerticalLayout).RecommendedSize ?
                                                                    0 : this.Width - (this.m_propertyPage as TimeOffPageVerticalLayout).RecommendedSize;
                        break;
                    case DisplayLayout.Horizontal:
                        this.splitContainer.Orientation = Orientation.Vertical;
                        this.splitContainer.Panel2Collapsed = false;
                        // This uses the same sizing rule as the vertical case, but measured by
                        // height, and processSelectedRecords is not called here.
                        if (this.m_propertyPage is TimeOffPageHorizontalLayout)
                            this.splitContainer.SplitterDistance = this.splitContainer.Height < (this.m_propertyPage as TimeOffPageHorizontalLayout).RecommendedSize ?
                                                                    0 : this.Height - (this.m_propertyPage as TimeOffPageHorizontalLayout).RecommendedSize;
                        break;
                    case DisplayLayout.Extended:
                        this.splitContainer.Orientation = Orientation.Vertical;
                        // Extended hides the editor panel, so the list fills the page.
                        this.splitContainer.Panel2Collapsed = true;
                        break;
                    default:
                        // Any other layout only sets the orientation and leaves the collapse state
                        // and splitter as they were.
                        this.splitContainer.Orientation = Orientation.Vertical;
                        break;
                }
            }

            base.ChangeDisplayLayout();
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeOffCategorySplitLayoutPage));
            this.timeoffCategoryPage = new TimeOffCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.timeoffCategoryPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            // 
            // kryptonHeader.StateCommon
            // 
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
            // timeoffCategoryPage
            // 
            resources.ApplyResources(this.timeoffCategoryPage, "timeoffCategoryPage");
            this.timeoffCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.timeoffCategoryPage.BackColor = System.Drawing.Color.White;
            this.timeoffCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.timeoffCategoryPage.FillLastColumn = true;
            this.timeoffCategoryPage.HeaderVisible = false;
            this.timeoffCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.timeoffCategoryPage.Name = "timeoffCategoryPage";
            this.timeoffCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("timeoffCategoryPage.StandardColumns")));
            // 
            // TimeOffCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TimeOffCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent, placed in Panel1, and exposed through CategoryPage.
        /// </summary>
        private TimeOffCategoryPage timeoffCategoryPage;
    }
}
