/*
 * Keeps local workflow, subroutine, prompt and pre-announce files in step with the configuration
 * by reacting to remote events, enterprise config service events and change notifications from the
 * config provider's collections. Initialize wires all of it up. It subscribes two remote events,
 * hooks restore and entity-change events on the enterprise config service, and turns collection
 * adds, replaces, removes and selected property changes into ClientSync downloads or local file
 * deletes. It then starts ClientSync's disconnection sync. Full resyncs go through SyncFolders on
 * a background task, and after a restore the compiled workflow folder is cleared first on
 * non-server machines.
 */
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Workflow.Common;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Elderix.Routing.Common.SyncFiles
{
    /// <summary>
    /// Every handler shares the single ClientSync instance, so downloads started by remote events,
    /// config changes and full folder syncs all go through the same object and its SyncFileStatuses
    /// map.
    /// </summary>
    public class ClientSyncProvider : IClientSyncProvider
    {
        /// <summary>
        /// Created and subscribed in Initialize; its handler answers status queries from the sync
        /// state held in ClientSync.
        /// </summary>
        private RemoteEventGeneric<FileSyncStatusRequestEventArgs> mFileSyncRequestEvent;
        /// <summary>
        /// Created and subscribed in Initialize; its handler downloads one prompt file named by the
        /// event.
        /// </summary>
        private RemoteEventGeneric<FileDownloadRequestEventArgs> mFileDownloadRequestEvent;
        /// <summary>
        /// Created in Initialize; its RestoreStarted, RestoreComplete and EntityDataChanged events
        /// drive the restore and forced-resync paths.
        /// </summary>
        private EnterpriseConfigService mEntConfigService;

        public IConfigProvider ConfigProvider
        { get; private set; }
        public ClientSync ClientSync
        { get; private set; }

        /// <summary>
        /// Read only by EntityDataChanged to get the enterprise sync stamp to compare against.
        /// </summary>
        private readonly IObservableEntityCache mEntityCache;

        /// <summary>
        /// Nothing is subscribed here, so no file sync happens until Initialize is called.
        /// </summary>
        public ClientSyncProvider(IConfigProvider configProvider, IObservableEntityCache entityCache)
        {
            mEntityCache = entityCache;
            ConfigProvider = configProvider;
            this.ClientSync = new ClientSync();
        }

        /// <summary>
        /// Each call attaches every handler and subscription again, so a second call would make
        /// every change trigger duplicate downloads.
        /// </summary>
        public void Initialize()
        {
            Logger.Log(Level.Info, "Registering event for OnFileSyncRequestEventRecieved");
            // Runs before any event is subscribed, so the headers are updated before the first
            // handler can use ClientSync.
            this.ClientSync.UpdateAuthHeaders();

            mFileSyncRequestEvent = new RemoteEventGeneric<FileSyncStatusRequestEventArgs>("http://www.events.example/events/filesyncrequestevent.evt");
            // The handler is attached before Subscribe, so it is already in place when the event
            // starts arriving.
            mFileSyncRequestEvent.EventReceived += OnFileSyncRequestEventRecieved;
            mFileSyncRequestEvent.Subscribe();

            mFileDownloadRequestEvent = new RemoteEventGeneric<FileDownloadRequestEventArgs>("http://www.events.example/events/filedownloadevent.evt");
            mFileDownloadRequestEvent.EventReceived += OnFileDownloadRequestEventRecieved;
            mFileDownloadRequestEvent.Subscribe();

            mEntConfigService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
            mEntConfigService.RestoreStarted += RestoreStarted;
            mEntConfigService.RestoreComplete += RestoreComplete;
            mEntConfigService.EntityDataChanged += EntityDataChanged;

            //workflows changes
            ConfigProvider.Workflows.AsCollectionObservable().Where(a => a.Action == NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems).Subscribe(arg =>
            {
                // Each subscription catches per-item failures, so one bad entity is logged and
                // later notifications still arrive; the Logger.Log passed as the second argument
                // handles errors raised by the source itself.
                try
                {
                    Callflow item = arg;
                    Logger.Log(Level.Info, "[Workflows] Received add, downloading workflow - Name: [{0}] - ID: [{1}] FileName [{2}]", item.Name, item.ID.ToString(), item.LatestFilename);
                    DownloadWorkflowFile(item);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);
            // Only changes to LatestFilename trigger a download; edits to any other workflow
            // property are ignored here.
            ConfigProvider.Workflows.AsChildPropertyObservable().Where(args => args.PropertyName == Callflow.Properties.LatestFilename.Name).Subscribe(arg =>
            {
                try
                {
                    Callflow item = arg.ChildElement;
                    Logger.Log(Level.Info, "[Workflows] Received change, downloading workflow - Name: [{0}] - ID: [{1}] FileName [{2}]", item.Name, item.ID.ToString(), item.LatestFilename);
                    DownloadWorkflowFile(item);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);

            //subroutines changes
            ConfigProvider.Subroutines.AsCollectionObservable().Where(a => a.Action == NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems).Subscribe(arg =>
            {
                try
                {
                    Subroutine item = arg;
                    Logger.Log(Level.Info, "[Workflows] Received add, downloading workflow - Name: [{0}] - ID: [{1}] FileName [{2}]", item.Name, item.ID.ToString(), item.LatestFilename);
                    // Subroutines reuse DownloadWorkflowFile, which takes an IWorkflowEntity, so
                    // they land in the folder their GetFolderPath reports.
                    DownloadWorkflowFile(item);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);
            ConfigProvider.Subroutines.AsChildPropertyObservable().Where(args => args.PropertyName == Subroutine.Properties.LatestFilename.Name).Subscribe(arg =>
            {
                try
                {
                    Subroutine item = arg.ChildElement;
                    Logger.Log(Level.Info, "[Subroutines] Received change, downloading workflow - Name: [{0}] - ID: [{1}] FileName [{2}]", item.Name, item.ID.ToString(), item.LatestFilename);
                    DownloadWorkflowFile(item);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);

            //prompts changes
            ConfigProvider.PromptTTS.AsCollectionObservable().Where(a => a.Action == NotifyCollectionChangedAction.Replace || a.Action == NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems).Subscribe(arg =>
            {
                // Replace as well as Add is handled, so an entry swapped in place in the
                // collection is downloaded again.
                try
                {
                    PromptRecording item = arg;
                    Logger.Log(Level.Info, "[Prompts] Received add, downloading prompt - Name: [{0}] - ID: [{1}]", item.Name, item.ID.ToString());
                    DownloadPromptRecording(item);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);
            ConfigProvider.PreAnnounceRecordings.AsCollectionObservable().Where(a => (a.Action == NotifyCollectionChangedAction.Add || a.Action == NotifyCollectionChangedAction.Replace)).SelectMany(args => args.NewItems).Subscribe(arg =>
            {
                try
                {
                    PreAnnounce item = arg;
                    Logger.Log(Level.Info, "[Preannounce] received add, downloading agent recording - Name: [{0}] - ID: [{1}]", arg.Name, arg.ID.ToString());
                    // Unlike DownloadPromptRecording, no extension is added here: the name is used
                    // exactly as stored, under the item's subfolder path.
                    ClientSync.DownloadPromptFileContent(item.ID, item.GetSubFolderPath(), item.Name, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);
            // The property name is matched ignoring case; a change to LastModifiedBy is what marks
            // a recording as re-recorded and triggers the download.
            ConfigProvider.PreAnnounceRecordings.AsChildPropertyObservable().Where(args => args.PropertyName.Equals(PreAnnounce.Properties.LastModifiedBy.Name, StringComparison.InvariantCultureIgnoreCase)).Subscribe(arg =>
            {
                try
                {
                    PreAnnounce item = arg.ChildElement;
                    Logger.Log(Level.Info, "[Preannounce] received modified, downloading agent recording - Name: [{0}] - ID: [{1}]", item.Name, item.ID.ToString());
                    ClientSync.DownloadPromptFileContent(item.ID, item.GetSubFolderPath(), item.Name, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);
            // Removal is the only path in this class that deletes a local file; other changes only
            // download.
            ConfigProvider.PreAnnounceRecordings.AsCollectionObservable().Where(a => a.Action == NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems).Subscribe(arg =>
            {
                try
                {
                    PreAnnounce item = arg;
                    Logger.Log(Level.Info, "[Preannounce] Received remove, deleting agent recording - Name: [{0}] - ID: [{1}]", arg.Name, arg.ID.ToString());
                    // For example, a MediaDir of "media", a subfolder of "agents" and a Name of
                    // "hello.wav" give "media\agents\hello.wav" on Windows.
                    String deleteFilePath = Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir, item.GetSubFolderPath(), item.Name);
                    // The file is deleted only if it exists; any IO error, such as a locked file,
                    // is caught and logged below.
                    if (File.Exists(deleteFilePath))
                        File.Delete(deleteFilePath);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);
            ConfigProvider.PromptRecordings.AsCollectionObservable().Where(a => a.Action == NotifyCollectionChangedAction.Replace || a.Action == NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems).Subscribe(arg =>
            {
                try
                {
                    PromptRecording item = arg;
                    Logger.Log(Level.Info, "[Prompts] Received add, downloading prompt - Name: [{0}] - ID: [{1}] - SiteRefId: [{2}]", item.Name, item.ID.ToString(), item.SiteRefId);
                    DownloadPromptRecording(item);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);
            // The property name is matched against a string literal here, not against a Properties
            // descriptor as in the other filters.
            ConfigProvider.PromptRecordings.AsChildPropertyObservable().Where(args => args.PropertyName == "LastWriteAccess").Subscribe(arg =>
            {
                try
                {
                    PromptRecording item = arg.ChildElement;
                    Logger.Log(Level.Info, "[Prompts] Received change, downloading prompt - Name: [{0}] - ID: [{1}] - SiteRefId: [{2}]", item.Name, item.ID.ToString(), item.SiteRefId);
                    DownloadPromptRecording(item);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);

            //Servers
            ConfigProvider.Computers.AsCollectionObservable().Where(a => a.Action == NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems).Subscribe(arg =>
            {
                try
                {
                    // The new computer is only logged; the reaction is a full folder sync for this
                    // machine, not anything specific to that server.
                    Computer item = arg;
                    Logger.Log(Level.Info, "[Servers] Received add, adding server - Name: [{0}] - ID: [{1}]", item.Name, item.ID.ToString());

                    SyncFolders();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }, Logger.Log);

            // Called last, after every subscription above is in place.
            ClientSync.StartConfigServiceDisconnectionSync();
        }

        /// <summary>
        /// Returns at once without handing back the task, and nothing stops two calls from running
        /// at the same time. Each run downloads the workflow folder and then the prompt folder for
        /// this computer's name, in that order.
        /// </summary>
        public void SyncFolders()
        {
            Task.Factory.StartNew(() =>
            {
                Logger.Log(this, Level.Info, "Syncing workflow and prompt folders...");
                this.ClientSync.DownloadWorkflowFolderContents(jaltaRen.BAL.Settings.Common.ComputerName, true);
                this.ClientSync.DownloadPromptFolderContents(jaltaRen.BAL.Settings.Common.ComputerName, true);
                Logger.Log(this, Level.Info, "Done syncing folders");
            });
        }

        /// <summary>
        /// Picks a default extension when the name has none. For example, "Welcome" with PromptType
        /// SSMLFile becomes "Welcome.ssml", "Welcome" of any other type becomes "Welcome.wav", and
        /// "Welcome.mp3" is left unchanged. Path.GetExtension returns an empty string for
        /// "Welcome.", so that name becomes "Welcome..wav".
        /// </summary>
        private void DownloadPromptRecording(PromptRecording promptRecording)
        {
            String promptName = promptRecording.Name;
            String ext = Path.GetExtension(promptName);
            if (String.IsNullOrEmpty(ext))
            {
                if (promptRecording.PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.SSMLFile)
                    promptName += ".ssml";
                else
                    promptName += ".wav";
            }
            this.ClientSync.DownloadPromptFileContent(promptRecording.ID, promptRecording.GetFolderPath(), promptName, true);
        }

        /// <summary>
        /// Always downloads LatestFilename, so callers trigger it when an item is added or when
        /// that property changes.
        /// </summary>
        private void DownloadWorkflowFile(IWorkflowEntity workflow)
        {
            this.ClientSync.DownloadWorkflowFileContent(workflow.ID, workflow.GetFolderPath(), workflow.LatestFilename, true);
        }

        /// <summary>
        /// Does nothing on a server. On a client, a failure to delete the compiled workflow
        /// directory is logged and the method goes on. CreateDirectory then recreates the
        /// directory, or leaves it as it is if the delete failed. An exception from CreateDirectory
        /// faults the returned task, which RestoreComplete logs.
        /// </summary>
        private async Task ClearFolders()
        {
            await Task.Factory.StartNew(() =>
            {
                if (!jaltaRen.BAL.Settings.Common.IsServer)
                {
                    Logger.Log(this, Level.Info, "Clearing remote client workflow folders...");
                    try
                    {
                        if (Directory.Exists(SettingsServerWrapper.WorkflowCompiledDir))
                            Directory.Delete(SettingsServerWrapper.WorkflowCompiledDir, true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                    Directory.CreateDirectory(SettingsServerWrapper.WorkflowCompiledDir);
                    Logger.Log(this, Level.Info, "Done clearing remote client workflow folders");
                }
            });
        }

        /// <summary>
        /// A full folder sync is forced when any changed entity has an empty ID or the event's sync
        /// stamp differs from the cached enterprise's. If no enterprise is cached, the stamp
        /// compared is Guid.Empty, so any event carrying a non-empty stamp forces a sync. An event
        /// whose stamp matches and whose IDs are all non-empty leaves the per-entity handlers to do
        /// the work.
        /// </summary>
        private void EntityDataChanged(object sender, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangedEventArgs e)
        {
            var enterprise = mEntityCache.GetEnterprise();
            Guid enterpriseSyncStamp = Guid.Empty;
            if (enterprise != null)
                enterpriseSyncStamp = enterprise.SyncStamp;
            if (e.ChangeList.Any(arg => arg.ID == Guid.Empty)
                || enterpriseSyncStamp != e.SyncStamp)
            {
                Logger.Log(Level.Info, "Syncing folders due to forceupdate (most likely due to re-sync clients from YSE)");
                SyncFolders();
            }
        }

        /// <summary>
        /// The folders are cleared before resyncing, so stale compiled workflows from before the
        /// restore do not survive. SyncFolders runs even when the clear faulted, after the fault is
        /// logged.
        /// </summary>
        private void RestoreComplete(object sender, RestoreCompleteEventArgs e)
        {
            Logger.Log(this, Level.Info, "RestoreComplete event received");
            this.ClearFolders().ContinueWith(a =>
            {
                if (a.IsFaulted)
                    Logger.Log(a.Exception);
                SyncFolders();
            });
        }

        /// <summary>
        /// Only logs the event; downloads are neither paused nor cancelled while a restore is in
        /// progress.
        /// </summary>
        private void RestoreStarted(object sender, RestoreStartedEventArgs e)
        {
            Logger.Log(this, Level.Info, "RestoreStarted event received");
        }

        /// <summary>
        /// Passes false as the last argument, where every config-driven download in this class
        /// passes true.
        /// </summary>
        private void OnFileDownloadRequestEventRecieved(object sender, FileDownloadRequestEventArgs e)
        {
            // ClientSync is set in the constructor and has a private setter, so this check only
            // matters if it was cleared within this class; it is then recreated before use.
            if (this.ClientSync == null)
            {
                Logger.Log(Level.Warn, "ClientSync is null, creating object...");
                this.ClientSync = new ClientSync();
            }

            this.ClientSync.DownloadPromptFileContent(e.ID, e.FolderPath, e.FileName, false);
        }

        /// <summary>
        /// A non-empty ID gets a "sync requested" status for that ID only; this handler starts no
        /// download itself. An empty ID is a request for overall status: with no entries in
        /// SyncFileStatuses a single "completed" status is sent, otherwise each stored status is
        /// re-sent as it stands.
        /// </summary>
        private void OnFileSyncRequestEventRecieved(object sender, FileSyncStatusRequestEventArgs e)
        {
            if (this.ClientSync == null)
            {
                Logger.Log(Level.Warn, "ClientSync is null, creating object...");
                this.ClientSync = new ClientSync();
            }

            if (e.ID != Guid.Empty)
            {
                RemoteEvent.FireAsync("http://www.events.example/events/filesyncevent.evt",
                    new FileSyncStatusEventArgs(e.ID)
                    {
                        Description = Resources.SyncRequested,
                        State = ProgressState.Started
                    });
            }
            else 
            {
                //if we aren't currently syncing
                if (this.ClientSync.SyncFileStatuses.Count == 0)
                {
                    // An empty status map is taken to mean no sync is running, so a completed
                    // status with no ID is reported.
                    RemoteEvent.FireAsync("http://www.events.example/events/filesyncevent.evt",
                        new FileSyncStatusEventArgs()
                        {
                            Description = Resources.SyncComplete,
                            State = ProgressState.Completed
                        });
                }
                else
                {
                    //resend the status request for each current folder
                    foreach (Guid key in this.ClientSync.SyncFileStatuses.Keys)
                    {
                        // Each stored FileSyncStatusEventArgs is fired again unchanged, so a
                        // listener gets the current state of every sync still tracked.
                        RemoteEvent.FireAsync("http://www.events.example/events/filesyncevent.evt", this.ClientSync.SyncFileStatuses[key]);
                    }
                }
            }
        }
    }
}
