/*
 * Keeps one in-memory ApplicationData DataSet of configuration for the client, filled first from
 * the disk cache and a server sync, then kept current by merging change sets pushed through the
 * enterprise configuration service. Pushed callbacks are posted to the given
 * SynchronizationContext through Invoke. Each merge runs under a lock on mConfig and follows a
 * fixed order: reset after a restore, tenant filtering, pre-deletes, the merge itself, device
 * filtering, then AcceptChanges per changed table. Row-change handlers wired in the constructor
 * copy selected columns from configuration tables into state tables that share their primary keys.
 * Static maps built once describe which tables are device-filtered, mirrored and linked to
 * realtime memberships.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using Enterprise = jaltaRen.Configuration.BusinessObjects.Enterprise;
using Task = System.Threading.Tasks.Task;
using jaltaRen.Application.Data.Properties;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.Application.Data.Configuration
{
    internal partial class ConfigProvider : IDisposable, IConfigurationProvider
    {
        #region Members

        /// <summary>
        /// Raised after every pushed change has been handled, outside the lock and with empty
        /// arguments, including when the push carried no data or no changes.
        /// </summary>
        public event EventHandler<ReceivedEventArgs> ConfigurationDataChanged;
        /// <summary>
        /// Forwarded from the configuration service only when the user is registered for remote
        /// messages, and posted to the synchronization context.
        /// </summary>
        public event EventHandler<RestoreStartedEventArgs> RestoreStarted;
        /// <summary>
        /// Forwarded like RestoreStarted, but only after the reset flag has been queued so that the
        /// next merge starts from an empty DataSet.
        /// </summary>
        public event EventHandler<RestoreCompleteEventArgs> RestoreComplete;

        /// <summary>
        /// Raised after the merge and device filtering but before AcceptChanges, so handlers still
        /// see row states and original row versions.
        /// </summary>
        public event Action ConfigurationBeforeAcceptChanges;
        /// <summary>
        /// Receives the Guid keys of rows being removed, both from deletes in a server change set
        /// and from device filtering.
        /// </summary>
        public event Action<IEnumerable<Guid>> DevicesDeleted;

        /// <summary>
        /// Occurs before the entire data set is being filtered, i.e. when not in Aspect Call Center mode, and when
        /// the supervisor is not a \u201csite is business unit\u201d supervisor.
        /// Only applies if the user has any supervisor restrictions.
        /// </summary>
        public event Action<ApplicationData> BeforeFilterDataSet;

        #endregion

        #region Constructors
        /// <summary>
        /// Handlers are attached before any data arrives, so the first merge already fills the
        /// state tables. Constraint checking is off on the live DataSet so that merges and
        /// filtering deletes are not rejected by constraint checks.
        /// </summary>
        public ConfigProvider(IEnterpriseConfigServiceClient enterpriseConfigService, SynchronizationContext context)
        {
            mContext = context;
            mConfig = new ApplicationData(true) { EnforceConstraints = false };
            // NewRow raises TableNewRow, so every AgentState row, including those created by the
            // mirroring handler, gets its own empty collections for group presence and
            // conversation ids.
            mConfig.AgentState.TableNewRow += (sender, args) =>
            {
                var row = (ApplicationData.AgentStateRow)args.Row;
                row.ObservablePresentInGroups = new System.Collections.ObjectModel.ObservableCollection<Guid>();
                row.ObservableConversationIds = new System.Collections.ObjectModel.ObservableCollection<string>();
            };
            // The keys of mMirroredTables are table names from a separate schema instance, so they
            // are looked up by name in mConfig; each table found there gets the mirroring
            // handlers.
            foreach (var table in mMirroredTables.Select(mirrorSet => mConfig.Tables[mirrorSet.Key]))
            {
                table.RowChanged += OnMirroredParentRowChanged;
                table.RowDeleting += OnMirroredParentRowDeleting;
            }

            // Agent state changes are copied into AgentShift, and employee state changes push
            // nicknames into agent states; these handlers chain together with the mirroring
            // handlers.
            mConfig.AgentState.AgentStateRowChanged += OnAgentStateRowChanged;
            mConfig.EmployeeState.EmployeeStateRowChanged += OnEmployeeStateRowChanged;

            mConfigService = enterpriseConfigService;
            // Without remote registration no service events are subscribed, so the data only
            // changes through the initial load in GetApplicationData.
            if (Authentication.Instance.IsRegisteredForRemoteMessages)
            {
                mConfigService.RestoreStarted += (sender, args) =>
                {
                    if (RestoreStarted != null)
                    {
                        Invoke(() => RestoreStarted(sender, args));
                    }
                };

                mConfigService.RestoreComplete += (sender, args) =>
                {
                    // The flag is set through Invoke, the same path that pushed merges take, and
                    // the next UpdateApplicationData clears the DataSet before merging.
                    Invoke(() => mResetConfig = true);
                    if (RestoreComplete != null)
                    {
                        Invoke(() => RestoreComplete(sender, args));
                    }
                };

                // Every pushed change set enters through this handler; Dispose detaches it again.
                mConfigService.ResilientConfigDataChanged += OnResilientConfigDataChanged;
                // The service's entity-change buffer is told to release its events on the same
                // context that this provider posts to.
                mConfigService.EntityChangedEventBuffer.ReleaseContext = mContext;
            }
        }
        #endregion

        #region Entity/Business Object Access

        /// <summary>
        /// Returns the same shared mConfig instance on every call. Data is loaded only while every
        /// table is empty, and the lock keeps concurrent callers and pushed merges from loading or
        /// merging at the same time.
        /// </summary>
        public ApplicationData GetApplicationData()
        {            
            // sync yoursite on main thread
            lock (mConfig)
            {
                if (ShouldFetchData(mConfig))
                {
                    // The cached-data tag names the DSYourSite entry that the cache manager loads.
                    var request = new GetYourSiteDataRequest { CachedDataTagName = "DSYourSite" };
                    var response = new GetYourSiteDataResponse();
                    DSYourSite yourSite = null;

                    // First try to load from disk
                    Logger.Log(this, Level.Debug, "Attempting to load DSYourSite from local disk cache.");
                    try
                    {
                        // A cache failure is folded into the response's error fields, so the
                        // branch below logs it and the server sync still runs.
                        ConfigCacheManager.LoadDataSetFromCache(request, response);
                    }
                    catch (Exception e)
                    {
                        response.HasErrors = true;
                        response.Error = jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromException(e);
                        Logger.Log(this, Level.Error, "Error trying to load DSYourSite from disk cache. It is safe to ignore this error since we will continue on trying to load from the server.  Error msg: {0}", e);
                    }

                    // A timeout of -1 makes WaitOne wait without limit, so without a usable cache
                    // the call blocks until the server sync ends. A successful cache load replaces
                    // it with the configured timeout.
                    int timeout = -1;
                    if (!response.HasErrors && response.Data != null && (response.LoadedFromCache || response.LoadedFromMemoryCache))
                    {
                        yourSite = response.Data;
                        Logger.Log(this, Level.Debug, "Successfully loaded DSYourSite from local disk cache.");
                        // Shorten timeout since we already loaded from disk.
                        timeout = (int)Settings.Default.SyncDSYourSiteTimeout.TotalMilliseconds;
                    }
                    else if (response.HasErrors)
                    {
                        Logger.Log(this, Level.Error, "Error trying to load DSYourSite from disk cache. It is safe to ignore this error since we will continue on trying to load from the server.  Error msg: {0}", response.Error);
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug, "Unable to load DSYourSite from local disk cache because no cache exits.");
                    }

                    // Asynchronously sync DSYourSite
                    var syncYourSiteSignal = new AutoResetEvent(false);
                    // The sync runs on a pool thread so that the wait can be bounded. On failure,
                    // yourSite keeps the cached copy or stays null, and the finally block always
                    // sets the signal so the waiter is never left blocked.
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            yourSite = mConfigService.SyncYourSite(Guid.Empty).Data;
                            Logger.Log(this, Level.Debug, "Successfully synchronized DSYourSite with the server.");
                        }
                        catch (Exception x)
                        {
                            Logger.Log(this, Level.Warning, @"Unable to synchronize your site data:  {0}", x);
                        }
                        finally
                        {
                            syncYourSiteSignal.Set();
                        }
                    });

                    Logger.Log(Level.Debug, "Synchronizing DSYourSite with the server with timeout value of {0}", TimeSpan.FromMilliseconds(timeout));
                    // When the wait times out, the code goes on with whatever yourSite holds at
                    // that moment, normally the copy loaded from the cache.
                    if (!syncYourSiteSignal.WaitOne(timeout))
                    {
                        Logger.Log(this, Level.Warning, @"Exceeded timeout value of {0} while trying to synchronize DSYourSite with server.  Using DSYourSite loaded from disk cache.", TimeSpan.FromMilliseconds(timeout));
                    }

                    // The full set is passed both as the full configuration and as the change set,
                    // so all of its rows are merged. If the cache load and the sync both failed,
                    // yourSite is null: UpdateApplicationData logs and returns, mConfig stays
                    // empty, and the next call tries again.
                    UpdateApplicationData(yourSite, yourSite);
                }
            }
            return mConfig;
        }

        public jaltaRen.Configuration.BusinessObjects.Enterprise GetEnterprise()
        {                       
            // Fetches the enterprise object afresh through the static Enterprise.Get on every
            // call; nothing is cached here.
            return jaltaRen.Configuration.BusinessObjects.Enterprise.Get();
        }

        public IEnumerable<MediaServerBase> GetMediaServers(params WhereInfo[] whereInfos)
        {
            // The filters are applied to a new media server collection and loaded on every call.
            return new MediaServerCollection().Where(whereInfos).Load();            
        }

        public MediaServerBase GetMediaServer(params WhereInfo[] whereInfos)
        {
            // Returns null when no media server matches the filters.
            return GetMediaServers(whereInfos).FirstOrDefault();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Detaches the pushed-change handler so that no further merges arrive, then empties the
        /// DataSet.
        /// </summary>
        public void Dispose()
        {
            mConfigService.ResilientConfigDataChanged -= OnResilientConfigDataChanged;
            mConfig.Clear();
        }

        #endregion

        #region Privates (Properties, Methods, Static Members)

        private static ExtendedPrincipal CurrentPrincipal => Authentication.Instance.CurrentPrincipal;
        private static Identity CurrentIdentity => Authentication.Instance.CurrentIdentity;

        /// <summary>
        /// Check if any of the tables in the DataSet have data available.
        /// </summary>
        /// <param name="aDataSet"></param>
        /// <returns></returns>
        private static bool ShouldFetchData(System.Data.DataSet aDataSet)
        {
            // True only when every table has zero rows; a single row in any table, even a row
            // marked deleted that is still in the collection, prevents a fetch.
            return !aDataSet.Tables.AsEnumerable().Any(aTable => aTable.Rows.Cast<DataRow>().Any());
        }

        #region Data Update Methods

        /// <summary>
        /// DataFlow call back for when data has changed at the server.
        /// Make sure we call OnConfigurationDataChanged() on the synchronization context.
        /// </summary>
        /// <param name="aArgs"></param>
        private void OnResilientConfigDataChanged(ResilientConfigDataChangedArgs aArgs)
        {
            // With a context, the handler is only posted here, so an exception thrown later on the
            // context is not caught by this block. Without a context, the handler runs inline and
            // its exceptions are logged here.
            try
            {
                Invoke(() => OnConfigurationDataChanged(aArgs));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, e.ToString());
            }
        }

        /// <summary>
        /// Synchronize the application data with new configuration data.
        /// </summary>
        /// <param name="aArgs"></param>
        private void OnConfigurationDataChanged(ResilientConfigDataChangedArgs aArgs)
        {
            lock (mConfig)
            {                
                Logger.Log(this, Level.Info, "Synchronizing configuration data...");

                // Locking on the incoming set keeps other code that locks the same instance from
                // changing it while its changes are extracted. GetChanges returns null when
                // nothing is pending.
                if (aArgs.YourSite != null)
                {
                    lock (aArgs.YourSite)
                    {
                        var lChangeSet = (DSYourSite)aArgs.YourSite.GetChanges();
                        if (lChangeSet != null)
                        {
                            // The change set is extended with realtime membership rows before it
                            // is merged.
                            var preProcessedChangeSet = CreateChangeSet(aArgs.YourSite, lChangeSet);
                            UpdateApplicationData(aArgs.YourSite, preProcessedChangeSet);
                        }
                    }
                }
            }
            // Raised outside the lock, so handlers can call GetApplicationData without waiting on
            // a merge.
            if (ConfigurationDataChanged != null)
            {
                ConfigurationDataChanged(this, new ReceivedEventArgs());
            }
        }

        /// <summary>
        /// Creates a change set that accommodates realtime membership for live filtering.
        /// </summary>
        /// <param name="yourSite"></param>
        /// <param name="changeSet"></param>
        /// <returns></returns>
        private DSYourSite CreateChangeSet(DSYourSite yourSite, DSYourSite changeSet)
        {            
            // For each parent table in mRealTimeMembershipTables, each accessible, active and
            // realtime row in the change set pulls from the full set the membership rows whose
            // link column equals its key. A row is kept only if it is absent from both the change
            // set and mConfig and its foreign keys resolve inside the change set. For example, an
            // agent row in the change set whose agent-group membership rows are unchanged in the
            // full set and missing from mConfig gets those rows imported.
            if (changeSet != null)
            {
                mRealTimeMembershipTables.ForEach(
                    pair => changeSet.Tables[pair.Key].AsEnumerable().Where(row => row.IsAccessible()).Where(CheckActiveAndRealtime).ForEach(
                        row => pair.Value.ForEach(
                            membershipLink => yourSite.Tables[membershipLink.Item1.TableName].SelectByColumn(membershipLink.Item2.ColumnName, row.GetPkeyFrom()).Where(membershipRow => MembershipRowDoesNotExist(changeSet, membershipLink, membershipRow)).Where(membershipRow => WillHaveImportReferentialIntegrity(changeSet.Tables[membershipLink.Item1.TableName], membershipRow)).ForEach(
                                membershipRow =>
                                {
                                    // We need to add realtime memberships that are associated with rows that have unchanged state.
                                    var membershipTable = changeSet.Tables[membershipLink.Item1.TableName];
                                    // ImportRow keeps the row's state, so an Unchanged membership
                                    // row arrives as Unchanged and is then marked Added below,
                                    // which makes it a new row in the change set.
                                    membershipTable.ImportRow(membershipRow);
                                    if (membershipRow.RowState == DataRowState.Unchanged)
                                    {
                                        membershipTable.FindMatching(membershipRow).SetAdded();
                                    }
                                })))
                    );
            }            
            return changeSet;
        }

        /// <summary>
        /// Requiring absence from both the change set and the live DataSet keeps an import from
        /// duplicating a key that is already present in either one.
        /// </summary>
        private bool MembershipRowDoesNotExist(DSYourSite changeSet, Tuple<DataTable, DataColumn> membershipLink, DataRow membershipRow)
        {
            var membershipTableName = membershipLink.Item1.TableName;
            return changeSet.Tables[membershipTableName].FindMatching(membershipRow) == null &&
                   mConfig.Tables[membershipTableName].FindMatching(membershipRow) == null;
        }

        private static bool WillHaveImportReferentialIntegrity(DataTable table, DataRow row)
        {
            // For every foreign key on the change-set table, either one of the key columns allows
            // nulls and is null in the row, or the parent table in the change set already holds a
            // matching key. For example, a membership row whose parent group is not in the change
            // set is skipped, so it cannot break a constraint on import.
            return table.Constraints.OfType<ForeignKeyConstraint>().All(constraint => constraint.Columns.Any(column => column.AllowDBNull && row.IsNull(column.ColumnName)) || constraint.RelatedTable.FindByPkey(constraint.Columns.Select(column => row[column.ColumnName]).ToArray()) != null);
        }

        /// <summary>
        /// Synchronize ConfigDictionaryDataTable outside of a using statement so the if there is an error merging during the merge it does not roll back we call AcceptChanges on Changes
        /// </summary>
        /// <param name="aFullConfig"></param>
        /// <param name="aChanges"></param>
        private void UpdateApplicationData(DSYourSite aFullConfig, DSYourSite aChanges)
        {
            // The elapsed time of the whole update is logged at Info level when the block ends.
            using (new DebugStopWatch("UpdateApplicationData() took", true, Level.Info))
            {
                // The flag is cleared first so that only one merge resets. The DataSet and the
                // lookup cache are emptied, and the incoming data rebuilds them from scratch.
                if (mResetConfig)
                {
                    mResetConfig = false;
                    Logger.Log(this, Level.Warning, "Restore detected. Clearing memory cache.");
                    mConfig.Clear();
                    LookUpManager.Reset();
                }

                // The reset above has already happened when this early return is taken, so a
                // restore followed by a null set leaves mConfig empty.
                if (aFullConfig == null || aChanges == null)
                {
                    Logger.Log(this, Level.Warning, "aFullConfig is null [{0}] and aChanges is null [{1}]", aFullConfig == null, aChanges == null);
                    return;
                }

                // Raised before any delete is applied. Every deleted row with a single Guid key
                // counts, whatever table it is in.
                RaiseDevicesDeleted(GetDeletedDevices(aChanges));

                try
                {
                    // Tenant filtering changes the full set, not the change set; it matters later
                    // because FilterDevices evaluates rows against the full set.
                    FilterIfTenanting(aFullConfig);
                    // State and membership rows for deleted keys are removed before the merge
                    // brings in the deletions themselves.
                    ProcessPreDeletes(aChanges);
                    // With preserveChanges false, incoming values overwrite local ones.
                    // MissingSchemaAction.Ignore drops any table or column the ApplicationData
                    // schema does not have.
                    mConfig.Merge(aChanges, false, MissingSchemaAction.Ignore);
                    LookUpManager.Reset();                                        
                }
                catch (ConstraintException)
                {
                    // A constraint failure is only logged. Filtering and AcceptChanges still run
                    // on whatever was merged, but the lookup reset inside the try block is
                    // skipped.
                    string errors = ApplicationDataUtil.GetDataSetErrors(mConfig);
                    Logger.Log(this, Level.Error, "Error merging data into DSCCC:  {0}", errors);
                }
                

                // Filtering runs after the merge, so newly merged rows that fail a check are
                // deleted before they are accepted.
                FilterDevices(aFullConfig);

                RaiseBeforeAcceptChanges();

                // AcceptChanges runs only for tables that have rows in the change set, that exist
                // in mConfig and that are not blacklisted. Rows changed in other tables, such as
                // state rows touched only by handlers, keep their pending state.
                foreach(var change in aChanges.Tables.AsEnumerable())
                {
                    Logger.Log(Level.Info, "Changed Table {0}. Rows: {1}", change.TableName, change.Rows.Count);
                    if (change.Rows.Count > 0)
                    {
                        if (mConfigChangesBlacklist.Contains(change.TableName))
                        {
                            Logger.Log(Level.Info, "AcceptChanges excluding table {0}", change.TableName);
                        }
                        else
                        {
                            var mergedTable = mConfig.Tables[change.TableName];
                            if (mergedTable != null)
                            {
                                mergedTable.AcceptChanges();
                            }
                        }
                    }
                }
                Logger.Log(this, Level.Info, "Completed synchronizing configuration data.");                
            }
        }

        /// <summary>
        /// Only occurs in APAS supervisor scenario.
        /// </summary>
        private void RaiseBeforeFilterDataSet()
        {
            // Does nothing without subscribers; otherwise subscribers receive the live DataSet.
            if (BeforeFilterDataSet != null)
            {
                BeforeFilterDataSet(mConfig);
            }
        }

        /// <summary>
        /// When devices are deleted, client applications should be unaware of them from the get-go.
        /// To give applications the oportunity to remove the devices that they're using, we fire the event
        /// before the changes are accepted by the underlying DataTable.
        /// </summary>
        /// <param name="deletedDeviceIds"></param>
        private void RaiseDevicesDeleted(IEnumerable<Guid> deletedDeviceIds)
        {
            // Does nothing without subscribers; it is called once per merge and once for each
            // table in the device filter map.
            if (DevicesDeleted != null)
            {
                DevicesDeleted(deletedDeviceIds);
            }
        }

        private void RaiseBeforeAcceptChanges()
        {
            // Does nothing without subscribers; it is called once per merge, between filtering and
            // AcceptChanges.
            if (ConfigurationBeforeAcceptChanges != null)
            {
                ConfigurationBeforeAcceptChanges();
            }
        }
        
        /// <summary>
        /// Membership rows in mConfig that match deleted membership keys are deleted, as are state
        /// rows whose key equals the key of a deleted agent, agent group, queue, queue group,
        /// employee or extension. State rows share their configuration row's primary key, as the
        /// mirroring handler shows when it creates them.
        /// </summary>
        private void ProcessPreDeletes(DSYourSite changes)
        {
            // GetChanges returns null when the change set holds no deleted rows, and then nothing
            // is removed.
            var deletedRows = (DSYourSite)(changes.GetChanges(DataRowState.Deleted));
            if (deletedRows != null)
            {
                DeleteMatchingRows(deletedRows.tblConfig_QueueAgentGroupMembers);
                DeleteMatchingRows(deletedRows.tblConfig_AgentGroupMembers);
                DeleteMatchingStateRows(mConfig.AgentState, GetDeletedPkeys(deletedRows.tblConfig_Agent));
                DeleteMatchingStateRows(mConfig.AgentGroupNow, GetDeletedPkeys(deletedRows.tblConfig_AgentGroup));
                DeleteMatchingStateRows(mConfig.QueueNow, GetDeletedPkeys(deletedRows.tblConfig_Queue));
                DeleteMatchingStateRows(mConfig.QueueGroupNow, GetDeletedPkeys(deletedRows.tblConfig_QueueGroup));
                DeleteMatchingStateRows(mConfig.EmployeeState, GetDeletedPkeys(deletedRows.tblConfig_Employee));
                DeleteMatchingStateRows(mConfig.ExtensionState, GetDeletedPkeys(deletedRows.tblConfig_Extension));
            }
        }

        private static IEnumerable<object[]> GetDeletedPkeys(DataTable deletedTableRows)
        {
            // Deleted rows have no Current version, so their key is read from the Original
            // version.
            return deletedTableRows.AsEnumerable().Select(row => (object[])(row.GetPrimaryKey(DataRowVersion.Original)));
        }

        private static void DeleteMatchingStateRows(DataTable stateTable, IEnumerable<object[]> deletedPkeys)
        {
            // Keys with no state row are skipped. The matches are collected into a list before any
            // row is deleted.
            deletedPkeys
                .Select(pkey => stateTable.FindByPkey(pkey))
                .Where(stateRow => stateRow != null)
                .ToList()
                .ForEach(row => row.Delete());
        }

        private void DeleteMatchingRows(DataTable dataTable)
        {
            // Each deleted row's original key is looked up in mConfig's table of the same name;
            // rows that are not present there are ignored.
            dataTable.AsEnumerable()
                .Select(deletedMemberRow => mConfig.Tables[dataTable.TableName].FindByPkey((object[])deletedMemberRow.GetPrimaryKey(DataRowVersion.Original)))
                .Where(currentMemberRow => currentMemberRow != null)
                .ForEach(row => row.Delete());
        }

        private static IEnumerable<Guid> GetDeletedDevices(DataSet aChanges)
        {
            var lToReturn = new List<Guid>();
            var deleteSet = aChanges.GetChanges(DataRowState.Deleted);
            if (deleteSet != null)
            {
                // Only single-column Guid keys are kept. For example, a deleted agent row keyed
                // {g} yields g, while a membership row keyed by two columns yields nothing.
                lToReturn.AddRange(deleteSet.Tables.Cast<DataTable>().SelectMany(lTable => lTable.Rows.Cast<DataRow>(), (lTable, lRow) => (object[])lRow.GetPrimaryKey(DataRowVersion.Original)).Where(lPrimaryKey => lPrimaryKey.Length == 1 && lPrimaryKey[0] is Guid).Select(lPrimaryKey => (Guid)lPrimaryKey[0]));
            }
            return lToReturn;
        }

        /// <summary>
        /// Delete rows that do not belong on this application.
        /// </summary>
        /// <param name="aFullConfig"></param>
        private void FilterDevices(DSYourSite aFullConfig)
        {
            // For each table in the filter map, every row of mConfig's table that fails a check is
            // collected. The table must exist in mConfig under that name. The event is raised once
            // per table, even with an empty list, and the rows are deleted afterwards. Those
            // deletes fire the mirroring handler, which removes the matching state rows.
            foreach (List<DataRow> lDeletedRows in mDeviceFilterMap.Select(lPair => mConfig.Tables[lPair.Key].Rows.Cast<DataRow>().Where(lRow => ShouldFilter(lRow, aFullConfig, lPair.Value)).Distinct().ToList()))
            {
                RaiseDevicesDeleted(lDeletedRows.Select(aRow => (Guid)aRow["Pkey"]).ToList());
                // Only rows that are still accessible are deleted.
                lDeletedRows.Where(DataSetUtil.IsAccessible).ForEach(aRow => aRow.Delete());
            }
        }

        /// <summary>
        /// Only perform the filter if site based security is in use AND the current identity is a user identity.
        /// </summary>
        /// <param name="fullConfig"></param>
        static void FilterIfTenanting(DSYourSite fullConfig)
        {
            // Both conditions are needed, site-based security on the enterprise and a user
            // identity. The full set's constraints are switched off before its unassociated sites
            // are removed.
            if (fullConfig.Enterprise.UseSiteBasedSecurity && jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity is UserIdentity)
            {
                fullConfig.DisableDeprecatedConstraints();
                ApplicationDataUtil.FilterUnassociatedSites(fullConfig);
            }
        }

        /// <summary>
        /// Check active + realtime, check device access based on tenant, check device specific filter.
        /// </summary>
        /// <param name="aRow"></param>
        /// <param name="aFullConfig"></param>
        /// <param name="aDevicePair"></param>
        /// <returns></returns>
        private static bool ShouldFilter(DataRow aRow, DSYourSite aFullConfig, Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>> aDevicePair)
        {
            // The checks short-circuit: the access check runs only for active, realtime rows, and
            // the table-specific filter runs only when both earlier checks pass. For example, an
            // inactive agent is filtered without any principal lookup.
            return aRow.IsAccessible() && (!CheckActiveAndRealtime(aRow) || !CheckDeviceRowAccess(aRow, aDevicePair.First) || !CheckDeviceSpecificFilter(aRow, aFullConfig, aDevicePair.Second));
        }

        /// <summary>
        /// Check device specific filter if available.
        /// </summary>
        /// <param name="aRow"></param>
        /// <param name="aFullConfig"></param>
        /// <param name="aDeviceSpecificFilter"></param>
        /// <returns></returns>
        private static bool CheckDeviceSpecificFilter(DataRow aRow, DSYourSite aFullConfig, Func<DSYourSite, DataRow, bool> aDeviceSpecificFilter)
        {
            // A table with no extra filter passes this check.
            return aDeviceSpecificFilter == null || aDeviceSpecificFilter(aFullConfig, aRow);
        }

        /// <summary>
        /// Valid row is both active and realtime.
        /// </summary>
        /// <param name="aRow"></param>
        /// <returns></returns>
        private static bool CheckActiveAndRealtime(DataRow aRow)
        {
            // A row passes only if it is both realtime and active; a table without one of these
            // columns passes that part of the check.
            return CheckStateOf(aRow, "IsRealTime") && CheckStateOf(aRow, "isActive");
        }

        /// <summary>
        /// Used for checking rows with and without 'IsActive' and 'IsRealtime' columns.
        /// </summary>
        /// <param name="aRow"></param>
        /// <param name="aColumnName"></param>
        /// <returns></returns>
        private static bool CheckStateOf(DataRow aRow, string aColumnName)
        {
            // A missing column yields true; a present column yields its value, so it must hold a
            // non-null bool. For example, IsRealTime = false gives false.
            return !(aRow.Table.Columns.Contains(aColumnName) && !(bool)aRow[aColumnName]);
        }

        /// <summary>
        /// Check if device row is visible based on identity restrictions.
        /// </summary>
        /// <param name="aDataRow"></param>
        /// <param name="aDeviceType"></param>
        /// <returns></returns>
        private static bool CheckDeviceRowAccess(DataRow aDataRow, DeviceTypes aDeviceType)
        {
            // Media servers skip the principal check. Other device types are checked by the first
            // element of the row's key, cast to Guid.
            return mNonSecurityDeviceTypes.Contains(aDeviceType) || CurrentPrincipal.CheckDeviceAccess((Guid)((object[])aDataRow.GetPrimaryKey())[0], aDeviceType);
        }

        /// <summary>
        /// Check if agent's employee is visible.
        /// </summary>
        /// <param name="aFullConfig"></param>
        /// <param name="aAgentRow"></param>
        /// <returns></returns>
        private static bool CheckAgentEmployee(DSYourSite aFullConfig, DataRow aAgentRow)
        {
            var agentRow = (ApplicationData.tblConfig_AgentRow)aAgentRow;
            // A null employee link becomes Guid.Empty, so the agent is visible only if an employee
            // row has that key.
            return IsEmployeeVisible(aFullConfig, agentRow.IsFKEmployeeNull() ? Guid.Empty : agentRow.FKEmployee);
        }

        /// <summary>
        /// Check if the employee is visible.
        /// </summary>
        /// <param name="aFullConfig"></param>
        /// <param name="aEmployeeId"></param>
        /// <returns></returns>
        private static bool IsEmployeeVisible(DSYourSite aFullConfig, Guid aEmployeeId)
        {
            return AreAnyEmployeesVisible(aFullConfig, new List<Guid> { aEmployeeId });
        }
        
        private static bool AreAnyEmployeesVisible(DSYourSite fullConfig, IList<Guid> employeeIds)
        {
            // Unknown ids and non-realtime employees are dropped; an empty result, including an
            // empty input list, returns false.
            var employees = employeeIds.Select(id => fullConfig.tblConfig_Employee.FindByPkey(id)).Where(row => row != null && row.IsRealTime).ToList();
            if (employees.Any())
            {
                // With employee-based filtering, at least one remaining employee must also pass
                // the principal's access check; otherwise any remaining employee is enough.
                if (CurrentPrincipal.UsesEmployeeBasedFiltering())
                {
                    return employees.Any(row => CheckDeviceRowAccess(row, DeviceTypes.Employee));
                }
                return true;
            }
            return false;
        }

        private static bool AreAnyEmployeesVisible(DSYourSite fullConfig, IList<Guid> employeeIds, bool isLicensedExtension)
        {  
            // When isLicensedExtension is true the existence and realtime test is bypassed, so any
            // non-empty id list passes when the principal does not use employee-based filtering.
            // An empty list still returns false.
            var employees = employeeIds.Select(id => fullConfig.tblConfig_Employee.FindByPkey(id)).Where(row => (row != null && row.IsRealTime) || isLicensedExtension).ToList();
            if (employees.Any())
            {
                if (CurrentPrincipal.UsesEmployeeBasedFiltering())
                {
                    return employees.Any(row => CheckDeviceRowAccess(row, DeviceTypes.Employee));
                }
                return true;
            }
            return false;
        }

        private static bool CheckFilterExtension(DSYourSite aFullConfig, DataRow aExtensionRow)
        {
            var lExtension = (ApplicationData.tblConfig_ExtensionRow)aExtensionRow;
            var licenseInfo = CurrentIdentity.LicenseInfo;
            
            // The checks run in order. VWM extension types are always kept. A reporter or
            // call-accounting-only license keeps only costed extensions. Employee-based filtering
            // keeps an extension only when an associated employee is visible. Every other
            // extension is kept.
            if (Extension.IsVWMExtensionType((ExtensionType) lExtension.FKExtensionType))
            {
                return true;
            }
            if (licenseInfo.IsBusinessReporterAndOrCallAccountingOnly)
            {
                return lExtension.IsCosted;
            }
            if (CurrentPrincipal.UsesEmployeeBasedFiltering())
            {
                // Filter out extensions that don't have association
                var lAssociations = aFullConfig.tblConfig_EmployeeExtensionMembers;
                // Employees are gathered from the association rows for this extension. For
                // example, a costed extension with no associations gives an empty list and is
                // therefore filtered.
                var lAssocitedEmployees = lAssociations.SelectByColumn(lAssociations.FKExtensionColumn, lExtension.Pkey).Cast<DSYourSite.tblConfig_EmployeeExtensionMembersRow>().Select(aMember => aMember.FKEmployee).ToList();
                return AreAnyEmployeesVisible(aFullConfig, lAssocitedEmployees, lExtension.IsCosted);
            }
            return true;
        }

        private static bool CheckIsNotHistoricalNode(DSYourSite aFullConfig, DataRow aNodeRow)
        {
            // A node passes only when its table has an IsHistorical column holding false; a
            // missing column or a true value both make the check fail.
            return !CheckStateOf(aNodeRow, "IsHistorical");
        }

        #endregion

        #region Data Updates

        /// <summary>
        /// Several side effects of updating the identifying information of an employee.
        /// 1.  Update the agent state nickname.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnEmployeeStateRowChanged(object sender, ApplicationData.EmployeeStateRowChangeEvent args)
        {
            var employeeStateRow = args.Row;
            // Only change actions on accessible employee state rows are handled.
            if (employeeStateRow.IsAccessible() && args.Action.IsChange())
            {
                // Accessible agents linked to this employee are found, and the nickname is copied
                // into each agent's state row. A null nickname is written only when the agent
                // state nickname is not already null, which avoids a redundant change.
                mConfig.tblConfig_Agent.Where(DataSetUtil.IsAccessible).Where(agentRow => !agentRow.IsFKEmployeeNull()).Where(agentRow => agentRow.FKEmployee == employeeStateRow.Pkey).Select(agentRow => agentRow.GetStateRow()).Where(agentStateRow => agentStateRow != null).ForEach(agentStateRow =>
                {
                    if (employeeStateRow.IsNickNameNull())
                    {
                        if (!agentStateRow.IsNickNameNull())
                        {
                            agentStateRow.SetNickNameNull();
                        }
                    }
                    else
                    {
                        agentStateRow.NickName = employeeStateRow.NickName;
                    }
                });
            }
        }

        private void OnAgentStateRowChanged(object sender, ApplicationData.AgentStateRowChangeEvent args)
        {
            // For change actions, first name, last name and reporting are copied to the AgentShift
            // row with the same key.
            if (args.Action.IsChange())
            {
                var agentShiftTable = mConfig.AgentShift;
                UpdateDependentRow(args.Row, agentShiftTable, agentShiftTable.FirstNameColumn, agentShiftTable.LastNameColumn, agentShiftTable.ReportingColumn);
            }
        }

        private void OnMirroredParentRowDeleting(object sender, DataRowChangeEventArgs args)
        {
            // When a parent row is deleted, its mirrored state row is deleted too, if there is
            // one.
            PerformOnDependentRow(args.Row, (parentRow, dependentRow, dependentTable, mirrorColumns) => { if (dependentRow != null) dependentRow.Delete(); });
        }

        private void OnMirroredParentRowChanged(object sender, DataRowChangeEventArgs args)
        {
            if (args.Action.IsChange())
            {
                // A missing state row is created with the parent's key, which fires TableNewRow
                // for AgentState. The mirror columns are then copied inside BeginEdit/EndEdit so
                // one change notification covers them. For example, a merged extension with no
                // ExtensionState row gains one holding its name, reporting, type and node. Node
                // rows have no mirror columns, so the handler only ensures a MediaServerState row
                // exists.
                PerformOnDependentRow(args.Row, (parentRow, dependentRow, dependentTable, mirrorColumns) =>
                {                    
                    //The value of dependentRow can be null because there is no row with a matching key in the dependent table, e.g. Extension is being modified, but not ExtensionState.
                    if (parentRow.IsAccessible())
                    {
                        if (dependentRow == null)
                        {
                            dependentRow = dependentTable.NewRow();
                            dependentRow.SetPrimaryKey(parentRow.GetPrimaryKey());
                            dependentTable.Rows.Add(dependentRow);                            
                        }

                        dependentRow.BeginEdit();
                        foreach (var mirrorColumn in mirrorColumns)
                        {
                            dependentRow[mirrorColumn.ColumnName] = parentRow[mirrorColumn.ColumnName];
                        }
                        dependentRow.EndEdit();
                    }
                });
            }
        }

        private void PerformOnDependentRow(DataRow parentRow, Action<DataRow, DataRow, DataTable, IEnumerable<DataColumn>> action)
        {
            // Detached rows are ignored. A deleted row's key is read from its Original version
            // because it has no Current version. The lookup by table name relies on the handler
            // being attached only to tables in mMirroredTables.
            if (parentRow.RowState != DataRowState.Detached)
            {
                var mirrorTableSet = mMirroredTables[parentRow.Table.TableName];
                var localTable = mConfig.Tables[mirrorTableSet.Item1.TableName];
                var localRow = localTable.FindByPkey(parentRow.GetPrimaryKey(parentRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current));
                action(parentRow, localRow, localTable, mirrorTableSet.Item2);
            }
        }

        private static void UpdateDependentRow(DataRow row, DataTable dependentTable, params DataColumn[] columnList)
        {
            // Inaccessible rows and rows with no dependent row are skipped. Only columns whose
            // values differ are assigned, so unchanged values raise no further change events.
            if (row.IsAccessible())
            {
                var dependentRow = dependentTable.FindByPkey(row.GetPrimaryKey());
                if (dependentRow != null)
                {                    
                    foreach (var columnName in columnList.Select(column => column.ColumnName).Where(columnName => !dependentRow[columnName].Equals(row[columnName])))
                    {
                        dependentRow[columnName] = row[columnName];
                    }
                }
            }            
        }
        #endregion


        private void Invoke(Action action)
        {
            // With a context, the action is posted and runs later on that context; without one, it
            // runs inline on the caller's thread.
            if (mContext != null)
            {
                mContext.Post(obj => action(), null);
            }
            else
            {
                action();
            }
        }
        #endregion

        #region Privates (Data)
        /// <summary>
        /// Maps the name of each filtered table to its device type and an optional extra filter,
        /// which receives the full set and the row; FilterDevices consumes it.
        /// </summary>
        private static readonly IDictionary<string, Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>> mDeviceFilterMap;

        /// <summary>
        /// Device types that skip the principal's access check in CheckDeviceRowAccess.
        /// </summary>
        private static readonly IList<DeviceTypes> mNonSecurityDeviceTypes = new List<DeviceTypes> { DeviceTypes.MediaServer };

        /// <summary>
        /// Maps each parent table name to its state table and the columns copied into it. Only the
        /// names of these tables and columns are used at run time.
        /// </summary>
        private static readonly IDictionary<string, Tuple<DataTable, IEnumerable<DataColumn>>> mMirroredTables;

        /// <summary>
        /// Parent table to multiple collections of table - column pairs which denote the apropriate relationship.
        /// </summary>
        private static readonly IDictionary<string, IList<Tuple<DataTable, DataColumn>>> mRealTimeMembershipTables;

        /// <summary>
        /// Tables whose pending changes are left unaccepted after a merge.
        /// </summary>
        private static readonly ISet<string> mConfigChangesBlacklist;
        private readonly IEnterpriseConfigServiceClient mConfigService;
        private readonly ApplicationData mConfig;
        private readonly SynchronizationContext mContext;
        /// <summary>
        /// Set when a restore completes, and cleared by the next UpdateApplicationData, which
        /// empties the DataSet first.
        /// </summary>
        private bool mResetConfig;

        static ConfigProvider()
        {
            // These are throwaway schema instances; only the names of their tables and columns are
            // used, and those names are looked up in each live DataSet.
            var yourSiteSchema = new DSYourSite();
            mDeviceFilterMap = new Dictionary<string, Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>>
                                                                              {
                                                                                  {yourSiteSchema.tblEnterpriseConfig_Node.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.MediaServer, CheckIsNotHistoricalNode)},
                                                                                  {yourSiteSchema.tblConfig_AgentGroup.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.AgentGroup, null)},
                                                                                  {yourSiteSchema.tblConfig_Agent.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.Agent, CheckAgentEmployee)},
                                                                                  {yourSiteSchema.tblConfig_EmployeeGroup.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.EmployeeGroup, null)},
                                                                                  {yourSiteSchema.tblConfig_Employee.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.Employee, null)},
                                                                                  {yourSiteSchema.tblConfig_QueueGroup.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.QueueGroup, null)},
                                                                                  {yourSiteSchema.tblConfig_Queue.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.Queue, null)},
                                                                                  {yourSiteSchema.tblConfig_ExtensionGroup.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.VoiceExtensionGroup, null)},
                                                                                  {yourSiteSchema.tblConfig_Extension.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.VoiceExtension, CheckFilterExtension)},
                                                                                  {yourSiteSchema.tblConfig_AccountCodeGroup.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.AccountCodeGroups, null)},
                                                                                  {yourSiteSchema.tblConfig_AccountCode.TableName, new Pair<DeviceTypes, Func<DSYourSite, DataRow, bool>>(DeviceTypes.AccountCode, null)}
                                                                              };

            // This instance supplies the state tables and columns for mMirroredTables and the
            // membership tables and link columns for mRealTimeMembershipTables.
            var schema = new ApplicationData(true);
            var agentState = schema.AgentState;
            var employeeState = schema.EmployeeState;
            var extensionState = schema.ExtensionState;
            var queueNow = schema.QueueNow;
            var queueGroupNow = schema.QueueGroupNow;
            var agentGroupNow = schema.AgentGroupNow;
            var mediaServerState = schema.MediaServerState;
            mMirroredTables = new Dictionary<string, Tuple<DataTable, IEnumerable<DataColumn>>>
            {
                { schema.tblConfig_Agent.TableName, new Tuple<DataTable, IEnumerable<DataColumn>>(agentState, new[] { agentState.FirstNameColumn, agentState.LastNameColumn, agentState.ReportingColumn }) },
                { schema.tblConfig_Employee.TableName, new Tuple<DataTable, IEnumerable<DataColumn>>(employeeState, new[] { employeeState.FirstNameColumn, employeeState.LastNameColumn, employeeState.ReportingColumn, employeeState.NickNameColumn }) },
                { schema.tblConfig_Extension.TableName, new Tuple<DataTable, IEnumerable<DataColumn>>(extensionState, new[] { extensionState.NameColumn, extensionState.ReportingColumn, extensionState.FKExtensionTypeColumn, extensionState.FKNodeColumn }) },
                { schema.tblConfig_Queue.TableName, new Tuple<DataTable, IEnumerable<DataColumn>>(queueNow, new[] { queueNow.NameColumn, queueNow.ReportingColumn, queueNow.FKNodeColumn }) },
                { schema.tblConfig_QueueGroup.TableName, new Tuple<DataTable, IEnumerable<DataColumn>>(queueGroupNow, new[] { queueGroupNow.NameColumn, queueGroupNow.ReportingColumn }) },
                { schema.tblConfig_AgentGroup.TableName, new Tuple<DataTable, IEnumerable<DataColumn>>(agentGroupNow, new[] { agentGroupNow.NameColumn, agentGroupNow.ReportingColumn, agentGroupNow.FKNodeColumn }) },
                { schema.tblEnterpriseConfig_Node.TableName, new Tuple<DataTable, IEnumerable<DataColumn>>(mediaServerState, new DataColumn[0]) }
            };

            // Each parent table maps to the membership tables whose link column points at the
            // parent's key, and CreateChangeSet uses these links.
            mRealTimeMembershipTables = new Dictionary<String, IList<Tuple<DataTable, DataColumn>>>
            {
                {
                    schema.tblConfig_Agent.TableName, new List<Tuple<DataTable, DataColumn>> { new Tuple<DataTable, DataColumn>(schema.tblConfig_AgentGroupMembers, schema.tblConfig_AgentGroupMembers.FKAgentColumn)}
                },

                {
                    schema.tblConfig_Extension.TableName, new List<Tuple<DataTable, DataColumn>> { new Tuple<DataTable, DataColumn>(schema.tblConfig_ExtensionGroupMembers, schema.tblConfig_ExtensionGroupMembers.FKExtensionColumn) , new Tuple<DataTable, DataColumn>(schema.tblConfig_HuntGroupMembers, schema.tblConfig_HuntGroupMembers.FKExtensionColumn)}
                },

                {
                    schema.tblConfig_AgentGroup.TableName, new List<Tuple<DataTable, DataColumn>> { new Tuple<DataTable, DataColumn>(schema.tblConfig_QueueAgentGroupMembers, schema.tblConfig_QueueAgentGroupMembers.FKAgentGroupColumn), new Tuple<DataTable, DataColumn>(schema.tblConfig_AgentGroupMembers, schema.tblConfig_AgentGroupMembers.FKAgentGroupColumn)}
                },

                {
                    schema.tblConfig_Queue.TableName, new List<Tuple<DataTable, DataColumn>> { new Tuple<DataTable, DataColumn>(schema.tblConfig_QueueGroupMembers, schema.tblConfig_QueueGroupMembers.FKQueueColumn), new Tuple<DataTable, DataColumn>(schema.tblConfig_QueueAgentGroupMembers, schema.tblConfig_QueueAgentGroupMembers.FKQueueColumn)}
                }
            };

            mConfigChangesBlacklist = new HashSet<string>();
            try
            {
                Logger.Log(Level.Info, "ConfigChangesBlacklist: {0}", Settings.Default.ConfigChangesBlacklist);
                // The setting is split on commas and spaces, so "A, B" yields "A", "" and "B"; the
                // empty entry matches no table. If reading or splitting fails, the set stays empty
                // and every changed table is accepted.
                CollectionUtil.AddAll(mConfigChangesBlacklist, Settings.Default.ConfigChangesBlacklist.Split(new [] {',', ' '}));
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }
        #endregion
    }
}
