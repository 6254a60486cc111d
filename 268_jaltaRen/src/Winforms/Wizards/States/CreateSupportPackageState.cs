/*
 * Builds a support-package request from properties that the wizard pages set, then runs it on a
 * thread-pool thread through a lazily created MaintenanceSupportService. StartCreateSupportPackage
 * raises the started event, packs the name, keep flag, dates and quoted extra file paths into the
 * request, and queues the worker. The worker calls the service synchronously and opens the
 * returned package path in the shell only when it is an absolute http or https URI. It then raises
 * the complete event with any error text. Both events are marshalled through SynchronizingObject
 * when it requires invoke, and CleanUpState resets the name, keep flag and paths between runs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForms.Wizards.Properties;

namespace jaltaRen.WinForms.Wizards.States
{
    /// <summary>
    /// Holds the wizard's support-package settings and runs the package creation.
    /// </summary>
    public class CreateSupportPackageState : DockingState
    {
        /// <summary>
        /// Created on the first read of MaintenanceService and reused afterwards.
        /// </summary>
        private MaintenanceSupportService m_managementService;
        /// <summary>
        /// Only read and reset here. The request sends this value.
        /// </summary>
        private bool m_KeepPackageAtServer;
        private string m_SupportPackageName;
        private ISynchronizeInvoke m_synchronizingObject;
        /// <summary>
        /// Exposed read-only through SupportPackagePath and reset by CleanUpState.
        /// </summary>
        private string m_SupportPackagePathonServer;
        private String m_SupportPackagePathonLocalMachine;

        #region Constructors
        public CreateSupportPackageState()
        {

        }

        public CreateSupportPackageState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        public CreateSupportPackageState(Guid taskId)
            : base(taskId)
        {
        }

        public CreateSupportPackageState(Guid taskId, string navGraph) : base(taskId, navGraph) { }
        public CreateSupportPackageState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView) { }
        public CreateSupportPackageState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence) { }
        #endregion

        #region Events

        public event EventHandler CreateSupportPackageStarted;
        public delegate void TaskCompleteHandler(object sender, TaskCompleteEventArgs e);
        public event TaskCompleteHandler CreateSupportPackageComplete;

        #endregion

        #region Properties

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

        public string SupportPackageName
        {
            get
            {
                return m_SupportPackageName;
            }
            set
            {
                m_SupportPackageName = value;
            }
        }

        public bool KeepPackageAtServer
        {
            get
            {
                return m_KeepPackageAtServer;
            }
            set
            {
                m_KeepPackageAtServer = value;
            }
        }

        public string SupportPackagePathonLocalMachine
        {
            get
            {
                return m_SupportPackagePathonLocalMachine;
            }
            set
            {
                m_SupportPackagePathonLocalMachine = value;
            }
        }

        /// <summary>
        /// The null-coalescing assignment creates the service once. A thread-pool call from the
        /// worker may be the first to create it.
        /// </summary>
        public MaintenanceSupportService MaintenanceService
        {
            get
            {
                return m_managementService ?? (m_managementService = ServiceFactory.Management.CreateMaintenanceSupportService());
            }
        }

        public byte[] SupportPackage { get; set; }

        public String SupportPackagePath
        {
            get
            {
                return m_SupportPackagePathonServer;

            }

        }

        /// <summary>
        /// Copied as-is into the request's Date.
        /// </summary>
        public DateTime[] SelectedDate { get; set; }

        /// <summary>
        /// Must be non-null before StartCreateSupportPackage, which iterates it. An empty array
        /// leaves the request's AdditionalFileName unset.
        /// </summary>
        public string[] AdditionalFilesPath { get; set; }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Re-invokes itself through the sync object when InvokeRequired. Otherwise it raises the
        /// event on the current thread, which is the caller's thread for StartCreateSupportPackage.
        /// </summary>
        protected virtual void OnCreateSupportPackageStarted(object sender, EventArgs e)
        {
            if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
            {
                m_synchronizingObject.Invoke(new EventHandler(OnCreateSupportPackageStarted),
                                      new[] { sender, e });
            }
            else
            {
                if (CreateSupportPackageStarted != null)
                {
                    CreateSupportPackageStarted(sender, e);
                }
            }
        }

        /// <summary>
        /// Called from the thread-pool worker, so without a sync object listeners run on that pool
        /// thread.
        /// </summary>
        protected virtual void OnCreateSupportPackageComplete(object sender, TaskCompleteEventArgs e)
        {

            if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
            {
                m_synchronizingObject.Invoke(new TaskCompleteHandler(OnCreateSupportPackageComplete),
                                      new[] { sender, e });
            }
            else
            {
                if (CreateSupportPackageComplete != null)
                {
                    CreateSupportPackageComplete(sender, e);
                }
            }
        }
        #endregion
        
        #region Public methods

        /// <summary>
        /// Leaves SupportPackage, SelectedDate and AdditionalFilesPath unchanged, so those carry
        /// over into the next run unless set again.
        /// </summary>
        public void CleanUpState()
        {
            m_KeepPackageAtServer = false;
            m_SupportPackageName = null;
            m_SupportPackagePathonServer = null;
            m_SupportPackagePathonLocalMachine = null;
        }

        /// <summary>
        /// The started event fires before the request is built, so a null AdditionalFilesPath
        /// throws after listeners have already seen the start.
        /// </summary>
        public void StartCreateSupportPackage()
        {
            Logger.Log(Level.Verbose, "CreateSupportPackageState:StartCreateSupportPackage");
            OnCreateSupportPackageStarted(this, null);

            CreateSupportPackageRequest createSupportRequest = new CreateSupportPackageRequest()
                                  {
                                      SupportPackageName = SupportPackageName,
                                      KeepPackageAtServer = KeepPackageAtServer,
                                      Date = SelectedDate,
                                  };
            foreach (string additionalfile in AdditionalFilesPath)
            {
                // Each path is quoted and followed by a space, so ["a.log", "b.txt"] gives
                // "\"a.log\" \"b.txt\" " with a trailing space.
                createSupportRequest.AdditionalFileName += "\"" + additionalfile + "\" ";
            }

            WaitCallback callBack = MaintenanceService_CreateSupportPackageCompleted;
            // The request is passed as the WaitCallback state, and the worker casts it back.
            System.Threading.ThreadPool.QueueUserWorkItem(callBack, createSupportRequest);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on a thread-pool thread and blocks on the service call. A response with errors
        /// throws from CheckErrorsAndThrow. The error text is the resource failure message and the
        /// exception message on separate lines, and the complete event is raised after the
        /// try/catch on both paths.
        /// </summary>
        private void MaintenanceService_CreateSupportPackageCompleted(Object requestObj)
        {
            CreateSupportPackageRequest createSupportRequest = (CreateSupportPackageRequest)requestObj;

            TaskCompleteEventArgs e = new TaskCompleteEventArgs();
            try
            {
                CreateSupportPackageResponse serviceResponse = MaintenanceService.CreateSupportPackage(createSupportRequest);
                serviceResponse.CheckErrorsAndThrow();
                Uri pkgPath;
                bool result = Uri.TryCreate(serviceResponse.PackagePath, UriKind.Absolute, out pkgPath)
                    && (pkgPath.Scheme == Uri.UriSchemeHttp || pkgPath.Scheme == Uri.UriSchemeHttps);
                if (result)
                {
                    Process.Start(serviceResponse.PackagePath);
                }
              
            }
            catch (Exception ec)
            {
                Logger.Log(Level.Error, "CreateSupportPackageState:MaintenanceService_CreateSupportPackageCompleted {0}", ec);
                e.HasErrors = true;
                e.Errors = string.Format("{0}\r\n{1}", Properties.Resources.CreateSupportPackageFailed, ec.Message);
            }


            OnCreateSupportPackageComplete(this, e);
        }
        #endregion
    }
}
