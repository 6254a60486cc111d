using System;
using System.Collections.Generic;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using System.ComponentModel;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects;
using System.Data;
using ComponentFactory.Krypton.Toolkit;
using YourSiteExplorer.ObjectModel.Base;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Page that shows a subscriber plan's outbound digit patterns as a tree on one side of the
    /// split and the selected pattern's details on the other.
    /// </summary>
    public class SubscriberPlanOutboundSplitLayoutPage : DataSplitLayoutPageBase
    {
        private System.ComponentModel.IContainer components;
        private DigitPatternPropertiesPage DigitPatternPropertyPage;
        private CarrierPlanTreeViewPage SubscriberPlanTreeViewPage;

        public CarrierPlanTreeViewPage SubscriberPlanTreeView
        {
            get { return SubscriberPlanTreeViewPage; }
        }

        public DigitPatternPropertiesPage DigitPatternPage
        {
            get { return DigitPatternPropertyPage; }
        }

        public SubscriberPlanOutboundSplitLayoutPage()
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // The digit pattern page becomes the property page the base class shows selections in.
            m_propertyPage = DigitPatternPropertyPage;
        }

        /// <summary>
        /// Loads the state of the <see cref="SubscriberPlanOutboundSplitLayoutPage"/> by the specified 
        ///  properties contained in the layout manager.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            // Controls are initialised before the tree loads, because loading may cause a
            // selection that fills this page.
            DigitPatternPage.InitializeControls();
            SubscriberPlanTreeView.DataSourceContainer = this.DataSourceContainer;
            SubscriberPlanTreeView.LoadState();

            //For a subscriber plan, the root outbound digit pattern is displayed on the right side
            if (DataSourceContainer.GetDataSourceType() == typeof(SubscriberPlan))
            {
                List<object> selectedPatterns = new List<object>();
                // For a plan, the root outbound pattern is selected through the normal selection
                // path, so the details panel is never empty on first display.
                selectedPatterns.Add((DataSourceContainer.DataSource[0] as SubscriberPlan).GetOutboundPatternRoot());
                processSelectedRecords(selectedPatterns);
            }
            base.LoadState();
        }

        /// <summary>
        /// Resets the state of this page. This is called when the page is not visible in a user interface and 
        /// the associated controls should respond by removing any state data. For example, when switching from 
        /// one page within a group to another.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            if (SubscriberPlanTreeView != null)
            {
				// The tree's container is marked as not a child and taken out of the application's
				// container list before the tree resets.
				SubscriberPlanTreeView.DataSourceContainer.IsChildContainer = false;
                App.BusinessObjectContainers.Remove(SubscriberPlanTreeView.DataSourceContainer);
                SubscriberPlanTreeView.ResetState();
            }
            if (DigitPatternPage != null)
            {
                // The details page's container is taken out of the application list but is not
                // marked as a non-child first.
                App.BusinessObjectContainers.Remove(DigitPatternPage.DataSourceContainer);
                DigitPatternPage.ResetState();
            }
        }

        /// <summary>
        /// Gets the page layout.
        /// </summary>
        /// <value>The page layout.</value>
        public override DisplayLayout PageLayout
        {
            get
            {
                // This page supports horizontal, vertical and extended layouts;
                // ChangeDisplayLayout below is empty, so the orientation is left as the base class
                // set it.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        /// <summary>
        /// Handles the <see cref="E:Resize"/> event of the <see cref="SubscriberPlanOutboundSplitLayoutPage"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public override void DataSplitLayoutPageBase_Resize(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                // The same 0.6 ratio uses the height in horizontal orientation and the width
                // otherwise; for example a parent 500 pixels high gives a splitter distance of
                // 300.
                if (this.Parent.Width > splitContainer.Panel1.MinimumSize.Width)
                {
                    if (splitContainer.Orientation == System.Windows.Forms.Orientation.Horizontal)
                    {
                        splitContainer.SplitterDistance = Convert.ToInt32(this.Parent.Height * 0.6);
                    }
                    else
                    {
                        splitContainer.SplitterDistance = Convert.ToInt32(this.Parent.Width * 0.6);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the display layout.
        /// </summary>
        /// <param name="layout">The layout.</param>
        protected override void ChangeDisplayLayout(DisplayLayout layout)
        {
        }

        /// <summary>
        /// Initializes the layout of the splitter.
        /// </summary>
        /// <param name="layout">The layout.</param>
        protected override void initializeSplitterLayout(DisplayLayout layout)
        {
            base.initializeSplitterLayout(layout);

            //// hide the title bar of the property page
            if (this.PropertyPage != null)
                this.PropertyPage.HeaderVisible = false;
        }

        #region Event Handlers
        /// <summary>
        /// Handles the SelectedEntityChanged event of the TreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="YourSiteExplorer.Pages.SelectedItemChangedEventArgs"/> instance containing the event data.</param>
        private void TreeView_SelectedEntityChanged(object sender, SelectedItemChangedEventArgs e)
        {
            // Tree selection goes through the same processing as grid selection on other pages, so
            // the details page updates the same way.
            processSelectedRecords(e.SelectedItems);
        }

        /// <summary>
        /// Handles the DigitPatternBreadCrumbButtonClick event of the DigitPatternPage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="YourSiteExplorer.Pages.DigitPatternBreadCrumbButtonClickEventArgs"/> instance containing the event data.</param>
        private void DigitPatternPage_DigitPatternBreadCrumbButtonClick(object sender, DigitPatternBreadCrumbButtonClickEventArgs e)
        {
            // A breadcrumb click highlights that pattern in the tree so both sides show the same
            // pattern.
            SubscriberPlanTreeView.DigitTreeView.HighlightPattern(e.DigitPatternId);
        }

        #endregion

        #region IEditorPage Members
        /// <summary>
        /// Hooks this instance to the events of the <see cref="SubscriberPlanTreeViewPage"/>
        /// </summary>
        protected override void hookEvents()
        {
            SubscriberPlanTreeView.DigitTreeView.SelectedEntityChanged += new EventHandler<SelectedItemChangedEventArgs>(TreeView_SelectedEntityChanged);
            DigitPatternPage.DigitPatternBreadCrumbButtonClick += new EventHandler<DigitPatternBreadCrumbButtonClickEventArgs>(DigitPatternPage_DigitPatternBreadCrumbButtonClick);

            base.hookEvents();
        }

        /// <summary>
        /// Unhooks this instance of the events of the <see cref="SubscriberPlanTreeViewPage"/>
        /// </summary>
        protected override void unhookEvents()
        {
            SubscriberPlanTreeView.DigitTreeView.SelectedEntityChanged -= new EventHandler<SelectedItemChangedEventArgs>(TreeView_SelectedEntityChanged);
            DigitPatternPage.DigitPatternBreadCrumbButtonClick -= new EventHandler<DigitPatternBreadCrumbButtonClickEventArgs>(DigitPatternPage_DigitPatternBreadCrumbButtonClick);

            base.unhookEvents();
        }
        #endregion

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

        #region InitializeComponent
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberPlanOutboundSplitLayoutPage));
            this.DigitPatternPropertyPage = new YourSiteExplorer.Pages.DigitPatternPropertiesPage();
            this.SubscriberPlanTreeViewPage = new YourSiteExplorer.Pages.CarrierPlanTreeViewPage();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.SubscriberPlanTreeViewPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.DigitPatternPropertyPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ((ComponentFactory.Krypton.Toolkit.PaletteImageStyle)(10));
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // DigitPatternPropertyPage
            // 
            resources.ApplyResources(this.DigitPatternPropertyPage, "DigitPatternPropertyPage");
            this.DigitPatternPropertyPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.DigitPatternPropertyPage.BackColor = System.Drawing.Color.White;
            this.DigitPatternPropertyPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DigitPatternPropertyPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.DigitPatternPropertyPage.GradientStartColor = System.Drawing.Color.White;
            this.DigitPatternPropertyPage.HeaderVisible = false;
            this.DigitPatternPropertyPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.DigitPatternPropertyPage.Name = "DigitPatternPropertyPage";
            // 
            // SubscriberPlanTreeViewPage
            // 
            resources.ApplyResources(this.SubscriberPlanTreeViewPage, "SubscriberPlanTreeViewPage");
            this.SubscriberPlanTreeViewPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.SubscriberPlanTreeViewPage.BackColor = System.Drawing.Color.White;
            this.SubscriberPlanTreeViewPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SubscriberPlanTreeViewPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.SubscriberPlanTreeViewPage.GradientStartColor = System.Drawing.Color.White;
            this.SubscriberPlanTreeViewPage.HeaderVisible = false;
            this.SubscriberPlanTreeViewPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.SubscriberPlanTreeViewPage.Name = "SubscriberPlanTreeViewPage";
            // 
            // SubscriberPlanOutboundSplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "SubscriberPlanOutboundSplitLayoutPage";
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
