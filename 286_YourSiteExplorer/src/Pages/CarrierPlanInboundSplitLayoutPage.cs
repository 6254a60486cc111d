/*
 * Shows the inbound DNIS entries of one carrier plan in a split layout, with a DNISCategoryPage
 * grid in the first panel and a PlanInboundDNISPropertyPage in the second. The plan is resolved
 * from this page's DataSourceContainer, which holds either the CarrierPlan itself or a
 * DigitPattern that is mapped to its plan. LoadState loads the property page first, then fills the
 * grid from that plan's inbound DNIS collection, and runs the base load last. Selecting records
 * validates each DNIS, adds any DNIS without a call type to the plan's inbound collection and
 * toggles the delete button. Breadcrumb clicks reload the property page, and completed deletes
 * revalidate the plan.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    public class CarrierPlanInboundSplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Fields (2) 

        private System.ComponentModel.IContainer components = null;

        #endregion Fields 

        #region Constructors (1) 

        public CarrierPlanInboundSplitLayoutPage()
        {
            InitializeComponent();

            // defaulted set otherwise drawing issues when mouse moves over the page
            m_propertyPage = carrierPlanInboundDNISPage;
            // InitializeComponent must run first, because it creates the
            // carrierPlanInboundDNISPage that becomes the current property page here.
            m_propertyPage.Visible = true;
        }

        #endregion Constructors 

        #region Properties (2) 

        public override CategoryPageBase CategoryPage
        {
            get { return dnisCategoryPage; }
        }

        public PlanInboundDNISPropertyPage CarrierPlanInboundDNISPropertyPage
        {
            get { return carrierPlanInboundDNISPage; }
        }

        #endregion Properties 

        #region Methods (14) 

        #region Data Pages (2) 

        public override void LoadState()
        {
            BindingSuspended = true;
            #region Set Up category page
            dnisCategoryPage.InboundDNIS = true;
            dnisCategoryPage.CarrierPlanID = DataSourceContainer.ID;

            // we do not want to provide add capability as that will be on the property page element.
            dnisCategoryPage.GroupingFilteredList.ShowAddButton = false;

            // we do not want to provide delete capability if we don't have call type information associated
            dnisCategoryPage.GroupingFilteredList.ShowDeleteButton = false;
            #endregion

            #region Set up Property Page
            // The property page loads before the grid, because the grid's collection is read from
            // its PlanEntity below; GetCarrierPlan must therefore find a plan here, or there is
            // nothing to read that collection from.
            carrierPlanInboundDNISPage.PlanEntity = GetCarrierPlan();
            carrierPlanInboundDNISPage.DataSourceContainer = DataSourceContainer;
            carrierPlanInboundDNISPage.LoadState();
            #endregion

            #region Load category page
            DNISCollection _dnises = carrierPlanInboundDNISPage.PlanEntity.GetInboundDNISCollection();
            try
            {
                // List change events are off while the collection is wrapped in a new
                // BusinessObjectContainer, and the finally block turns them back on even if the
                // wrapping throws.
                _dnises.RaiseListChangedEvents = false;
                dnisCategoryPage.DataSourceContainer = new YourSiteExplorer.ObjectModel.Types.BusinessObjectContainer(_dnises, true);
            }
            finally
            {
                _dnises.RaiseListChangedEvents = true;
            }
            dnisCategoryPage.LoadState();
            // The sort is cleared after the load, so the rows appear in the collection's own
            // order.
            dnisCategoryPage.ClearSort();
            #endregion

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            // Each child page's container is disposed, with this page as the argument, before that
            // page resets; a page that was not created is skipped.
            if (dnisCategoryPage != null)
            {
                if (dnisCategoryPage.DataSourceContainer != null)
                    dnisCategoryPage.DataSourceContainer.Dispose(this);
                dnisCategoryPage.ResetState();
            }

            if (carrierPlanInboundDNISPage != null)
            {
                if (carrierPlanInboundDNISPage.DataSourceContainer != null)
                    carrierPlanInboundDNISPage.DataSourceContainer.Dispose(this);
                carrierPlanInboundDNISPage.ResetState();
            }
        }
        #endregion Data Pages 

        #region Layout (1) 
        protected override void ChangeDisplayLayout()
        {
            // The split is always horizontal, whatever layout is requested, which keeps the resize
            // rule below in effect.
            splitContainer.Orientation = Orientation.Horizontal;
        }

        #endregion Layout 

        #region Overrides (7) 

        public override void DataSplitLayoutPageBase_Resize(object sender, EventArgs e)
        {
            // A page without a parent has no height to split against, so resizing does nothing
            // then.
            if (Parent != null)
            {
                // Applies only when the parent is taller than the first panel's minimum height and
                // the split is horizontal.
                if (Parent.Height > splitContainer.Panel1.MinimumSize.Height
                    && splitContainer.Orientation == Orientation.Horizontal)
                {
                    // The splitter is placed at 60% of the parent height, e.g. a height of 1000
                    // gives 600.
                    splitContainer.SplitterDistance = Convert.ToInt32(Parent.Height * 0.6);
                }
            }
        }

        protected override System.Type getUIEditorTypeFor(System.Type selectionType)
        {
            // The selection type is ignored: the editor is always the second type registered for
            // DNIS, so at least two must be registered.
            System.Type[] _allEditors = YourSiteExplorer.ObjectModel.App.GetAllUIEditorTypesFor(typeof(DNIS));
            return _allEditors[1];
        }

        protected override System.Windows.Forms.Control createUIEditorFor(System.Type selectionType)
        {
            System.Type[] _allEditors = YourSiteExplorer.ObjectModel.App.GetAllUIEditorTypesFor(typeof(DNIS));
            // Creates an instance of that same second DNIS editor type; the as cast gives null if
            // the type is not a Control.
            return System.Activator.CreateInstance(_allEditors[1]) as Control;
        }

        protected override void showBlankPropertyPage()
        {
            // The blank page is shown only when the inbound DNIS page already has a data source;
            // otherwise nothing changes.
            if (carrierPlanInboundDNISPage.DataSource != null)
                base.showBlankPropertyPage();
        }


        protected override void processSelectedRecords(List<object> selectedObjects)
        {
            base.processSelectedRecords(selectedObjects);

            // With nothing selected, the property page is switched to its inbound properties view
            // and made visible.
            if (selectedObjects.Count == 0)
            {
                carrierPlanInboundDNISPage.showInboundProperties();
                carrierPlanInboundDNISPage.Visible = true;
            }

            // Every selected record is cast to DNIS. The delete button ends up reflecting the last
            // record: selecting a DNIS with no call type and then one with a call type leaves the
            // button enabled.
            foreach (object _obj in selectedObjects)
            {
                DNIS _dnis = _obj as DNIS;
                _dnis.Validate();

                if (_dnis.GetCallType() == null)
                {
                    dnisCategoryPage.GroupingFilteredList.EnableDeleteButton = false;
                    // retrieve a list of inbound DNISin the collection before adding new one to check uniqueness
                    AddCarrierInboundDNIS(_dnis);
                    _dnis.Validate();
                }
                else
                    dnisCategoryPage.GroupingFilteredList.EnableDeleteButton = true;

                // The plan is resolved and validated once for each selected record, after that
                // record's changes.
                CarrierPlan _plan = GetCarrierPlan();
                _plan.Validate();
            }
        }

        #endregion Overrides 

        #region Other Methods (5) 

        protected override void cleanupBeforeDispose()
        {
            // Both child pages must still hold the containers that LoadState gave them; each
            // container is marked as not a child container before the base cleanup runs.
            dnisCategoryPage.DataSourceContainer.IsChildContainer = false;
            carrierPlanInboundDNISPage.DataSourceContainer.IsChildContainer = false;
            base.cleanupBeforeDispose();
        }

        /// <summary>
        /// Attempts to add DNIS to inbound DNISCollection
        /// </summary>
        private void AddCarrierInboundDNIS(DNIS dnis)
        {
            CarrierPlan _plan = GetCarrierPlan();
            // The plan is resolved again on each call rather than read from the property page.
            _plan.GetInboundDNISCollection().AddUnique(dnis);
        }

        private CarrierPlan GetCarrierPlan()
        {
            CarrierPlan _plan = null;
            // Only the first item in the container is used. A CarrierPlan is returned as it is,
            // and a DigitPattern is mapped to its plan through the application. Any other type, or
            // a mapped plan that is not a CarrierPlan, gives null.
            if (DataSourceContainer.GetDataSourceType() == typeof(CarrierPlan))
            {
                _plan = DataSourceContainer.DataSource[0] as CarrierPlan;
            }
            else if (DataSourceContainer.GetDataSourceType() == typeof(DigitPattern))
            {
                _plan = YourSiteExplorer.ObjectModel.App.GetPlanForDigitPattern(DataSourceContainer.DataSource[0] as DigitPattern) as CarrierPlan;
            }

            return _plan;
        }

        private void carrierPlanInboundDNISPage_InboundBreadCrumbButtonClick(object sender, DigitPatternBreadCrumbButtonClickEventArgs e)
        {
            // Clearing the selection and handling it at once, without waiting for the selection
            // timer, puts the page into the no-selection state before the property page is
            // reloaded with the current plan.
            dnisCategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
            handleSelectionTimerElapsed();
            carrierPlanInboundDNISPage.PlanEntity = GetCarrierPlan();

            carrierPlanInboundDNISPage.DataSourceContainer = DataSourceContainer;
            carrierPlanInboundDNISPage.LoadState();
        }

        protected virtual void GroupingFilteredList_DeletedComplete(object sender, EventArgs e)
        {
            CarrierPlan _cp = GetCarrierPlan();
            // After a delete, the plan is validated again whenever it can be resolved.
            if (_cp != null)
                _cp.Validate();
        }

        /// <summary>
        /// Used to programmatically set the selected index within the grid
        /// </summary>
        /// <param name="index"></param>
        public void SetActiveRecord(int index)
        {
            dnisCategoryPage.GroupingFilteredList.SetActiveRecord(index);
        }

        #endregion Other Methods 

        #region Property Page and Category Page Events (3) 

        protected override void hookEvents()
        {
            // Subscribed before base.hookEvents runs; unhookEvents removes the same two handlers
            // in the same order.
            carrierPlanInboundDNISPage.InboundBreadCrumbButtonClick += new EventHandler<DigitPatternBreadCrumbButtonClickEventArgs>(carrierPlanInboundDNISPage_InboundBreadCrumbButtonClick);
            dnisCategoryPage.GroupingFilteredList.DeletedComplete += new EventHandler<EventArgs>(GroupingFilteredList_DeletedComplete);
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            carrierPlanInboundDNISPage.InboundBreadCrumbButtonClick -= carrierPlanInboundDNISPage_InboundBreadCrumbButtonClick;
            dnisCategoryPage.GroupingFilteredList.DeletedComplete -= GroupingFilteredList_DeletedComplete;
            base.unhookEvents();
        }

        #endregion Property Page and Category Page Events 

        #region Other Code (1)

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
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarrierPlanInboundSplitLayoutPage));
            this.carrierPlanInboundDNISPage = new YourSiteExplorer.Pages.PlanInboundDNISPropertyPage();
            this.dnisCategoryPage = new YourSiteExplorer.Pages.DNISCategoryPage();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.dnisCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.carrierPlanInboundDNISPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // carrierPlanInboundDNISPage
            // 
            resources.ApplyResources(this.carrierPlanInboundDNISPage, "carrierPlanInboundDNISPage");
            this.carrierPlanInboundDNISPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.carrierPlanInboundDNISPage.BackColor = System.Drawing.Color.White;
            this.carrierPlanInboundDNISPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.carrierPlanInboundDNISPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.carrierPlanInboundDNISPage.GradientStartColor = System.Drawing.Color.White;
            this.carrierPlanInboundDNISPage.IsLoaded = false;
            this.carrierPlanInboundDNISPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.carrierPlanInboundDNISPage.Name = "carrierPlanInboundDNISPage";
            this.carrierPlanInboundDNISPage.PlanEntity = null;
            // 
            // dnisCategoryPage
            // 
            resources.ApplyResources(this.dnisCategoryPage, "dnisCategoryPage");
            this.dnisCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dnisCategoryPage.BackColor = System.Drawing.Color.White;
            this.dnisCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dnisCategoryPage.CarrierPlanID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.dnisCategoryPage.FillLastColumn = true;
            this.dnisCategoryPage.HeaderVisible = false;
            this.dnisCategoryPage.InboundDNIS = false;
            this.dnisCategoryPage.IsLoaded = false;
            this.dnisCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.dnisCategoryPage.Name = "dnisCategoryPage";
            this.dnisCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dnisCategoryPage.StandardColumns")));
            this.dnisCategoryPage.SubscriberPlanID = new System.Guid("00000000-0000-0000-0000-000000000000");
            // 
            // CarrierPlanInboundSplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CarrierPlanInboundSplitLayoutPage";
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion 

        #region Private Fields (2)

        /// <summary>
        /// Both are created in InitializeComponent; the property page sits in the second split
        /// panel and the category page in the first.
        /// </summary>
        private PlanInboundDNISPropertyPage carrierPlanInboundDNISPage;
        private DNISCategoryPage dnisCategoryPage;

        #endregion Private Fields
    }

    #endregion Methods 
}
