/*
 * Implements the application-wide static operations of App, most of which raise matching On*
 * events for status messages, loading progress, license changes and the save sequence
 * (BeforeSaveAll, NotifyBeforeSaveValidating, SaveAll, AfterSaveAll, SaveComplete). Refreshes ask
 * about unsaved containers first, drop new unsaved records, clear or refresh containers, and put
 * the affected pages in the shared mWaitingForRefresh list, whose emptying raises AppRefreshed.
 * Lookup manager work runs on BackgroundWorker threads, started under the shared
 * refreshLookupManagerSyncObject lock. The remaining methods export and import the call accounting
 * configuration, subscribe to and release enterprise and file sync events at login and logout, and
 * poll remote IVR servers from a timer.
 */
namespace YourSiteExplorer.ObjectModel
{
    #region Imports

    using System;
    using Csla;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.CallAccounting;
    using jaltaRen.Configuration.BusinessObjects.Commands;
    using static jaltaRen.Configuration.BusinessObjects.Enterprise;
    using jaltaRen.Configuration.BusinessObjects.Licensing;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
    using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using jaltaRen.DataAccess;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using ObjectModel.Base;
    using ObjectModel.Types;
    using RefreshEventArgs = YourSiteExplorer.ObjectModel.Types.RefreshEventArgs;
    using Controls;
    using Pages;
    using Properties;

    using Timer = System.Timers.Timer;

    #endregion Imports

    public partial class App
    {
        #region Static interface

        #region Methods

        /// <summary>
        /// Every command ID gives false, whatever its value; no lookup is made.
        /// </summary>
        public static bool IsStandardCommand(int commandID)
        {
            return false;
        }

        /// <summary>
        /// Shows a wait cursor
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="isWaiting">if set to <c>true</c> [is waiting].</param>
        public static void ShowStatusMessage(object sender, bool isWaiting)
        {
            // Wraps the flag in ShowStatusEventArgs; the overloads taking a string and taking
            // event args meet at the same OnShowStatus call.
            ShowStatusMessage(sender, new ShowStatusEventArgs(isWaiting));
        }

        /// <summary>
        /// Shows a status message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="statusMessage"></param>
        public static void ShowStatusMessage(object sender, string statusMessage)
        {
            ShowStatusMessage(sender, new ShowStatusEventArgs(statusMessage));
        }

        /// <summary>
        /// Shows a status message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ShowStatusMessage(object sender, ShowStatusEventArgs e)
        {
            // Every status update in this class, from any overload, reaches listeners through this
            // one OnShowStatus call.
            OnShowStatus(sender, e);
        }

        public static void AddNewCategory(object sender, AddCategoryEventArgs e)
        {
            // A cancelled request is dropped here, so OnAddedNewCategory listeners only ever see
            // requests that were not cancelled.
            if (!e.Cancel) OnAddedNewCategory(sender, e);
        }

        /// <summary>
        /// Loads the profile data.
        /// </summary>
        public static void LoadProfileData()
        {
            // Replaces the shared Options with a freshly loaded instance; SaveAll later writes
            // that same static value back through Options.Save.
            Options = Options.Load();
        }

        /// <summary>
        /// Asks the system domains to load their profiles.
        /// </summary>
        public static void LoadProfile()
        {
            // The waiting status goes out before OnLoadingProfile, and both use Application as the
            // sender.
            ShowStatusMessage(Application, new ShowStatusEventArgs(true, Resources.LoadingProfile));
            OnLoadingProfile(Application, EventArgs.Empty);
        }

        public static void RefreshDataEntity(Guid dataSourceEntityId)
        {
            ShowStatusMessage(Application, new ShowStatusEventArgs(true, Resources.RetreivingData));
        }

        public static void RefreshLookupMangerAsync()
        {
            // Waits at most 30 seconds for the lock shared by the refresh and both sync methods;
            // if it is still held then, the method returns and starts no work.
            if (Monitor.TryEnter(refreshLookupManagerSyncObject, TimeSpan.FromSeconds(30)))
            {
                try
                {
                    // The lock is released in the finally as soon as RunWorkerAsync returns, so it
                    // covers only creating and starting the worker, not the RefreshAll call on the
                    // worker thread.
                    var backgroundWorker = new BackgroundWorker {WorkerSupportsCancellation = true};

                    backgroundWorker.DoWork += (sender, args) => LookUpManager.RefreshAll();
                    // The completion handler does not read args.Error or args.Cancelled, so the
                    // same completion message is shown whether or not RefreshAll succeeded.
                    backgroundWorker.RunWorkerCompleted +=
                        (sender, args) => ShowStatusMessage(Application, Resources.RefreshLookupMangerCompleteStatusMessage);

                    ShowStatusMessage(Application, Resources.RefreshingLookupManagerStatusMessage);
                    backgroundWorker.RunWorkerAsync();
                }
                finally
                {
                    Monitor.Exit(refreshLookupManagerSyncObject);
                }
            }
        }

