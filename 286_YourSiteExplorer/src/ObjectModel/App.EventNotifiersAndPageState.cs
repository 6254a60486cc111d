/*
 * Part of the application-wide App class that links UI events, per-page state, server queries,
 * site switching and entity creation. Static methods reach shared instance state through
 * Application, such as the page-state store and ConfigService. Notify and proxy methods forward
 * calls to the matching On… raisers, so pages can signal each other without holding references.
 * New entities are created by AddNew: it matches the category's data source type to a helper,
 * which creates the entity, adds it to that category's list and opens a tab, and then AddNew
 * refreshes the tabs.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using CsvHelper;

using Csla;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;

using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.ObjectModel
{
    #region App

    /// <summary>
    ///     Singleton class representing this application.    Offers global access to all functionality and services
    ///     provided by the application, and provides mechanism for proper initialization of core objects.
    /// </summary>
    public partial class App
    {
        #region SelectionChanged event

        /// <summary>
        /// Raises SelectionChanged with the Application instance as the sender and empty arguments,
        /// so handlers must query the current selection themselves rather than read it from the
        /// event.
        /// </summary>
        public static void NotifySelectionChanged()
        {
            SelectionChanged.Fire(Application, EventArgs.Empty);
        }

        #endregion

        #region SaveButtonEnabledChanged event

        /// <summary>
        /// Same pattern as NotifySelectionChanged. Handlers re-read the save button's state instead
        /// of receiving it in the arguments.
        /// </summary>
        public static void NotifySaveButtonEnabledChanged()
        {
            SaveButtonEnabledChangedEvent.Fire(Application, EventArgs.Empty);
        }

        #endregion

        #region helper methods to trigger events

        /// <summary>
        ///     Event proxy for AddingDigitPattern.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event arguments for the event.</param>
        public static void AddingDigitPattern(object sender, EventArgs e)
        {
            OnAddingDigitPattern(sender, e);
        }

        /// <summary>
        ///     Event proxy for RefreshingTabs.
        /// </summary>
        /// <param name="aSender">The event source.</param>
        /// <param name="aArgs">The event arguments for the event.</param>
        public static void RefreshingTabs(object aSender, EventArgs aArgs)
        {
            // AddNew calls this with the category as the sender whenever the category is non-null,
            // even when no branch matched its data source type.
            OnRefreshTabs(aSender, aArgs);
        }

        /// <summary>
        ///     Event proxy for the ShowErrorMessage event.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event arguments for the event.</param>
        public static void ShowErrorMessage(object sender, ErrorMessageEventArgs e)
        {
            OnShowErrorMessage(sender, e);
        }

        /// <summary>
        ///     Event proxy for the ContextSensitiveInfoChanged event.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event arguments for the event.</param>
        public static void NotifyContextSensitiveInfoChanged(object sender, ContextSensitiveInfoEventArgs e)
        {
            OnContextSensitiveInfoChanged(sender, e);
        }

        #endregion

        #region page state info

        /// <summary>
        /// Registers a page's state under its Guid. The same id is later used to read it back with
        /// TryGetPageStateInfo or drop it with RemovePageStateInfo.
        /// </summary>
        public static void AddPageStateInfo(Guid id, Pages.IPageStateInfo info)
        {
            Application.m_pageStateInfo.Add(id, info);
        }

        /// <summary>
        /// Drops only the five cached member and non-member collections of each agent-group page
        /// state. The entries stay registered, and their other state is kept.
        /// </summary>
        public static void RemoveAllAgentPageStateInfo()
        {
            foreach(var pageStateInfo in Application.m_pageStateInfo)
            {
                // The as-cast gives null for state belonging to other page types, and those
                // entries are skipped untouched.
                var info = pageStateInfo.Value as AgentGroupPageStateInfo;
                if(info != null)
                {
                    info.MemberAgentGroupMemberCollection = null;
                    info.NonMemberAgentGroupMemberCollection = null;
                    info.MemberEmployeeCollection = null;
                    info.NonMemberEmployeeCollection = null;
                    info.MemberAgentEmployeeList = null;
                }
            }
        }

        /// <summary>
        /// Returns false when nothing is registered under the id.
        /// </summary>
        public static bool RemovePageStateInfo(Guid id)
        {
            return Application.m_pageStateInfo.Remove(id);
        }

        /// <summary>
        /// Returns false when the id is not registered. Callers should check the result before
        /// using info.
        /// </summary>
        public static bool TryGetPageStateInfo(Guid id, out Pages.IPageStateInfo info)
        {
            return Application.m_pageStateInfo.TryGetValue(id, out info);
        }

        #endregion

        #region PluginInstalled event

        public static void NotifyPluginInstalled(object sender, Plugins.PluginDescriptorEventArgs e)
        {
            OnPluginInstalled(sender, e);
        }

        #endregion

        #region Force client sync

        /// <summary>
        /// Does nothing when the handler cancelled. Any exception from NotifyEntityChanged is
        /// logged and swallowed, so a failed sync does not propagate to the UI code that raised the
        /// event.
        /// </summary>
        public static void ReSyncClients(object sender, ReSyncClientsEventArgs e)
        {
            if(e.Cancel == false)
            {
                try
                {
                    Enterprise.NotifyEntityChanged();
                }
                catch(Exception ex)
                {
                    Logger.Log(Level.Error, "Error on force sync. {0}", ex);
                }
            }
        }

        #endregion

        #region Reset client syncstamps

        public static void ResetClients(object sender, ResetClientsEventArgs e)
        {
            if(e.Cancel == false)
            {
                // Sends a default-constructed request. Unlike ReSyncClients, there is no try/catch
                // here, so a failure from ConfigService propagates to the caller.
                var request = new SetSyncStampRequest();
                Application.ConfigService.SetSyncStamp(request);
            }
        }

        #endregion

        #region PBX Synchronization

        /// <summary>
        /// The order matters: Starting handlers get the chance to set e.Cancel, and Started is
        /// raised only if none did. The same args instance flows through both events.
        /// </summary>
        public static void PerformPbxSynchronization(object sender, PbxSynchronizationEventArgs e)
        {
            OnPbxSynchronizationStarting(sender, e);

            if(e.Cancel == false) OnPbxSynchronizationStarted(sender, e);
        }

        /// <summary>
        /// Separate entry point, raised unconditionally, for signalling that a synchronization has
        /// ended.
        /// </summary>
        public static void TriggerPbxSynchronizationStopped(object sender, PbxSynchronizationEventArgs e)
        {
            OnPbxSynchronizationStopped(sender, e);
        }

        #endregion

        #region checkites associated with a media server

        /// <summary>
        /// Returns every media server in the same cluster as the given one, or just the given id
        /// when the lookup yields null or the server has no cluster. Example: servers A and B with
        /// cluster X and C with none. A gives [A, B], and C gives [C].
        /// </summary>
        public static List<Guid> GetIDsOfClusteredMediaServers(Guid id)
        {
            var server = LookUpManager.MediaServersAll[id];
            var clusterID = server != null ? server.ClusterNameRefId : Guid.Empty;

            if(clusterID == Guid.Empty) return new List<Guid> { id };

            // The server itself matches its own ClusterNameRefId, so the given id is always part
            // of the clustered result.
            return LookUpManager.MediaServersAll.Cast<MediaServerBase>()
                                .Where(mediaServer => mediaServer.ClusterNameRefId == clusterID)
                                .Select(mediaServer => mediaServer.ID)
                                .ToList();
        }

        /// <summary>
        /// Selects the IDs of every media server whose IsHistorical flag is false, in lookup order.
        /// </summary>
        public static List<Guid> GetNonHistoricalMediaServers()
        {
            return LookUpManager.MediaServersAll.Cast<MediaServerBase>()
                                .Where(mediaServer => mediaServer.IsHistorical == false)
                                .Select(mediaServer => mediaServer.ID)
                                .ToList();
        }

        #endregion

        #region checkites associated with a ivr server

        /// <summary>
        /// Counts the online IVR servers as the total of RemoteIvrServers minus those whose sync
        /// status contains any entry in RestorePrimary. Example: 3 remote IVR servers and 2 status
        /// keys, one of them restoring, gives 3 - 1 = 2. Servers without a status entry still count
        /// as online. When there are no status keys at all, the result is 0.
        /// </summary>
        public static int GetNumberofOnlineIvrServers()
        {
            var ivrServersWithActiveMonitoringConnection = RemoteFileSynStatus.Keys.ToList();

            // Each server's status entries are copied with ToList before the state check runs.
            var offlineIvrServers = ivrServersWithActiveMonitoringConnection.Count(syncStatus => RemoteFileSynStatus[syncStatus].ToList().Any(c => c.State == ProgressState.RestorePrimary));
            
            //do not count offline IVRs
            if (ivrServersWithActiveMonitoringConnection.Any()) return RemoteIvrServers.Count() - offlineIvrServers;

            return 0;
        }

        #endregion

        #region Site Management

        /// <summary>
        /// Only enterprise admins may switch sites. All tabs are closed first, and the site changes
        /// only if no tab remains open afterwards; otherwise the user is told to close them. The
        /// workflow manager is reinitialized in both cases. The finally block hides the loading
        /// indicator even if a step throws.
        /// </summary>
        public static void RefreshToNewSite(Guid SiteId)
        {
            if(UserCanManageOtherSites())
            {
                try
                {
                    ShowLoadingProgress(ApplicationContext.MainForm, new ShowLoadingProgressEventArgs("Changing Sites....."));
                    ((MainForm)ApplicationContext.MainForm).CloseAllTabs();

                    if(Tabs.Any() == false)
                    {
                        // SetupAppRefresh runs before the associated site is changed, and both
                        // lookup managers are reset after it. The reset therefore happens once the
                        // new site id is in place.
                        SetupAppRefresh();
                        ClientContext.AssociatedSite = SiteId;
                        LookupManagerEx.Reset();
                        LookUpManager.Reset();
                    }
                    else
                    {
                        // Reached when CloseAllTabs left at least one tab open. The site stays
                        // unchanged.
                        MessageBox.Show(Properties.Resources.AllTabsClosedBeforeSwitchingSites,
                                        Properties.Resources.CloseAllTabsPrompt,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                    ((MainForm)ApplicationContext.MainForm).InitializeWorkflowManager();
                }
                finally
                {
                    HideLoadingProgress(ApplicationContext.MainForm, new HideLoadingProgressEventArgs());    
                }
                
            }
            else
            {
                MessageBox.Show(Properties.Resources.EnterpriseAdminRequired,
                                Properties.Resources.AuthenticationRequired,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        private static bool UserCanManageOtherSites()
        {
            // Checks the current authenticated identity for the enterprise admin role. This role
            // is the only gate for switching sites.
            return SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(Authentication.Instance.CurrentIdentity);
        }

        public static void ShowManagedSiteNameMessage()
        {
            // The status message is shown only under site-based security. Otherwise this method
            // does nothing.
            if(UsingSiteBasedSecurity())
            {
                ShowStatusMessage(Application,
                                  string.Format(Properties.Resources.NowManagingSiteStatus,
                                                GetManagingSite().Name));
            }
        }

        public static Sites GetManagingSite()
        {
            // The Contains check returns null instead of indexing a site id that is not in the
            // Sites lookup.
            if(LookUpManager.Sites.Contains(ClientContext.AssociatedSite) == false) return null;
            return LookUpManager.Sites[ClientContext.AssociatedSite];
        }

        #endregion        

        #region invoke handler

        /// <summary>
        /// Runs the delegate on the main form's UI thread. From another thread it is queued with
        /// BeginInvoke, so the caller does not wait for it. On the UI thread it runs synchronously.
        /// If there is no main form, the delegate is not run at all.
        /// </summary>
        public static void Invoke(MethodInvoker aInvoker)
        {
            var form = ApplicationContext.MainForm;
            if(form != null)
            {
                if(form.InvokeRequired)
                {
                    form.BeginInvoke(aInvoker);
                }
                else
                {
                    aInvoker();
                }
            }
        }

        #endregion

        #region Save/New/Refresh

        /// <summary>
        /// Asks Yes/No/Cancel before a refresh. Yes saves the container. No discards a new,
        /// non-category container by closing its tab, and the refresh continues. Cancel stops the
        /// refresh. The outcome is written back through lArgs: its Cancel flag, its DialogResult
        /// and both save responses.
        /// </summary>
        private void querySaveBeforeRefresh(RefreshEventArgs lArgs, IBusinessObjectContainer entityContainer)
        {
            // Acts as the single cancel flag for the refresh. It becomes true on a failed save or
            // when the user picks Cancel.
            bool temBool = false;
            SaveEventArgs lSaveArgs = new SaveEventArgs();
            BeforeSaveEventArgs lBeforeSaveArgs = new BeforeSaveEventArgs();

            // prompt user to save the entity
            lArgs.DialogResult = MessageBox.Show(ApplicationContext.MainForm,
                                                 string.Format(Properties.Resources.WarningSave, entityContainer.Name),
                                                 Properties.Resources.ConfirmSaveChanges,
                                                 MessageBoxButtons.YesNoCancel,
                                                 MessageBoxIcon.Warning);

            // determine what's next
            if(lArgs.DialogResult == DialogResult.Yes)
            {
                // set the container to be saved
                lSaveArgs.SaveResponse.Container = entityContainer;

                // BeforeSaveAll runs first so its response can block SaveAll below.
                BeforeSaveAll(this, lBeforeSaveArgs);

                // SaveAll runs only if no BeforeSaveAll handler cancelled and there are no broken
                // rules or errors.
                if(lBeforeSaveArgs.Cancel == false &&
                   (lBeforeSaveArgs.BeforeSaveResponse.HasBrokenRules == false &&
                    lBeforeSaveArgs.BeforeSaveResponse.HasErrors == false))
                    SaveAll(this, lSaveArgs);
                // AfterSaveAll is raised even when SaveAll was skipped, so listeners always
                // receive both the before-save and save responses.
                AfterSaveAll(this, new AfterSaveEventArgs(lSaveArgs.SaveResponse, lBeforeSaveArgs.BeforeSaveResponse));

                // if save is cancelled, combine all the errors 
                if(lSaveArgs.Cancel ||
                   lBeforeSaveArgs.BeforeSaveResponse.HasBrokenRules ||
                   lBeforeSaveArgs.BeforeSaveResponse.HasErrors ||
                   lSaveArgs.SaveResponse.HasBrokenRules ||
                   lSaveArgs.SaveResponse.HasErrors)
                {
                    // set the index to the brokenEntity and return saveResponse
                    lBeforeSaveArgs.BeforeSaveResponse.BrokenEntity = entityContainer.FirstEntity.ID;
                    // Records the first entity as the broken one and the container as failed, then
                    // cancels the refresh.
                    lSaveArgs.SaveResponse.FailedContainer = entityContainer;
                    temBool = true;
                }
            }
            else if(lArgs.DialogResult == DialogResult.No && !(entityContainer is Category) && entityContainer.IsNew)
            {
                // A new entity the user chose not to save has its tab closed, if a tab is open. An
                // existing entity or a category keeps its tab.
                var thisTab = Tabs.FindByID(entityContainer.ID);

                if(thisTab != null)
                {
                    // Closing notification is disabled before Close, so closing the discarded
                    // entity's tab does not raise its usual closing handling.
                    thisTab.DisableNotifyOnClosing = true;
                    thisTab.Close();
                }
            }
            else if(lArgs.DialogResult == DialogResult.Cancel)
            {
                // The user cancelled, so the refresh is aborted and the status bar says so.
                ShowStatusMessage(this, Properties.Resources.RefreshCancelledStatusMessage);
                temBool = true;
            }

            // One flag is copied to all three argument objects, so the save, before-save and
            // refresh args agree on whether the refresh goes on.
            lBeforeSaveArgs.Cancel = lSaveArgs.Cancel = lArgs.Cancel = temBool;

            lArgs.QuerySaveBeforeRefreshBeforeSaveResponse = lBeforeSaveArgs.BeforeSaveResponse;
            lArgs.QuerySaveBeforeRefreshSaveResponse = lSaveArgs.SaveResponse;
        }

        #endregion

        #region helper method for apply filters, grouping, and sorting

        /// <summary>
        /// For each open tab whose container holds an EntityCollection&lt;T, C&gt;, picks the
        /// collection bound to its page. A split layout uses its category page's grid, a category
        /// page uses its grid, a data page uses its data-source container, and anything else falls
        /// back to the container's data source. The first matching page type wins. Each as-cast
        /// yields null when the bound source is another type.
        /// </summary>
        public static IEnumerable<EntityCollection<T, C>> GetActiveEntityCollections<T, C>()
            where T : EntityCollection<T, C>, IEntityCollection, new()
            where C : Entity<C>
        {
            return from t in Tabs
                   where t.BusinessObjectContainer.DataSource is EntityCollection<T, C>
                   select
                       (t.Page is DataSplitLayoutPageBase
                            ? (t.Page as DataSplitLayoutPageBase).CategoryPage.GroupingFilteredList.Grid.DataSource
                                  as
                                  EntityCollection<T, C>
                            : t.Page is CategoryPageBase
                                  ? (t.Page as CategoryPageBase).GroupingFilteredList.Grid.DataSource as
                                    EntityCollection<T, C>
                                  : t.Page is DataPageBase
                                        ? (t.Page as DataPageBase).DataSourceContainer.DataSource as
                                          EntityCollection<T, C>
                                        : t.BusinessObjectContainer.DataSource as EntityCollection<T, C>);
        }

        #endregion

        #region Add New

        /// <summary>
        /// Nothing happens when Category is null. The data source type selects at most one helper.
        /// If none matches, nothing is created, but the tabs are still refreshed.
        /// </summary>
        public static void AddNew(object sender, AddNewEventArgs e)
        {
            if(e.Category != null)
            {
                if(e.Category.GetDataSourceType() == typeof(CallTypeCollection)) AddNewCallType();
                else if(e.Category.GetDataSourceType() == typeof(jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates.RateCollection)) AddNewCallRate();
                else if(e.Category.GetDataSourceType() == typeof(TimeSlotCollection)) AddNewTimeSlot();
                else if(e.Category.GetDataSourceType() == typeof(jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates.ChargeBandCollection)) AddNewChargeBand();
                else if(e.Category.GetDataSourceType() == typeof(CarrierPlanCollection)) AddNewCarrierPlan();
                else if(e.Category.GetDataSourceType() == typeof(PhoneNumberCollection)) AddNewPhoneNumber();
                else if(e.Category.GetDataSourceType() == typeof(PhoneNumberGroupCollection)) AddNewPhoneNumberGroup();
                else if(e.Category.GetDataSourceType() == typeof(TrunkCollection)) AddNewTrunk();
                else if(e.Category.GetDataSourceType() == typeof(TrunkGroupCollection)) AddNewTrunkGroup();
                else if(e.Category.GetDataSourceType() == typeof(ExtensionCollection)) AddNewExtension();
                else if(e.Category.GetDataSourceType() == typeof(ExtensionGroupCollection)) AddNewExtensionGroup();
                else if(e.Category.GetDataSourceType() == typeof(GatewayCollection)) AddNewGateway();
                else if(e.Category.GetDataSourceType() == typeof(AccountCodeCollection)) AddNewAccountCode();
                else if(e.Category.GetDataSourceType() == typeof(DNISGroupCollection)) AddNewDNISGroup();
                else if(e.Category.GetDataSourceType() == typeof(DNISCollection)) AddNewDNIS();
                else if(e.Category.GetDataSourceType() == typeof(AgentGroupCollection)) AddNewAgentGroup();
                else if(e.Category.GetDataSourceType() == typeof(jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentCollection)) AddNewAgent();
                else if(e.Category.GetDataSourceType() == typeof(BillingPeriodOptionCollection)) AddNewBillingOptions();
                else if(e.Category.GetDataSourceType() == typeof(SubscriberCollection)) AddNewSubscriber();
                else if(e.Category.GetDataSourceType() == typeof(SubscriberPlanCollection)) AddNewSubscriberPlan();
                else if(e.Category.GetDataSourceType() == typeof(SubscriberGroupCollection)) AddNewSubscriberGroup();
                else if(e.Category.GetDataSourceType() == typeof(EmployeeGroupCollection)) AddNewEmployeeGroup();
                else if(e.Category.GetDataSourceType() == typeof(EmployeeCollection)) AddNewEmployee();
                else if(e.Category.GetDataSourceType() == typeof(EmployeeDivisionCollection)) AddNewEmployeeDivision();
                else if(e.Category.GetDataSourceType() == typeof(QueueGroupCollection)) AddNewQueueGroup();
                else if(e.Category.GetDataSourceType() == typeof(jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueCollection)) AddNewVoiceQueue();
                else if (e.Category.GetDataSourceType() == typeof(TeamCollection)) AddNewTeam();
                else if(e.Category.GetDataSourceType() == typeof(MakeBusyReasonCollection)) AddNewMakeBusyReason();
                else if(e.Category.GetDataSourceType() == typeof(ExtensionDivisionCollection)) AddNewExtensionDivision();
                else if(e.Category.GetDataSourceType() == typeof(DNDReasonCodeCollection)) AddNewDNDReasonCode();
                else if(e.Category.GetDataSourceType() == typeof(AutomaticNumberIdentifierCollection)) AddNewAutomaticNumberIdentifier();
                else if(e.Category.GetDataSourceType() == typeof(TrafficCollection)) AddNewTraffic();
                else if(e.Category.GetDataSourceType() == typeof(HuntGroupCollection)) AddNewHuntGroup();
                else if(e.Category.GetDataSourceType() == typeof(AccountCodeGroupCollection)) AddNewAccountCodeGroup();
                else if(e.Category.GetDataSourceType() == typeof(PromptCollection)) AddNewPrompt(out e.m_newItem);
                else if(e.Category.GetDataSourceType() == typeof(RulesCollection)) AddNewRules();
                else if(e.Category.GetDataSourceType() == typeof(PlaylistCollection)) AddNewMusicOnHoldPlaylist();
                else if(e.Category.GetDataSourceType() == typeof(WarningReasonCollection)) AddNewWarningReason();
                else if(e.Category.GetDataSourceType() == typeof(ScoringStopTermCollection)) AddNewScoringStopTerm();
                else if(e.Category.GetDataSourceType() == typeof(GatewayMediaServerCollection)) AddNewGatewayMediaServer();

                RefreshingTabs(e.Category, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each AddNew helper follows the same steps: create a new entity, add it to the category
        /// list found by its identifier constant, wrap it in a BusinessObjectContainer and Show it
        /// as a tab. This one also returns the entity.
        /// </summary>
        private static void AddNewPrompt(out object newItem)
        {
            // create the new Business Object
            var temObject = Entity<Prompt>.New();
            // FindByID's result is used without a null check, so the prompt category must be
            // registered before this runs.
            Categories.FindByID(PromptCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);
            // newItem is set before Show, so the out value exists even though the tab opens
            // afterwards.
            newItem = temObject;

            temTab.Show();
        }

        private static void AddNewAccountCodeGroup()
        {
            // create the new Business Object
            var temObject = Entity<AccountCodeGroup>.New();
            // The identifier constant decides which category's list receives the entity. Using a
            // wrong constant would add it to another category's list.
            Categories.FindByID(AccountCodeGroupCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }

        private static void AddNewTrunkGroup()
        {
            // create the new Business Object
            var temObject = Entity<TrunkGroup>.New();
            // The entity joins the category's data source before its tab exists, so the list
            // contains it while it is still unsaved.
            Categories.FindByID(TrunkGroupCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }

        private static void AddNewTrunk()
        {
            // create the new Business Object
            var temObject = Entity<Trunk>.New();
            // Same steps as the other helpers. The tab wraps the same object that was added to the
            // category list.
            Categories.FindByID(TrunkCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }

        private static void AddNewAccountCode()
        {
            // create the new Business Object
            var temObject = Entity<AccountCode>.New();
            // Same steps as the other helpers; the account-code category must already be
            // registered.
            Categories.FindByID(AccountCodeCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }

        private static void AddNewDNISGroup()
        {
            // create the new Business Object
            var temObject = Entity<DNISGroup>.New();
            // Same steps as the other helpers, targeting the DNIS-group category.
            Categories.FindByID(DNISGroupCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);
            temTab.Show();
        }

        private static void AddNewDNIS()
        {
            // create the new Business Object
            var temObject = Entity<DNIS>.New();
            // Same steps as the other helpers, targeting the DNIS category.
            Categories.FindByID(DNISCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }

        private static void AddNewExtension()
        {
            // create the new Business Object
            var temObject = Entity<Extension>.New();
            // Same steps as the other helpers, targeting the extension category.
            Categories.FindByID(ExtensionCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }

        private static void AddNewExtensionGroup()
        {
            // create the new Business Object
            var temObject = Entity<ExtensionGroup>.New();
            // Same steps as the other helpers, targeting the extension-group category.
            Categories.FindByID(ExtensionGroupCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }

        private static void AddNewGateway()
        {
            // create the new Business Object
            var temObject = Entity<Gateway>.New();
            // Same steps as the other helpers, targeting the gateway category.
            Categories.FindByID(GatewayCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }
        
        private static void AddNewAgentGroup()
        {
            // create the new Business Object
            var temObject = Entity<AgentGroup>.New();
            // Same steps as the other helpers, targeting the agent-group category.
            Categories.FindByID(AgentGroupCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }

        private static void AddNewAgent()
        {
            // create the new Business Object
            var temObject = Entity<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent>.New();
            // Agent is fully qualified here because the code names it through the MediaEntities
            // namespace; otherwise it follows the same steps.
            Categories.FindByID(AgentCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }

        private static void AddNewPhoneNumberGroup()
        {
            // create the new Business Object
            var temObject = Entity<PhoneNumberGroup>.New();
            // Same steps as the other helpers, targeting the phone-number-group category.
            Categories.FindByID(PhoneNumberGroupCategoryIdentifier).DataSource.Add(temObject);

            // create the tab
            var temTab = new BusinessObjectContainer(temObject);

            temTab.Show();
        }
        #endregion
    }

    #endregion
}
