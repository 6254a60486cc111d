using System;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using Microsoft.ApplicationBlocks.UIProcess;
using System.ComponentModel;
using System.IO;
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;



namespace jaltaRen.WinForms.Wizards.States
{
    /// <summary>
    /// Hold information about the FileConversionState
    /// </summary>
    public class FileConversionState: DockingState
    {
        #region Constructors

        /// <summary>
        /// The constructors only pass through to DockingState. SyncObject must be set before any
        /// operation, because the raisers dereference it without a null check.
        /// </summary>
        public FileConversionState()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="statePersistenceProvider">The state persistence provider.</param>
        public FileConversionState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        public FileConversionState(Guid taskId)
            : base(taskId)
        {
        }

        public FileConversionState(Guid taskId, string navGraph) : base(taskId, navGraph) { }
        public FileConversionState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView) { }
        public FileConversionState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence) { }

        #endregion

        #region Members
        private ISynchronizeInvoke m_syncObject;
        #endregion

        #region Properties

        /// <summary>
        /// Object used to marshal events onto the UI thread
        /// </summary>
        public ISynchronizeInvoke SyncObject
        {
            get
            {
                return m_syncObject;
            }
            set
            {
                m_syncObject = value;
            }
        }

        public DataTable DtblMediaServers { get; set; }

        #endregion

        #region Event Raisers

        /// <summary>
        /// Raises the start media servers event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void OnStartGetMediaServers(object sender, EventArgs e)
        {
            // The event is marshaled only when it has subscribers. With none, the else branch also
            // does nothing, so the result is the same.
            if (m_syncObject.InvokeRequired && StartGetMediaServers != null)
            {
                m_syncObject.Invoke(new EventHandler(OnStartGetMediaServers), new[] { sender, e });
            }
            else
            {
                if (StartGetMediaServers != null)
                    StartGetMediaServers(sender, e);
            }
        }

        /// <summary>
        /// Raises the complete media servers event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="jaltaRen.WinForms.Wizards.TaskCompleteEventArgs"/> instance containing the event data.</param>
        protected void OnCompleteGetMediaServers(object sender, TaskCompleteEventArgs e)
        {
            if (m_syncObject.InvokeRequired && CompleteGetMediaServers != null)
            {
                // Invoke blocks the worker thread until the UI handler returns.
                m_syncObject.Invoke(new EventHandler<TaskCompleteEventArgs>(OnCompleteGetMediaServers), new[] { sender, e });
            }
            else
            {
                if (CompleteGetMediaServers != null)
                    CompleteGetMediaServers(sender, e);
            }
        }

        /// <summary>
        /// Raises the process file conversion event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void OnStartProcessFileConversion(object sender, EventArgs e)
        {
            if (m_syncObject.InvokeRequired && StartProcessFileConversion != null)
            {
                m_syncObject.Invoke(new EventHandler(OnStartProcessFileConversion), new[] { sender, e });
            }
            else
            {
                if (StartProcessFileConversion != null)
                    StartProcessFileConversion(sender, e);
            }
        }

        /// <summary>
        /// Raises the complete process file conversionevent.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="jaltaRen.WinForms.Wizards.TaskCompleteEventArgs"/> instance containing the event data.</param>
        protected void OnCompleteProcessFileConversion(object sender, TaskCompleteEventArgs e)
        {
            if (m_syncObject.InvokeRequired && CompleteProcessFileConversion != null)
            {
                m_syncObject.Invoke(new EventHandler<TaskCompleteEventArgs>(OnCompleteProcessFileConversion), new[] { sender, e });
            }
            else
            {
                if (CompleteProcessFileConversion != null)
                    CompleteProcessFileConversion(sender, e);
            }
        }
        #endregion

        #region Events
        // handles the operations for getting Media Servers
        public event EventHandler StartGetMediaServers;
        /// <summary>
        /// The args carry the error text. DtblMediaServers holds the result and is valid only when
        /// HasErrors is false.
        /// </summary>
        public event EventHandler<TaskCompleteEventArgs> CompleteGetMediaServers;

        // handles the operations for Process File Conversion
        public event EventHandler StartProcessFileConversion;
        public event EventHandler<TaskCompleteEventArgs> CompleteProcessFileConversion;
        #endregion

        #region Service Methods

        /// <summary>
        /// Gets the media servers.
        /// </summary>
        public void GetMediaServers()
        {
            OnStartGetMediaServers(this, null);
            Logger.Log(Level.Verbose, "Get Media Servers Started.");
            DataService svc = ServiceFactory.Reporting.CreateDataService();
            
            GetAvailableSummarizeMediasRequest request = new GetAvailableSummarizeMediasRequest();
            // EndInvoke must be called on the same delegate that began the call, so the delegate
            // is also passed as the async state and read back in the callback.
            getMediasDel = svc.GetAvailableSummarizeMedias;
            AsyncCallback svc_GetMediasCompleted = svc_GetAvailableSummarizeMediasCompleted;
            // Delegate BeginInvoke runs the call asynchronously on .NET Framework.
            getMediasDel.BeginInvoke(request, svc_GetMediasCompleted, getMediasDel);
        }

        private ServiceCall<GetAvailableSummarizeMediasRequest, GetAvailableSummarizeMediasResponse> getMediasDel = null;


        /// <summary>
        /// Handles the completion of the asynchronous GetAvailableSummarizeMedias call.
        /// </summary>
        /// <param name="result">The result of the asynchronous call.</param>
        private void svc_GetAvailableSummarizeMediasCompleted(IAsyncResult result)
        {
            // The callback runs when the call finishes, so this check is always true here. Nothing
            // is raised if it were false.
            if (result.IsCompleted)
            {
                TaskCompleteEventArgs e = new TaskCompleteEventArgs();
                try
                {
                    GetAvailableSummarizeMediasResponse serviceResponse = ((ServiceCall<GetAvailableSummarizeMediasRequest, GetAvailableSummarizeMediasResponse>)result.AsyncState).EndInvoke(result);
                    serviceResponse.CheckErrorsAndThrow();
                    // A new table replaces the old one only after the response checks out. On
                    // error the previous table remains.
                    DtblMediaServers = new DataTable();
                    DtblMediaServers.Columns.Add("Value");
                    DtblMediaServers.Columns.Add("Text");

                    foreach (SummarizeMedia media in serviceResponse.Medias)
                    {
                        // The ID string is used as the Value column and the name as the Text
                        // column, as a binding pair for a list control.
                        DtblMediaServers.Rows.Add(new object[] { media.ID.ToString(), media.Name });
                    }

                }
                catch (Exception ex)
                {
                    e.HasErrors = true;
                    // The full exception text, including the stack trace, goes to the UI. The log
                    // gets only the message.
                    e.Errors = ex.ToString();
                    Logger.Log(Level.Error, "Error svc_GetAvailableSummersizeMediasCompleted {0}", ex.Message);
                }
                Logger.Log(Level.Verbose, "Get Media Servers Completed.");
                OnCompleteGetMediaServers(this, e);
            }
        }

        /// <summary>
        /// Processes the file conversion.
        /// </summary>
        public void ProcessFileConversion(string sourceDir, string nodeID)
        {
            try
            {
                // A directory that does not exist is not an error. Conversion still goes ahead,
                // and only an exception stops it, with no event raised.
                if (Directory.Exists(sourceDir))
                {
                    Logger.Log(Level.Verbose, "Server has access to " + sourceDir);
                }
            }
            catch (Exception ex)
            {
                // In this overload the second string looks like the format and the path text like
                // an argument.
                Logger.Log(Level.Verbose, "File Conversion Access Error", "Server doesn't have access to " + sourceDir + "\n" + ex);
                return;
            }
            Logger.Log(Level.Verbose, "Process File Conversion Started.");
            ProcessFileConversionRequest request = new ProcessFileConversionRequest()
            {
                SourceDirectory = sourceDir,
                NodeID = nodeID
            };
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += conversionWorker_DoWork;
            worker.RunWorkerCompleted += conversionWorker_RunWorkerCompleted;
            // RunWorkerCompleted is raised on the thread that started the worker when that thread
            // has a WinForms synchronization context.
            worker.RunWorkerAsync(request);
        }

        /// <summary>
        /// Handles the DoWork event of the conversionWorker control.
        /// </summary>
        private void conversionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // raise the start event
                OnStartProcessFileConversion(this, e);

                ProcessFileConversionRequest request = (ProcessFileConversionRequest)e.Argument;

                // Uses the NetTcp transport for this long synchronous call, unlike
                // GetMediaServers, which uses the default factory call.
                DataService svc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateDataService(ProxyTransport.WCFTcp);

                svc.ProcessFileConversion(request);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "DoWork Error - Caught an error in the background worker's DoWork: " + ex);
                // Rethrowing lets BackgroundWorker capture the exception in e.Error for
                // RunWorkerCompleted.
                throw;
            }
            
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the conversionWorker control.
        /// </summary>
        private void conversionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                
                // A failure sets HasErrors and carries its text in Errors.
                TaskCompleteEventArgs args = new TaskCompleteEventArgs() { HasErrors = e.Error != null, Errors =  e.Error == null ? string.Empty : e.Error.ToString() };
                // raise the complete event.
                OnCompleteProcessFileConversion(this, args);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "RunWorkerCompleted Error - Caught an error in the background worker's RunWorkerCompleted: " + ex);
                // Rethrowing here raises the exception on the completion thread, outside any
                // handler in this class.
                throw;
            }
            
        }

        /// <summary>
        /// Call to clean up any tasks held in the state.
        /// </summary>
        public void FinshProcessFileConversion()
        {
            // clear out the datatable
            DtblMediaServers = null;
        }

        #endregion
    }
}