        /// <summary>
        /// Same lock, timeout and status messages as RefreshLookupMangerAsync, but the worker
        /// passes the given entity list to LookUpManager.SyncDeletes.
        /// </summary>
        public static void SyncLookupMangerAsync(System.Collections.Generic.List<IEntity> entities)
        {
            if (Monitor.TryEnter(refreshLookupManagerSyncObject, TimeSpan.FromSeconds(30)))
            {
                try
                {
                    var backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

                    // The lambda captures the list itself, so changes made by the caller before
                    // the worker runs are seen by SyncDeletes.
                    backgroundWorker.DoWork += (sender, args) => LookUpManager.SyncDeletes(entities);
                    backgroundWorker.RunWorkerCompleted +=
                        (sender, args) => ShowStatusMessage(Application, Resources.RefreshLookupMangerCompleteStatusMessage);

                    ShowStatusMessage(Application, Resources.RefreshingLookupManagerStatusMessage);
                    backgroundWorker.RunWorkerAsync();
                }
                finally
                {
                    Monitor.Exit(refreshLookupManagerSyncObject);
                }
            }
        }

        /// <summary>
        /// Variant for a whole collection: the worker calls LookUpManager.SyncChanges with it,
        /// under the same 30-second lock attempt.
        /// </summary>
        public static void SyncLookupMangerAsync(IEntityCollection collection)
        {
            if (Monitor.TryEnter(refreshLookupManagerSyncObject, TimeSpan.FromSeconds(30)))
            {
                try
                {
                    var backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

                    backgroundWorker.DoWork += (sender, args) => LookUpManager.SyncChanges(collection);
                    backgroundWorker.RunWorkerCompleted +=
                        (sender, args) => ShowStatusMessage(Application, Resources.RefreshLookupMangerCompleteStatusMessage);

                    ShowStatusMessage(Application, Resources.RefreshingLookupManagerStatusMessage);
                    backgroundWorker.RunWorkerAsync();
                }
                finally
                {
                    Monitor.Exit(refreshLookupManagerSyncObject);
                }
            }
        }

        /// <summary>
        /// Must run before the page is refreshed: it adds the page to mWaitingForRefresh and hooks
        /// OnEntityPageRefreshed, which later removes it and may raise AppRefreshed.
        /// </summary>
        private static void SetupTabRefresh(Tab tab)
        {
            IEntityPage tabPage = (IEntityPage)tab.Page;
            mWaitingForRefresh.Add(tabPage);
            tabPage.Refreshed += OnEntityPageRefreshed;
        }

