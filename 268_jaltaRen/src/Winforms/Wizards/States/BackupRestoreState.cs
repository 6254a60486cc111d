/*
 * Runs the wizard's backup, restore and backup-list steps against a lazily created
 * EnterpriseConfigService and reports each step through events. A Start method raises a started
 * event, then calls the service's asynchronous Begin method. The service's completion events are
 * hooked on first use of ConfigService and turned into TaskCompleteEventArgs that carry errors or
 * warnings. The backup list is fetched synchronously on a thread-pool thread and appended to
 * BackupFileList. Every raised event goes through an On helper that marshals onto
 * SynchronizingObject's thread when it reports InvokeRequired, so that object should be set before
 * any work starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IO;
using jaltaRen.WinForms.Wizards.Properties;

namespace jaltaRen.WinForms.Wizards.States
{
    /// <summary>
    /// Holds information about the Backup and Restore State of the Backup and Restore Wizard.
    /// </summary>
    public class BackupRestoreState : DockingState
    {
        /// <summary>
        /// Created on the first successful list retrieval and then only appended to, so a second
        /// retrieval adds every name again unless the list is first replaced through
        /// BackupFileList.
        /// </summary>
        private List<string> m_backupFileList;



        /// <summary>
        /// When null, events are raised on whichever thread finishes the work, which for the backup
        /// list is a thread-pool thread.
        /// </summary>
        private ISynchronizeInvoke m_synchronizingObject;
        /// <summary>
        /// Assigned only by the ConfigService getter, which is also the only place that hooks the
        /// completion handlers.
        /// </summary>
        private EnterpriseConfigService m_svc;

        public BackupRestoreState()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="statePersistenceProvider">The state persistence provider.</param>
        public BackupRestoreState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        public BackupRestoreState(Guid taskId)
            : base(taskId)
        {
        }

        public BackupRestoreState(Guid taskId, string navGraph) : base(taskId, navGraph) { }
        public BackupRestoreState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView) { }
        public BackupRestoreState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence) { }
        #region Events

        public event EventHandler BackupStarted;
        public event EventHandler RestoreStarted;
        public event EventHandler RetreivedBackupFileListComplete;
        public delegate void TaskCompleteHandler(object sender, TaskCompleteEventArgs e);
        public event TaskCompleteHandler BackupComplete;
        public event TaskCompleteHandler RestoreComplete;

        #endregion

        #region Properties

        /// <summary>
        /// The first read creates the service and subscribes the completion handlers, and later
        /// reads return the same instance. After Cleanup the field stays set, so a later read does
        /// not hook the handlers again.
        /// </summary>
        public EnterpriseConfigService ConfigService
        {
            get
            {
                if (m_svc == null)
                {
                    m_svc = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                    hookEvents();
                }

                return m_svc;
            }
        }

        /// <summary>
        /// Object used to marshal events onto the UI thread
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                return m_synchronizingObject;
            }
            set
            {
                m_synchronizingObject = value;
            }
        }

        #endregion

        #region Backup File Properties

        public List<string> BackupFileList
        {
            get
            {
                return m_backupFileList;
            }
            set
            {
                m_backupFileList = value;
            }
        }

        public String BackupFileName { get; set; }

        #endregion

        #region Public State Methods
        /// <summary>
        /// Runs as the thread-pool callback queued by StartGetServerBackupFiles and ignores its
        /// state argument. An error response throws from CheckErrorsAndThrow and lands in the
        /// catch, which only logs at Verbose level. The list-complete event is raised afterwards
        /// either way, so listeners cannot tell a failure from an empty result except by inspecting
        /// BackupFileList.
        /// </summary>
        public void OnServerBackupFilesRetreviedComplete(object state)
        {
            try
            {
                GetBackupFileListResponse response = ConfigService.GetBackupFileList(new GetBackupFileListRequest());
                response.CheckErrorsAndThrow();

                // A null BackupFiles leaves the list untouched, which may leave it null.
                if (!response.HasErrors && response.BackupFiles != null)
                {


                    if (m_backupFileList == null)
                    {
                        m_backupFileList = new List<string>();
                    }

                    foreach (BackupFile backupFile in response.BackupFiles)
                    {
                        m_backupFileList.Add(backupFile.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Verbose, "BackupRestoreState:OnServerBackupFilesRetreviedComplete {0}", ex);
            }

            // Raised with null EventArgs once the fetch has succeeded or failed.
            OnRetreivedBackupFileListComplete(this, null);
        }

        /// <summary>
        /// BackupStarted fires before the request is sent. The outcome arrives later through
        /// EnterpriseConfigServiceOnBackupComplete, provided ConfigService hooked its events, which
        /// it does on this first access.
        /// </summary>
        public void StartServerBackup()
        {
            Logger.Log(Level.Verbose, "BackupRestoreController:StartServerBackup");
            OnBackupStarted(this, null);
            ConfigService.BeginBackup(new BackupRequest() { FileName = string.Empty, IsLocal = true });
        }

        /// <summary>
        /// RestoreStarted is raised before the path is resolved and the request is sent.
        /// </summary>
        public void StartServerFileRestore(string fileName, bool syncServerInfo, string ipAddress, bool pacifyDatabase)
        {
            Logger.Log(Level.Verbose, "BackupRestoreController:StartServerFileRestore");
            OnRestoreStarted(this, null);

            // A name containing a drive separator ":\" or a UNC prefix "\\" is used as given. Any
            // other name is combined with the service's backup directory, so "nightly.bak" becomes
            // that directory plus "nightly.bak", while "D:\x.bak" stays unchanged.
            string actualFileName = (fileName.Contains(":\\") || fileName.Contains("\\\\")) ? fileName : Path.Combine(jaltaRen.Configuration.EnterpriseServices.Configuration.EnterpriseConfigService.m_BackupFilesDirectory, fileName);
            ConfigService.BeginRestore(new RestoreRequest() { UpdateIPAddressAfterRestore = syncServerInfo, FileName = PathConvert.ToNormalizedPath(actualFileName), IsLocal = true, IPAddress = ipAddress, PacifyDatabase = pacifyDatabase });
        }

        /// <summary>
        /// Reads the whole file into memory and sends its bytes with IsLocal false. A missing or
        /// unreadable file, or an exception from BeginRestore, raises RestoreComplete at once with
        /// the invalid-configuration-file message, so listeners see a started event followed by a
        /// failed completion.
        /// </summary>
        public void StartLocalFileRestore(string fileName, bool syncServerInfo, string ipAddress)
        {
            Logger.Log(Level.Verbose, "BackupRestoreController:StartLocalFileRestore");
            OnRestoreStarted(this, null);

            try
            {
                ConfigService.BeginRestore(
                    new RestoreRequest()
                    {
                        FileName = fileName,
                        UpdateIPAddressAfterRestore = syncServerInfo,
                        IsLocal = false,
                        RestoreData = File.ReadAllBytes(fileName),
                        IPAddress = ipAddress
                    });
            }
            catch (Exception)
            {
                OnRestoreComplete(this, new TaskCompleteEventArgs() { HasErrors = true, Errors = Properties.Resources.Thefileyouselecteddoesnotappeartobeavalidconfigurationfile });
            }
        }


        /// <summary>
        /// Returns at once. The list arrives through the RetreivedBackupFileListComplete event.
        /// </summary>
        public void StartGetServerBackupFiles()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(OnServerBackupFilesRetreviedComplete);
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Detaches the service handlers before base cleanup, so a later service completion no
        /// longer reaches this state.
        /// </summary>
        public override void Cleanup()
        {
            unHookEvents();
            base.Cleanup();
        }
        #endregion


        #region Handlers

        /// <summary>
        /// On success, the backed-up file path is handed to Process.Start for the shell to open.
        /// Any failure, including from Process.Start, is logged and reported as "Backup Failed. "
        /// plus the exception message. The finally block makes sure BackupComplete is raised once
        /// on either path.
        /// </summary>
        private void EnterpriseConfigServiceOnBackupComplete(object sender, BackupCompleteEventArgs aArgs)
        {
            Logger.Log(Level.Verbose, "BackupRestoreState:BackupComplete");
            TaskCompleteEventArgs eventArgs = new TaskCompleteEventArgs();
            try
            {
                aArgs.Response.CheckErrorsAndThrow();
                Process.Start(aArgs.Response.BackedupFilePath);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "BackupRestoreState:EnterpriseConfigServiceOnBackupComplete {0}", ex);
                eventArgs.HasErrors = true;
                eventArgs.Errors = "Backup Failed. " + ex.Message;
            }
            finally
            {
                OnBackupComplete(this, eventArgs);
            }
        }

        /// <summary>
        /// Error details are only logged. Listeners always receive the fixed
        /// invalid-configuration-file message, whatever the actual exception was.
        /// </summary>
        private void EnterpriseConfigServiceOnRestoreComplete(object sender, RestoreCompleteEventArgs aArgs)
        {
            TaskCompleteEventArgs eventArgs = new TaskCompleteEventArgs();
            try
            {
                aArgs.Response.CheckErrorsAndThrow();

                // Warnings do not mark the restore as failed. Each warning goes on its own line
                // between a header and a footer in eventArgs.Warnings.
                if (aArgs.Response.Warnings != null && aArgs.Response.Warnings.Length > 0)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendLine("************Warnings during Restore**************");
                    sb.AppendLine("Please check your YourSite programming");
                    foreach (string warning in aArgs.Response.Warnings)
                    {
                        sb.AppendLine(warning);    
                    }
                    sb.AppendLine("************End Warnings**************");
                    eventArgs.Warnings = sb.ToString();
                }
               
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "BackupRestoreState:EnterpriseConfigServiceOnRestoreComplete {0}", ex);
                eventArgs.HasErrors = true;
                eventArgs.Errors = Properties.Resources.Thefileyouselecteddoesnotappeartobeavalidconfigurationfile;
            }
            finally
            {
                OnRestoreComplete(this, eventArgs);
            }

        }

        // handles the attachment and disattachment of events related to the EnterpriseConfig Service
        private void hookEvents()
        {
            // Does nothing before the service exists. The ConfigService getter calls it right
            // after creating the service.
            if (m_svc != null)
            {
                Logger.Log(Level.Debug, "BackupRestoreState:HookEvents");
                m_svc.RestoreComplete += EnterpriseConfigServiceOnRestoreComplete;
                m_svc.BackupComplete += EnterpriseConfigServiceOnBackupComplete;
            }
        }

        /// <summary>
        /// Does nothing if the service was never created.
        /// </summary>
        private void unHookEvents()
        {
            if (m_svc != null)
            {
                Logger.Log(Level.Debug, "BackupRestoreState:UnHookEvents");
                m_svc.RestoreComplete -= EnterpriseConfigServiceOnRestoreComplete;
                m_svc.BackupComplete -= EnterpriseConfigServiceOnBackupComplete;
            }
        }

        /// <summary>
        /// When the sync object reports InvokeRequired, this method calls itself again through
        /// Invoke, which blocks until the UI thread runs it. On that second pass InvokeRequired is
        /// false, so the event is raised on the UI thread. With no sync object, the event is raised
        /// on the calling thread.
        /// </summary>
        private void OnBackupComplete(object sender, TaskCompleteEventArgs e)
        {
            if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
            {
                m_synchronizingObject.Invoke(new TaskCompleteHandler(OnBackupComplete),
                                         new[] { sender, e });
            }
            else
            {
                if (BackupComplete != null)
                {
                    BackupComplete(sender, e);
                }
            }
        }

        /// <summary>
        /// Uses the same self-marshalling pattern as OnBackupComplete, with a plain EventHandler.
        /// </summary>
        private void OnRetreivedBackupFileListComplete(object sender, EventArgs e)
        {
            if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
            {
                m_synchronizingObject.Invoke(new EventHandler(OnRetreivedBackupFileListComplete),
                                         new[] { sender, e });
            }
            else
            {
                if (RetreivedBackupFileListComplete != null)
                {
                    RetreivedBackupFileListComplete(sender, e);
                }
            }
        }

        /// <summary>
        /// Uses the same self-marshalling pattern. It is called from StartServerBackup on the
        /// caller's thread.
        /// </summary>
        private void OnBackupStarted(object sender, EventArgs e)
        {
            if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
            {
                m_synchronizingObject.Invoke(new EventHandler(OnBackupStarted),
                                         new[] { sender, e });
            }
            else
            {
                if (BackupStarted != null)
                {
                    BackupStarted(sender, e);
                }
            }
        }

        /// <summary>
        /// Uses the same self-marshalling pattern for both restore entry points.
        /// </summary>
        private void OnRestoreStarted(object sender, EventArgs e)
        {
            if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
            {
                m_synchronizingObject.Invoke(new EventHandler(OnRestoreStarted),
                                         new[] { sender, e });
            }
            else
            {
                if (RestoreStarted != null)
                {
                    RestoreStarted(sender, e);
                }
            }
        }

        /// <summary>
        /// Uses the same self-marshalling pattern. It is reached from the service's completion
        /// handler or from StartLocalFileRestore's catch.
        /// </summary>
        private void OnRestoreComplete(object sender, TaskCompleteEventArgs e)
        {
            if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
            {
                m_synchronizingObject.Invoke(new TaskCompleteHandler(OnRestoreComplete),
                                         new[] { sender, e });
            }
            else
            {
                if (RestoreComplete != null)
                {
                    RestoreComplete(sender, e);
                }
            }
        }

        #endregion
    }
}
