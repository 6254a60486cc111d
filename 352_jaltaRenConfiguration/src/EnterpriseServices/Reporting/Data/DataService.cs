using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using jaltaRen.Framework.Common.Logging;
using System.Configuration;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

using jaltaRen.BAL;
using jaltaRen.BAL.Settings;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data
{
    public class DataService : IDataService
    {
        /// <summary>
        /// Process name passed to the process controller by each Start method after its work item
        /// has been queued.
        /// </summary>
        private const string PROCRESS_NAME = "DataService";
        /// <summary>
        /// Queue IDs used both when adding work items and when acquiring them; a Start method and
        /// its matching Acquire method must use the same constant, or the worker would not see the
        /// queued item.
        /// </summary>
        private const string QUEUE_ID_SUMMERIZE = "SummerizeQueueID";
        private const string ACD_QUEUE_ID_INSPECTOR = "ACDInspectorQueueID";
        private const string SMDR_QUEUE_ID_INSPECTOR = "SMDRInspectorQueueID";

        /// <summary>
        /// Backing field for ConfigSvc; null until the property is first read, then reused for the
        /// life of this instance.
        /// </summary>
        IEnterpriseConfigService m_configSvc;
        /// <summary>
        /// Created through ServiceFactory on first read and cached in m_processSvc. WorkItemSvc and
        /// ConfigSvc follow the same lazy pattern, so none of the three services is built until a
        /// method needs it.
        /// </summary>
        public IProcessControllerService ProcessSvc
        {
            get
            {
                if (m_processSvc == null)
                    m_processSvc = ServiceFactory.Management.CreateProcessControllerService();
                return m_processSvc;
            }
        }
        IProcessControllerService m_processSvc;
        public IWorkItemService WorkItemSvc
        {
            get
            {
                if (m_workItemSvc == null)
                    m_workItemSvc = ServiceFactory.Communications.CreateWorkItemService();
                return m_workItemSvc;
            }
        }
        IWorkItemService m_workItemSvc;

        public IEnterpriseConfigService ConfigSvc
        {
            get
            {
                if (m_configSvc == null)
                    m_configSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                return m_configSvc;
            }
        }

        #region convert functions

        /// <summary>
        /// File name patterns that ImportFiles searches for under the source directory;
        /// BuildScanList fills the list during initConversion.
        /// </summary>
        private readonly List<string> m_FileSearchList = new List<string>();
        
        /// <summary>
        /// Per-conversion paths and node ID, set by initConversion and BuildWorkingDirectory and
        /// read by each ConvertFiles step. Because they live on the instance, only one conversion
        /// per instance can run at a time without the runs overwriting each other's paths.
        /// </summary>
        string m_DestinationDirectory;
        string m_NodeID;
        string m_SourceDirectory;
        string m_WorkingDirectory;

        #endregion

        #region data file methods

        /// <summary>
        /// Looks up one raw data file for each combination of media, stream type and date, and
        /// returns the ones that exist. Missing stream types default to ACD, SMDR, TRAFFIC and
        /// ConversationEvents, missing medias default to every summarizable media, and these
        /// defaults are written back onto the request object. For example, 2 medias, 4 stream types
        /// and 3 dates make 24 lookups. A FileNotFoundException for one combination is logged and
        /// skipped; any other exception ends the whole call with HasErrors set and no files
        /// returned.
        /// </summary>
        public GetRawDataFilesResponse GetRawDataFiles(GetRawDataFilesRequest request)
        {
            GetRawDataFilesResponse response = new GetRawDataFilesResponse();

            // get the working list of dates
            List<DateTime> dates = new List<DateTime>();
            // Dates are copied into a local list, so this method does not change the request's
            // array; a null array behaves like an empty one.
            if (request.Dates != null)
                dates.AddRange(request.Dates);

            try
            {
                // we need explicit dates
                if (dates.Count == 0)
                {
                    // no dates, no raw data for you
                    response.RawDataAvailable = false;
                    // RawDataFiles is not assigned on this path, so callers should check
                    // RawDataAvailable before reading it.
                    return response;
                }

                // we need to have some stream types
                if (request.StreamTypes == null || request.StreamTypes.Length == 0)
                    request.StreamTypes = new StreamTypes[] { StreamTypes.ACD, StreamTypes.SMDR, 
                        StreamTypes.TRAFFIC, StreamTypes.ConversationEvents };

                RawDataFileCollection rawDataFiles = new RawDataFileCollection();
                // load the available medias if there are none
                if (request.Medias == null || request.Medias.Length == 0)
                    request.Medias = getSummarizableMedias();

                // Media is the outer loop, then stream type, then date, so results are grouped by
                // media and, within each media, by stream type.
                for (int i = 0; i < request.Medias.Length; i++)
                {
                    SummarizeMedia media = request.Medias[i];

                    // loop through the stream types we need
                    for (int j = 0; j < request.StreamTypes.Length; j++)
                    {
                        StreamTypes stream = request.StreamTypes[j];

                        for (int k = 0; k < dates.Count; k++)
                        {
                            DateTime date = dates[k];
                            // Only results with RawDataExists set are kept. A
                            // FileNotFoundException is handled like a missing file, except that it
                            // is also logged.
                            try
                            {
                                // get the raw data file for the dir, id and date
                                Types.RawDataFile rawDataFile = RawDataFileUtil.GetRawDataFile(media, stream, date,
                                    request.ReturnFilePathOnly);

                                // add it to the results if it is there
                                if (rawDataFile.RawDataExists)
                                    rawDataFiles.Add(rawDataFile);
                            }
                            catch (FileNotFoundException ex)
                            {
                                Logger.Log(Level.Warning, "Raw Data File Does not exist {0}", ex);
                            }
                        }
                    }
                }

                response.RawDataFiles = rawDataFiles;
                // RawDataAvailable is only ever set to true here; when nothing was found it keeps
                // whatever value the response object was constructed with.
                if (response.RawDataFiles.Count > 0)
                    response.RawDataAvailable = true;

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "GetRawDataFiles Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Returns the medias whose node type is voice, Exchange, VWM or offboard and that have
        /// manual summaries enabled in the site data, as built by getFilteredSummarizableMedias.
        /// </summary>
        public GetAvailableSummarizeMediasResponse GetAvailableSummarizeMedias(GetAvailableSummarizeMediasRequest request)
        {
            GetAvailableSummarizeMediasResponse response = new GetAvailableSummarizeMediasResponse();
            try
            {
                // Fetch the Nodes enabled for Manual Summaries
                SummarizeMedia[] medias = getFilteredSummarizableMedias();
                response.Medias = medias;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "GetAvailableSummarizeMedias Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Used for the ACD and SMDR inspectors
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetAvailableSummarizeMediasResponse GetMediasForInspectors(GetAvailableSummarizeMediasRequest request)
        {
            // Wraps the private overload of the same name, which returns only voice medias from
            // the enterprise data; configuration errors come back on the response.
            GetAvailableSummarizeMediasResponse response = new GetAvailableSummarizeMediasResponse();
            try
            {
                // Fetch the voice Nodes
                SummarizeMedia[] medias = GetMediasForInspectors();
                response.Medias = medias;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "GetMediasForInspectors Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Compresses raw data files older than the cut-off for each requested media, or for every
        /// summarizable media when none are given. It then compresses call control event logs with
        /// the same cut-off and returns the total count. The cut-off is the current time minus
        /// CompressFilesOlderThanDays whole days, so 30 gives the moment exactly 30 days before the
        /// call, time of day included, and 0 gives the current moment. If one media fails, the loop
        /// stops, the call control logs are not compressed and NumberOfFilesCompressed is left
        /// unset.
        /// </summary>
        public CompressDataFilesResponse CompressDataFiles(CompressDataFilesRequest request)
        {
            CompressDataFilesResponse response = new CompressDataFilesResponse();

            Logger.Log(Level.Verbose, "CompressDataFiles Called");
            try
            {
                // calc the date to compress after
                DateTime compressAfter = DateTime.Now.Subtract(new TimeSpan(request.CompressFilesOlderThanDays, 0, 0, 0));
                Logger.Log(Level.Verbose, "Compressing all Raw Data Files earlier than {0}", compressAfter);

                SummarizeMedia[] medias = null;
                if (request.SummarizeMedias == null || request.SummarizeMedias.Length == 0)
                    medias = getSummarizableMedias();
                else
                    medias = request.SummarizeMedias;

                int filesCompressed = 0;
                for (int i = 0; i < medias.Length; i++)
                {
                    SummarizeMedia summarizeMedia = medias[i];
                    filesCompressed += RawDataFileUtil.CompressRawDataFilesForMedia(summarizeMedia, compressAfter);
                }

                // Call control event logs are compressed once per call, not once per media, using
                // the same cut-off.
                filesCompressed += RawDataFileUtil.CompressCallControlEventLogs(compressAfter);

                response.NumberOfFilesCompressed = filesCompressed;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "CompressDataFiles Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Uses the same cut-off rule as CompressDataFiles, but for one explicit directory, with no
        /// media lookup and no call control log step.
        /// </summary>
        public CompressDataFilesResponse CompressSipDataFiles(string dataDir, int compressFilesOlderThanDays)
        {
            CompressDataFilesResponse response = new CompressDataFilesResponse();

            Logger.Log(Level.Verbose, "CompressSipDataFiles Called");
            try
            {
                // calc the date to compress after
                DateTime compressAfter = DateTime.Now.Subtract(new TimeSpan(compressFilesOlderThanDays, 0, 0, 0));
                Logger.Log(Level.Verbose, "Compressing Sip Raw Data Files earlier than {0}", compressAfter);

                int filesCompressed = RawDataFileUtil.CompressRawDataFilesForDirectory(dataDir, compressAfter);
                response.NumberOfFilesCompressed = filesCompressed;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "CompressSipDataFiles Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Deletes zipped SIP data files in dataDir older than the cut-off. Exceptions are only
        /// logged, so the caller gets no signal that the delete failed.
        /// </summary>
        public void DeleteZippedSipDataFiles(string dataDir, int deleteFilesOlderThanDays)
        {
            Logger.Log(Level.Verbose, "DeleteZippedSipDataFiles Called");
            try
            {
                // calc the date to delete after
                DateTime deleteAfter = DateTime.Now.Subtract(new TimeSpan(deleteFilesOlderThanDays, 0, 0, 0));
                Logger.Log(Level.Verbose, "Delete zipped Sip Data Files earlier than {0}", deleteAfter);

                RawDataFileUtil.DeleteZippedSipDataFiles(dataDir, deleteAfter);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "DeleteZippedSipDataFiles Failed {0}", ex);
            }
        }

        #endregion

        #region acd inspector methods

        /// <summary>
        /// Queues the whole request as XML on the ACD inspector queue with custom status 0, then
        /// asks the process controller to start the DataService process. Created and updated times
        /// come from this server's clock, not from the queued item. If the process cannot be
        /// started, the work item stays on the queue and Ticket is already filled in, while the
        /// response reports the error.
        /// </summary>
        public StartACDInspectorSearchResponse StartACDInspectorSearch(StartACDInspectorSearchRequest request)
        {
            StartACDInspectorSearchResponse response = new StartACDInspectorSearchResponse();
            try
            {
                // add the workItemSvc
                AddResponse addResponse = Add(ACD_QUEUE_ID_INSPECTOR, 0, Request.ToXML(request));
                response.CreatedTime = DateTime.Now;
                response.LastUpdated = response.CreatedTime;
                response.ItemStatus = WorkItemStatus.Pending;
                // Ticket is the identifier assigned by the work item service; Check, Cancel and
                // the worker's Update calls all use it as the key.
                response.Ticket = addResponse.Identifier;

                // Start the process
                StartRequest startRequest = new StartRequest();
                List<String> processes = new List<string>();
                processes.Add(PROCRESS_NAME);
                startRequest.Processes = processes;
                // Start is called for every search, not only the first.
                StartResponse stp = this.ProcessSvc.Start(startRequest);
                if (!stp.IsStarted)
                    throw new Exception("The ACD Inspector Search process could not be started. " + stp.Error);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "StartACDInspectorSearch Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Reads the work item by ticket and copies its timestamps, status and priority. The
        /// worker's latest UpdateACDInspectorSearchWorkItem request is stored as the item's
        /// response XML and is deserialized here. Once IsDone is true, the result bytes are read
        /// from the DataDirectory folder under the common application data folder, so the worker
        /// must write its result file there. A missing result file throws and is returned as an
        /// error.
        /// </summary>
        public CheckACDInspectorSearchStatusResponse CheckACDInspectorSearchStatus(CheckACDInspectorSearchStatusRequest request)
        {
            CheckACDInspectorSearchStatusResponse response = new CheckACDInspectorSearchStatusResponse();
            try
            {
                // check the current status
                GetRequest getReq = new GetRequest();
                getReq.Identifier = request.Ticket;
                GetResponse getResponse = WorkItemSvc.Get(getReq);

                if (getResponse.HasErrors)
                    throw ESException.FromESException(getResponse.Error);

                response.CreatedTime = getResponse.WorkItemData.CreatedTimeStamp;
                response.LastUpdated = getResponse.WorkItemData.LastModifiedTimeStamp;
                response.Ticket = getResponse.WorkItemData.Indentifier;
                response.ItemStatus = getResponse.WorkItemData.ItemStatus;
                response.Priority = getResponse.WorkItemData.Priority;
                response.HasErrors = getResponse.HasErrors;

                // ResponseData is empty until the worker's first update, so a newly queued search
                // returns only the item fields, with IsDone and Results unset.
                if (!String.IsNullOrEmpty(getResponse.WorkItemData.ResponseData))
                {
                    UpdateACDInspectorSearchWorkItemRequest updateRequest =
                        (UpdateACDInspectorSearchWorkItemRequest)Request.FromXML(getResponse.WorkItemData.ResponseData,
                            typeof(UpdateACDInspectorSearchWorkItemRequest));
                    if (updateRequest.ErrorOccurred)
                    {
                        response.HasErrors = true;
                        response.Error = updateRequest.Error;
                    }
                    else
                    {
                        response.IsDone = updateRequest.IsDone;
                        byte[] results = null;
                        if (response.IsDone == true)
                            results = File.ReadAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DataDirectory", Path.GetFileName(updateRequest.FileName)));

                        response.Results = results;
                        response.CurrentStreamTime = updateRequest.CurrentStreamTime;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "CheckACDInspectorSearchStatus Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Cancels the work item by ticket; the ticket is echoed back only when the cancel
        /// succeeded.
        /// </summary>
        public CancelACDInspectorSearchResponse CancelACDInspectorSearch(CancelACDInspectorSearchRequest request)
        {
            CancelACDInspectorSearchResponse response = new CancelACDInspectorSearchResponse();
            try
            {
                CancelRequest cancelReq = new CancelRequest();
                cancelReq.Identifier = request.Ticket;
                CancelResponse cancelResponse = WorkItemSvc.Cancel(cancelReq);
                if (cancelResponse.HasErrors)
                    throw ESException.FromESException(cancelResponse.Error);
                response.Ticket = request.Ticket;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "CancelACDInspectorSearch Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Called by the worker to take the next item from the ACD inspector queue. When there is
        /// nothing to take, WorkItemData is null and the response comes back with no ticket and no
        /// error, which the caller has to treat as no work. Otherwise the original
        /// StartACDInspectorSearchRequest is rebuilt from the item's request XML, and its search
        /// settings are copied onto the response.
        /// </summary>
        public AcquireACDInspectorSearchWorkItemResponse AcquireACDInspectorSearchWorkItem(AcquireACDInspectorSearchWorkItemRequest request)
        {
            AcquireACDInspectorSearchWorkItemResponse response = new AcquireACDInspectorSearchWorkItemResponse();
            try
            {
                // Get the latest work Item, Priority normaly does not have any affect, we are using FIFO
                AcquireRequest aRequest = new AcquireRequest();
                aRequest.QueueID = ACD_QUEUE_ID_INSPECTOR;
                AcquireResponse aResp = WorkItemSvc.Acquire(aRequest);

                if (aResp.HasErrors)
                    throw ESException.FromESException(aResp.Error);

                if (aResp.WorkItemData != null)
                {
                    response.CreatedTime = aResp.WorkItemData.CreatedTimeStamp;
                    response.LastUpdated = aResp.WorkItemData.LastModifiedTimeStamp;
                    response.Ticket = aResp.WorkItemData.Indentifier;
                    response.ItemStatus = aResp.WorkItemData.ItemStatus;
                    response.Priority = aResp.WorkItemData.Priority;

                    StartACDInspectorSearchRequest startRequest =
                            (StartACDInspectorSearchRequest)Request.FromXML(aResp.WorkItemData.RequestedData,
                            typeof(StartACDInspectorSearchRequest));

                    // ErrorOccurred on the stored request is passed on as an error in place of the
                    // search settings.
                    if (startRequest.ErrorOccurred)
                    {
                        response.HasErrors = true;
                        response.Error = startRequest.Error;
                    }
                    else
                    {
                        response.MediaServerIDs = startRequest.MediaServerIDs;
                        response.DaysToSearch = startRequest.DaysToSearch;
                        response.MaxRecords = startRequest.MaxRecords;
                        response.FilterAgent = startRequest.FilterAgent;
                        response.AgentFilter = startRequest.AgentFilter;
                        response.FilterQueue = startRequest.FilterQueue;
                        response.QueueFilter = startRequest.QueueFilter;
                        response.FilterAgentGroup = startRequest.FilterAgentGroup;
                        response.AgentGroupFilter = startRequest.AgentGroupFilter;
                        response.FilterDate = startRequest.FilterDate;
                        response.DateFilter = startRequest.DateFilter;
                        response.Tag = startRequest.Tag;
                    }

                }


            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "AcquireACDInspectorSearchWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Stores the whole update request as the item's response XML, with custom status 0;
        /// CheckACDInspectorSearchStatus later deserializes that XML. When IsDone is true, the item
        /// is completed instead of updated.
        /// </summary>
        public UpdateACDInspectorSearchWorkItemResponse UpdateACDInspectorSearchWorkItem(UpdateACDInspectorSearchWorkItemRequest request)
        {
            UpdateACDInspectorSearchWorkItemResponse response = new UpdateACDInspectorSearchWorkItemResponse();
            try
            {
                // update the workItem with the latest progress
                CompleteUpdate(request.Ticket, 0, Request.ToXML(request), request.IsDone);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "UpdateACDInspectorSearchWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }
        #endregion

        #region SMDR inspector methods

        /// <summary>
        /// Follows the same flow as StartACDInspectorSearch, but on the SMDR inspector queue.
        /// </summary>
        public StartSMDRInspectorSearchResponse StartSMDRInspectorSearch(StartSMDRInspectorSearchRequest request)
        {
            StartSMDRInspectorSearchResponse response = new StartSMDRInspectorSearchResponse();
            try
            {
                // add the workItemSvc
                AddResponse addResponse = Add(SMDR_QUEUE_ID_INSPECTOR, 0, Request.ToXML(request));
                response.CreatedTime = DateTime.Now;
                response.LastUpdated = response.CreatedTime;
                response.ItemStatus = WorkItemStatus.Pending;
                response.Ticket = addResponse.Identifier;

                // Start the process
                StartRequest startRequest = new StartRequest();
                List<String> processes = new List<string>();
                processes.Add(PROCRESS_NAME);
                startRequest.Processes = processes;
                StartResponse stp = this.ProcessSvc.Start(startRequest);
                if (!stp.IsStarted)
                    throw new Exception("The SMDR Inspector Search process could not be started. " + stp.Error);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "StartSMDRInspectorSearch Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Works like CheckACDInspectorSearchStatus, but deserializes SMDR updates; once IsDone is
        /// true, result bytes are read from the same DataDirectory location.
        /// </summary>
        public CheckSMDRInspectorSearchStatusResponse CheckSMDRInspectorSearchStatus(CheckSMDRInspectorSearchStatusRequest request)
        {
            CheckSMDRInspectorSearchStatusResponse response = new CheckSMDRInspectorSearchStatusResponse();
            try
            {
                // check the current status
                GetRequest getReq = new GetRequest();
                getReq.Identifier = request.Ticket;
                GetResponse getResponse = WorkItemSvc.Get(getReq);

                if (getResponse.HasErrors)
                    throw ESException.FromESException(getResponse.Error);

                response.CreatedTime = getResponse.WorkItemData.CreatedTimeStamp;
                response.LastUpdated = getResponse.WorkItemData.LastModifiedTimeStamp;
                response.Ticket = getResponse.WorkItemData.Indentifier;
                response.ItemStatus = getResponse.WorkItemData.ItemStatus;
                response.Priority = getResponse.WorkItemData.Priority;

                if (!String.IsNullOrEmpty(getResponse.WorkItemData.ResponseData))
                {
                    UpdateSMDRInspectorSearchWorkItemRequest updateRequest =
                        (UpdateSMDRInspectorSearchWorkItemRequest)Request.FromXML(getResponse.WorkItemData.ResponseData,
                            typeof(UpdateSMDRInspectorSearchWorkItemRequest));
                    if (updateRequest.ErrorOccurred)
                    {
                        response.HasErrors = true;
                        response.Error = updateRequest.Error;
                    }
                    else
                    {
                        response.IsDone = updateRequest.IsDone;
                        response.CurrentStreamTime = updateRequest.CurrentStreamTime;
                        byte[] results = null;
                        if (response.IsDone == true)
                            results = results = File.ReadAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DataDirectory", Path.GetFileName(updateRequest.FileName)));
                        response.Results = results;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "CheckSMDRInspectorSearchStatus Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        public CancelSMDRInspectorSearchResponse CancelSMDRInspectorSearch(CancelSMDRInspectorSearchRequest request)
        {
            CancelSMDRInspectorSearchResponse response = new CancelSMDRInspectorSearchResponse();
            try
            {
                CancelRequest cancelReq = new CancelRequest();
                cancelReq.Identifier = request.Ticket;
                CancelResponse cancelResponse = WorkItemSvc.Cancel(cancelReq);
                if (cancelResponse.HasErrors)
                    throw ESException.FromESException(cancelResponse.Error);
                response.Ticket = request.Ticket;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "CancelSMDRInspectorSearch Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Works like AcquireACDInspectorSearchWorkItem on the SMDR queue, but copies the SMDR
        /// filter, call type and out-pulsed digit settings instead of the ACD filters.
        /// </summary>
        public AcquireSMDRInspectorSearchWorkItemResponse AcquireSMDRInspectorSearchWorkItem(AcquireSMDRInspectorSearchWorkItemRequest request)
        {
            AcquireSMDRInspectorSearchWorkItemResponse response = new AcquireSMDRInspectorSearchWorkItemResponse();
            try
            {
                // Get the latest work Item, Priority normaly does not have any affect, we are using FIFO
                AcquireRequest aRequest = new AcquireRequest();
                aRequest.QueueID = SMDR_QUEUE_ID_INSPECTOR;
                AcquireResponse aResp = WorkItemSvc.Acquire(aRequest);

                if (aResp.HasErrors)
                    throw ESException.FromESException(aResp.Error);

                if (aResp.WorkItemData != null)
                {
                    response.CreatedTime = aResp.WorkItemData.CreatedTimeStamp;
                    response.LastUpdated = aResp.WorkItemData.LastModifiedTimeStamp;
                    response.Ticket = aResp.WorkItemData.Indentifier;
                    response.ItemStatus = aResp.WorkItemData.ItemStatus;
                    response.Priority = aResp.WorkItemData.Priority;

                    StartSMDRInspectorSearchRequest startRequest =
                            (StartSMDRInspectorSearchRequest)Request.FromXML(aResp.WorkItemData.RequestedData,
                            typeof(StartSMDRInspectorSearchRequest));

                    if (startRequest.ErrorOccurred)
                    {
                        response.HasErrors = true;
                        response.Error = startRequest.Error;
                    }
                    else
                    {
                        response.MediaServerIDs = startRequest.MediaServerIDs;
                        response.DaysToSearch = startRequest.DaysToSearch;
                        response.MaxRecords = startRequest.MaxRecords;
                        response.Filter = startRequest.Filter;
                        response.CallTypeFiltered = startRequest.CallTypeFiltered;
                        response.OutPulsedDigits = startRequest.OutPulsedDigits;
                        response.Tag = startRequest.Tag;
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "AcquireSMDRInspectorSearchWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Works like UpdateACDInspectorSearchWorkItem for SMDR and completes the item when IsDone
        /// is true.
        /// </summary>
        public UpdateSMDRInspectorSearchWorkItemResponse UpdateSMDRInspectorSearchWorkItem(UpdateSMDRInspectorSearchWorkItemRequest request)
        {
            UpdateSMDRInspectorSearchWorkItemResponse response = new UpdateSMDRInspectorSearchWorkItemResponse();
            try
            {
                // update the workItem with the latest progress
                CompleteUpdate(request.Ticket, 0, Request.ToXML(request), request.IsDone);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "UpdateSMDRInspectorSearchWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }
        #endregion

        #region summarize methods

        /// <summary>
        /// Queues the summarize request with custom status 7 on the summarize queue and asks the
        /// process controller to start the DataService process. As with the inspector starts, the
        /// item stays queued if the process cannot be started.
        /// </summary>
        public StartSummarizeResponse StartSummarize(StartSummarizeRequest request)
        {
            StartSummarizeResponse response = new StartSummarizeResponse();
            try
            {
                // add a workItemSvc to do the work 7 = current task
                AddResponse addResponse = Add(QUEUE_ID_SUMMERIZE, 7, Request.ToXML(request));
                response.CreatedTime = DateTime.Now;
                response.LastUpdated = response.CreatedTime;
                response.ItemStatus = WorkItemStatus.Pending;
                response.Ticket = addResponse.Identifier;

                // Start the process if it is not started
                StartRequest startRequest = new StartRequest();
                List<String> processes = new List<string>();
                processes.Add(PROCRESS_NAME);
                startRequest.Processes = processes;
                StartResponse stp = this.ProcessSvc.Start(startRequest);
                if (!stp.IsStarted)
                    throw new Exception("The summarize process could not be started. " + stp.Error);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "StartSummarize Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Unlike the inspector checks, a failed Get sets ItemStatus to Complete before throwing,
        /// so the returned response reports Complete together with the error. Progress fields are
        /// copied from the latest update even when that update carries an error.
        /// </summary>
        public CheckSummarizeStatusResponse CheckSummarizeStatus(CheckSummarizeStatusRequest request)
        {
            CheckSummarizeStatusResponse response = new CheckSummarizeStatusResponse();
            try
            {

                // check the current status
                GetRequest getReq = new GetRequest();
                getReq.Identifier = request.Ticket;
                GetResponse getResponse = WorkItemSvc.Get(getReq);

                if (getResponse.HasErrors)
                {
                    response.ItemStatus = WorkItemStatus.Complete;
                    throw ESException.FromESException(getResponse.Error);
                }

                response.CreatedTime = getResponse.WorkItemData.CreatedTimeStamp;
                response.LastUpdated = getResponse.WorkItemData.LastModifiedTimeStamp;
                response.Ticket = getResponse.WorkItemData.Indentifier;
                response.ItemStatus = getResponse.WorkItemData.ItemStatus;
                response.Priority = getResponse.WorkItemData.Priority;
                // The status byte written by Add or CompleteUpdate is cast directly to
                // SummarizeTask, so this reports the task for 7 until the worker's first update
                // replaces it.
                response.CurrentTask = (SummarizeTask)getResponse.WorkItemData.CustomStatus;

                if (!String.IsNullOrEmpty(getResponse.WorkItemData.ResponseData))
                {
                    UpdateSummarizeWorkItemRequest updateRequest =
                        (UpdateSummarizeWorkItemRequest)Request.FromXML(getResponse.WorkItemData.ResponseData,
                            typeof(UpdateSummarizeWorkItemRequest));

                    response.CurrentTime = updateRequest.CurrentTime;
                    response.OverallProcessingTimeSeconds = updateRequest.OverallProcessingTimeSeconds;
                    response.OverallSummarizeProgressPercent = updateRequest.OverallSummarizeProgressPercent;
                    if (updateRequest.ErrorOccurred)
                    {
                        response.HasErrors = true;
                        response.Error = updateRequest.Error;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "CheckSummarizeStatus Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Cancels by ticket; unlike the inspector cancels, this does not echo the ticket on the
        /// response.
        /// </summary>
        public CancelSummarizeResponse CancelSummarize(CancelSummarizeRequest request)
        {
            CancelSummarizeResponse response = new CancelSummarizeResponse();
            try
            {
                CancelRequest cancelReq = new CancelRequest();
                cancelReq.Identifier = request.Ticket;
                CancelResponse cancelResponse = WorkItemSvc.Cancel(cancelReq);
                if (cancelResponse.HasErrors)
                    throw ESException.FromESException(cancelResponse.Error);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "CancelSummarize Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Stores the current task in the custom status byte and the whole request as response XML.
        /// The item is completed when the task is Finished or FinishedNoData; any other task only
        /// updates it, so the worker must send one of those two tasks for the item to be completed.
        /// </summary>
        public UpdateSummarizeWorkItemResponse UpdateSummarizeWorkItem(UpdateSummarizeWorkItemRequest request)
        {
            UpdateSummarizeWorkItemResponse response = new UpdateSummarizeWorkItemResponse();
            try
            {
                // update the workItem with the latest progress
                CompleteUpdate(request.Ticket, (byte)request.CurrentTask, Request.ToXML(request),
                    (SummarizeTask.Finished == request.CurrentTask) || (SummarizeTask.FinishedNoData == request.CurrentTask));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "UpdateSummarizeWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Takes the next item from the summarize queue and rebuilds the StartSummarizeRequest from
        /// its request XML. A null WorkItemData leaves the response empty with no error.
        /// DataFilesPath is the install directory plus DataDirectory with a trailing backslash,
        /// ready for file names to be appended.
        /// </summary>
        public AcquireSummarizeWorkItemResponse AcquireSummarizeWorkItem(AcquireSummarizeWorkItemRequest request)
        {
            AcquireSummarizeWorkItemResponse response = new AcquireSummarizeWorkItemResponse();
            try
            {
                // Get the latest work Item, Priority normaly does not have any affect, we are using FIFO
                AcquireRequest aRequest = new AcquireRequest();
                aRequest.QueueID = QUEUE_ID_SUMMERIZE;
                AcquireResponse aResp = WorkItemSvc.Acquire(aRequest);

                if (aResp.HasErrors)
                    throw ESException.FromESException(aResp.Error);

                if (aResp.WorkItemData != null)
                {
                    response.CreatedTime = aResp.WorkItemData.CreatedTimeStamp;
                    response.LastUpdated = aResp.WorkItemData.LastModifiedTimeStamp;
                    response.Ticket = aResp.WorkItemData.Indentifier;
                    response.ItemStatus = aResp.WorkItemData.ItemStatus;
                    response.Priority = aResp.WorkItemData.Priority;

                    StartSummarizeRequest startRequest =
                            (StartSummarizeRequest)Request.FromXML(aResp.WorkItemData.RequestedData,
                            typeof(StartSummarizeRequest));

                    response.Medias = startRequest.Medias;
                    response.StartDate = startRequest.StartDate;
                    response.EndDate = startRequest.EndDate;
                    response.SummarizeOAIData = startRequest.SummarizeOAIData;
                    response.Tag = startRequest.Tag;
                    response.DataFilesPath = jaltaRen.BAL.Settings.Server.InstallDir + "DataDirectory\\";
                }


            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "AcquireSummarizeWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Fetches the voice medias used by the inspectors
        /// </summary>
        /// <returns></returns>
        private SummarizeMedia[] GetMediasForInspectors()
        {
            // A configuration error is rethrown as an exception, which the public callers turn
            // into a response error.
            GetEnterpriseDataResponse data = ConfigSvc.GetEnterpriseData(new GetEnterpriseDataRequest());
            if (data.HasErrors) throw ESException.FromESException(data.Error);

            // Each node row whose type is a voice media becomes a SummarizeMedia built from the
            // row's key, node ID and name; an empty node table yields an empty array, not null.
            ArrayList retVal = new ArrayList();
            for (int i = 0; i < data.Data.tblEnterpriseConfig_Node.Rows.Count; i++)
                if (MediaTypeHelper.IsVoiceMedia((NodeTypes)data.Data.tblEnterpriseConfig_Node[i].FKNodeType))
                    retVal.Add(new SummarizeMedia(data.Data.tblEnterpriseConfig_Node[i].Pkey,
                        data.Data.tblEnterpriseConfig_Node[i].NodeID, data.Data.tblEnterpriseConfig_Node[i].Name));

            return (SummarizeMedia[])retVal.ToArray(typeof(SummarizeMedia));
        }

        /// <summary>
        /// Builds SummarizeMedia entries from the enterprise node table. GetRawDataFiles and
        /// CompressDataFiles use this list as their default media list.
        /// </summary>
        private SummarizeMedia[] getSummarizableMedias()
        {
            GetEnterpriseDataResponse data = ConfigSvc.GetEnterpriseData(new GetEnterpriseDataRequest());
            if (data.HasErrors) throw ESException.FromESException(data.Error);

            ArrayList retVal = new ArrayList();
            DSEnterprise dsEnterprise = data.Data;
            for (int i = 0; i < dsEnterprise.tblEnterpriseConfig_Node.Rows.Count; i++)
            {
                // FKNodeType is cast to NodeTypes and tested against four media groups: voice,
                // Exchange, VWM and offboard. A node that matches any of them is added once, and
                // any other node type is skipped.
                NodeTypes nodeTypes = (NodeTypes)dsEnterprise.tblEnterpriseConfig_Node[i].FKNodeType;
                if ((MediaTypeHelper.IsVoiceMedia(nodeTypes)) ||
                    (MediaTypeHelper.IsExchangeMedia(nodeTypes)) ||
                    (MediaTypeHelper.IsVWMMedia(nodeTypes)) ||
                    (MediaTypeHelper.IsOffboardMedia(nodeTypes)))
                {
                    retVal.Add(new SummarizeMedia(data.Data.tblEnterpriseConfig_Node[i].Pkey,
                        data.Data.tblEnterpriseConfig_Node[i].NodeID, data.Data.tblEnterpriseConfig_Node[i].Name));
                }
            }

            return (SummarizeMedia[])retVal.ToArray(typeof(SummarizeMedia));
        }

        /// <summary>
        /// Applies the same type filter as getSummarizableMedias, but reads from the site data
        /// instead of the enterprise data and keeps a node only when EnableManualSummary is true.
        /// </summary>
        private SummarizeMedia[] getFilteredSummarizableMedias()
        {
            // get the medias to filter
            GetYourSiteDataResponse data = ConfigSvc.GetYourSiteData(new GetYourSiteDataRequest());
            if (data.HasErrors) throw ESException.FromESException(data.Error);

            ArrayList retVal = new ArrayList();
            DSYourSite dsEnterprise = data.Data;
            for (int i = 0; i < dsEnterprise.tblEnterpriseConfig_Node.Rows.Count; i++)
            {
                NodeTypes nodeTypes = (NodeTypes)dsEnterprise.tblEnterpriseConfig_Node[i].FKNodeType;

                if ((MediaTypeHelper.IsVoiceMedia(nodeTypes)) ||
                    (MediaTypeHelper.IsExchangeMedia(nodeTypes)) ||
                    (MediaTypeHelper.IsVWMMedia(nodeTypes)) ||
                    (MediaTypeHelper.IsOffboardMedia(nodeTypes)))
                {
                    if (dsEnterprise.tblEnterpriseConfig_Node[i].EnableManualSummary == true)
                        retVal.Add(new SummarizeMedia(data.Data.tblEnterpriseConfig_Node[i].Pkey, 
                            data.Data.tblEnterpriseConfig_Node[i].NodeID, data.Data.tblEnterpriseConfig_Node[i].Name));
                }
            }

            return (SummarizeMedia[])retVal.ToArray(typeof(SummarizeMedia));
        }

        /// <summary>
        /// Writes two fields on the work item in one call: the custom status byte first and the
        /// response XML second. When isFinished is true, the fields go with a Complete request;
        /// otherwise they go with an Update request. Either way, a service error is rethrown so the
        /// public Update methods report it.
        /// </summary>
        void CompleteUpdate(Guid ticket, byte customStatus, string xmlWad, bool isFinished)
        {
            WorkItemFieldUpdateData[] wifud = new WorkItemFieldUpdateData[2];
            wifud[0] = new WorkItemFieldUpdateData();
            wifud[0].FieldToUpdate = jaltaRen.Configuration.EnterpriseServices.Communications.Types.UpdateFields.CustomStatus;
            wifud[0].NewData = customStatus;
            wifud[1] = new WorkItemFieldUpdateData();
            wifud[1].FieldToUpdate = jaltaRen.Configuration.EnterpriseServices.Communications.Types.UpdateFields.ResponseData;
            wifud[1].NewData = xmlWad;

            if (isFinished)
            {
                CompleteRequest compReq = new CompleteRequest();
                compReq.Identifier = ticket;
                compReq.UpdateData = wifud;
                CompleteResponse compResponse = WorkItemSvc.Complete(compReq);

                if (compResponse.HasErrors)
                    throw ESException.FromESException(compResponse.Error);
            }
            else
            {
                UpdateRequest upReq = new UpdateRequest();
                upReq.Identifier = ticket;
                upReq.UpdateData = wifud;

                UpdateResponse updateResponse = WorkItemSvc.Update(upReq);
                if (updateResponse.HasErrors)
                    throw ESException.FromESException(updateResponse.Error);
            }
        }

        /// <summary>
        /// Adds a work item to the given queue with fixed priority 1 and TTL 60, storing the XML as
        /// its request data and customStatus as its status. The Acquire methods read that XML back
        /// from RequestedData. A service error is thrown rather than returned.
        /// </summary>
        AddResponse Add(string queue, byte customStatus, string xmlWad)
        {
            AddRequest addRequest = new AddRequest();
            addRequest.RequestData = xmlWad;
            addRequest.QueueID = queue;
            addRequest.Priority = (int)1;
            addRequest.Status = customStatus;
            addRequest.TTL = (int)60;
            AddResponse addResponse = WorkItemSvc.Add(addRequest);

            if (addResponse.HasErrors)
                throw ESException.FromESException(addResponse.Error);

            return addResponse;
        }

        /// <summary>
        /// Runs one conversion of the raw files under request.SourceDirectory into the data
        /// directory for request.NodeID. A null request throws ArgumentException to the caller
        /// instead of coming back on the response. Any exception from setup or conversion is logged
        /// with its message only and returned as HasErrors.
        /// </summary>
        public ProcessFileConversionResponse ProcessFileConversion(ProcessFileConversionRequest request)
        {
            if (request == null)
                throw new ArgumentException("request is null");

            ProcessFileConversionResponse response = new ProcessFileConversionResponse();

            try
            {
                initConversion(request.NodeID, request.SourceDirectory);
                ConvertFiles();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Verbose, "ProcessFileConversion Failed {0}", ex.Message);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Sets up all the instance state the conversion steps read. The working directory is
        /// recreated empty first, then the scan patterns are added, and the node ID is padded
        /// before BuildDestinationDirectory runs, because that method builds its path from
        /// m_NodeID. For example, node 7 becomes 07 and node 12 stays 12. A node ID that is not an
        /// integer makes int.Parse throw, which ProcessFileConversion returns as an error.
        /// </summary>
        private void initConversion(string nodeID, string source)
        {
            BuildWorkingDirectory();
            BuildScanList();

            // Pad out the nodeID to the left to 2 digits
            if (int.Parse(nodeID) < 10)
                m_NodeID = "0" + nodeID;
            else
                m_NodeID = nodeID;

            BuildDestinationDirectory();

            // The source path gets a trailing backslash if it lacks one; for example, C:\raw
            // becomes C:\raw\.
            string source2 = source;
            if (!source2.EndsWith("\\"))
                source2 = source + "\\";

            m_SourceDirectory = source2;
        }

        /// <summary>
        /// Builds DataDir\Node_&lt;NodeID&gt;\, adding a separator after DataDir if it has none;
        /// node 07 under a DataDir of D:\data gives D:\data\Node_07\. The trailing backslash lets
        /// later code append file names directly.
        /// </summary>
        private void BuildDestinationDirectory()
        {
            string dest = jaltaRen.BAL.Settings.Common.DataDir;

            if (!dest.EndsWith("\\"))
                dest += "\\";
            dest = dest + "Node_" + m_NodeID + "\\";

            m_DestinationDirectory = dest;
        }

        /// <summary>
        /// The working directory is DataConversionTemp under DataDir, and the trailing backslash in
        /// the combined path is kept so file names can be appended by plain concatenation. Anything
        /// left from an earlier run is deleted first, so only files from this run are converted.
        /// Only AccessViolationException is caught here; other I/O errors propagate and end the
        /// conversion with an error response.
        /// </summary>
        private void BuildWorkingDirectory()
        {
            try
            {
                m_WorkingDirectory = Path.Combine(jaltaRen.BAL.Settings.Common.DataDir, "DataConversionTemp\\");
                // just in case, clean the place out.
                if (Directory.Exists(m_WorkingDirectory))
                    Directory.Delete(m_WorkingDirectory, true);
                Directory.CreateDirectory(m_WorkingDirectory);
            }
            catch (AccessViolationException)
            {
                Logger.Log(Level.Warning, "File Conversion Error - Access Violation when using " + m_WorkingDirectory);
            }
        }

        /// <summary>
        /// Adds four patterns: loose .pbx files, and zips whose names start with AC, AD or SM.
        /// </summary>
        private void BuildScanList()
        {
            m_FileSearchList.Add("*.pbx");
            m_FileSearchList.Add("AC*.zip");
            m_FileSearchList.Add("AD*.zip");
            m_FileSearchList.Add("SM*.zip");
        }

        /// <summary>
        /// The steps must run in this order. Files are copied into the working directory, zips
        /// there are expanded into top-level .pbx files, the .pbx files are copied to dated .txt
        /// names for each prefix, the .txt files are copied into the node directory, and the
        /// working directory is deleted. If ImportConvertedFiles throws, CleanUp is skipped and the
        /// working directory stays until BuildWorkingDirectory clears it on the next run.
        /// </summary>
        private void ConvertFiles()
        {
            ImportFiles();
            ProcessZips();
            RenameFiles("sm*.pbx", "s");
            RenameFiles("ac*.pbx", "a");
            // ac and ad files both get the lead a, so an ad file whose name yields the same date
            // overwrites the .txt just copied from the ac file.
            RenameFiles("ad*.pbx", "a");
            ImportConvertedFiles();
            CleanUp();
        }

        /// <summary>
        /// Searches the source tree recursively for each pattern and copies every match flat into
        /// the working directory, dropping its subfolder. CopyTo without overwrite throws
        /// IOException when a file of the same name is already there, so when two subfolders hold
        /// the same file name, the first one copied is kept and the later one is logged and
        /// skipped. Any other error stops the import but is only logged, so conversion continues
        /// with whatever was copied.
        /// </summary>
        private void ImportFiles()
        {
            try
            {
                foreach (string pattern in m_FileSearchList)
                {
                    LogStatus("importing against " + pattern);
                    DirectoryInfo info = new DirectoryInfo(m_SourceDirectory);
                    FileInfo[] zips;

                    zips = info.GetFiles(pattern, SearchOption.AllDirectories);

                    foreach (FileInfo zip in zips)
                    {
                        try
                        {
                            zip.CopyTo(m_WorkingDirectory + zip.Name);
                        }
                        catch (IOException ex)
                        {
                            Logger.Log(Level.Warning, "Importing Files - failed to import " + zip.FullName
                                + " to the working directory " + m_WorkingDirectory + "\n" + ex.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Importing Files - failed to import files to the working directory "
                    + m_WorkingDirectory + "\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Expands every zip in the top level of the working directory into its own folder, named
        /// after the part of the file name before the first dot; for example, AC2403.zip goes into
        /// AC2403\, which is cleared first if it exists. Every .pbx inside that folder, at any
        /// depth, is then copied up to the working directory root. A zip that fails is logged, and
        /// the loop moves on to the next one.
        /// </summary>
        private void ProcessZips()
        {
            LogStatus("Starting to unzip files.");
            FastZip processZip = new FastZip();
            DirectoryInfo processDirectory = new DirectoryInfo(m_WorkingDirectory);
            foreach (FileInfo file in processDirectory.GetFiles("*.zip"))
            {
                try
                {
                    // Check to make sure that there isn't a directory where one should not exist.
                    String unzipToDirectory = m_WorkingDirectory + file.Name.Split('.')[0] + "\\";
                    if (!Directory.Exists(unzipToDirectory))
                    {
                        Directory.CreateDirectory(unzipToDirectory);
                        LogStatus("the directory: " + unzipToDirectory + " has been created to store the contents of the zipfile.");
                    }
                    else
                    {
                        // the directory already exists, so reset it.
                        Directory.Delete(unzipToDirectory, true);
                        Directory.CreateDirectory(unzipToDirectory);
                        LogStatus("the directory: " + unzipToDirectory + " already exists, so it has been reset.");
                    }

                    processZip.ExtractZip(file.FullName, unzipToDirectory, "");

                    DirectoryInfo unzipDirectory = new DirectoryInfo(unzipToDirectory);
                    foreach (FileInfo unzipFile in unzipDirectory.GetFiles("*.pbx", SearchOption.AllDirectories))
                    {
                        // When a .pbx of the same name is already in the root, from a loose import
                        // or an earlier zip, the larger file wins. A 5000-byte extracted file
                        // replaces a 3000-byte one, while an equal or smaller one leaves the
                        // existing file in place.
                        if (File.Exists(m_WorkingDirectory + unzipFile.Name))
                        {
                            // if the file already exists, keep the larger of the two.
                            if (unzipFile.Length > new FileInfo(m_WorkingDirectory + unzipFile.Name).Length)
                            {
                                File.Copy(unzipFile.FullName, m_WorkingDirectory + unzipFile.Name, true);
                            }
                        }
                        else
                        {
                            File.Copy(unzipFile.FullName, m_WorkingDirectory + unzipFile.Name);
                        }
                    }
                }
                catch (ZipException ex)
                {
                    Logger.Log(Level.Warning, "Unzipping error! - There was a problem unzipping the file " + file.Name + ": " + ex.ToString());
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "Unrecognized Error! - An unrecognized exception was found working on: " + file.Name + "-> " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Copies each top-level working file that matches the pattern to a .txt name made from
        /// newLeadString, a four-digit year and the next four characters of the original name, with
        /// the first two characters dropped. For example, sm991231.pbx with lead s gives
        /// s19991231.txt, and ac240105.pbx with lead a gives a20240105.txt, so the characters after
        /// the year keep their original order. A name that is too short or has a non-numeric year
        /// is logged and skipped. The original .pbx files stay in place.
        /// </summary>
        private void RenameFiles(string pattern, string newLeadString)
        {
            try
            {
                FileInfo[] files = new DirectoryInfo(m_WorkingDirectory).GetFiles(pattern);
                string date = string.Empty;
                string month, day;
                string year = string.Empty;
                foreach (FileInfo file in files)
                {
                    try
                    {
                        date = file.Name.Remove(0, 2);
                        year = date.Substring(0, 2);
                        day = date.Substring(2, 2);
                        month = date.Substring(4, 2);
                        // The two-digit year is split at 38: 39 to 99 become 1939 to 1999, and 00
                        // to 38 become 2000 to 2038.
                        if (int.Parse(year) > 38)
                            year = "19" + year;
                        else
                            year = "20" + year;

                        date = string.Format("{0}{1}{2}{3}.txt", newLeadString, year, day, month);
                        LogStatus(file.Name.ToString() + " has been renamed to " + date.ToString());
                        // The copy overwrites, so running the step again replaces the earlier
                        // .txt, and the .pbx source remains in the working directory.
                        file.CopyTo(m_WorkingDirectory + @"\" + date, true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Warning, "Failed at RenameFiles for " + file.Name + " {0}", ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Verbose, "Failed at RenameFiles {0}", ex.Message);
            }
        }

        /// <summary>
        /// Creates the node directory if needed and copies each top-level .txt file from the
        /// working directory into it. Unlike the earlier steps, errors here are logged and
        /// rethrown, which ends the conversion with an error response and skips CleanUp.
        /// </summary>
        private void ImportConvertedFiles()
        {
            try
            {
                if (!Directory.Exists(m_DestinationDirectory))
                    Directory.CreateDirectory(m_DestinationDirectory);

                foreach (FileInfo file in new DirectoryInfo(m_WorkingDirectory).GetFiles("*.txt"))
                {
                    bool overwrite = true;

                    // if the file exists, and is currently larger, don't overwrite it.
                    if (File.Exists(m_DestinationDirectory + file.Name))
                    {
                        // An existing destination file is replaced unless it is larger than the
                        // new one, so a file of equal size still overwrites it.
                        if (file.Length < new FileInfo(m_DestinationDirectory + file.Name).Length)
                            overwrite = false;
                    }

                    if (overwrite)
                        file.CopyTo(m_DestinationDirectory + file.Name, overwrite);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "ImportingConvertedFiles - Couldn't import converted files:\n" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Deletes the working directory and everything in it; a failure is only logged, so the
        /// conversion still reports success.
        /// </summary>
        private void CleanUp()
        {
            try
            {
                if (Directory.Exists(m_WorkingDirectory))
                    Directory.Delete(m_WorkingDirectory, true);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Verbose, "Cleaning up the file conversion - Couldn't clean up the file conversion: {0}", ex);
            }
        }

        /// <summary>
        /// Progress messages for the conversion steps, logged at Debug level.
        /// </summary>
        private void LogStatus(string input)
        {
            Logger.Log(Level.Debug, input);
        }

        #endregion private methods
    }
}
