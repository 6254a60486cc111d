using System;
using System.Collections.Generic;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using System.ComponentModel;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using System.Data;
using ComponentFactory.Krypton.Toolkit;
using YourSiteExplorer.ObjectModel.Base;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Page that lists a subscriber plan's inbound DNIS entries in a grid on one side of the split
    /// and shows the selected entry's properties on the other.
    /// </summary>
    public class SubscriberPlanInboundSplitLayoutPage : DataSplitLayoutPageBase
    {
        private System.ComponentModel.IContainer components;
        private DNISCategoryPage dnisCategoryPage;
        private PlanInboundDNISPropertyPage SubscriberPlanInboundDNISPropertyPage;

        public override CategoryPageBase CategoryPage
        {
            get
            {
                return dnisCategoryPage;
            }
        }

        public DNISCategoryPage DNISCategoryPage
        {
            get { return dnisCategoryPage; }
        }

        public PlanInboundDNISPropertyPage SubscriberPlanInboundDNISPage
        {
            get { return SubscriberPlanInboundDNISPropertyPage; }
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        public SubscriberPlanInboundSplitLayoutPage()
            : base()
        {
            InitializeComponent();

            SubscriberPlanInboundDNISPage.IsSubscriberPlan = true;
            m_propertyPage = SubscriberPlanInboundDNISPage;
            m_propertyPage.Visible = true;
        }

        /// <summary>
        /// Loads the state of the <see cref="SubscriberPlanInboundSplitLayoutPage"/> by the specified 
        ///  properties contained in the layout manager.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            dnisCategoryPage.InboundDNIS = true;
            // SubscriberPlanID is taken from the page's own container before the grid is rebound,
            // so the category page filters against the current plan rather than the designer's
            // empty Guid.
            dnisCategoryPage.SubscriberPlanID = this.DataSourceContainer.ID;


            //Hide the add button, the add feature for this page is driven from the carrier plan or the digit pattern.
            this.dnisCategoryPage.GroupingFilteredList.ShowAddButton = false;

            //Pass the certain properties to the SubscriberPlanInboundDNISPropertyPage
            this.SubscriberPlanInboundDNISPage.PlanEntity = GetPlanEntity();
            // The property page gets the plan entity and container before its LoadState, and its
            // plan entity is read straight after, so this order must be kept.
            this.SubscriberPlanInboundDNISPage.DataSourceContainer = this.DataSourceContainer;

            SubscriberPlanInboundDNISPage.LoadState();

            // do this to supress exceptions for duplicated DNIS. As this scenario arises only in Repair Configuration, the collection needs to be refreshed anyway.
            DNISCollection inboundDNIS = SubscriberPlanInboundDNISPage.PlanEntity.GetInboundDNISCollection();
            // RaiseListChangedEvents is switched off only while the grid is rebound, so duplicated
            // DNIS entries do not fire change notifications that throw; the finally block turns it
            // back on even if binding the container fails.
            try
            {
                inboundDNIS.RaiseListChangedEvents = false;
                dnisCategoryPage.DataSourceContainer = new BusinessObjectContainer(inboundDNIS, true);
            }
            finally
            {
                inboundDNIS.RaiseListChangedEvents = true;
            }

            
            // The category page loads only after its container is replaced, so it binds to the
            // current inbound DNIS collection.
            dnisCategoryPage.LoadState();

            // Sorting is cleared after loading so the grid shows the collection in its stored
            // order.
            dnisCategoryPage.ClearSort();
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
            if (dnisCategoryPage != null)
            {
                // The container is marked as not a child before Dispose(this), and that order
                // applies to both child pages.
                dnisCategoryPage.DataSourceContainer.IsChildContainer = false;
                dnisCategoryPage.DataSourceContainer.Dispose(this);
                dnisCategoryPage.ResetState();
            }


            // The grid's container is released first, then the property page's, and each page
            // resets only after its container is disposed.
            if (SubscriberPlanInboundDNISPage != null)
            {
                SubscriberPlanInboundDNISPage.DataSourceContainer.IsChildContainer = false;
                SubscriberPlanInboundDNISPage.DataSourceContainer.Dispose(this);
                SubscriberPlanInboundDNISPage.ResetState();
            }

        }

        /// <summary>
        /// Changes the display layout of this page.
        /// </summary>
        protected override void ChangeDisplayLayout()
        {
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
        }

        /// <summary>
        /// Handles the <see cref="E:Resize"/> event of the <see cref="SubscriberPlanInboundSplitLayoutPage"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public override void DataSplitLayoutPageBase_Resize(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                // The splitter only moves in horizontal orientation and when the parent is taller
                // than the first panel's minimum height; for example a parent 1000 pixels high puts
                // the splitter at 600.
                if (this.Parent.Height > splitContainer.Panel1.MinimumSize.Height && splitContainer.Orientation == System.Windows.Forms.Orientation.Horizontal)
                {
                    splitContainer.SplitterDistance = Convert.ToInt32(this.Parent.Height * 0.6);
                }
            }
        }


        protected override Type getUIEditorTypeFor(Type selectionType)
        {
            // The DNIS editor used here is always the second registered editor type, so at least
            // two types must be registered for DNIS or the index fails.
            Type[] types = YourSiteExplorer.ObjectModel.App.GetAllUIEditorTypesFor(typeof(jaltaRen.Configuration.BusinessObjects.DNIS));
            return types[1];
        }

        protected override Control createUIEditorFor(Type selectionType)
        {
            Type[] types = YourSiteExplorer.ObjectModel.App.GetAllUIEditorTypesFor(typeof(jaltaRen.Configuration.BusinessObjects.DNIS));
            return Activator.CreateInstance(types[1]) as Control;
        }

        /// <summary>
        /// Both containers are detached from their parent before base cleanup runs, and a null
        /// container is skipped.
        /// </summary>
        protected override void cleanupBeforeDispose()
        {
            if (dnisCategoryPage.DataSourceContainer != null)
            {
                dnisCategoryPage.DataSourceContainer.IsChildContainer = false;
            }
            if (SubscriberPlanInboundDNISPage.DataSourceContainer != null)
            {
                SubscriberPlanInboundDNISPage.DataSourceContainer.IsChildContainer = false;
            }
            base.cleanupBeforeDispose();
        }

        /// <summary>
        /// The blank property page is shown only while the property page still has a data source.
        /// </summary>
        protected override void showBlankPropertyPage()
        {
            if (SubscriberPlanInboundDNISPage.DataSource != null)
            {
                base.showBlankPropertyPage();
            }
        }

        /// <summary>
        /// Processes the selected records. This method can be overridden by deriving classes.
        /// </summary>
        /// <param name="selectedObjects">The selected objects.</param>
        protected override void processSelectedRecords(List<object> selectedObjects)
        {
            // call the parent method
            base.processSelectedRecords(selectedObjects);

            // Every selected object is cast to DNIS without a check, so the selection is expected
            // to hold only DNIS records.
            foreach (object listObject in selectedObjects)
            {
                DNIS dnis = listObject as DNIS;

                // Validation runs only for entries already tied to a subscriber plan, meaning
                // those whose plan reference is not the empty Guid.
                if (dnis.SubscriberPlanRefId != Guid.Empty)
                {
                    dnis.Validate();
                }

                // siince DNIS shouldn't have a call type, set the grid read only
                if (dnis.GetCallType() == null)
                {
                    // An entry with no call type turns off the Delete button; one with a call type
                    // turns it back on, so the last record processed decides the button state.
                    dnisCategoryPage.GroupingFilteredList.EnableDeleteButton = false;

                    // cause dnis is not in the collection yet,
                    // we have to reload the categorypage from the collection
                    if (GetPlanEntity().GetInboundDNISCollection().Contains(dnis))
                    {
                        // An entry already in the collection is swapped in place, so the grid
                        // reloads from the collection instead of keeping a stale copy.
                        GetPlanEntity().GetInboundDNISCollection().Swap(dnis);
                    }
                    else
                    {
                        // An entry that is not yet in the collection is added to the plan's
                        // inbound DNIS list so the grid can show it.
                        AddSubscriberPlanInboundDNIS(dnis);
                    }
                }
                else
                {
                    dnisCategoryPage.GroupingFilteredList.EnableDeleteButton = true;
                }
            }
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

        /// <summary>
        /// Adds a subscriber plan inbound DNIS.
        /// </summary>
        /// <param name="dnis">The DNIS.</param>
        private void AddSubscriberPlanInboundDNIS(DNIS dnis)
        {
            DNISCollection dnisCollection;

            IDigitPatternPlan planEntity;

            planEntity = GetPlanEntity();
            dnisCollection = planEntity.GetInboundDNISCollection();

            // AddUnique is used so the same DNIS is not listed twice in the plan.
            dnisCollection.AddUnique(dnis);
        }

        /// <summary>
        /// Gets the plan entity.
        /// </summary>
        /// <returns></returns>
        private IDigitPatternPlan GetPlanEntity()
        {
            // Returns null when the container holds neither a SubscriberPlan nor a DigitPattern,
            // or when the digit pattern's plan is not a SubscriberPlan.
            SubscriberPlan subscriberPlan = null;

            if (DataSourceContainer.GetDataSourceType() == typeof(SubscriberPlan))
            {
                subscriberPlan = DataSourceContainer.DataSource[0] as SubscriberPlan;
            } 

            else if (DataSourceContainer.GetDataSourceType() == typeof(DigitPattern))
            {
                subscriberPlan = App.GetPlanForDigitPattern(DataSourceContainer.DataSource[0] as DigitPattern) as SubscriberPlan;
            }

            return subscriberPlan;
        }

        /// <summary>
        /// Handles the InboundBreadCrumbButtonClick event of the subscriberPlanInboundDNISPage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="YourSiteExplorer.Pages.DigitPatternBreadCrumbButtonClickEventArgs"/> instance containing the event data.</param>
        private void subscriberPlanInboundDNISPage_InboundBreadCrumbButtonClick(object sender, DigitPatternBreadCrumbButtonClickEventArgs e)
        {
            // Clearing the grid selection and the current record before the selection handler runs
            // leaves the property page showing the plan itself.
            this.dnisCategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
            this.dnisCategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();

            this.handleSelectionTimerElapsed();

            //Pass the certain properties to the SubscriberPlanInboundDNISPropertyPage
            this.SubscriberPlanInboundDNISPage.PlanEntity = this.GetPlanEntity();
            // The plan entity and container are passed in again so the property page reloads for
            // the whole plan after the breadcrumb is clicked.
            this.SubscriberPlanInboundDNISPage.DataSourceContainer = this.DataSourceContainer;

            SubscriberPlanInboundDNISPage.LoadState();
        }

        public void SetActiveRecord(int index)
        {
            dnisCategoryPage.GroupingFilteredList.SetActiveRecord(index);
        }

        /// <summary>
        /// Hooks this instance to the events of the <see cref="SubscriberPlanInboundDNISPage"/>
        /// </summary>
        protected override void hookEvents()
        {
            // Handlers are added and removed with matching delegates so unhooking really detaches
            // them.
            this.SubscriberPlanInboundDNISPage.InboundBreadCrumbButtonClick += new EventHandler<DigitPatternBreadCrumbButtonClickEventArgs>(subscriberPlanInboundDNISPage_InboundBreadCrumbButtonClick);

            base.hookEvents();
        }

        /// <summary>
        /// Unhooks this instance of the events of the <see cref="SubscriberPlanInboundDNISPage"/>
        /// </summary>
        protected override void unhookEvents()
        {
            this.SubscriberPlanInboundDNISPage.InboundBreadCrumbButtonClick -= new EventHandler<DigitPatternBreadCrumbButtonClickEventArgs>(subscriberPlanInboundDNISPage_InboundBreadCrumbButtonClick);

            base.unhookEvents();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberPlanInboundSplitLayoutPage));
            this.dnisCategoryPage = new YourSiteExplorer.Pages.DNISCategoryPage();
            this.SubscriberPlanInboundDNISPropertyPage = new YourSiteExplorer.Pages.PlanInboundDNISPropertyPage();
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
            this.splitContainer.Panel1.Controls.Add(this.dnisCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.SubscriberPlanInboundDNISPropertyPage);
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
            this.dnisCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.dnisCategoryPage.Name = "dnisCategoryPage";
            this.dnisCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dnisCategoryPage.StandardColumns")));
            this.dnisCategoryPage.SubscriberPlanID = new System.Guid("00000000-0000-0000-0000-000000000000");
            // 
            // SubscriberPlanInboundDNISPropertyPage
            // 
            resources.ApplyResources(this.SubscriberPlanInboundDNISPropertyPage, "SubscriberPlanInboundDNISPropertyPage");
            this.SubscriberPlanInboundDNISPropertyPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.SubscriberPlanInboundDNISPropertyPage.BackColor = System.Drawing.Color.White;
            this.SubscriberPlanInboundDNISPropertyPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SubscriberPlanInboundDNISPropertyPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.SubscriberPlanInboundDNISPropertyPage.GradientStartColor = System.Drawing.Color.White;
            this.SubscriberPlanInboundDNISPropertyPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.SubscriberPlanInboundDNISPropertyPage.Name = "SubscriberPlanInboundDNISPropertyPage";
            this.SubscriberPlanInboundDNISPropertyPage.PlanEntity = null;
            // 
            // SubscriberPlanInboundSplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "SubscriberPlanInboundSplitLayoutPage";
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
