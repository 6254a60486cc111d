using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.CustomControls.Types;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Profile;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Prompt Category Page
    /// </summary>
    public class PromptCategoryPage : CategoryPageBase
    {
        /// <summary>
        /// Necessary designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="PromptCategoryPage"/> class.
        /// </summary>
        public PromptCategoryPage()
        {
            // Required for designer support.
            InitializeComponent();
        }

        /// <summary>
        /// Greys out and italicises rows for built-in (system) prompts so they read as read-only;
        /// every other row gets the normal control text colour.
        /// </summary>
        private static void CellStyleFormatter(object aSender, GridTableCellStyleInfoEventArgs aArgs)
        {
            // Non-record rows such as captions, group headers or summaries have no record, so they
            // are left with their default style.
            Record record = aArgs.TableCellIdentity.DisplayElement.GetRecord();

            if (record != null)
            {
                // The cast assumes every record in this grid wraps a Prompt; any other row type
                // would throw here.
                Prompt prompt = (Prompt)record.GetData();
                if (prompt != null && aArgs.Style != null)
                {
                    aArgs.Style.TextColor = (prompt.IsSystem) ? SystemColors.GrayText : System.Drawing.SystemColors.ControlText;
                    aArgs.Style.Font.Italic = prompt.IsSystem;
                }
            }
        }

        #region Classes - Overrides

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public override Guid ID
        {
            get { return App.PromptCategoryIdentifier; }
        }

        /// <summary>
        /// Hook Events
        /// </summary>
        protected override void hookEvents()
        {
            if (groupingFilteredList != null)
            {
                // The handler is static, so removing it with a new delegate in unhookEvents
                // matches this one and detaches it.
                groupingFilteredList.Grid.Table.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(CellStyleFormatter);
            }

            App.RemoteFileSyncUpdated += new EventHandler<FileSyncStatusEventArgs>(App_RemoteFileSyncUpdated);
            // Refreshed is subscribed here but never unsubscribed in unhookEvents, so a repeated
            // hook adds a further handler.
            this.Refreshed += new EventHandler(PromptCategoryPage_Refreshed);
            base.hookEvents();
        }

        /// <summary>
        /// Unhook Events
        /// </summary>
        protected override void unhookEvents()
        {
            if (groupingFilteredList != null)
            {
                groupingFilteredList.Grid.Table.QueryCellStyleInfo -= new GridTableCellStyleInfoEventHandler(CellStyleFormatter);
            }

            App.RemoteFileSyncUpdated -= new EventHandler<FileSyncStatusEventArgs>(App_RemoteFileSyncUpdated);
            base.unhookEvents();
        }

        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            //It's possible that the view has not been loaded, so ensure binding is suspended
            BindingSuspended = true;
            // A fresh collection is needed before the base load, which fills the grid from
            // m_collection.
            m_collection = new PromptCollection();
            base.LoadState();
        }

        /// <summary>
        /// Resets the state to blank.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // Replaced after the base reset so that no rows from the previous state are left in
            // m_collection.
            m_collection = new PromptCollection();
        }
        /// <summary>
        /// Requests the remote file sync status after the page is refreshed.
        /// </summary>
        private void PromptCategoryPage_Refreshed(object sender, EventArgs e)
        {
            // After each refresh the sync status is asked for again; the answer comes back through
            // App_RemoteFileSyncUpdated.
            App.FireRequestRemoteFileSyncStatus();
        }

        /// <summary>
        /// Calls After Delete Rows.
        /// </summary>
        protected override void OnAfterDeleteRows()
        {
            base.OnAfterDeleteRows();

            // Open callflow and subroutine editors may still reference the deleted prompts; each
            // clean one is reloaded here.
            foreach(var tab in App.Tabs)
            {
                WorkflowBasePage workflowPage = null;

                // Split-layout pages hold the workflow editor in PropertyPage; plain data pages
                // are the workflow page themselves.
                if (tab.Page is DataSplitLayoutPageBase &&
                    (tab.Page is CallflowCategorySplitLayoutPage ||
                    tab.Page is SubroutineCategorySplitLayoutPage))
                {
                    workflowPage = (tab.Page as DataSplitLayoutPageBase).PropertyPage as WorkflowBasePage;
                }
                else if (tab.Page is DataPageBase && (tab.Page as WorkflowBasePage) != null)
                    workflowPage = tab.Page as WorkflowBasePage;

                //need to refresh the workflowView, otherwise they may try to save new copies of Prompts which already existed.
                if (workflowPage != null && workflowPage.DataSource != null && !workflowPage.DataSource.IsDirty)
                {
                    // Editors with unsaved changes (IsDirty) are skipped so the user's edits are
                    // not thrown away.
                    tab.Page.Refresh();
                }
            }
        }

        /// <summary>
        /// Calls Before Delete
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="aArgs">EventArgs</param>
        protected override void OnBeforeDelete(object sender, BeforeDeleteEventArgs aArgs)
        {
            // Only applies when site-based security is on and the user is not an enterprise
            // administrator; enterprise admins may delete shared prompts.
            if (aArgs != null && aArgs.Entities != null && App.UsingSiteBasedSecurity() && !App.UserIsEnterpriseAdmin())
            {
                //Get the built-in prompts
                IEnumerable<string> builtInPromptsNames = aArgs.Entities.Where(entity => ((Prompt)entity).IsSharedBetweenSites()).Select(entity => entity.Name);

                // The query is lazy, so Any() and Aggregate each run the filter again. Aggregate
                // is only reached when at least one name exists, so it cannot throw on an empty
                // sequence.
                if (builtInPromptsNames.Any())
                {
                    // Names are joined into a list, e.g. "Welcome, Closed". Adding an error
                    // message here lets the base method stop the delete.
                    aArgs.ErrorMessages.Add(string.Format(YourSiteExplorer.Properties.Resources.CannotDeleteBuiltInPrompts, builtInPromptsNames.Aggregate((current, next) => current + ", " + next)));
                }
            }
            
            // Called last so the base class sees the error added above.
            base.OnBeforeDelete(sender, aArgs);
        }

        /// <summary>
        /// Displays the columns required for the WorkflowSplitLayout
        /// </summary>
        /// <param name="displayLayout">Display Layout</param>
        public override void DisplayColumns(DisplayLayout displayLayout)
        {
            base.DisplayColumns(displayLayout);
        }

        /// <summary>
        /// Initialise the Grid
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // The columns are built once only; a page that has already loaded, or a grid that is
            // already bound, keeps its existing layout.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            groupingFilteredList.Grid.BeginUpdate();

            try
            {
                LoadColumns();

                groupingFilteredList.ShowCheckBoxesForEachRecord = false;
                groupingFilteredList.ShowGroupByToolBar = false;
                groupingFilteredList.ShowSearchToolBar = true;

                groupingFilteredList.ShowPlayButton = true;

                groupingFilteredList.Grid.TableDescriptor.Name = YourSiteExplorer.Properties.Resources.Prompt;
            }
            finally
            {
                // Called in finally so the grid is never left in update mode if column loading
                // throws.
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Overridden to load the unique columns.
        /// </summary>
        protected override void LoadColumns()
        {
            // These results are not used here; base.LoadColumns does the actual column setup.
            CategoryView categoryView = App.Options.GetCategoryView(ID);
            PageView pageView = App.Options.GetPageView(categoryView);
            base.LoadColumns();
        }

        /// <summary>
        /// This method is called in response to AddNew, so that a new entity in a new state can be added to the grid.
        /// </summary>
        /// <param name="pos">Position in the Grid to Insert new Entity</param>
        protected override void AddRowToGrid(int pos)
        {
            // The Prompt is added to the data source before the base inserts the grid row for it.
            DataSourceContainer.DataSource.Add(Prompt.New());
            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// Apps the remote file sync updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FileSyncStatusEventArgs"/> instance containing the event data.</param>
        private void App_RemoteFileSyncUpdated(object sender, FileSyncStatusEventArgs e)
        {
            // Cached prompt-member lookups are dropped so that the next paint reads fresh sync
            // state.
            LookupManagerEx.Clear<PromptMemberCollection>();
            UpdateFileSyncRow();
        }

        /// <summary>
        /// Updates the file sync row.
        /// </summary>
        private void UpdateFileSyncRow()
        {
            // Invalidating repaints the grid, which queries the cell styles again.
            groupingFilteredList.Grid.TableControl.Invalidate();
        }

        /// <summary>
        /// Custom handling of each cell style
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        protected override void Table_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            HandleTableQueryCellStyleInfo(e);
        }

        /// <summary>
        /// Copy-Paste the prompt with new name
        /// </summary>
        public void CopyPastePrompt()
        {
            // Needs at least one selected record; with no selection, indexing [0] throws.
            SelectedRecord item = groupingFilteredList.Grid.Table.SelectedRecords[0];
            int pos = item.GetSourcePosition();
            IEntity originalEntity = item.Record.GetData() as IEntity;
            // The original is marked clean and old after the copy, so that only the copy counts as
            // a new, unsaved entity.
            IEntity copiedEntity = originalEntity.Copy();

            (originalEntity as jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt).MarkClean();
            (originalEntity as jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt).MarkOld();

            // Case-insensitive prefix match on the copied name; a new name is only generated when
            // at least one prompt matches.
            IEnumerable<IEntity> searchPrompts = m_collection.AsEnumerable().Where((ms) => ms.Name.ToLower().StartsWith(copiedEntity.Name.ToLower()));

            int promptNumber = 0;
            if (searchPrompts.Count() > 0)
            {
                // The trailing digits are removed from the name and the lowest number not already
                // used by another prompt is appended. For example, "Hold" or "Hold2" becomes
                // "Hold1" when no prompt has that name yet.
                string baseName = copiedEntity.Name.TrimEnd("0123456789".ToCharArray());
                if (baseName.Length == 0)
                {
                    baseName = copiedEntity.Name;
                }

                string newName;
                do
                {
                    promptNumber++;
                    newName = baseName + promptNumber.ToString();
                }
                while (m_collection.AsEnumerable().Any((ms) => string.Equals(ms.Name, newName, StringComparison.OrdinalIgnoreCase)));

                copiedEntity.Name = newName;
            }            

            DataSourceContainer.DataSource.Add(copiedEntity);

            groupingFilteredList.ClearAllSelectedAndCheckedRecords();
            // The new copy is picked out by name, so it relies on the name chosen above.
            groupingFilteredList.SetActiveRecord(copiedEntity.Name);
        }

        /// <summary>
        /// Method to Handle the Save
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Save Event Arguments</param>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);

            // The prompt property page is reset only after a successful save.
            if (!(e.SaveResponse.HasErrors))
            {
                Tab tab = App.Tabs.FindTabForPage(this);
                DataSplitLayoutPageBase page = tab.Page as DataSplitLayoutPageBase;

                // This only runs when the page is hosted in a split layout; the cast to PromptPage
                // assumes that kind of property page.
                if (page != null)
                {

                    if (page.CategoryPage != null && page.PropertyPage != null)
                    {
                        (page.PropertyPage as PromptPage).ResetRequestChange();
                    }
                }
            }
        }

        #endregion
       
        #region .NET generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null) )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.ShowPlayButton = true;
            this.groupingFilteredList.ShowQuickSetup = true;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "PromptCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