        /// <summary>
        /// Used when the user declines to save a dirty non-category tab during a full refresh. A
        /// container that is neither dirty nor new is left as it is.
        /// </summary>
        private static void RefreshDirtyOrNewTab(Tab tab)
        {
            if (tab.BusinessObjectContainer.IsDirty || tab.BusinessObjectContainer.IsNew)
            {
                var category = GetCategoryForContainer(tab.BusinessObjectContainer);
                // The Where test depends only on category, not on the entity, so a null category
                // skips every record and a non-null one keeps them all.
                foreach (var record in tab.BusinessObjectContainer.DataSource.Cast<object>().OfType<IEntity>().Where(entity => category != null))
                {
                    // A saved record whose category is still registered causes the tab's container
                    // to refresh, once for each such record; a new record is removed by ID from
                    // the category's data source instead.
                    if (BusinessObjectContainers.FindByID(category.ID) != null
                        && !record.IsNew)
                    {
                        tab.BusinessObjectContainer.Refresh();
                    }
                    else if (record.IsNew)
                    {
                        ((IEntityCollection)category.DataSource).Remove(record.ID);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes one tab after the caller has dealt with unsaved changes. Non-category
        /// containers are handled record by record; category containers lose their new records and
        /// are erased.
        /// </summary>
        private static void RefreshSingleTab(Tab tab)
        {
            // Registering first means the page's Refreshed event, raised by any of the refresh
            // calls below, is counted in mWaitingForRefresh.
            SetupTabRefresh(tab);
            if (!(tab.BusinessObjectContainer is Category))
            {
                var category = GetCategoryForContainer(tab.BusinessObjectContainer);
                foreach (var record in tab.BusinessObjectContainer.DataSource)
                {
                    if (record is IEntity)
                    {
                        if (category != null)
                        {
                            // The three branches: saved record with a registered category
                            // refreshes the container; new record is removed from the category;
                            // otherwise the page and the tab are refreshed. Records that are not
                            // IEntity, or whose category is null, are skipped.
                            if (BusinessObjectContainers.FindByID(category.ID) != null
                                && !(record as IEntity).IsNew)
                                tab.BusinessObjectContainer.Refresh();
                            else if (((IEntity)record).IsNew)
                                ((IEntityCollection)category.DataSource).Remove(((IEntity)record).ID);
                            else
                            {
                                tab.Page.Refresh();
                                tab.Refresh();
                            }
                        }
                    }
                }
            }
            else
            {
                // The loop goes by index because records are removed from the same collection
                // while it is being walked.
                IEntityCollection datasource = (IEntityCollection)tab.BusinessObjectContainer.DataSource;
                for (int i = 0; i < datasource.Count(); i++)
                {
                    var record = datasource.ElementAt(i);
                    if (record.IsNew)
                    {
                        // A new record may also be open in its own detail tab, found by the
                        // record's ID; that tab is closed before the record is removed.
                        var openDetailTab = Tabs.FindByID(record.ID);
                        if (openDetailTab != null)
                            openDetailTab.Close();

                        ((IEntityCollection)tab.BusinessObjectContainer.DataSource).Remove(record.ID);
                        // Steps back after each removal so the record that shifted into slot i is
                        // still checked. Example: [A(new), B] removes A at i=0, B moves to 0, i
                        // goes to -1, then the loop's increment sets it back to 0 and B is tested.
                        i--;
                    }
                }

                // This call will erase the collection to be removed.
                datasource.EraseAll();

                // The tab is refreshed after the collection has been erased, so it shows the
                // emptied data source.
                tab.Refresh();
            }
        }

        /// <summary>
        /// Causes a particular datasource or all the datasources to refresh.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Refresh(object sender, RefreshEventArgs e)
        {
            // Starts as the success message and is replaced only by the cancelled-all or error
            // message, so a cancelled single refresh, or one whose sender is not a Tab, still
            // reports completion.
            var status = Resources.RefreshCompleteStatusMessage;
            try
            {
                ShowStatusMessage(sender, Resources.RefreshingStatusMessage);
                // Types other than Single and All do nothing here apart from the two status
                // messages.
                if (e.RefreshType == RefreshType.Single)
                {
                    // A single refresh needs the Tab as sender; any other sender skips the
                    // refresh.
                    if (sender is Tab tab)
                    {
                        // For a dirty container, querySaveBeforeRefresh may set e.Cancel, which is
                        // read on the next step.
                        if (tab.BusinessObjectContainer.IsDirty)
                            Application.querySaveBeforeRefresh(e, tab.BusinessObjectContainer);

                        if (!e.Cancel)
                            RefreshSingleTab(tab);
                    }
                }
                else if (e.RefreshType == RefreshType.All)
                {
                    if (ConfirmRefreshAll(e))
                        RefreshAllCollectionsAndTabs();
                    else
                        status = Resources.RefreshCancelledStatusMessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the prompt or the refresh is logged and turned into the error
                // status instead of reaching the caller.
                Logger.Log(Level.Error, "Error on refresh {0}", ex);
                status = Resources.RefreshErrorStatusMessage;
            }
            finally
            {
                // Runs on every path, including cancellation and errors, so the status bar always
                // ends with one final message.
                ShowStatusMessage(sender, status);
            }
        }

        private static bool ConfirmRefreshAll(RefreshEventArgs e)
        {
            var status = ConfirmRefreshTabs(e);
            // Tabs are confirmed before categories, and ConfirmRefreshCategories is evaluated
            // second in this expression, so it does not run when the tab check has already
            // returned false.
            status = status && ConfirmRefreshCategories(e);
            // True only when no dirty tab or category prompt set e.Cancel;
            // RefreshAllCollectionsAndTabs runs only then.
            return status;
        }

        /// <summary>
        /// Runs a full refresh behind a modal progress form. ShowDialog blocks here until the
        /// worker's completion handler hides the form.
        /// </summary>
        private static void RefreshAllCollectionsAndTabs()
        {
            var lpForm = new LoadingProgressForm(LoadingProgressForm.Style.Message, false, true);
            try
            {
                // Called before the worker starts, so every tab page is already in
                // mWaitingForRefresh and hooked to OnEntityPageRefreshed.
                SetupAppRefresh();
                var refreshWorker = new BackgroundWorker();
                refreshWorker.DoWork +=
                    ((sndr, args) =>
                     {
                        var stopWatch = new System.Diagnostics.Stopwatch();
                        stopWatch.Start();
                        // Wait for the form to complete loading.
                        const long waitTime = 10000;
                        // RunWorkerAsync is called before ShowDialog, so the worker may start
                        // before the form has a handle; it spins for up to 10,000 ms waiting for
                        // one, then goes on regardless.
                        while (!lpForm.IsHandleCreated     // form not yet loaded
                            && stopWatch.ElapsedMilliseconds < waitTime) // wait for 10 secs
                        {
                            // Sleep(0) only gives up the rest of the time slice, so this is a busy
                            // wait, not a timed pause.
                            System.Threading.Thread.Sleep(0);
                        }
                        stopWatch.Stop();

                        // A failure in RefreshAll is rethrown here, so RunWorkerCompleted sees it
                        // as the Error.
                        try
                        {
                            LookUpManager.RefreshAll();
                        }
                        catch
                        {
                            throw;
                        }
                    });

                refreshWorker.RunWorkerCompleted +=
                    ((sndr, args) =>
                     {
                         try
                         {
                             // Tabs are refreshed only after a run that was neither cancelled nor
                             // faulted; after a failed RefreshAll the tabs keep their current
                             // state.
                             if (!(args.Cancelled || args.Error != null))
                             {
                                 // Only call if the backgroundthread wasnt cancelled
                                 foreach (Tab tab in Tabs)
                                 {
                                     tab.Refresh();
                                 }
                             }
                         }
                         finally
                         {
                             if (lpForm != null)
                             {
                                 // The form gets the completion args before it is hidden; hiding
                                 // it ends the modal ShowDialog call in the outer method.
                                 lpForm.BackgroundWorkerThreadCompletedEventArgs = args;
                                 lpForm.Hide();
                             }
                         }
                     });

                lpForm.LoadingStatusMessage = Resources.RefreshingStatusMessage;
                lpForm.ProgressBar.Value = 1;
                refreshWorker.RunWorkerAsync();
                lpForm.ShowDialog(ApplicationContext.MainForm);
                // Runs only after ShowDialog has returned, which happens once the completion
                // handler has hidden the form.
                lpForm.RunningInBackgrounWorkerThread = false;
            }
            finally
            {
                // The form is disposed even if setup or ShowDialog throws.
                lpForm.Dispose();
                lpForm = null;
            }
        }

        private static void mClientHiveRegistryMonitor_RegChanged(object sender, EventArgs e)
        {
            // Forwards a change seen by the registry monitor as the start page setting event,
            // keeping the same sender and args.
            OnShowYSEStartPageChanged(sender, e);
        }

        private static void SetupAppRefresh()
        {
            // A deferred LINQ query over m_tabs; it is enumerated twice, once by AddRange and once
            // to hook the Refreshed handler.
            var tabPages = Application.m_tabs.Select(aTab => (IEntityPage)aTab.Page);
            mWaitingForRefresh.AddRange(tabPages);
            tabPages.ForEach(aTab => aTab.Refreshed += OnEntityPageRefreshed);

            // ToList iterates a copy of the container collection, taken before any container is
            // changed.
            Application.m_businessObjectContainers.ToList()
                .ForEach(aContainer => 
                {
                    // Category containers are emptied, by EraseAll when the data source is an
                    // IEntityCollection and by Clear otherwise; every other container is refreshed
                    // at once.
                    if (aContainer is Category)
                    {
                        if (aContainer.DataSource is IEntityCollection)
                            (aContainer.DataSource as IEntityCollection).EraseAll();
                        else
                            aContainer.DataSource.Clear();
                    }
                    else
                    {
                        aContainer.Refresh();
                        // Pages of a container refreshed here are removed from the waiting list if
                        // they are DataPageBase, but their Refreshed handler stays attached.
                        Tabs.FindAllTabsContainingBusinessObjectContainer(aContainer)
                            .Select(aTab => (IEntityPage)aTab.Page)
                            .OfType<DataPageBase>()
                            .ToList()
                            .ForEach(aBase => mWaitingForRefresh.Remove((IEntityPage)aBase));
                    }
                });
        }

        /// <summary>
        /// Each page reports once: the handler removes itself before updating the waiting list.
        /// </summary>
        private static void OnEntityPageRefreshed(object aSender, EventArgs aEventArgs)
        {
            var tab = (IEntityPage)aSender;
            tab.Refreshed -= OnEntityPageRefreshed;
            // The count is read before removal so AppRefreshed fires only when the list goes from
            // non-empty to empty. Example: two pages waiting; the first report leaves one and
            // fires nothing, the second empties the list and fires AppRefreshed. If the list was
            // already empty, nothing fires.
            var waitingCount = mWaitingForRefresh.Count;
            mWaitingForRefresh.Remove(tab);
            var waitForrefreshEmpty = mWaitingForRefresh.IsNullOrEmpty();

            if (waitingCount > 0 && waitForrefreshEmpty)
            {
                OnAppRefreshed(Application);
            }
        }
        /// <summary>
        /// Displays the loading progress form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ShowLoadingProgress(object sender, ShowLoadingProgressEventArgs e)
        {
            // Forwards unchanged to OnShowLoadingProgress; listeners decide how the form is shown.
            OnShowLoadingProgress(sender, e);
        }
        /// <summary>
        /// Hides the currently displayed LoadingProgress Form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void HideLoadingProgress(object sender, HideLoadingProgressEventArgs e)
        {
            // Forwards unchanged to OnHideLoadingProgress.
            OnHideLoadingProgress(sender, e);
        }
        /// <summary>
        /// Refreshes the callflow control's Select Object Drop down lists on all tabs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void RefreshCallflowSelectObject(object sender, EventArgs e)
        {
            // Forwards unchanged to OnRefreshCallflowSelectedObject.
            OnRefreshCallflowSelectedObject(sender, e);
        }

        /// <summary>
        /// Validates the business object containers.
        /// </summary>
        public static void ValidateData()
        {
            // Calls the full overload with a null sender and new ValidateEventArgs.
            ValidateData(null, new ValidateEventArgs());
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public static void ValidateData(object sender, ValidateEventArgs e)
        {
            // Shows the waiting status with the validating message, then clears it with a
            // non-waiting status right away.
            ShowStatusMessage(sender, new ShowStatusEventArgs(true, Resources.Validating));
            ShowStatusMessage(sender, false);
        }

        /// <summary>
        /// The order is fixed: save listeners, profile save listeners, writing Options, and finally
        /// the license refresh, which runs only when no registered license entity is still dirty.
        /// </summary>
        public static void SaveAll(object sender, SaveEventArgs e)
        {
            OnSave(sender, e);
            SavingProfile(sender, EventArgs.Empty);
            Options.Save();
            RefreshLicenseInformation(Application, EventArgs.Empty);
        }

        public static void SavingProfile(object sender, EventArgs e)
        {
            OnSaveProfile(sender, e);
        }
        /// <summary>
        /// Notifies YSE that it should perform any pre save actions to BusinessObjectContainers before the entire save process gets invoked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void BeforeSaveAll(object sender, BeforeSaveEventArgs e)
        {
            // Cancelled requests are dropped before listeners run, as in
            // NotifyBeforeSaveValidating and AddNewCategory; AfterSaveAll and SaveComplete forward
            // without that check.
            if (!e.Cancel)
                OnBeforeSave(sender, e);
        }
        /// <summary>
        /// Notifies YSE that it must perform any pre validation actions to any business object containers and their respective content before the actual validation semantics occur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void NotifyBeforeSaveValidating(object sender, BeforeSaveValidationEventArgs e)
        {
            // Only an uncancelled request reaches OnBeforeSaveValidation.
            if (!e.Cancel)
                OnBeforeSaveValidation(sender, e);
        }
        /// <summary>
        /// Notifies YSE that it can perform any after save actions to BusinessObjectContainers after the entire save process has completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void AfterSaveAll(object sender, AfterSaveEventArgs e)
        {
            // Forwards without checking for cancellation.
            OnAfterSave(sender, e);
        }

        /// <summary>
        /// Causes the helper class LicenseInformation to refresh the information.
        /// </summary>
        public static void RefreshLicenseInformation(object sender, EventArgs e)
        {
            // Refreshes only when every registered entity is clean; with no registered entities
            // All returns true, so the refresh still runs.
            if (LicenseTracker.Get().GetRegistered()
                    .All(aEntity => !aEntity.IsDirty))
            {
                try
                {
                    LicenseTracker.Get().RefreshLicense();
                    // Raised only after RefreshLicense returns; if it throws, the error is logged
                    // and listeners are not notified.
                    OnRefreshLicenseInformation(sender, e);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "App - RefreshLicenseInformation. {0}", ex);
                }
            }
        }

        public static void DisplayMessageBox(object sender, jaltaRen.CustomControls.Types.MessageBoxArgs e)
        {
            // Forwards unchanged to OnDisplayMessageBox.
            OnDisplayMessageBox(sender, e);
        }
        /// <summary>
        /// Handles notifying applications that a save has completed. This can be used for cleanup.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void SaveComplete(object sender, SaveCompletedEventArgs e)
        {
            // Forwards unchanged to OnSaveCompleted.
            OnSaveCompleted(sender, e);
        }

        public static void ExportCAConfiguration(string aFileName)
        {
            // IsLocal is false and the execution config is read from the XML file next to the
            // executable, so both export and import use the same data set definition.
            var request = new BackupRequest
            {
                FileName = aFileName,
                IsLocal = false,
                DataSetExecutionConfig = GetCAExecutionConfig()
            };

            var client = ServiceFactory.Configuration.CreateEnterpriseConfigService();
            // The Backup call is outside the try, so a failure there reaches the caller, while
            // errors reported in the response are logged and swallowed.
            var backupResponse = client.Backup(request);

            try
            {
                backupResponse.CheckErrorsAndThrow();
                // Opens the backed-up file path with its default shell handler, only after
                // CheckErrorsAndThrow has found no errors.
                System.Diagnostics.Process.Start(backupResponse.BackedupFilePath);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "App:ExportCAConfiguration. {0}", ex);
            }
        }

        private static DataSetExecutionConfig GetCAExecutionConfig()
        {
            // Resolved against the application base directory, not the working directory, so it is
            // found wherever the process was started from.
            return DataSetExecutionConfig.ReadXML(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CAImportExportConfiguration.xml"));
        }

        public static void ImportCAConfiguration(string exportFilePath)
        {
            // The existing carrier plans are loaded, cleared and saved before the restore is
            // requested, so the clearing is kept even if the restore then reports errors.
            var carrierPlans = new CarrierPlanCollection().Load();
            carrierPlans.Clear();
            carrierPlans.Save();

            // The whole export file is read into memory; a missing or unreadable file throws here,
            // after the carrier plans have been cleared.
            var restoreRequest = new RestoreRequest
            {
                FileName = exportFilePath,
                RestoreData = System.IO.File.ReadAllBytes(exportFilePath),
                DataSetExecutionConfig = GetCAExecutionConfig(),
                IsPartial = true
            };

            var configServiceClient = ServiceFactory.Configuration.CreateEnterpriseConfigService();
            var restoreResponse = configServiceClient.Restore(restoreRequest);
            // Unlike the export, restore errors are thrown to the caller, not logged.
            restoreResponse.CheckErrorsAndThrow();
        }

        public static void LoggedIn()
        {
            // Hooks the enterprise data-change handler and creates, subscribes and stores the
            // remote file sync event; LoggedOut undoes this.
            Enterprise.EntityDataChanged += OnEnterpriseEntityDataChanged;
            mRemoteFileSyncEvent = new RemoteEventGeneric<FileSyncStatusEventArgs>("http://www.jaltaren.com/events/filesyncevent.evt");
            mRemoteFileSyncEvent.EventReceived += OnIvrFileSyncEventReceived;
            mRemoteFileSyncEvent.Subscribe();
        }

        public static void LoggedOut()
        {
            Enterprise.EntityDataChanged -= OnEnterpriseEntityDataChanged;
            // Guards against a logout with no earlier login; the field is disposed but not set to
            // null.
            if (mRemoteFileSyncEvent != null)
            {
                mRemoteFileSyncEvent.EventReceived -= OnIvrFileSyncEventReceived;
                mRemoteFileSyncEvent.Dispose();
            }
        }

        /// <summary>
        /// Asks about each dirty container on non-category tabs. The first cancel stops the loop
        /// and returns false; answering No drops the tab's unsaved changes through
        /// RefreshDirtyOrNewTab.
        /// </summary>
        private static bool ConfirmRefreshTabs(RefreshEventArgs e)
        {
            foreach (Tab tab in Tabs.GetAllNonCategoryContainerTabs())
            {
                if (tab.BusinessObjectContainer != null)
                    if (tab.BusinessObjectContainer.IsDirty)
                    {
                        Application.querySaveBeforeRefresh(e, tab.BusinessObjectContainer);

                        if (e.Cancel)
                            return false;
                        if (e.DialogResult == DialogResult.No)
                            RefreshDirtyOrNewTab(tab);
                    }
            }
            return true;
        }

        /// <summary>
        /// Same prompt for category tabs, but only cancellation matters here; the other answers
        /// take no further action.
        /// </summary>
        private static bool ConfirmRefreshCategories(RefreshEventArgs e)
        {
            foreach (Tab tab in Tabs.GetAllCategoryContainerTabs())
            {
                if (tab.BusinessObjectContainer != null)
                    if (tab.BusinessObjectContainer.IsDirty)
                    {
                        Application.querySaveBeforeRefresh(e, tab.BusinessObjectContainer);

                        if (e.Cancel)
                            return false;
                    }
            }

            return true;
        }

        private static void FireRequestRemoteFileSyncStatus(Guid id)
        {
            // Fires the request asynchronously and does not wait for a reply; status answers come
            // back through the subscribed file sync event.
            RemoteEvent.FireAsync("http://www.jaltaren.com/events/filesyncrequestevent.evt", new FileSyncStatusRequestEventArgs(id));
        }

        public static void FireRequestRemoteFileSyncStatus()
        {
            // Public entry point; forwards Guid.Empty as the request ID to the private overload.
            FireRequestRemoteFileSyncStatus(Guid.Empty);
        }

        #endregion
        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs on each server check timer tick in two passes: records file sync status entries
        /// that match no known IVR server, then pings every known server.
        /// </summary>
        public void SyncCheckServerTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Names are compared in lower case, so "SRV2" and "srv2" count as the same computer.
            // Example: status keys {SRV1, SRV2} with servers {srv1} sends the FileSync app type
            // command only for SRV2.
            RemoteFileSynStatus.ToList().FindAll(c => RemoteIvrServers.All(i => i.Name.ToLower() != c.Key.ToLower())).ForEach(r =>
            {
                Logger.Log(Level.Debug, "Updating app type for computer [{0}]", r.Key);
                var updateComputerType = new ComputerAppTypeDataCommand(r.Key, AppType.FileSync);
                try
                {
                    DataPortal.Execute(updateComputerType);
                    Logger.Log(Level.Debug, "Updated app type successfully");
                }
                catch (Exception exp)
                {
                    // Each failure is logged on its own, so one failed command does not stop the
                    // others.
                    Logger.Log(exp);
                }
            });

            // Iterates a snapshot of the server list, so later changes to it do not affect the
            // pass already under way.
            foreach (var ivrServer in RemoteIvrServers.ToList())
            {
                bool reachable = true;
                try
                {
                    // The ping is sent through DataPortal using the server's stored IP address;
                    // only an IPStatus of Success counts as reachable.
                    PingCommand ping = DataPortal.Execute(new PingCommand(ivrServer.IPAddress));
                    if (ping.IPStatus == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        Logger.Log(Level.Debug, "Sucessfully pinged IP address {0}", ivrServer.IPAddress);
                    }
                    else
                    {
                        Logger.Log(Level.Error, "IP address {0} can not be pinged with a status of {1}", ivrServer.IPAddress, ping.IPStatus);
                        reachable = false;
                    }
                }
                catch (Exception exp)
                {
                    reachable = false;
                    Logger.Log(exp);
                }
                finally
                {
                    // A ping that fails, or one that throws, is reported through the file sync
                    // handler as an Offline state for that server's name.
                    if (!reachable)
                    {
                        OnIvrFileSyncEventReceived(this, new FileSyncStatusEventArgs { RemoteIvrComputerName = ivrServer.Name, State = ProgressState.Offline });
                    }
                }
            }
        }

        #endregion
    }
}
