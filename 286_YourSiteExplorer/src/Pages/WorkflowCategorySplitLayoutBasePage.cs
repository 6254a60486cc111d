using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// This class implements a standard 2 section split page delegate.
    /// Derive this class when you need a delegate for a toolstrip containing
    /// 2 sets of category buttons.
    /// </summary>
    public class WorkflowCategorySplitLayoutBasePage : DataSplitLayoutPageBase
    {
        #region Constructors
        public WorkflowCategorySplitLayoutBasePage()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Event Handlers
        private void WorkflowCategorySplitLayoutBasePage_ActiveSectionChanged(object sender, Guid e)
        {
            // Changing section clears the property page and the workflow manager so no stale
            // workflow remains shown.
            showBlankPropertyPage();
            App.WorkflowManager.Clear();
        }
        #endregion

        #region Protected Methods
        protected override void hookEvents()
        {
            base.hookEvents();

            // The handler is attached only when the category page is a workflow page.
            if (CategoryPage is WorkflowCategoryBasePage)
            {
                (CategoryPage as WorkflowCategoryBasePage).ActiveSectionChanged += new EventHandler<Guid>(WorkflowCategorySplitLayoutBasePage_ActiveSectionChanged);
            }

        }
        protected override void unhookEvents()
        {
            base.unhookEvents();

            // Removing with a new delegate works because delegate equality compares target and
            // method.
            if (CategoryPage is WorkflowCategoryBasePage)
            {
                (CategoryPage as WorkflowCategoryBasePage).ActiveSectionChanged -= new EventHandler<Guid>(WorkflowCategorySplitLayoutBasePage_ActiveSectionChanged);
            }
        }

        /// <summary>
        /// This method determines whether the property page should be displayed based
        /// on the layout.
        /// </summary>
        /// <param name="layout">Layout to use.</param>
        /// <returns>true if the property page is collapsed, otherwise false.</returns>
        /// <remarks>Derived classes will override this method for behavioral changes.</remarks>
        protected override bool PropertyPageCollapsed(YourSiteExplorer.ObjectModel.Types.DisplayLayout layout)
        {
            return false;
        }
        #endregion

        #region Public Properties
        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }
        #endregion

        protected override void processSelectedRecords(List<Object> selectedObjects)
        {
            bool isValidObjectToExportFromSelection = false;
            // A single selection that is already open in a data page is opened in a new window
            // instead. The list is then cleared, so the base gets an empty selection.
            if (selectedObjects.Count == 1)
            {
                //if the selected one is already opened, open it in another
                //tabpage instead of re-using the current one
                List<Tab> tabPages = App.Tabs.FindAllTabsContainingBusinessObjectContainer(App.BusinessObjectContainers.FindByID((selectedObjects[0] as jaltaRen.Configuration.BusinessObjects.IEntity).ID));
                foreach (var tab in tabPages)
                {
                    if (tab.Page is DataPageBase)
                    {
                        CategoryPage.OpenEntityInNewWindow();
                        selectedObjects.Clear();
                        break;
                    }
                }
                // Export stays enabled for a single selection even when the list was cleared
                // above.
                isValidObjectToExportFromSelection = true;
            }
            
            // Several selected records hide the property page instead of showing one record.
            if (selectedObjects.Count <= 1) base.processSelectedRecords(selectedObjects);
            else
            {
                if (m_propertyPage != null)
                {
                    m_propertyPage.Visible = false;
                }
            }

            // An empty selection, including one cleared above, notifies listeners that no call
            // flow is selected.
            if (selectedObjects.Count == 0)
            {
                App.NotifyCallflowSelectionChanged(this, new CallflowSelectionChangedEventArgs());
            }

            CategoryPage.GroupingFilteredList.EnableExportButton = isValidObjectToExportFromSelection;
        }

        public void CategoryChangeLoadout()
        {
            CategoryPage.ChangeLoadout();
        }
        public override void CategoryPage_OpeningEntityInNewWindow(object sender, OpeningEntityInNewWindowEventArgs e)
        {
            base.CategoryPage_OpeningEntityInNewWindow(sender, e);
        }

        /// <summary>
        /// Assumes the category page is a workflow page; any other page gives a null reference
        /// here.
        /// </summary>
        protected override void cleanupBeforeDispose()
        {
            (CategoryPage as WorkflowCategoryBasePage).CleanUpBeforeDispose();
            (CategoryPage as WorkflowCategoryBasePage).ActiveSectionChanged -= new EventHandler<Guid>(WorkflowCategorySplitLayoutBasePage_ActiveSectionChanged);
            base.cleanupBeforeDispose();
        }

        #region Disposal

        /// <summary>
        /// Releases the unmanaged resources used by the System.ComponentModel.Component and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Constructor and Initialization
        private IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
// EOF
