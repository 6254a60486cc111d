/*
 * Provides a grid page that lists the callflows or subroutines of the active section and lets
 * users add, open, copy, paste, import and export workflows. SetMembersBySection reads the active
 * section and sets two things: the IVR flag and the section where clause. LoadState then uses
 * them, through HideWorkflowTypesBasedOnSectionAndLicensing and the licence checks, to show or
 * remove add-menu items and filter options. PopulateGrid combines the search filter with the
 * section clause to load one page of workflows. A separate unbound column shows remote IVR
 * synchronisation progress, recomputed per cell whenever a sync update invalidates the grid.
 * Add-menu clicks set WorkflowType before AddRowToGrid runs, and derived pages supply XAML import
 * through ImportAddRowToGrid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Properties;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Shared;
using YourSiteExplorer.Workflow.Definitions;
using Syncfusion.Windows.Forms.Grid.Grouping;
using ComponentFactory.Krypton.Toolkit;
using Csla.Core;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Collections;
using Syncfusion.Linq;
using System.Xml;
using static jaltaRen.Configuration.BusinessObjects.LookUpManager;
using jaltaRen.Framework.Common.Collections;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = jaltaRen.Framework.ContactCenterManagement.Properties.Resources;
   public class WorkflowCategoryBasePage : CategoryPageBase
   {
       #region Fields

       /// <summary>
       /// Where clause that PopulateGrid applies after the search filter. It starts as the IVR
       /// section clause and is replaced by SetMembersBySection when the active section becomes the
       /// IVR or multimedia section.
       /// </summary>
       private List<WhereInfo> mFilterBySection = CallflowCollection.WhereClauseByIvrSection(App.LicenseInfo);
       /// <summary>
       /// True for the IVR section and false for the multimedia section. It drives which add-menu
       /// items and filter options HideWorkflowTypesBasedOnSectionAndLicensing shows.
       /// </summary>
       private bool mIsIvr = true;
       /// <summary>
       /// Last section ID this page adapted to. Starting at Guid.Empty lets the constructor's
       /// SetMembersBySection call detect the active section as a change and raise
       /// ActiveSectionChanged.
       /// </summary>
       private Guid mCurrentSectionId = Guid.Empty;

       #endregion

       #region Constructor
       public WorkflowCategoryBasePage()
       {
           InitializeComponent();
           // Allows only one selected row at a time.
           groupingFilteredList.Grid.TableOptions.ListBoxSelectionMode = SelectionMode.One;
           // Finds the base grid's Copy item by its display text. SingleOrDefault throws if two
           // items share that text.
           ToolStripMenuItem copy = GroupingFilteredList.Grid.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().DefaultIfEmpty(null).SingleOrDefault(ts => ts.Text == Properties.Resources.Copy);
           ToolStripMenuItem paste = GroupingFilteredList.Grid.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().DefaultIfEmpty(null).SingleOrDefault(ts => ts.Text == Properties.Resources.Paste);
           // The base Copy and Paste items are removed and replaced below by items wired to
           // OnCopyClick and OnPasteClick.
           GroupingFilteredList.Grid.ContextMenuStrip.Items.Remove(copy);
           GroupingFilteredList.Grid.ContextMenuStrip.Items.Remove(paste);
           // Name is set to the resource text because GridContextMenuStripOpening looks the Paste
           // item up by that name through the Items string indexer.
           var copyMenuItem = new ToolStripMenuItem(Properties.Resources.Copy, null, OnCopyClick) { Name = Properties.Resources.Copy };
           GroupingFilteredList.Grid.ContextMenuStrip.Items.Add(copyMenuItem);
           var pasteMenuItem = new ToolStripMenuItem(Properties.Resources.Paste, null, OnPasteClick) { Name = Properties.Resources.Paste };
           GroupingFilteredList.Grid.ContextMenuStrip.Items.Add(pasteMenuItem);
           // Brings the IVR flag and section filter in line with the section that is active when
           // the page is built.
           SetMembersBySection();
       }

       #endregion

       #region Events

       /// <summary>
       /// Raised when the section type changes
       /// </summary>
       public event EventHandler<Guid> ActiveSectionChanged;

       #endregion

       #region Properties

       /// <summary>
       /// In response to the user clicking one of the commands on the 'Add' button menu, we will set the WorkflowType
       /// property which will indicate which type of workflow to add to the workflow grid.
       /// </summary>
       public WorkflowType WorkflowType { get; private set; }

       #endregion

       #region Public methods
       /// <summary>
       /// This method is called before loading the page
       /// </summary>
       public override void LoadState()
       {
           // Binding is suspended before the base load runs. ResetState sets the same flag after
           // its base call.
           BindingSuspended = true;

           // call the base method
           base.LoadState();

           // check whether we are licensed for premium ivr
           if (!App.HasPremiumIvrLicense)
           {
               // Without the premium IVR licence, the outbound and callback inbound add items are
               // hidden but stay in the drop-down.
               tsVoiceElderixOutbound.Visible = false;
               tsVoiceElderixCallbackInbound.Visible = false;
           }

           // Removing the RAD item here and again in HideWorkflowTypes is harmless, because each
           // only removes what is still present.
           if (!App.LicenseInfo.IsLicensedForElderixCC)
           {
               // Without a licence for ElderixCC, the RAD add option and its filter are removed
               // entirely rather than hidden.
               tsVoiceElderix.DropDownItems.Remove(tsVoiceElderixRAD);
               // Removes the RAD filter option so RAD workflows cannot be chosen as a filter.
               groupingFilteredList.RemoveFilterByOption(Properties.Resources.FilterByRad);
           }

           // hide the workflow types if required
           HideWorkflowTypesBasedOnSectionAndLicensing();
       }

       /// <summary>
       /// Update the column heading names according to the associated language type
       /// </summary>
       public override void ChangeLoadout()
       {
           // Refreshes only when the active section actually switched to the IVR or multimedia
           // section. Any other section, or no change, leaves the grid as it is.
           if (SetMembersBySection())
           {
               Refresh();
           }
       }

       /// <summary>
       /// Initialization before page load
       /// </summary>
       public override void ResetState()
       {
           base.ResetState();
           // Suspends binding after the base reset, so the next LoadState starts with binding
           // suspended.
           BindingSuspended = true;
       }

       /// <summary>
       /// Update the default columns to be displayed
       /// </summary>
       public override void DisplayColumns(ObjectModel.Types.DisplayLayout displayLayout)
       {
           // The base sets the normal columns first. The sync column is then added on top so it
           // appears whatever the layout holds.
           base.DisplayColumns(displayLayout);

           //Added a separate column for display the refresh site syncrosation status
           //in that case, needed to refresh single column only
           this.groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Add(cFileSyncColumn);
           // The sync column is made writable so its text can be set per cell in
           // Table_QueryCellStyleInfo.
           this.groupingFilteredList.Grid.TableDescriptor.Columns[cFileSyncColumn].ReadOnly = false;
           // Taking the sync column out of sorting pairs with SortedColumns_Changed, which ignores
           // sort changes on that column.
           this.groupingFilteredList.Grid.TableDescriptor.SortedColumns.Remove(cFileSyncColumn);
       }

       /// <summary>
       /// This function will take care of opening callflows and subroutines in a new windows
       /// </summary>
       public override void OpenEntityInNewWindow()
       {
           // the callflow or subroutine containers need to be opened in a new window
           base.OpenEntityInNewWindow();

           // Events are disabled while the selection is cleared so no per-record selection events
           // fire. The finally block turns them back on even if Clear throws.
           try
           {
               // Ensure no items are selected on the MASTER page
               groupingFilteredList.Grid.Table.SelectedRecords.DisableEvents();
               groupingFilteredList.Grid.Table.SelectedRecords.Clear();
           }
           finally
           {
               // Events must be restored here, or the grid would stop reporting later selection
               // changes.
               groupingFilteredList.Grid.Table.SelectedRecords.EnableEvents();
           }

           // also, set the actively selected item to null
           OnForceSelectedRecordsChanged(this, new EventArgs());

           // need to re-initialize the grid to set it to read only if needed
           groupingFilteredList.Grid.Reinitialize();
       }

       /// <summary>
       /// Collects the IDs of the open workflow tabs before the page is disposed
       /// </summary>
       public void CleanUpBeforeDispose()
       {
           // Gathers the IDs of open tabs whose container data source derives from
           // IWorkflowEntity.
           List<Guid> exclusionList = new List<Guid>();

           if (App.Tabs.Count > 0)
           {
               App.Tabs.Where(aTab => aTab.BusinessObjectContainer != null && aTab.BusinessObjectContainer.GetDataSourceType().IsSubclassOf(typeof(IWorkflowEntity))).ToList().ForEach(c => exclusionList.Add(c.ID));
           }
       }
       #endregion

       #region Protected methods

       /// <summary>
       /// This method will take a list of workflow types and hide the workflow type options in the 
       /// menu strip, as well as the filters in the filterby drop down menu.
       /// </summary>
       /// <param name="types">A list of WorkflowTypes whose options should be hidden</param>
       protected virtual void HideWorkflowTypes(List<WorkflowType> types)
       {
           // Each listed type removes both its add-menu item and its filter option. All the items
           // live in the tsVoiceElderix drop-down, including tsVoiceAgent and tsVoiceMedia.
           // Removal rather than hiding means the item stays gone for the life of the page. A type
           // that is not listed, or already removed, leaves the menu unchanged.
           if (types.Contains(WorkflowType.ElderixCallbackInbound))
           {
               tsVoiceElderix.DropDownItems.Remove(tsVoiceElderixCallbackInbound);
               groupingFilteredList.RemoveFilterByOption(Properties.Resources.FilterByCallbackInbound);
           }

           if (types.Contains(WorkflowType.ElderixUPiQ))
           {
               tsVoiceElderix.DropDownItems.Remove(tsVoiceElderixUpiq);
               groupingFilteredList.RemoveFilterByOption(Properties.Resources.FilterByUPiQ);
           }

           if (types.Contains(WorkflowType.ElderixInqueue))
           {
               tsVoiceElderix.DropDownItems.Remove(tsVoiceElderixInqueue);
               groupingFilteredList.RemoveFilterByOption(Properties.Resources.FilterByInqueue);
           }

           if (types.Contains(WorkflowType.ElderixManagement))
           {
               tsVoiceElderix.DropDownItems.Remove(tsVoiceElderixManagement);
               groupingFilteredList.RemoveFilterByOption(Properties.Resources.FilterByManagement);
           }

           if (types.Contains(WorkflowType.ElderixRAD))
           {
               tsVoiceElderix.DropDownItems.Remove(tsVoiceElderixRAD);
               groupingFilteredList.RemoveFilterByOption(Properties.Resources.FilterByRad);
           }

           if (types.Contains(WorkflowType.VoiceAgent))
           {
               tsVoiceElderix.DropDownItems.Remove(tsVoiceAgent);
               groupingFilteredList.RemoveFilterByOption(Properties.Resources.FilterByAgent);
           }

           if (types.Contains(WorkflowType.VoiceMedia))
           {
               tsVoiceElderix.DropDownItems.Remove(tsVoiceMedia);
               groupingFilteredList.RemoveFilterByOption(Properties.Resources.FilterByMedia);
           }

           if (types.Contains(WorkflowType.ElderixHPiQ))
           {
               tsVoiceElderix.DropDownItems.Remove(tsVoiceElderixHPiQ);
               groupingFilteredList.RemoveFilterByOption(Properties.Resources.FilterByHPiQ);
           }
       }

       /// <summary>
       /// Sets visibility of add-menu items and filter options from the IVR flag and the licence.
       /// It is called from LoadState after the licence-based removals. Items already removed from
       /// their menu are not affected by the Visible changes here.
       /// </summary>
       protected virtual void HideWorkflowTypesBasedOnSectionAndLicensing()
       {
           // Voice workflows are offered with a ElderixCC or SIPCC licence, or when the install is
           // IVR-only.
           var mLicensedForVoice = App.LicenseInfo.IsLicensedForElderixCC || App.LicenseInfo.IsLicensedForSIPCC || App.LicenseInfo.IsIvrOnly;
           // Licence flags used below to decide whether agent workflows are offered.
           var mLicenseType = ActivityDefinitionHelper.GetLicenseType(App.LicenseInfo);

           // Example: in the IVR section with only a SIPCC licence, the voice menu shows, and
           // tsVoiceMedia is also visible because SIPCC is licensed. In the multimedia section the
           // voice menu is hidden whatever the licence.
           tsVoiceElderix.Visible = (mIsIvr && mLicensedForVoice);
           tsVoiceMedia.Visible = (!mIsIvr || App.LicenseInfo.IsLicensedForSIPCC);
           // The RAD filter follows only the ElderixCC licence, not the section.
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByRad,                  App.LicenseInfo.IsLicensedForElderixCC);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByVoice,                mIsIvr && mLicensedForVoice);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByManagement,           mIsIvr && mLicensedForVoice);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByOutbound,             mIsIvr && mLicensedForVoice);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByUPiQ,                 mIsIvr && mLicensedForVoice);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByInqueue,              mIsIvr && mLicensedForVoice);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByCallbackInbound,      mIsIvr && mLicensedForVoice);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByMedia,                mIsIvr && mLicensedForVoice);
           // HPiQ follows only the ElderixCC licence, for both its menu item and its filter.
           tsVoiceElderixHPiQ.Visible = App.LicenseInfo.IsLicensedForElderixCC;
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByHPiQ,                 App.LicenseInfo.IsLicensedForElderixCC);

           // The email, chat, fax and SMS menus are shown only outside the IVR section.
           tsOpenMedia.Visible = tsSMS.Visible = tsEmail.Visible = tsChat.Visible = !mIsIvr;
           // The email and chat agent add items are always hidden, but their click handlers stay
           // wired.
           tsEmailAgent.Visible = false;
           tsChatAgent.Visible = false;

           // Every email, chat, fax and SMS filter follows the same rule as their menus: visible
           // only when not in the IVR section.
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByEmailAgent,            !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByEmailInbound,          !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByEmailOutbound,         !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByEmailInqueue,          !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByEmailResponse,         !mIsIvr);              

           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByChatAgent,             !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByChatInbound,           !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByChatOutbound,          !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByChatInqueue,           !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByChatResponse,          !mIsIvr);

           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByFaxInbound,            !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByFaxOutbound,           !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByFaxInqueue,            !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByFaxResponse,           !mIsIvr);

           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterBySMSInbound,             !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterBySMSOutbound,            !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterBySMSInqueue,             !mIsIvr);
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterBySMSResponse,            !mIsIvr);

           // Agent workflows need the IVR section, an Ivr or MessagingAndRouting licence flag, and
           // no Standalone flag. Example: flags Ivr together with Standalone give false, so the
           // voice agent item and its filter are hidden.
           var mEnableAgents = mIsIvr && (mLicenseType.HasFlag(IvrLicenseType.Ivr) || mLicenseType.HasFlag(IvrLicenseType.MessagingAndRouting)) && !mLicenseType.HasFlag(IvrLicenseType.Standalone);

           tsVoiceAgent.Visible = mEnableAgents;
           groupingFilteredList.SetFilterVisibilityByOption(Properties.Resources.FilterByAgent, mEnableAgents);
              
           // outbound workflows for email, chat, fax and SMS are not offered, so hide the outbound related UI elements
           tsChatOutbound.Visible = false;
           // Response items are forced visible alongside each hidden outbound item.
           tsChatResponse.Visible = true;

           tsSMSOutbound.Visible = false;
           tsSMSResponse.Visible = true;

           tsEmailOutbound.Visible = false;
           tsEmailResponse.Visible = true;

           tsFaxOutbound.Visible = false;
           tsFaxResponse.Visible = true;
       }
       #endregion

       #region Private methods

       /// <summary>
       /// Loads the current page of callflows or subroutines that belong to the active section
       /// </summary>
       protected override void PopulateGrid()
       {
           // The kind of collection already bound decides whether callflows or subroutines are
           // reloaded.
           if (m_collection is CallflowCollection)
           {
               // Search filter, visible-workflow restriction and section clause are combined
               // before sorting. Load then fetches only page m_currentPage, with
               // App.Options.PageSize rows.
               var list = new CallflowCollection()
                          .Where(SearchAndFilterWhereClause)
                          .GetAllVisibleWorkflows()
                          .Where(mFilterBySection)
                          .OrderBy(ColumnSortOrderByColumns)
                          .Load(m_currentPage, App.Options.PageSize);

               // The loaded page is sorted again by the same columns and wrapped by
               // GetSynchronizedCollection. The result replaces m_collection, so the next call
               // takes the same branch.
               m_collection = GetSynchronizedCollection(list.OrderBy(ColumnSortOrderByColumns), true);
           }
           else
           {
               // Same pipeline as the callflow branch, run against subroutines.
               var mList = new SubroutineCollection()
                           .Where(SearchAndFilterWhereClause)
                           .GetAllVisibleWorkflows()
                           .Where(mFilterBySection)
                           .OrderBy(ColumnSortOrderByColumns)
                           .Load(m_currentPage, App.Options.PageSize);

               m_collection = GetSynchronizedCollection(mList.OrderBy(ColumnSortOrderByColumns), true);
           }
       }

       /// <summary>
       /// Handle double click events on a grid row
       /// </summary>
       /// <param name="sender">sender object</param>
       /// <param name="e">event arguments</param>
       protected override void OnRecordDoubleClicked(object sender, EventArgs e)
       {
           // Double-clicking a row brings its already open editor window to the front.
           OpenWorkflowInNewWindow();
       }

       /// <summary>
       /// Method called when a row is to be edited (either a new one or an existing one)
       /// </summary>
       /// <param name="sender">Object that calls this method</param>
       /// <param name="e">Event arguments</param>
       protected override void groupingFilteredList_EditRow(object sender, EditRowEventArgs e)
       {
           // Editing a row does the same as a double click. Nothing new is opened here.
           OpenWorkflowInNewWindow();
       }

       /// <summary>
       /// Catch sort events
       /// </summary>
       protected override void SortedColumns_Changed(object aSender, ListPropertyChangedEventArgs aArgs)
       {
           // Sort changes on the sync status column are dropped. Other sort changes, and changes
           // whose item is not a SortColumnDescriptor, are dropped too.
           if (((aArgs.Item is SortColumnDescriptor)) && ((aArgs.Item as SortColumnDescriptor).Name != cFileSyncColumn))
           {
               base.SortedColumns_Changed(aSender, aArgs);
           }
       }

       protected override void Table_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
       {
           // The base styling and the red/transparent file-presence colour are applied first. The
           // sync text below is added only for the sync column.
           HandleTableQueryCellStyleInfo(e);
           // Only cells of the sync column in rows with index above 1 get sync text.
           if ((e.TableCellIdentity.RowIndex > 1) && (e.TableCellIdentity.Column != null && e.TableCellIdentity.Column.Name == cFileSyncColumn))
           {
               GridTableCellStyleInfo info = e.Style;
               Element repTVInfo = e.TableCellIdentity.DisplayElement;
               Record rec = repTVInfo.GetRecord();
               Guid lEntityID = Guid.Empty;
               // Rows without a record, or records without data, keep their default text.
               if (rec == null)
               {
                   return;
               }
               //get the id of the current record
               object obj = rec.GetData();
               if (obj == null)
               {
                   return;
               }
               // The record's entity ID is compared against each sync status entry below.
               lEntityID = (obj as IEntity).ID;

               // Count of completed sync entries that apply to this row, summed over all remote
               // servers.
               int lServerSyncCount = 0;
               bool lEntityFound = false;
               // Each key of App.RemoteFileSynStatus names a remote server, and its value is that
               // server's list of status entries.
               foreach (string remoteServer in App.RemoteFileSynStatus.Keys)
               {
                   Logger.Log(this, Level.Debug, "WorkflowCategoryBasePage->Table_QueryCallStyleInfo - RecordID[{0}] RemoteServerName[{1}]", lEntityID, remoteServer);

                   // A copy made with ToList is iterated, so the loop does not run over the live
                   // list itself.
                   foreach (FileSyncStatusEventArgs AStatusItem in App.RemoteFileSynStatus[remoteServer].ToList())
                   {
                       // The status ID is looked up in both the callflow and the subroutine sets.
                       // Either lookup may give null, and both are checked before use.
                       Callflow mCallflow = CallFlowAll[AStatusItem.ID];
                       Subroutine mSubroutine = SubroutineAll[AStatusItem.ID];

                       // An entry matching this row marks the entity as found, and counts only
                       // when it is Completed.
                       if ((mSubroutine != null && mSubroutine.ID == lEntityID) || (mCallflow != null && mCallflow.ID == lEntityID))
                       {
                           lEntityFound = true;
                           if (AStatusItem.State == ProgressState.Completed)
                           {
                               lServerSyncCount++;
                               Logger.Log(Level.Debug, "WorkflowCategoryBasePage->Table_QueryCallStyleInfo - Completed Workflow/Subroutine - Record[{0}] serverSyncCount[{1}]", lEntityID, lServerSyncCount);
                           }
                       }
                       else if (AStatusItem.DownloadContentType == DownloadContentType.MasterIvrWorkflowFolder && AStatusItem.State == ProgressState.Completed)
                       {
                           lServerSyncCount++;
                           Logger.Log(Level.Debug, "WorkflowCategoryBasePage->Table_QueryCallStyleInfo - Completed Workflow Folder - Record[{0}] serverSyncCount[{1}]", lEntityID, lServerSyncCount);
                       }
                   }
                   // lEntityFound is not reset between servers. Once it is set, any server checked
                   // from then on that has an Offline entry makes the cell read SyncIncomplete and
                   // stops.
                   if (lEntityFound)
                   {
                       if (App.RemoteFileSynStatus[remoteServer].FindAll(a => a.State == ProgressState.Offline).ToList().Any())
                       {
                           Logger.Log(Level.Debug, "WorkflowCategoryBasePage->Table_QueryCallStyleInfo - Remote IVR Offline - Record[{0}] serverSyncCount[{1}]", lEntityID, lServerSyncCount);
                           info.Text = Properties.Resources.SyncIncomplete;
                           return;
                       }
                   }
               }
               // Completed entries are compared with the number of known remote IVR servers.
               int lIvrServerCount = App.RemoteIvrServers.Count();
               // Example: 3 remote servers, with this workflow completed on 2, gives the
               // SyncIvrProgress text formatted with 2 and 3. If the workflow appears in no status
               // list, lEntityFound stays false and the cell reads SyncCompleted.
               if ((lServerSyncCount < lIvrServerCount) && (lEntityFound == true))
               {
                   Logger.Log(Level.Debug, "WorkflowCategoryBasePage->Table_QueryCallStyleInfo - SyncInProcess - Record[{0}] serverSyncCount[{1}] RemoteIVRCount[{2}]", lEntityID, lServerSyncCount, lIvrServerCount);
                   info.Text = string.Format(Properties.Resources.SyncIvrProgress, lServerSyncCount, lIvrServerCount);
               }
               else
               {
                   Logger.Log(Level.Debug, "WorkflowCategoryBasePage->Table_QueryCallStyleInfo - SyncCompleted - Record[{0}] serverSyncCount[{1}] RemoteIVRCount[{2}]", lEntityID, lServerSyncCount, lIvrServerCount);
                   info.Text = Properties.Resources.SyncCompleted;
               }
           }
       }

       protected override void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs aArgs)
       {
           // The base style is applied first, and the background colour below then overrides it
           // for workflow rows.
           base.HandleTableQueryCellStyleInfo(aArgs);

           var rec = aArgs.TableCellIdentity.DisplayElement.GetRecord();
           if (rec != null)
           {
               var workflow = rec.GetData() as IEditableBusinessObject;
               if (workflow is IWorkflowEntity)
               {
                   // Rows whose workflow file is not on the local hard drive are painted red. All
                   // other workflow rows get a transparent background.
                   aArgs.Style.BackColor = (workflow as IWorkflowEntity).IsFileOnHardDrive ? Color.Transparent : Color.Red;
               }
           }
       }

       /// <summary>
       /// Register for events
       /// </summary>
       protected override void hookEvents()
       {
           // Hiding the add panel on LostFocus and Leave closes the panel once the user clicks
           // elsewhere.
           pnlAddOptions.LostFocus += PnlAddOptionsLostFocus;
           pnlAddOptions.Leave += PnlAddOptionsLeave;
           // A remote sync update invalidates the grid so the sync column is redrawn. After a page
           // refresh, a new sync status request is sent.
           App.RemoteFileSyncUpdated += AppRemoteFileSyncUpdated;
           Refreshed += WorkflowCategoryPageRefreshed;
           base.hookEvents();
       }

       /// <summary>
       /// Un-register for events
       /// </summary>
       protected override void unhookEvents()
       {
           // Unhooks exactly the handlers added in hookEvents, before the base unhooks its own.
           pnlAddOptions.LostFocus -= PnlAddOptionsLostFocus;
           pnlAddOptions.Leave -= PnlAddOptionsLeave;
           App.RemoteFileSyncUpdated -= AppRemoteFileSyncUpdated;
           Refreshed -= WorkflowCategoryPageRefreshed;
           base.unhookEvents();
       }

       /// <summary>
       /// Event trigerred when the Add button is pressed. Displays the options available in 
       /// the Workflow editing screen
       /// </summary>
       protected override void OnAddRow(object sender, AddRowEventArgs e)
       {
           // The add panel is placed at the Add button, shown, and focused. Focus matters because
           // losing it is what hides the panel again.
           pnlAddOptions.Location = groupingFilteredList.AddButtonLocation;
           pnlAddOptions.Visible = true;
           pnlAddOptions.Focus();
       }

       /// <summary>
       /// Initializes the grid columns, rows, options, filter dropdown etc.
       /// </summary>
       protected override void InitializeGrid()
       {
           base.InitializeGrid();

           // Columns and filters are added only once. A page that is already loaded, or a grid
           // already bound, returns here so nothing is duplicated.
           if (IsLoaded == true || groupingFilteredList.Grid.DataSource != null)
           {
               return;
           }
           // Grid updates are batched. EndUpdate in finally ends the batch even if adding a column
           // or filter throws.
           groupingFilteredList.Grid.BeginUpdate();
           try
           {
               //init Columns
               LoadColumns();
               // Adds the unbound IVR sync status column, which is filled in
               // Table_QueryCellStyleInfo.
               addUnboundColumn(Properties.Resources.IvrSyncStatusColumnName);

               // Each filter option pairs a resource label with a where clause for one workflow
               // type. The label text is also the key that SetFilterVisibilityByOption and
               // RemoveFilterByOption use later.
               AddFilterBy(Properties.Resources.FilterByAgent, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.VoiceAgent));
               AddFilterBy(Properties.Resources.FilterByRad, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ElderixRAD));
               AddFilterBy(Properties.Resources.FilterByVoice, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ElderixIvr));
               AddFilterBy(Properties.Resources.FilterByManagement, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ElderixManagement));
               AddFilterBy(Properties.Resources.FilterByOutbound, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ElderixOutbound));
               AddFilterBy(Properties.Resources.FilterByUPiQ, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ElderixUPiQ));
               AddFilterBy(Properties.Resources.FilterByInqueue, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ElderixInqueue));
               AddFilterBy(Properties.Resources.FilterByCallbackInbound, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ElderixCallbackInbound));
               AddFilterBy(Properties.Resources.FilterByMedia, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.VoiceMedia));
               AddFilterBy(Properties.Resources.FilterByHPiQ, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ElderixHPiQ));
               AddFilterBy(Properties.Resources.FilterByEmailInbound, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.EmailInbound));
               AddFilterBy(Properties.Resources.FilterByEmailInqueue, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.EmailInqueue));
               AddFilterBy(Properties.Resources.FilterByChatInbound, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ChatInbound));
               AddFilterBy(Properties.Resources.FilterByChatInqueue, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.ChatInqueue));
               AddFilterBy(Properties.Resources.FilterByFaxInbound, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.FaxInbound));
               AddFilterBy(Properties.Resources.FilterByFaxInqueue, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.FaxInqueue));
               AddFilterBy(Properties.Resources.FilterBySMSInbound, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.SMSInbound));
               AddFilterBy(Properties.Resources.FilterBySMSInqueue, CallflowCollection.WhereClauseByWorkflowType(WorkflowType.SMSInqueue));
           }
           finally
           {
               groupingFilteredList.Grid.EndUpdate(true);
           }
       }

       /// <summary>
       /// Initializes custom cell models used for rendering permission, document, log types etc.
       /// </summary>
       protected override void InitializeCustomCellModels()
       {
           // Registers a cell model under "WorkflowTypeLookup" that shows WorkflowType values as
           // localized text from the resource manager. This runs before the base registers its own
           // models.
           Utils.GridHelper.InitializeCellModel(groupingFilteredList.Grid, "WorkflowTypeLookup", new LocalizedEnumCellModel<WorkflowType>(GroupingFilteredList.Grid.TableModel, Resources.ResourceManager));
           base.InitializeCustomCellModels();
       }

       /// <summary>
       /// Gets called when the context menu strip is opening
       /// </summary>
       protected override void GridContextMenuStripOpening(object sender, CancelEventArgs e)
       {
           base.GridContextMenuStripOpening(sender, e);

           IDataObject aClipBoardData = Clipboard.GetDataObject(); //get clip board data
           // Paste starts disabled and is enabled only if the clipboard holds a non-empty list of
           // workflow entities.
           GroupingFilteredList.Grid.ContextMenuStrip.Items[Properties.Resources.Paste].Enabled = false;

           if (aClipBoardData != null)
           {
               // The clipboard must hold a List of IEntity under the "copyItems" format. Any other
               // data gives null and leaves Paste disabled.
               List<IEntity> lCopyItems = aClipBoardData.GetData("copyItems") as List<IEntity>;
               if (lCopyItems != null && lCopyItems.Count > 0)
               {
                   GroupingFilteredList.Grid.ContextMenuStrip.Items[Properties.Resources.Paste].Enabled = true;
               }
               else
               {
                   return;
               }
               // check whether the data stored in the clipboard is an ivr collection; if not we are not going to
               // enable the paste option
               foreach (IEntity entity in lCopyItems)
               {
                   // A single non-workflow entity disables Paste for the whole list. Example: one
                   // callflow plus one non-workflow entity leaves Paste disabled.
                   if (!(entity is IWorkflowEntity))
                   {
                       GroupingFilteredList.Grid.ContextMenuStrip.Items[Properties.Resources.Paste].Enabled = false;
                       return;
                   }
               }
               GroupingFilteredList.Grid.ContextMenuStrip.Items[Properties.Resources.Paste].Enabled = true;
           }
       }
       #endregion

       #region Callback methods for event handling
       /// <summary>
       /// Method called when the "Import" button on the grouping filtered list is clicked; this imports the workflow from the selected file
       /// </summary>
       /// <param name="sender">Import button</param>
       /// <param name="e">Event argument</param>
       protected override void groupingFilteredList_ImportClicked(object sender, EventArgs e)
       {
           // create an open file dialog
           OpenFileDialog fileDialog = new OpenFileDialog()
           {
               Filter = "xaml files (*.xaml)|*.xaml|xoml files (*.xoml)|*.xoml",
               Multiselect = false,
               Title = Properties.Resources.SelectCallflowFileName
           };


           // Only xaml or xoml files can be chosen, and only one at a time.
           if (fileDialog.ShowDialog(App.ApplicationContext.MainForm) == DialogResult.OK)
           {
               try
               {
                   // The opened stream is handed to ImportAddRowToGrid and is not closed in this
                   // method.
                   FileStream lFileStream = File.Open(fileDialog.FileName, FileMode.Open);
                   ImportAddRowToGrid(lFileStream);
               }
               catch (UnauthorizedAccessException ex)
               {
                   Logger.Log(Level.Error, ex.Message);
                   TaskDialog.ShowStandardErrorDialog(ex, Properties.Resources.AccessFileDeniedDialogTitle, false, this, Properties.Resources.ErrorImportFailedCaption, "", true, false);
               }
           }
       }

       /// <summary>
       /// Called to import the workflow data from the input filestream, into the grid
       /// </summary>
       /// <param name="xamlStream"></param>
       protected virtual void ImportAddRowToGrid(Stream xamlStream)
       {
       }

       /// <summary>
       /// Reads the settings stored in the workflow data and copies them to the workflow entity
       /// </summary>
       /// <param name="wf">The workflow entity to update</param>
       /// <returns>The updated workflow entity</returns>
       protected IWorkflowEntity SetCallFlowSettings(IWorkflowEntity wf)
       {
           // The workflow's XAML is parsed with XmlResolver set to null, so no external resources
           // are resolved while reading.
           try
           {
               StringReader lStringReader = new StringReader(wf.WorkflowData);
               XmlTextReader lXmlReader = new XmlTextReader(lStringReader) { XmlResolver = null };
               var lDynamicActivity = System.Activities.XamlIntegration.ActivityXamlServices.Load(lXmlReader) as System.Activities.DynamicActivity;
               // The loaded DynamicActivity is converted to an ActivityBuilder so its
               // Implementation can be checked for a workflow canvas.
               var lActivityBuilder = Helper.ConvertDynamicActivitytoActivityBuilder(lDynamicActivity);
               var lCanvas = lActivityBuilder.Implementation as WorkflowCanvasBase;
               // Settings are copied only when the implementation is a WorkflowCanvasBase.
               // Otherwise wf comes back unchanged.
               if (lCanvas != null)
               {
                   wf.ContinuouslyExecute = lCanvas.ContinuouslyExecute;
                   wf.EnableValidationRule = lCanvas.EnableValidationRule;
                   wf.Type = lCanvas.Type;
                   wf.Name = lCanvas.DisplayName;
               }
           }
           catch (Exception ex)
           {
               Logger.Log(ex);
           }
           return wf;
       }

       #endregion

       #region Private Static methods
       /// <summary>
       /// Forcing a refresh will fire off the ColumnModelChange event where we will check if any file syncs have occurred
       /// since the last time and change the pages accordingly
       /// </summary>
       private static void WorkflowCategoryPageRefreshed(object sender, EventArgs e)
       {
           // Asks the application for fresh remote sync status. The answer arrives through
           // RemoteFileSyncUpdated, which redraws the grid.
           App.FireRequestRemoteFileSyncStatus();
       }
       #endregion

       #region Private methods

       /// <summary>
       /// This method will invalidate the grid rows in order to re-initialize the grid which will set any readonly column to display
       /// an appropriate background color.
       /// </summary>
       void AppRemoteFileSyncUpdated(object sender, FileSyncStatusEventArgs e)
       {
           // Invalidating the grid repaints it, and the repaint runs Table_QueryCellStyleInfo
           // again, so the sync column picks up the new status.
           UpdateFileSyncRow();
       }

       private void UpdateFileSyncRow()
       {
           groupingFilteredList.Grid.TableControl.Invalidate();
          
       }

       /// <summary>
       /// Show the already opened window of each selected workflow
       /// </summary>
       private void OpenWorkflowInNewWindow()
       {
           // For each selected row, the workflow is reloaded by ID as a Subroutine or a Callflow.
           // The choice depends on the exact runtime type of the row's data.
           foreach (SelectedRecord selectedElement in groupingFilteredList.Grid.Table.SelectedRecords)
           {
               IWorkflowEntity workflow;
               //Get Callflow or Subroutine
               if (selectedElement.Record.GetData().GetType() == typeof(Subroutine))
               {
                   workflow = Subroutine.GetByID((Guid)selectedElement.Record.GetValue("ID"));
               }
               else
               {
                   workflow = Callflow.GetByID((Guid)selectedElement.Record.GetValue("ID"));
               }

               //Find opened BusinessObjectContainer
               var tab = App.BusinessObjectContainers.FindByID(workflow.ID) as BusinessObjectContainer;

               if (tab != null)
               {
                   tab.Show();
               }
           }
       }

       /// <summary>
       /// Hide the Add option clicked
       /// </summary>
       private void PnlAddOptionsLeave(object sender, EventArgs e)
       {
           pnlAddOptions.Visible = false;
       }

       /// <summary>
       /// Hide the Add options when they lose focus
       /// </summary>
       private void PnlAddOptionsLostFocus(object sender, EventArgs e)
       {
           pnlAddOptions.Visible = false;
       }

       /// <summary>
       /// Create a new workflow of the given type
       /// </summary>
       /// <param name="lWorkflowType">The type of workflow to create</param>
       private void AddNewWorkflow(WorkflowType lWorkflowType)
       {
           // WorkflowType is set before AddRowToGrid runs, so that property holds the chosen type
           // while the new row is added.
           pnlAddOptions.Visible = false;
           WorkflowType = lWorkflowType;
           // Each add-menu click handler calls this method with its own WorkflowType.
           AddRowToGrid(0);
       }

       /// <summary>
       /// Set the members by section
       /// </summary>
       /// <returns>true if the section changed to the IVR or multimedia section</returns>
       private bool SetMembersBySection()
       {
           // Repeat calls for the same section return false without raising ActiveSectionChanged
           // again.
           if (mCurrentSectionId == App.ActiveSection.ID)
           {
               return false;
           }

           // The new ID is stored and the event raised for any section. Only the IVR and
           // multimedia sections then change the flag and filter.
           mCurrentSectionId = App.ActiveSection.ID;
           if (ActiveSectionChanged != null)
           {
               ActiveSectionChanged(this, mCurrentSectionId);
           }

           // Example: switching to the intelligent queue section sets mIsIvr true, installs the
           // licence-based IVR clause and returns true, so ChangeLoadout refreshes.
           if (App.ActiveSection.ID == App.IntelligentQueueSectionIdentifier)
           {
               mIsIvr = true;
               mFilterBySection = CallflowCollection.WhereClauseByIvrSection(App.LicenseInfo);
               return true;
           }

           if (App.ActiveSection.ID == App.MCCSectionIdentifier)
           {
               mIsIvr = false;
               mFilterBySection = CallflowCollection.WhereClauseByMultimediaSection();
               return true;
           }
           // Any other section keeps the previous IVR flag and filter, and returns false.
           return false;
       }

       /// <summary>
       /// Copy functionality
       /// </summary>
       private void OnCopyClick(object sender, EventArgs e)
       {
           PerformCopy();
       }

       /// <summary>
       /// Paste functionality
       /// </summary>
       private void OnPasteClick(object sender, EventArgs e)
       {
           PerformPaste();
       }

       private void GroupingFilteredListExportClicked(object sender, EventArgs e)
       {
           // The workflow XAML is exported before the dialog opens, and the suggested file name
           // comes from the active data source's name.
           var mExportWorkflow = App.WorkflowManager.ExportWorkflow();

           SaveFileDialog fileDialog = new SaveFileDialog()
           {
               FileName = App.WorkflowManager.ActiveDataSource.Name,
           };

           // Strips every invalid file-name character. Example: a name of "Main/Queue" becomes
           // "MainQueue".
           System.IO.Path.GetInvalidFileNameChars().ForEach(c => fileDialog.FileName = fileDialog.FileName.Replace(c.ToString(), ""));
           fileDialog.Filter = "xaml files (*.xaml)|*.xaml";
           fileDialog.Title = Properties.Resources.SaveCallflowFileName;

           DialogResult fileDialogResult = fileDialog.ShowDialog(App.ApplicationContext.MainForm);
           if (fileDialogResult == DialogResult.OK)
           {
               // The exported text is written as UTF-8 bytes. WriteAllBytes overwrites any
               // existing file at the chosen path.
               Encoding encodeXamlData = Encoding.UTF8;
               Byte[] bytes = encodeXamlData.GetBytes(mExportWorkflow);
               System.IO.File.WriteAllBytes(fileDialog.FileName, bytes);

               MessageBox.Show(string.Format(Properties.Resources.FileExportedSuccessfully, fileDialog.FileName), Properties.Resources.FileExportedSuccessfullyCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
           }
       }

       #endregion

       #region AddNewWorkflow To Activity

       private void WorkflowCategoryBasePageLoad(object sender, EventArgs e)
       {
       }

       /// <summary>
       /// Hovering over a top-level add menu opens its drop-down, with no click needed.
       /// </summary>
       private void tsVoiceElderix_MouseHover(object sender, EventArgs e)
       {
           tsVoiceElderix.ShowDropDown();
       }

       private void tsVoiceElderixInbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ElderixIvr);
       }

       private void tsVoiceElderixRAD_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ElderixRAD);
       }

       private void tsVoiceElderixManagement_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ElderixManagement);
       }

       private void tsVoiceElderixInqueue_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ElderixInqueue);
       }

       private void tsVoiceElderixUpiq_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ElderixUPiQ);
       }

       private void tsVoiceElderixOutbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ElderixOutbound);
       }

       private void tsVoiceMedia_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.VoiceMedia);
       }

       private void tsEmail_MouseHover(object sender, EventArgs e)
       {
           tsEmail.ShowDropDown();
       }

       private void tsEmailInbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.EmailInbound);
       }

       private void tsEmailOutbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.EmailOutbound);
       }

       private void tsEmailInqueue_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.EmailInqueue);
       }

       private void tsEmailResponse_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.EmailResponse);
       }

       private void tsEmailAgent_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.EmailAgent);
       }
       
       private void tsChat_MouseHover(object sender, EventArgs e)
       {
           tsChat.ShowDropDown();
       }

       private void tsChatInbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ChatInbound);
       }

       private void tsChatOutbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ChatOutbound);
       }

       private void tsChatInqueue_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ChatInqueue);
       }

       private void tsChatResponse_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ChatResponse);
       }

       private void tsChatAgent_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ChatAgent);
       }

       private void tsOpenMedia_MouseHover(object sender, EventArgs e)
       {
           tsOpenMedia.ShowDropDown();
       }

       private void tsFaxInbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.FaxInbound);
       }

       private void tsFaxOutbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.FaxInbound);
       }

       private void tsFaxInqueue_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.FaxInqueue);
       }

       private void tsFaxResponse_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.FaxResponse);
       }

       private void tsSMS_MouseHover(object sender, EventArgs e)
       {
           tsSMS.ShowDropDown();
       }

       private void tsSMSInbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.SMSInbound);
       }

       private void tsSMSOutbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.SMSOutbound);
       }

       private void tsSMSInqueue_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.SMSInqueue);
       }

       private void tsSMSResponse_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.SMSResponse);
       }

       private void tsVoiceElderixCallbackInbound_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ElderixCallbackInbound);
       }

       private void tsVoiceAgent_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.VoiceAgent);
       }

       private void tsVoiceElderixHPiQ_Click(object sender, EventArgs e)
       {
           AddNewWorkflow(WorkflowType.ElderixHPiQ);
       }

       /// <summary>
       /// Renderer that draws a right-pointing arrow on top-level menu items that have drop-downs.
       /// </summary>
       private class MyRenderer : ToolStripSystemRenderer
       {
           protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
           {
               //This method renders the text of the menu items that are added to the grid.....
               base.OnRenderItemText(e);

               // Only plain ToolStripMenuItem instances are checked. Subclasses are matched by
               // exact type and skipped.
               if (e.Item.GetType() == typeof(ToolStripMenuItem))
               {
                   ToolStripMenuItem item = (ToolStripMenuItem)e.Item;

                   //If the current item is a part of a drop down then draw the text here
                   if (item.HasDropDownItems && item.OwnerItem == null)
                   {
                       //Used for arrow display and its position...
                       Rectangle rect = item.Bounds;
                       // The arrow occupies the rightmost 25 pixels of the item. Example: an item
                       // at X 10 with width 120 has Right 130, so the arrow box starts at X 105.
                       rect.X = rect.Right - 25; rect.Width = 25; rect.Y = 0;
                       ToolStripArrowRenderEventArgs themPass = new ToolStripArrowRenderEventArgs(e.Graphics,
                           e.Item,
                           rect, e.TextColor,
                           ArrowDirection.Right);
                       this.OnRenderArrow(themPass);
                   }
               }
           }
       }

       /// <summary>
       /// SiteIdRemoval Support.....This function sets the location of the site to the location of the IVR script....
       /// Service Calls are not supported
       /// </summary>
       /// <param name="workflow">The workflow data</param>
       /// <returns>The workflow data with the site id set</returns>
       protected string SetSiteIdForActivities(string workflow)
       {
           // Updates the site reference inside workflow XAML in two passes. First, every
           // SiteRefIDVariable attribute that holds the empty Guid is rewritten to the client's
           // associated site. Then a site reference is inserted into any
           // GetCallbackRequestActivity that has none. The rewritten or inserted attribute text
           // ends with a space, so an inserted attribute stays separated from the text that
           // follows it.
           const string siteGuidToReplacedetail = "SiteRefIDVariable=\"";
           string wordToReplace = siteGuidToReplacedetail + System.Guid.Empty.ToString() + "\"";
           string wordToReplaceWith = "SiteRefIDVariable=\"" + ClientContext.AssociatedSite.ToString() + "\" ";
           const string whichActivityToCheck = "SiteRefIDVariable";
           const string startingActivity = "<mrwais:GetCallbackRequestActivity";
           const string endingActivity = "mrwais:GetCallbackRequestActivity>";
           // String.Replace already replaces every occurrence in one call, so a single call is
           // enough.
           if (workflow.Contains(wordToReplace))
           {
               workflow = workflow.Replace(wordToReplace, wordToReplaceWith);
           }

           // Scans each GetCallbackRequestActivity start tag in turn, beginning at the start of
           // the string.
           int activityPosition = 0;
           while ((activityPosition = workflow.IndexOf(startingActivity, activityPosition)) != -1)
           {
               //locate the end of the activity....
               int endOfThisActivity = workflow.IndexOf(endingActivity, activityPosition);
               //if we found the end for the activity....see if the SiteRefIDVariable is there
               if(endOfThisActivity != -1)
               {
                   // Looks for SiteRefIDVariable only between the activity's start and its closing
                   // marker. Example: a start at 100 and an end at 400 search positions 100 to
                   // 399.
                   int foundSiteGuidVariable = workflow.IndexOf(whichActivityToCheck, activityPosition, endOfThisActivity - activityPosition);
                   if(foundSiteGuidVariable == -1)
                   {
                       //locate the text of the activity....
                       int locateActivityTextLocation = workflow.IndexOf("sap2010:Annotation.AnnotationText", activityPosition);
                       //if found then insert the site id....
                       if (locateActivityTextLocation != -1)
                       {
                           // The site attribute is inserted just before the first annotation text
                           // found from the activity's start.
                           workflow = workflow.Insert(locateActivityTextLocation, wordToReplaceWith);
                       }
                   }
               }
               // The scan resumes at the activity's closing marker. If no closing marker was
               // found, jumping to the string's length ends the loop.
               activityPosition = endOfThisActivity == -1 ? workflow.Length : endOfThisActivity;
           }

           return workflow;

       }
      #endregion
      
      #region Windows Form Designer generated code

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // Releases designer components only during explicit disposal, then lets the base dispose
         // its own resources.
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkflowCategoryBasePage));
         this.pnlAddOptions = new System.Windows.Forms.Panel();
         this.mnuAdd = new System.Windows.Forms.MenuStrip();
         this.tsVoiceElderix = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceElderixInbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceElderixOutbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceElderixRAD = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceElderixManagement = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceElderixInqueue = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceElderixUpiq = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceElderixCallbackInbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceAgent = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceMedia = new System.Windows.Forms.ToolStripMenuItem();
         this.tsVoiceElderixHPiQ = new System.Windows.Forms.ToolStripMenuItem();
         this.tsEmail = new System.Windows.Forms.ToolStripMenuItem();
         this.tsEmailInbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsEmailOutbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsEmailInqueue = new System.Windows.Forms.ToolStripMenuItem();
         this.tsEmailResponse = new System.Windows.Forms.ToolStripMenuItem();
         this.tsEmailAgent = new System.Windows.Forms.ToolStripMenuItem();
         this.tsChat = new System.Windows.Forms.ToolStripMenuItem();
         this.tsChatInbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsChatOutbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsChatInqueue = new System.Windows.Forms.ToolStripMenuItem();
         this.tsChatResponse = new System.Windows.Forms.ToolStripMenuItem();
         this.tsChatAgent = new System.Windows.Forms.ToolStripMenuItem();
         this.tsOpenMedia = new System.Windows.Forms.ToolStripMenuItem();
         this.tsFaxInbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsFaxOutbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsFaxInqueue = new System.Windows.Forms.ToolStripMenuItem();
         this.tsFaxResponse = new System.Windows.Forms.ToolStripMenuItem();
         this.tsSMS = new System.Windows.Forms.ToolStripMenuItem();
         this.tsSMSInbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsSMSOutbound = new System.Windows.Forms.ToolStripMenuItem();
         this.tsSMSInqueue = new System.Windows.Forms.ToolStripMenuItem();
         this.tsSMSResponse = new System.Windows.Forms.ToolStripMenuItem();
         ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
         this.panelContentContainer.SuspendLayout();
         this.pnlAddOptions.SuspendLayout();
         this.mnuAdd.SuspendLayout();
         this.SuspendLayout();
         // 
         // mDataSourceChangedTimer
         // 
         this.mDataSourceChangedTimer.Enabled = false;
         // 
         // informationBarControl
         // 
         this.informationBarControl.CloseVisible = true;
         this.informationBarControl.FixItVisible = true;
         resources.ApplyResources(this.informationBarControl, "informationBarControl");
         // 
         // panelContentContainer
         // 
         this.panelContentContainer.Controls.Add(this.pnlAddOptions);
         resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
         this.panelContentContainer.Controls.SetChildIndex(this.informationBarControl, 0);
         this.panelContentContainer.Controls.SetChildIndex(this.groupingFilteredList, 0);
         this.panelContentContainer.Controls.SetChildIndex(this.pnlAddOptions, 0);
         // 
         // groupingFilteredList
         // 
         this.groupingFilteredList.ShowExportButton = true;
         this.groupingFilteredList.ShowFilterDropDown = true;
         this.groupingFilteredList.ShowImportButton = true;
         resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
         this.groupingFilteredList.ExportClicked += new System.EventHandler<System.EventArgs>(this.GroupingFilteredListExportClicked);
         // 
         // kryptonHeader
         // 
         resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
         this.kryptonHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
         this.kryptonHeader.Name = "kryptonHeader";
         this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.SystemColors.ActiveCaption;
         this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
         this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
         this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
         this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
         // 
         // pnlAddOptions
         // 
         resources.ApplyResources(this.pnlAddOptions, "pnlAddOptions");
         this.pnlAddOptions.BackColor = System.Drawing.SystemColors.InactiveBorder;
         this.pnlAddOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.pnlAddOptions.Controls.Add(this.mnuAdd);
         this.pnlAddOptions.Cursor = System.Windows.Forms.Cursors.Default;
         this.pnlAddOptions.Name = "pnlAddOptions";
         this.pnlAddOptions.Leave += new System.EventHandler(this.PnlAddOptionsLeave);
         // 
         // mnuAdd
         // 
         this.mnuAdd.AllowMerge = false;
         resources.ApplyResources(this.mnuAdd, "mnuAdd");
         this.mnuAdd.GripMargin = new System.Windows.Forms.Padding(2);
         this.mnuAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsVoiceElderix,
            this.tsEmail,
            this.tsChat,
            this.tsOpenMedia,
            this.tsSMS});
         this.mnuAdd.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
         this.mnuAdd.Name = "mnuAdd";
         // 
         // tsVoiceElderix
         // 
         this.tsVoiceElderix.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsVoiceElderixInbound,
            this.tsVoiceElderixOutbound,
            this.tsVoiceElderixRAD,
            this.tsVoiceElderixManagement,
            this.tsVoiceElderixInqueue,
            this.tsVoiceElderixUpiq,
            this.tsVoiceElderixCallbackInbound,
            this.tsVoiceAgent,
            this.tsVoiceMedia,
            this.tsVoiceElderixHPiQ});
         this.tsVoiceElderix.Name = "tsVoiceElderix";
         this.tsVoiceElderix.Padding = new System.Windows.Forms.Padding(3);
         resources.ApplyResources(this.tsVoiceElderix, "tsVoiceElderix");
         this.tsVoiceElderix.MouseHover += new System.EventHandler(this.tsVoiceElderix_MouseHover);
         // 
         // tsVoiceElderixInbound
         // 
         this.tsVoiceElderixInbound.Name = "tsVoiceElderixInbound";
         resources.ApplyResources(this.tsVoiceElderixInbound, "tsVoiceElderixInbound");
         this.tsVoiceElderixInbound.Click += new System.EventHandler(this.tsVoiceElderixInbound_Click);
         // 
         // tsVoiceElderixOutbound
         // 
         this.tsVoiceElderixOutbound.Name = "tsVoiceElderixOutbound";
         resources.ApplyResources(this.tsVoiceElderixOutbound, "tsVoiceElderixOutbound");
         this.tsVoiceElderixOutbound.Click += new System.EventHandler(this.tsVoiceElderixOutbound_Click);
         // 
         // tsVoiceElderixRAD
         // 
         this.tsVoiceElderixRAD.Name = "tsVoiceElderixRAD";
         resources.ApplyResources(this.tsVoiceElderixRAD, "tsVoiceElderixRAD");
         this.tsVoiceElderixRAD.Click += new System.EventHandler(this.tsVoiceElderixRAD_Click);
         // 
         // tsVoiceElderixManagement
         // 
         this.tsVoiceElderixManagement.Name = "tsVoiceElderixManagement";
         resources.ApplyResources(this.tsVoiceElderixManagement, "tsVoiceElderixManagement");
         this.tsVoiceElderixManagement.Click += new System.EventHandler(this.tsVoiceElderixManagement_Click);
         // 
         // tsVoiceElderixInqueue
         // 
         this.tsVoiceElderixInqueue.Name = "tsVoiceElderixInqueue";
         resources.ApplyResources(this.tsVoiceElderixInqueue, "tsVoiceElderixInqueue");
         this.tsVoiceElderixInqueue.Click += new System.EventHandler(this.tsVoiceElderixInqueue_Click);
         // 
         // tsVoiceElderixUpiq
         // 
         this.tsVoiceElderixUpiq.Name = "tsVoiceElderixUpiq";
         resources.ApplyResources(this.tsVoiceElderixUpiq, "tsVoiceElderixUpiq");
         this.tsVoiceElderixUpiq.Click += new System.EventHandler(this.tsVoiceElderixUpiq_Click);
         // 
         // tsVoiceElderixCallbackInbound
         // 
         this.tsVoiceElderixCallbackInbound.Name = "tsVoiceElderixCallbackInbound";
         resources.ApplyResources(this.tsVoiceElderixCallbackInbound, "tsVoiceElderixCallbackInbound");
         this.tsVoiceElderixCallbackInbound.Click += new System.EventHandler(this.tsVoiceElderixCallbackInbound_Click);
         // 
         // tsVoiceAgent
         // 
         this.tsVoiceAgent.BackColor = System.Drawing.SystemColors.InactiveBorder;
         this.tsVoiceAgent.Name = "tsVoiceAgent";
         this.tsVoiceAgent.Padding = new System.Windows.Forms.Padding(3);
         resources.ApplyResources(this.tsVoiceAgent, "tsVoiceAgent");
         this.tsVoiceAgent.Click += new System.EventHandler(this.tsVoiceAgent_Click);
         // 
         // tsVoiceMedia
         // 
         this.tsVoiceMedia.Name = "tsVoiceMedia";
         resources.ApplyResources(this.tsVoiceMedia, "tsVoiceMedia");
         this.tsVoiceMedia.Click += new System.EventHandler(this.tsVoiceMedia_Click);
         // 
         // tsVoiceElderixHPiQ
         // 
         this.tsVoiceElderixHPiQ.Name = "tsVoiceElderixHPiQ";
         resources.ApplyResources(this.tsVoiceElderixHPiQ, "tsVoiceElderixHPiQ");
         this.tsVoiceElderixHPiQ.Click += new System.EventHandler(this.tsVoiceElderixHPiQ_Click);
         // 
         // tsEmail
         // 
         this.tsEmail.BackColor = System.Drawing.SystemColors.InactiveBorder;
         this.tsEmail.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsEmailInbound,
            this.tsEmailOutbound,
            this.tsEmailInqueue,
            this.tsEmailResponse,
            this.tsEmailAgent});
         this.tsEmail.Name = "tsEmail";
         this.tsEmail.Padding = new System.Windows.Forms.Padding(3);
         resources.ApplyResources(this.tsEmail, "tsEmail");
         this.tsEmail.MouseHover += new System.EventHandler(this.tsEmail_MouseHover);
         // 
         // tsEmailInbound
         // 
         this.tsEmailInbound.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsEmailInbound.Name = "tsEmailInbound";
         resources.ApplyResources(this.tsEmailInbound, "tsEmailInbound");
         this.tsEmailInbound.Click += new System.EventHandler(this.tsEmailInbound_Click);
         // 
         // tsEmailOutbound
         // 
         this.tsEmailOutbound.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsEmailOutbound.Name = "tsEmailOutbound";
         resources.ApplyResources(this.tsEmailOutbound, "tsEmailOutbound");
         this.tsEmailOutbound.Click += new System.EventHandler(this.tsEmailOutbound_Click);
         // 
         // tsEmailInqueue
         // 
         this.tsEmailInqueue.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsEmailInqueue.Name = "tsEmailInqueue";
         resources.ApplyResources(this.tsEmailInqueue, "tsEmailInqueue");
         this.tsEmailInqueue.Click += new System.EventHandler(this.tsEmailInqueue_Click);
         // 
         // tsEmailResponse
         // 
         this.tsEmailResponse.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsEmailResponse.Name = "tsEmailResponse";
         resources.ApplyResources(this.tsEmailResponse, "tsEmailResponse");
         this.tsEmailResponse.Click += new System.EventHandler(this.tsEmailResponse_Click);
         // 
         // tsEmailAgent
         // 
         this.tsEmailAgent.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsEmailAgent.Name = "tsEmailAgent";
         resources.ApplyResources(this.tsEmailAgent, "tsEmailAgent");
         this.tsEmailAgent.Click += new System.EventHandler(this.tsEmailAgent_Click);
         // 
         // tsChat
         // 
         this.tsChat.BackColor = System.Drawing.SystemColors.InactiveBorder;
         this.tsChat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsChatInbound,
            this.tsChatOutbound,
            this.tsChatInqueue,
            this.tsChatResponse,
            this.tsChatAgent});
         this.tsChat.Name = "tsChat";
         this.tsChat.Padding = new System.Windows.Forms.Padding(3);
         resources.ApplyResources(this.tsChat, "tsChat");
         this.tsChat.MouseHover += new System.EventHandler(this.tsChat_MouseHover);
         // 
         // tsChatInbound
         // 
         this.tsChatInbound.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsChatInbound.Name = "tsChatInbound";
         resources.ApplyResources(this.tsChatInbound, "tsChatInbound");
         this.tsChatInbound.Click += new System.EventHandler(this.tsChatInbound_Click);
         // 
         // tsChatOutbound
         // 
         this.tsChatOutbound.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsChatOutbound.Name = "tsChatOutbound";
         resources.ApplyResources(this.tsChatOutbound, "tsChatOutbound");
         this.tsChatOutbound.Click += new System.EventHandler(this.tsChatOutbound_Click);
         // 
         // tsChatInqueue
         // 
         this.tsChatInqueue.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsChatInqueue.Name = "tsChatInqueue";
         resources.ApplyResources(this.tsChatInqueue, "tsChatInqueue");
         this.tsChatInqueue.Click += new System.EventHandler(this.tsChatInqueue_Click);
         // 
         // tsChatResponse
         // 
         this.tsChatResponse.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsChatResponse.Name = "tsChatResponse";
         resources.ApplyResources(this.tsChatResponse, "tsChatResponse");
         this.tsChatResponse.Click += new System.EventHandler(this.tsChatResponse_Click);
         // 
         // tsChatAgent
         // 
         this.tsChatAgent.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsChatAgent.Name = "tsChatAgent";
         resources.ApplyResources(this.tsChatAgent, "tsChatAgent");
         this.tsChatAgent.Click += new System.EventHandler(this.tsChatAgent_Click);
         // 
         // tsOpenMedia
         // 
         this.tsOpenMedia.BackColor = System.Drawing.SystemColors.InactiveBorder;
         this.tsOpenMedia.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsFaxInbound,
            this.tsFaxOutbound,
            this.tsFaxInqueue,
            this.tsFaxResponse});
         this.tsOpenMedia.Name = "tsOpenMedia";
         this.tsOpenMedia.Padding = new System.Windows.Forms.Padding(3);
         resources.ApplyResources(this.tsOpenMedia, "tsOpenMedia");
         this.tsOpenMedia.MouseHover += new System.EventHandler(this.tsOpenMedia_MouseHover);
         // 
         // tsFaxInbound
         // 
         this.tsFaxInbound.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsFaxInbound.Name = "tsFaxInbound";
         resources.ApplyResources(this.tsFaxInbound, "tsFaxInbound");
         this.tsFaxInbound.Click += new System.EventHandler(this.tsFaxInbound_Click);
         // 
         // tsFaxOutbound
         // 
         this.tsFaxOutbound.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsFaxOutbound.Name = "tsFaxOutbound";
         resources.ApplyResources(this.tsFaxOutbound, "tsFaxOutbound");
         this.tsFaxOutbound.Click += new System.EventHandler(this.tsFaxOutbound_Click);
         // 
         // tsFaxInqueue
         // 
         this.tsFaxInqueue.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsFaxInqueue.Name = "tsFaxInqueue";
         resources.ApplyResources(this.tsFaxInqueue, "tsFaxInqueue");
         this.tsFaxInqueue.Click += new System.EventHandler(this.tsFaxInqueue_Click);
         // 
         // tsFaxResponse
         // 
         this.tsFaxResponse.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsFaxResponse.Name = "tsFaxResponse";
         resources.ApplyResources(this.tsFaxResponse, "tsFaxResponse");
         this.tsFaxResponse.Click += new System.EventHandler(this.tsFaxResponse_Click);
         // 
         // tsSMS
         // 
         this.tsSMS.BackColor = System.Drawing.SystemColors.InactiveBorder;
         this.tsSMS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSMSInbound,
            this.tsSMSOutbound,
            this.tsSMSInqueue,
            this.tsSMSResponse});
         this.tsSMS.Name = "tsSMS";
         this.tsSMS.Padding = new System.Windows.Forms.Padding(3);
         resources.ApplyResources(this.tsSMS, "tsSMS");
         this.tsSMS.MouseHover += new System.EventHandler(this.tsSMS_MouseHover);
         // 
         // tsSMSInbound
         // 
         this.tsSMSInbound.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsSMSInbound.Name = "tsSMSInbound";
         resources.ApplyResources(this.tsSMSInbound, "tsSMSInbound");
         this.tsSMSInbound.Click += new System.EventHandler(this.tsSMSInbound_Click);
         // 
         // tsSMSOutbound
         // 
         this.tsSMSOutbound.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsSMSOutbound.Name = "tsSMSOutbound";
         resources.ApplyResources(this.tsSMSOutbound, "tsSMSOutbound");
         this.tsSMSOutbound.Click += new System.EventHandler(this.tsSMSOutbound_Click);
         // 
         // tsSMSInqueue
         // 
         this.tsSMSInqueue.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsSMSInqueue.Name = "tsSMSInqueue";
         resources.ApplyResources(this.tsSMSInqueue, "tsSMSInqueue");
         this.tsSMSInqueue.Click += new System.EventHandler(this.tsSMSInqueue_Click);
         // 
         // tsSMSResponse
         // 
         this.tsSMSResponse.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.tsSMSResponse.Name = "tsSMSResponse";
         resources.ApplyResources(this.tsSMSResponse, "tsSMSResponse");
         this.tsSMSResponse.Click += new System.EventHandler(this.tsSMSResponse_Click);
         // 
         // WorkflowCategoryBasePage
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.HeaderVisible = true;
         this.Name = "WorkflowCategoryBasePage";
         this.Load += new System.EventHandler(this.WorkflowCategoryBasePageLoad);
         this.Controls.SetChildIndex(this.kryptonHeader, 0);
         this.Controls.SetChildIndex(this.panelContentContainer, 0);
         ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
         this.panelContentContainer.ResumeLayout(false);
         this.panelContentContainer.PerformLayout();
         this.pnlAddOptions.ResumeLayout(false);
         this.pnlAddOptions.PerformLayout();
         this.mnuAdd.ResumeLayout(false);
         this.mnuAdd.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion

      /// <summary>
      /// Designer component container that Dispose releases.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      /// <summary>
      /// Floating panel holding the add menu. OnAddRow shows it, and losing focus or leaving it
      /// hides it.
      /// </summary>
      private Panel pnlAddOptions;
      /// <summary>
      /// Vertical menu with one top-level entry per channel: voice, email, chat, fax (under
      /// tsOpenMedia) and SMS.
      /// </summary>
      private MenuStrip mnuAdd;
      private ToolStripMenuItem tsVoiceElderix;
      private ToolStripMenuItem tsEmail;
      private ToolStripMenuItem tsEmailInbound;
      private ToolStripMenuItem tsEmailOutbound;
      private ToolStripMenuItem tsEmailInqueue;
      private ToolStripMenuItem tsEmailResponse;
      private ToolStripMenuItem tsChat;
      private ToolStripMenuItem tsChatInbound;
      private ToolStripMenuItem tsChatOutbound;
      private ToolStripMenuItem tsChatInqueue;
      private ToolStripMenuItem tsChatResponse;
      private ToolStripMenuItem tsOpenMedia;
      private ToolStripMenuItem tsFaxInbound;
      private ToolStripMenuItem tsFaxOutbound;
      private ToolStripMenuItem tsFaxInqueue;
      private ToolStripMenuItem tsFaxResponse;
      private ToolStripMenuItem tsSMS;
      private ToolStripMenuItem tsSMSInbound;
      private ToolStripMenuItem tsSMSOutbound;
      private ToolStripMenuItem tsSMSInqueue;
      private ToolStripMenuItem tsSMSResponse;
      private ToolStripMenuItem tsVoiceElderixInbound;
      private ToolStripMenuItem tsVoiceElderixOutbound;
      private ToolStripMenuItem tsVoiceElderixRAD;
      private ToolStripMenuItem tsVoiceElderixManagement;
      private ToolStripMenuItem tsVoiceElderixInqueue;
      private ToolStripMenuItem tsVoiceElderixUpiq;
      private ToolStripMenuItem tsVoiceElderixCallbackInbound;
      private ToolStripMenuItem tsVoiceAgent;
      private ToolStripMenuItem tsChatAgent;
      private ToolStripMenuItem tsEmailAgent;
      private ToolStripMenuItem tsVoiceMedia;
      private ToolStripMenuItem tsVoiceElderixHPiQ;
      #endregion
   }
}
