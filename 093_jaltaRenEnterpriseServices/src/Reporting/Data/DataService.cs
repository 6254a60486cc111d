using System;
using System.Collections.Generic;
using Messages = jaltaRen.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using jaltaRen.EnterpriseServices.Types;
using System.Collections;
using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.BAL;

namespace jaltaRen.EnterpriseServices.Reporting.Data
{
    public class DataService : IDataService
    {
        private const string PROCRESS_NAME = "DataService";
        private jaltaRen.EnterpriseServices.Management.IProcessControllerService m_processSvc;
        private jaltaRen.EnterpriseServices.Communications.IWorkItemService m_workItemSvc;
        private jaltaRen.EnterpriseServices.Configuration.IEnterpriseConfigService m_configSvc;
        private string m_WorkingDirectory = null;
        private string m_DestinationDirectory = null;
        private string m_SourceDirectory = null;
        private string m_NodeID = null;
        private const string QUEUE_ID_SUMMERIZE = "SummerizeQueueID";
        private const string ACD_QUEUE_ID_INSPECTOR = "ACDInspectorQueueID";
        private const string SMDR_QUEUE_ID_INSPECTOR = "SMDRInspectorQueueID";
        private List<string> m_FileSearchList = new List<string>();

        public jaltaRen.EnterpriseServices.Management.IProcessControllerService ProcessSvc
        {
            get
            {
                if (m_processSvc == null)
                {
                    m_processSvc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Management.CreateProcessControllerService();
                }
                return m_processSvc;
            }
        }
        public jaltaRen.EnterpriseServices.Communications.IWorkItemService WorkItemSvc
        {
            get
            {
                if (m_workItemSvc == null)
                {
                    m_workItemSvc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Communications.CreateWorkItemService();
                }
                return m_workItemSvc;
            }
        }
        public jaltaRen.EnterpriseServices.Configuration.IEnterpriseConfigService ConfigSvc
        {
            get
            {
                if (m_configSvc == null)
                {
                    m_configSvc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();
                }
                return m_configSvc;
            }
        }

        public DataService()
        {
        }

        #region IDataService Members

        /// <summary>
        /// Description: The GetRawDataFiles request returns a list of available raw data files on the
        ///              media server (dated within a specified range).
        /// Notes      : The RawDataFileList contains paths to the actual files on the file system (not
        ///              copies).
        /// </summary>
        public Messages.GetRawDataFilesResponse GetRawDataFiles(Messages.GetRawDataFilesRequest request)
        {
            Messages.GetRawDataFilesResponse response = new Messages.GetRawDataFilesResponse();
            jaltaRen.EnterpriseServices.Reporting.Data.Types.RawDataFileCollection rawDataFileCollection = null;

            List<DateTime> dates = new List<DateTime>();
            if (request.Dates != null)
            {
                dates.AddRange(request.Dates);
            }

            try
            {
                // First, we need to see if there are any dates requested at all.
                if (dates == null || dates.Count == 0)
                {
                    // No RawData for you!
                    response.RawDataAvailable = false;
                    return response;
                }

                // If the request did not specify stream types to look for, we default to the
                // ACD, the default stream type, Traffic and OAI.
                if (request.StreamTypes == null || request.StreamTypes.Length == 0)
                {
                    request.StreamTypes = new jaltaRen.EnterpriseServices.Reporting.Data.Types.StreamTypes[]
                    {
                        jaltaRen.EnterpriseServices.Reporting.Data.Types.StreamTypes.ACD,
                        default(jaltaRen.EnterpriseServices.Reporting.Data.Types.StreamTypes),
                        jaltaRen.EnterpriseServices.Reporting.Data.Types.StreamTypes.TRAFFIC,
                        jaltaRen.EnterpriseServices.Reporting.Data.Types.StreamTypes.RawOAI
                    };
                }

                // Next we build our RawDataFileList - which we will return as the ResponseData
                // of the response.
                rawDataFileCollection = new jaltaRen.EnterpriseServices.Reporting.Data.Types.RawDataFileCollection();

                // If the request did not specify medias to look for, we will get all valid medias.
                if (request.Medias == null || request.Medias.Length == 0)
                {
                    // Requested media list is empty fill get summary valid media list
                    request.Medias = getSummarizableMedias();
                }

                jaltaRen.EnterpriseServices.Reporting.Data.Types.RawDataFile rawDataFile;
                for (int mediasIndex = 0; mediasIndex < request.Medias.Length; mediasIndex++)
                {
                    jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeMedia media = request.Medias[mediasIndex];

                    for (int streamTypeIndex = 0; streamTypeIndex < request.StreamTypes.Length; streamTypeIndex++)
                    {
                        jaltaRen.EnterpriseServices.Reporting.Data.Types.StreamTypes streamType = request.StreamTypes[streamTypeIndex];

                        for (int datesIndex = 0; datesIndex < dates.Count; datesIndex++)
                        {
                            DateTime date = dates[datesIndex];
                            try
                            {
                                // First we check with our utility to see if there are actual rawData files.
                                rawDataFile = jaltaRen.EnterpriseServices.Reporting.Data.RawDataFileUtil.GetRawDataFile(media, streamType,
                                                date, request.ReturnFilePathOnly);

                                // If so, we add it to the list.
                                if (rawDataFile.RawDataExists)
                                {
                                    rawDataFileCollection.Add(rawDataFile);
                                }
                            }
                            catch (System.IO.FileNotFoundException fnfex)
                            {
                                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Raw Data File Does not exist {0}", fnfex);
                            }
                        }
                    }
                }

                // Lastly, we need to return the response coder.
                response.RawDataFiles = rawDataFileCollection;
                if (response.RawDataFiles.Count > 0)
                {
                    response.RawDataAvailable = true;
                }
            }
            catch(Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "GetRawDataFiles Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Gets the list of available media that can be summarized.
        /// </summary>
        public Messages.GetAvailableSummarizeMediasResponse GetAvailableSummarizeMedias(Messages.GetAvailableSummarizeMediasRequest request)
        {
            Messages.GetAvailableSummarizeMediasResponse response = new Messages.GetAvailableSummarizeMediasResponse();
            try
            {
                jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeMedia[] mediaList = getSummarizableMedias();
                response.Medias = mediaList;
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "GetAvailableSummarizeMedias Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Compresses all the raw data files
        /// </summary>
        public Messages.CompressDataFilesResponse CompressDataFiles(Messages.CompressDataFilesRequest request)
        {
            Messages.CompressDataFilesResponse response = new Messages.CompressDataFilesResponse();
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "CompressDataFiles Called");
            try
            {
                // Create check in date for older than then compress all
                DateTime checkInDate = DateTime.Now.Subtract(new TimeSpan(request.CompressFilesOlderThanDays, 0, 0, 0));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Compressing all Raw Data Files earlier than {0}", checkInDate);

                // Determine the medias to compress
                jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeMedia[] medias = null;
                if (request.SummarizeMedias == null || request.SummarizeMedias.Length == 0)
                {
                    medias = getSummarizableMedias();
                }
                else
                {
                    medias = request.SummarizeMedias;
                }

                // Loop and compress data files for each media requested 
                int numCompressed = 0;
                foreach (jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeMedia media in medias)
                {
                    numCompressed += RawDataFileUtil.CompressRawDataFilesForMedia(media, checkInDate);
                }

                // Set response message counter
                response.NumberOfFilesCompressed = numCompressed;
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "CompressDataFiles Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Starts an ACD inspector search (starts the data server process if its not already started). 
        /// Returns immediately when the process has been started and a work item ticket.
        /// </summary>
        public Messages.StartACDInspectorSearchResponse StartACDInspectorSearch(Messages.StartACDInspectorSearchRequest request)
        {
            Messages.StartACDInspectorSearchResponse response = new Messages.StartACDInspectorSearchResponse();
            try
            {
                // Add to the queue
                jaltaRen.EnterpriseServices.Communications.Messages.AddResponse addResponse
                    = Add(ACD_QUEUE_ID_INSPECTOR, (byte)0, Request.ToXML(request));

                // Build the response
                response.CreatedTime = DateTime.Now;
                response.LastUpdated = response.CreatedTime;
                response.ItemStatus = jaltaRen.EnterpriseServices.Types.WorkItemStatus.Pending;
                response.Ticket = addResponse.Identifier;

                // Start the data server process
                jaltaRen.EnterpriseServices.Management.Messages.StartRequest startRequest = new jaltaRen.EnterpriseServices.Management.Messages.StartRequest();
                startRequest.Processes = new List<string>();
                startRequest.Processes.Add(PROCRESS_NAME);

                jaltaRen.EnterpriseServices.Management.Messages.StartResponse startResponse = ProcessSvc.Start(startRequest);
                if (!startResponse.IsStarted)
                {
                    throw new Exception("The ACD Inspector Search process could not be started. " + startResponse.Error);
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "StartACDInspectorSearch Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Gets the status of an ACD inspector search using the work item ticket
        /// </summary>
        public Messages.CheckACDInspectorSearchStatusResponse CheckACDInspectorSearchStatus(Messages.CheckACDInspectorSearchStatusRequest request)
        {
            Messages.CheckACDInspectorSearchStatusResponse response = new Messages.CheckACDInspectorSearchStatusResponse();
            try
            {
                // Get the work item
                jaltaRen.EnterpriseServices.Communications.Messages.GetRequest getRequest = new jaltaRen.EnterpriseServices.Communications.Messages.GetRequest();
                getRequest.Identifier = request.Ticket;

                jaltaRen.EnterpriseServices.Communications.Messages.GetResponse getResponse = WorkItemSvc.Get(getRequest);
                if (getResponse.HasErrors)
                {
                    throw ESException.FromESException(getResponse.Error);
                }

                // Build the response
                response.CreatedTime = getResponse.WorkItemData.CreatedTimeStamp;
                response.LastUpdated = getResponse.WorkItemData.LastModifiedTimeStamp;
                response.Ticket = getResponse.WorkItemData.Indentifier;
                response.ItemStatus = getResponse.WorkItemData.ItemStatus;
                response.Priority = getResponse.WorkItemData.Priority;
                response.HasErrors = getResponse.HasErrors;
                if (getResponse.WorkItemData.ResponseData != null && string.Empty != getResponse.WorkItemData.ResponseData)
                {
                    Messages.UpdateACDInspectorSearchWorkItemRequest updateACDInspectorSearchRequest =
                        (Messages.UpdateACDInspectorSearchWorkItemRequest)Request.FromXML(getResponse.WorkItemData.ResponseData, typeof(Messages.UpdateACDInspectorSearchWorkItemRequest));

                    // Check Task Error
                    if (updateACDInspectorSearchRequest.ErrorOccurred)
                    {
                        response.HasErrors = true;
                        response.Error = updateACDInspectorSearchRequest.Error;
                    }
                    else
                    {
                        // Complete but still processing
                        response.IsDone = updateACDInspectorSearchRequest.IsDone;
                        byte[] bytes = null;
                        if (response.IsDone)
                        {
                            // Process finished so send file
                            bytes = System.IO.File.ReadAllBytes(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DataDirectory", System.IO.Path.GetFileName(updateACDInspectorSearchRequest.FileName)));
                        }
                        response.Results = bytes;
                        response.CurrentStreamTime = updateACDInspectorSearchRequest.CurrentStreamTime;
                    }
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "CheckACDInspectorSearchStatus Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Cancel an ACD inspector search using the work item ticket
        /// </summary>
        public Messages.CancelACDInspectorSearchResponse CancelACDInspectorSearch(Messages.CancelACDInspectorSearchRequest request)
        {
            Messages.CancelACDInspectorSearchResponse response = new Messages.CancelACDInspectorSearchResponse();
            try
            {
                // Get the work item
                jaltaRen.EnterpriseServices.Communications.Messages.CancelRequest cancelRequest = new jaltaRen.EnterpriseServices.Communications.Messages.CancelRequest();
                cancelRequest.Identifier = request.Ticket;

                jaltaRen.EnterpriseServices.Communications.Messages.CancelResponse cancelResponse = WorkItemSvc.Cancel(cancelRequest);
                if (cancelResponse.HasErrors)
                {
                    throw ESException.FromESException(cancelResponse.Error);
                }

                // Format response
                response.Ticket = request.Ticket;
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "CancelACDInspectorSearch Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Acquires an ACD inspector search work item for processing
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Messages.AcquireACDInspectorSearchWorkItemResponse AcquireACDInspectorSearchWorkItem(Messages.AcquireACDInspectorSearchWorkItemRequest request)
        {
            Messages.AcquireACDInspectorSearchWorkItemResponse response = new Messages.AcquireACDInspectorSearchWorkItemResponse();
            try
            {
                // Get the work item
                jaltaRen.EnterpriseServices.Communications.Messages.AcquireRequest acquireRequest = new jaltaRen.EnterpriseServices.Communications.Messages.AcquireRequest();
                acquireRequest.QueueID = ACD_QUEUE_ID_INSPECTOR;

                jaltaRen.EnterpriseServices.Communications.Messages.AcquireResponse acquireResponse = WorkItemSvc.Acquire(acquireRequest);
                if (acquireResponse.HasErrors)
                {
                    throw ESException.FromESException(acquireResponse.Error);
                }

                // See if we got anything at all
                if (acquireResponse.WorkItemData != null)
                {
                    response.CreatedTime = acquireResponse.WorkItemData.CreatedTimeStamp;
                    response.LastUpdated = acquireResponse.WorkItemData.LastModifiedTimeStamp;
                    response.Ticket = acquireResponse.WorkItemData.Indentifier;
                    response.ItemStatus = acquireResponse.WorkItemData.ItemStatus;
                    response.Priority = acquireResponse.WorkItemData.Priority;

                    Messages.StartACDInspectorSearchRequest startRequest =
                        (Messages.StartACDInspectorSearchRequest)Messages.StartACDInspectorSearchRequest.FromXML(acquireResponse.WorkItemData.RequestedData, typeof(Messages.StartACDInspectorSearchRequest));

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
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "AcquireACDInspectorSearchWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Completes or updates an ACD inspector search work item based on if's done or not
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Messages.UpdateACDInspectorSearchWorkItemResponse UpdateACDInspectorSearchWorkItem(Messages.UpdateACDInspectorSearchWorkItemRequest request)
        {
            Messages.UpdateACDInspectorSearchWorkItemResponse response = new Messages.UpdateACDInspectorSearchWorkItemResponse();
            try
            {
                // Update or Complete
                CompleteUpdate(request.Ticket, 0, Request.ToXML(request), request.IsDone);
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "UpdateACDInspectorSearchWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Starts an SMDR inspector search (starts the data server process if its not already started). 
        /// Returns immediately when the process has been started and a work item ticket.
        /// </summary>
        public Messages.StartSMDRInspectorSearchResponse StartSMDRInspectorSearch(Messages.StartSMDRInspectorSearchRequest request)
        {
            Messages.StartSMDRInspectorSearchResponse response = new Messages.StartSMDRInspectorSearchResponse();
            try
            {
                // Add to the queue
                jaltaRen.EnterpriseServices.Communications.Messages.AddResponse addResponse
                    = Add(SMDR_QUEUE_ID_INSPECTOR, (byte)0, Request.ToXML(request));

                // Build the response
                response.CreatedTime = DateTime.Now;
                response.LastUpdated = response.CreatedTime;
                response.ItemStatus = jaltaRen.EnterpriseServices.Types.WorkItemStatus.Pending;
                response.Ticket = addResponse.Identifier;

                // Start the data server process
                jaltaRen.EnterpriseServices.Management.Messages.StartRequest startRequest = new jaltaRen.EnterpriseServices.Management.Messages.StartRequest();
                startRequest.Processes = new List<string>();
                startRequest.Processes.Add(PROCRESS_NAME);

                jaltaRen.EnterpriseServices.Management.Messages.StartResponse startResponse = ProcessSvc.Start(startRequest);
                if (!startResponse.IsStarted)
                {
                    throw new Exception("The SMDR Inspector Search process could not be started. " + startResponse.Error);
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "StartSMDRInspectorSearch Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Gets the status of an SMDR inspector search using the work item ticket
        /// </summary>
        public Messages.CheckSMDRInspectorSearchStatusResponse CheckSMDRInspectorSearchStatus(Messages.CheckSMDRInspectorSearchStatusRequest request)
        {
            Messages.CheckSMDRInspectorSearchStatusResponse response = new Messages.CheckSMDRInspectorSearchStatusResponse();
            try
            {
                // Get the work item
                jaltaRen.EnterpriseServices.Communications.Messages.GetRequest getRequest = new jaltaRen.EnterpriseServices.Communications.Messages.GetRequest();
                getRequest.Identifier = request.Ticket;

                jaltaRen.EnterpriseServices.Communications.Messages.GetResponse getResponse = WorkItemSvc.Get(getRequest);
                if (getResponse.HasErrors)
                {
                    throw ESException.FromESException(getResponse.Error);
                }

                // Build the response
                response.CreatedTime = getResponse.WorkItemData.CreatedTimeStamp;
                response.LastUpdated = getResponse.WorkItemData.LastModifiedTimeStamp;
                response.Ticket = getResponse.WorkItemData.Indentifier;
                response.ItemStatus = getResponse.WorkItemData.ItemStatus;
                response.Priority = getResponse.WorkItemData.Priority;
                if (getResponse.WorkItemData.ResponseData != null && string.Empty != getResponse.WorkItemData.ResponseData)
                {
                    Messages.UpdateSMDRInspectorSearchWorkItemRequest updateSMDRInspectorSearchRequest =
                        (Messages.UpdateSMDRInspectorSearchWorkItemRequest)Request.FromXML(getResponse.WorkItemData.ResponseData, typeof(Messages.UpdateSMDRInspectorSearchWorkItemRequest));

                    // Check Task Error
                    if (updateSMDRInspectorSearchRequest.ErrorOccurred)
                    {
                        response.HasErrors = true;
                        response.Error = updateSMDRInspectorSearchRequest.Error;
                    }
                    else
                    {
                        // Complete but still processing
                        response.IsDone = updateSMDRInspectorSearchRequest.IsDone;
                        response.CurrentStreamTime = updateSMDRInspectorSearchRequest.CurrentStreamTime;
                        byte[] bytes = null;
                        if (response.IsDone)
                        {
                            // Process finished so send file
                            bytes = bytes = System.IO.File.ReadAllBytes(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DataDirectory", System.IO.Path.GetFileName(updateSMDRInspectorSearchRequest.FileName)));
                        }
                        response.Results = bytes;
                    }
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "CheckSMDRInspectorSearchStatus Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Cancel an SMDR inspector search using the work item ticket
        /// </summary>
        public Messages.CancelSMDRInspectorSearchResponse CancelSMDRInspectorSearch(Messages.CancelSMDRInspectorSearchRequest request)
        {
            Messages.CancelSMDRInspectorSearchResponse response = new Messages.CancelSMDRInspectorSearchResponse();
            try
            {
                // Get the work item
                jaltaRen.EnterpriseServices.Communications.Messages.CancelRequest cancelRequest = new jaltaRen.EnterpriseServices.Communications.Messages.CancelRequest();
                cancelRequest.Identifier = request.Ticket;

                jaltaRen.EnterpriseServices.Communications.Messages.CancelResponse cancelResponse = WorkItemSvc.Cancel(cancelRequest);
                if (cancelResponse.HasErrors)
                {
                    throw ESException.FromESException(cancelResponse.Error);
                }

                // Format response
                response.Ticket = request.Ticket;
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "CancelSMDRInspectorSearch Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Acquires an SMDR inspector search work item for processing
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Messages.AcquireSMDRInspectorSearchWorkItemResponse AcquireSMDRInspectorSearchWorkItem(Messages.AcquireSMDRInspectorSearchWorkItemRequest request)
        {
            Messages.AcquireSMDRInspectorSearchWorkItemResponse response = new Messages.AcquireSMDRInspectorSearchWorkItemResponse();
            try
            {
                // Get the work item
                jaltaRen.EnterpriseServices.Communications.Messages.AcquireRequest acquireRequest = new jaltaRen.EnterpriseServices.Communications.Messages.AcquireRequest();
                acquireRequest.QueueID = SMDR_QUEUE_ID_INSPECTOR;

                jaltaRen.EnterpriseServices.Communications.Messages.AcquireResponse acquireResponse = WorkItemSvc.Acquire(acquireRequest);
                if (acquireResponse.HasErrors)
                {
                    throw ESException.FromESException(acquireResponse.Error);
                }

                // See if we got anything at all
                if (acquireResponse.WorkItemData != null)
                {
                    response.CreatedTime = acquireResponse.WorkItemData.CreatedTimeStamp;
                    response.LastUpdated = acquireResponse.WorkItemData.LastModifiedTimeStamp;
                    response.Ticket = acquireResponse.WorkItemData.Indentifier;
                    response.ItemStatus = acquireResponse.WorkItemData.ItemStatus;
                    response.Priority = acquireResponse.WorkItemData.Priority;

                    Messages.StartSMDRInspectorSearchRequest startRequest =
                        (Messages.StartSMDRInspectorSearchRequest)Messages.StartSMDRInspectorSearchRequest.FromXML(acquireResponse.WorkItemData.RequestedData, typeof(Messages.StartSMDRInspectorSearchRequest));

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
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "AcquireSMDRInspectorSearchWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Completes or updates an SMDR inspector search work item based on if's done or not
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Messages.UpdateSMDRInspectorSearchWorkItemResponse UpdateSMDRInspectorSearchWorkItem(Messages.UpdateSMDRInspectorSearchWorkItemRequest request)
        {
            Messages.UpdateSMDRInspectorSearchWorkItemResponse response = new Messages.UpdateSMDRInspectorSearchWorkItemResponse();
            try
            {
                // Update or Complete
                CompleteUpdate(request.Ticket, 0, Request.ToXML(request), request.IsDone);
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "UpdateSMDRInspectorSearchWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Starts a summarize (starts the data server process if its not already started). 
        /// Returns immediately when the process has been started and a work item ticket.
        /// </summary>
        public Messages.StartSummarizeResponse StartSummarize(Messages.StartSummarizeRequest request)
        {
            Messages.StartSummarizeResponse response = new Messages.StartSummarizeResponse();
            try
            {
                // Add to the queue
                jaltaRen.EnterpriseServices.Communications.Messages.AddResponse addResponse 
                    = Add(QUEUE_ID_SUMMERIZE, (byte)jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeTask.Queued, Request.ToXML(request));

                // Build the response
                response.CreatedTime = DateTime.Now;
                response.LastUpdated = response.CreatedTime;
                response.ItemStatus = jaltaRen.EnterpriseServices.Types.WorkItemStatus.Pending;
                response.Ticket = addResponse.Identifier;

                // Start the data server process
                jaltaRen.EnterpriseServices.Management.Messages.StartRequest startRequest = new jaltaRen.EnterpriseServices.Management.Messages.StartRequest();
                startRequest.Processes = new List<string>();
                startRequest.Processes.Add(PROCRESS_NAME);

                jaltaRen.EnterpriseServices.Management.Messages.StartResponse startResponse = ProcessSvc.Start(startRequest);
                if (!startResponse.IsStarted)
                {
                    throw new Exception("The summarize process could not be started. " + startResponse.Error);
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "StartSummarize Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Gets the status of a summarize operation using the work item ticket
        /// </summary>
        public Messages.CheckSummarizeStatusResponse CheckSummarizeStatus(Messages.CheckSummarizeStatusRequest request)
        {
            Messages.CheckSummarizeStatusResponse response = new Messages.CheckSummarizeStatusResponse();

            try
            {
                // Get the work item
                jaltaRen.EnterpriseServices.Communications.Messages.GetRequest getRequest = new jaltaRen.EnterpriseServices.Communications.Messages.GetRequest();
                getRequest.Identifier = request.Ticket;

                jaltaRen.EnterpriseServices.Communications.Messages.GetResponse getResponse = WorkItemSvc.Get(getRequest);
                if (getResponse.HasErrors)
                {
                    throw ESException.FromESException(getResponse.Error);
                }

                // Build the response
                response.CreatedTime = getResponse.WorkItemData.CreatedTimeStamp;
                response.LastUpdated = getResponse.WorkItemData.LastModifiedTimeStamp;
                response.Ticket = getResponse.WorkItemData.Indentifier;
                response.ItemStatus = getResponse.WorkItemData.ItemStatus;
                response.Priority = getResponse.WorkItemData.Priority;
                response.CurrentTask = (jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeTask)getResponse.WorkItemData.CustomStatus;

                if (getResponse.WorkItemData.ResponseData != null && string.Empty != getResponse.WorkItemData.ResponseData)
                {
                    Messages.UpdateSummarizeWorkItemRequest updateSummarizeRequest =
                        (Messages.UpdateSummarizeWorkItemRequest)Request.FromXML(getResponse.WorkItemData.ResponseData, typeof(Messages.UpdateSummarizeWorkItemRequest));

                    // Determine progress beyond custom state
                    response.CurrentTime = updateSummarizeRequest.CurrentTime;
                    response.OverallProcessingTimeSeconds = updateSummarizeRequest.OverallProcessingTimeSeconds;
                    response.OverallSummarizeProgressPercent = updateSummarizeRequest.OverallSummarizeProgressPercent;

                    // Check Task Error
                    if (updateSummarizeRequest.ErrorOccurred)
                    {
                        response.HasErrors = true;
                        response.Error = updateSummarizeRequest.Error;
                    }
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "CheckSummarizeStatus Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Cancel a summarize using the work item ticket
        /// </summary>
        public Messages.CancelSummarizeResponse CancelSummarize(Messages.CancelSummarizeRequest request)
        {
            Messages.CancelSummarizeResponse response = new Messages.CancelSummarizeResponse();
            try
            {
                // Cancel the work item
                jaltaRen.EnterpriseServices.Communications.Messages.CancelRequest cancelRequest = new jaltaRen.EnterpriseServices.Communications.Messages.CancelRequest();
                cancelRequest.Identifier = request.Ticket;

                jaltaRen.EnterpriseServices.Communications.Messages.CancelResponse cancelResponse = WorkItemSvc.Cancel(cancelRequest);
                if (cancelResponse.HasErrors)
                {
                    throw ESException.FromESException(cancelResponse.Error);
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "CancelSummarize Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Completes or updates a summarize work item based on if's done or not
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Messages.UpdateSummarizeWorkItemResponse UpdateSummarizeWorkItem(Messages.UpdateSummarizeWorkItemRequest request)
        {
            Messages.UpdateSummarizeWorkItemResponse response = new Messages.UpdateSummarizeWorkItemResponse();
            try
            {
                // Update or Complete
                CompleteUpdate(request.Ticket, (byte)request.CurrentTask, Request.ToXML(request), 
                  (jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeTask.Finished == request.CurrentTask ||
                      jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeTask.FinishedNoData == request.CurrentTask));
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "UpdateSummarizeWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Acquires a summarize work item for processing
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Messages.AcquireSummarizeWorkItemResponse AcquireSummarizeWorkItem(Messages.AcquireSummarizeWorkItemRequest request)
        {
            Messages.AcquireSummarizeWorkItemResponse response = new Messages.AcquireSummarizeWorkItemResponse();

            try
            {
                // Get the work item
                jaltaRen.EnterpriseServices.Communications.Messages.AcquireRequest acquireRequest = new jaltaRen.EnterpriseServices.Communications.Messages.AcquireRequest();
                acquireRequest.QueueID = QUEUE_ID_SUMMERIZE;

                jaltaRen.EnterpriseServices.Communications.Messages.AcquireResponse acquireResponse = WorkItemSvc.Acquire(acquireRequest);
                if (acquireResponse.HasErrors)
                {
                    throw ESException.FromESException(acquireResponse.Error);
                }

                // See if we got anything at all
                if (acquireResponse.WorkItemData != null)
                {
                    response.CreatedTime = acquireResponse.WorkItemData.CreatedTimeStamp;
                    response.LastUpdated = acquireResponse.WorkItemData.LastModifiedTimeStamp;
                    response.Ticket = acquireResponse.WorkItemData.Indentifier;
                    response.ItemStatus = acquireResponse.WorkItemData.ItemStatus;
                    response.Priority = acquireResponse.WorkItemData.Priority;
 
                    Messages.StartSummarizeRequest startRequest =
                        (Messages.StartSummarizeRequest)Messages.StartSummarizeRequest.FromXML(acquireResponse.WorkItemData.RequestedData, typeof(Messages.StartSummarizeRequest));
                    response.Medias = startRequest.Medias;
                    response.StartDate = startRequest.StartDate;
                    response.EndDate = startRequest.EndDate;
                    response.SummarizeOAIData = startRequest.SummarizeOAIData;
                    response.Tag = startRequest.Tag;
                    response.DataFilesPath = Settings.Server.InstallDir + "DataDirectory\\";
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "AcquireSummarizeWorkItem Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        #endregion

        /// <summary>
        /// Gets the medias that can be summarized.
        /// </summary>
        private jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeMedia[] getSummarizableMedias()
        {
            // Get EnterpriseConfig as dataset for easy handling.  We are now using actual
            // NodeIDs, instead of RouteIndex.
            jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse configResponse = ConfigSvc.GetEnterpriseData(new jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest());
            if (configResponse.HasErrors)
            {
                throw ESException.FromESException(configResponse.Error);
            }

            ArrayList list = new ArrayList();
            for (int i = 0; i < configResponse.Data.tblEnterpriseConfig_Node.Rows.Count; i++)
            {
                // Since we don't want the wrong media at this point, we use our Media Type Helper.
                NodeTypes nodeType = (NodeTypes)configResponse.Data.tblEnterpriseConfig_Node[i].FKNodeType;
                if (MediaTypeHelper.IsVoiceMedia(nodeType) || MediaTypeHelper.IsExchangeMedia(nodeType) ||
                    MediaTypeHelper.IsIQMedia(nodeType))
                {
                    list.Add(new jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeMedia(configResponse.Data.tblEnterpriseConfig_Node[i].Pkey, configResponse.Data.tblEnterpriseConfig_Node[i].NodeID,
                        configResponse.Data.tblEnterpriseConfig_Node[i].Name));
                }
            }

            return (jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeMedia[])list.ToArray(typeof(jaltaRen.EnterpriseServices.Reporting.Data.Types.SummarizeMedia));
        }

        /// <summary>
        /// Updates a work item to be done or continue processing
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="customStatus"></param>
        /// <param name="xmlWad"></param>
        /// <param name="isFinished"></param>
        private void CompleteUpdate(Guid ticket, byte customStatus, string xmlWad, bool isFinished)
        {
            // Build the custom status and response data update
            jaltaRen.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData[] updateData = new jaltaRen.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData[2];
            updateData[0] = new jaltaRen.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData();
            updateData[0].FieldToUpdate = jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.CustomStatus;
            updateData[0].NewData = customStatus;

            updateData[1] = new jaltaRen.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData();
            updateData[1].FieldToUpdate = jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.ResponseData;
            updateData[1].NewData = xmlWad;

            if (isFinished)
            {
                // Complete
                jaltaRen.EnterpriseServices.Communications.Messages.CompleteRequest compleRequest = new jaltaRen.EnterpriseServices.Communications.Messages.CompleteRequest();
                compleRequest.Identifier = ticket;
                compleRequest.UpdateData = updateData;

                jaltaRen.EnterpriseServices.Communications.Messages.CompleteResponse completeResponse = WorkItemSvc.Complete(compleRequest);
                if (completeResponse.HasErrors)
                {
                    throw ESException.FromESException(completeResponse.Error);
                }
            }
            else
            {
                // Update
                jaltaRen.EnterpriseServices.Communications.Messages.UpdateRequest updateRequest = new jaltaRen.EnterpriseServices.Communications.Messages.UpdateRequest();
                updateRequest.Identifier = ticket;
                updateRequest.UpdateData = updateData;

                jaltaRen.EnterpriseServices.Communications.Messages.UpdateResponse updateResponse = WorkItemSvc.Update(updateRequest);
                if (updateResponse.HasErrors)
                {
                    throw ESException.FromESException(updateResponse.Error);
                }
            }
        }

        /// <summary>
        /// Adds an item to a work queue
        /// </summary>
        /// <param name="queue"></param>
        /// <param name="customStatus"></param>
        /// <param name="xmlWad"></param>
        private jaltaRen.EnterpriseServices.Communications.Messages.AddResponse Add(string queue, byte customStatus, string xmlWad)
        {
            jaltaRen.EnterpriseServices.Communications.Messages.AddRequest addRequest = new jaltaRen.EnterpriseServices.Communications.Messages.AddRequest();
            addRequest.RequestData = xmlWad;
            addRequest.QueueID = queue;
            addRequest.Priority = 1;
            addRequest.Status = customStatus;
            addRequest.TTL = 60;

            jaltaRen.EnterpriseServices.Communications.Messages.AddResponse addResponse = WorkItemSvc.Add(addRequest);
            if (addResponse.HasErrors)
            {
                throw ESException.FromESException(addResponse.Error);
            }

            return addResponse;
        }

        #region File Conversion Methods

        /// <summary>
        /// Converts the raw data files of a node and imports them into the node's data folder.
        /// </summary>
        /// <param name="request">A ProcessFileConversion object.</param>
        /// <returns>A ProcessFileConversionResponse object.</returns>
        public Messages.ProcessFileConversionResponse ProcessFileConversion(Messages.ProcessFileConversionRequest request)
        {
            if (request == null)
            {
                throw new ArgumentException("request is null");
            }

            Messages.ProcessFileConversionResponse response = new Messages.ProcessFileConversionResponse();
            try
            {
                // starting the process...
                initConversion(request.NodeID, request.SourceDirectory);
                ConvertFiles();
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "ProcessFileConversion Failed {0}", ex.Message);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// this method sets up the environment used to read, convert, and transfer
        /// raw data files to the database.
        /// </summary>
        /// <param name="nodeID">A string containing the packed node number the files contain data for.</param>
        /// <param name="source">A string containing the path to the directory containing the files.</param>
        private void initConversion(string nodeID, string source)
        {
            BuildWorkingDirectory();
            BuildScanList();

            if (int.Parse(nodeID) < 10)
            {
                m_NodeID = "0" + nodeID;
            }
            else
            {
                m_NodeID = nodeID;
            }

            BuildDestinationDirectory();

            string tempSource = source;
            if (!tempSource.EndsWith("\\"))
            {
                tempSource += "\\";
            }

            m_SourceDirectory = tempSource;
        }

        /// <summary>
        /// this method sets up the directory used to store raw data files for a particular node.
        /// </summary>
        private void BuildDestinationDirectory()
        {
            string temp = jaltaRen.BAL.Settings.Common.DataDir;

            if (!temp.EndsWith("\\"))
            {
                temp += "\\";
            }

            temp = temp + "Node_" + m_NodeID + "\\";
            m_DestinationDirectory = temp;
        }

        /// <summary>
        /// this method sets up the directory used to perform the operations on the raw data files.
        /// </summary>
        private void BuildWorkingDirectory()
        {
            try
            {
                m_WorkingDirectory = System.IO.Path.Combine(jaltaRen.BAL.Settings.Common.DataDir, "DataConversionTemp\\");

                // before we create the directory we need to delete any folders already there
                if (System.IO.Directory.Exists(m_WorkingDirectory))
                {
                    System.IO.Directory.Delete(m_WorkingDirectory, true);
                }
                
                System.IO.Directory.CreateDirectory(m_WorkingDirectory);
            }
            catch (System.AccessViolationException)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "File Conversion Error - Access Violation when using " + m_WorkingDirectory);
            }
        }

        /// <summary>
        /// this method adds different patterns to a list of strings used to scan for files specific to the conversion process.
        /// </summary>
        private void BuildScanList()
        {
            m_FileSearchList.Add("*.pbx");
            m_FileSearchList.Add("AC*.zip");
            m_FileSearchList.Add("AD*.zip");
            m_FileSearchList.Add("SM*.zip");
        }

        /// <summary>
        /// this method starts the file conversion process.
        /// </summary>
        private void ConvertFiles()
        {
            // clone the file structure to the working directory...
            // unzip the zip files if neccessary...
            // overwrite the pbx files if the zip contents are larger...
            // rename the contents of the working directory...
            // copy the new files to the destination folder...
            // delete the workign directory...
            // done...
            this.ImportFiles();
            this.ProcessZips();
            this.RenameFiles("sm*.pbx", "s");
            this.RenameFiles("ac*.pbx", "a");
            this.RenameFiles("ad*.pbx", "a");
            this.ImportConvertedFiles();
            this.CleanUp();
        }

        /// <summary>
        /// Copies the matching source files to the working directory.
        /// </summary>
        private void ImportFiles()
        {
            try
            {
                System.IO.FileInfo[] infos;
                foreach (string pattern in m_FileSearchList)
                {
                    LogStatus("importing against " + pattern);
                    infos = new System.IO.DirectoryInfo(m_SourceDirectory).GetFiles(pattern, System.IO.SearchOption.AllDirectories);

                    foreach (System.IO.FileInfo info in infos)
                    {
                        try
                        {
                            info.CopyTo(m_WorkingDirectory + info.Name);
                        }
                        catch (System.IO.IOException ex)
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Importing Files - failed to import " + info.FullName + " to the working directory " + m_WorkingDirectory + "\n" + ex.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Importing Files - failed to import files to the working directory " + m_WorkingDirectory + "\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Extracts the contents of the zip archives.
        /// </summary>
        private void ProcessZips()
        {
            LogStatus("Starting to unzip files.");

            ICSharpCode.SharpZipLib.Zip.FastZip zip = new ICSharpCode.SharpZipLib.Zip.FastZip();
            System.IO.FileInfo[] files = new System.IO.DirectoryInfo(m_WorkingDirectory).GetFiles("*.zip");

            string currentDirectory;
            System.IO.FileInfo[] innerFiles;
            foreach (System.IO.FileInfo info in files)
            {
                try
                {
                    // create the temp directory that the archive will be extracted to
                    currentDirectory = m_WorkingDirectory + info.Name.Split('.')[0] + "\\";

                    if (!System.IO.Directory.Exists(currentDirectory))
                    {
                        System.IO.Directory.CreateDirectory(currentDirectory);
                        LogStatus("the directory: " + currentDirectory + " has been created to store the contents of the zipfile.");
                    }
                    else
                    {
                        System.IO.Directory.Delete(currentDirectory, true);
                        System.IO.Directory.CreateDirectory(currentDirectory);
                        LogStatus("the directory: " + currentDirectory + " already exists, so it has been reset.");
                    }

                    // Unpack the zip files at a known location...
                    zip.ExtractZip(info.FullName, currentDirectory, "");

                    // Find all the extracted pbx files and copy them the working directory if they don't
                    // Already exist in the work directory or are larger...
                    innerFiles = new System.IO.DirectoryInfo(currentDirectory).GetFiles("*.pbx", System.IO.SearchOption.AllDirectories);

                    foreach (System.IO.FileInfo inner in innerFiles)
                    {
                        if (System.IO.File.Exists(m_WorkingDirectory + inner.Name))
                        {
                            if (inner.Length > new System.IO.FileInfo(m_WorkingDirectory + inner.Name).Length)
                            {
                                //if the extracted pbx is larger (ie has more info) we will overwrite the one already extracted
                                System.IO.File.Copy(inner.FullName, m_WorkingDirectory + inner.Name, true);
                            }
                        }
                        else
                        {
                            //if the file doesn't exist yet, we copy it over
                            System.IO.File.Copy(inner.FullName, m_WorkingDirectory + inner.Name);
                        }
                    }
                }
                catch (ICSharpCode.SharpZipLib.Zip.ZipException zex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Unzipping error! - There was a problem unzipping the file " + info.Name + ": " + zex.ToString());
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Unrecognized Error! - An unrecognized exception was found working on: " + info.Name + "-> " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Renames the files to something the sql server import method will recognize.
        /// </summary>
        /// <param name="pattern">A pattern the FileInfo is looking to match.</param>
        /// <param name="newLeadString">A string containing the single letter header, s or a, depending on the files containing summary data or ACD data respectively.</param>
        private void RenameFiles(string pattern, string newLeadString)
        {
            try
            {
                System.IO.FileInfo[] files = new System.IO.DirectoryInfo(m_WorkingDirectory).GetFiles(pattern);

                string newName = string.Empty;
                string day, month;
                string year = string.Empty;

                foreach (System.IO.FileInfo info in files)
                {
                    try
                    {
                        // we need to strip the current leading string (ad,sm,ac)...
                        newName = info.Name.Remove(0, 2);

                        // we have to get our year straightened out before we leave...
                        year = newName.Substring(0, 2);

                        // so this way we pull out the date portions...
                        month = newName.Substring(2, 2);
                        day = newName.Substring(4, 2);

                        // finally we return the leading string with the updated new to amend the + '.txt' to...
                        if (int.Parse(year) > 38)
                        {
                            year = "19" + year;
                        }
                        else
                        {
                            year = "20" + year;
                        }

                        newName = string.Format("{0}{1}{2}{3}.txt", newLeadString, year, month, day);

                        LogStatus(info.Name.ToString() + " has been renamed to " + newName.ToString());
                        info.CopyTo(m_WorkingDirectory + "\\" + newName, true); 
                    }
                    catch (Exception ex)
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Failed at RenameFiles for " + info.Name + " {0}", ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Failed at RenameFiles {0}", ex.Message);
            }
        }

        /// <summary>
        /// Moves the now converted text files to the raw data folder associated with the date and node number of the file.
        /// </summary>
        private void ImportConvertedFiles()
        {
            try
            {
                // we need to overwrite the file if the one we are moving is larger than 
                // the one already there...
                if (!System.IO.Directory.Exists(m_DestinationDirectory))
                {
                    System.IO.Directory.CreateDirectory(m_DestinationDirectory);
                }

                System.IO.FileInfo[] files = new System.IO.DirectoryInfo(m_WorkingDirectory).GetFiles("*.txt");
                bool shouldOverwrite;
                foreach (System.IO.FileInfo info in files)
                {
                    shouldOverwrite = true;
                    // if the destination file already exists if will copy it to the new folder
                    // only if the source file is larger than the one present in the folder
                    if (System.IO.File.Exists(m_DestinationDirectory + info.Name) && info.Length < new System.IO.FileInfo(m_DestinationDirectory + info.Name).Length)
                    {
                        shouldOverwrite = false;
                    }

                    if (shouldOverwrite)
                    {
                        info.CopyTo(m_DestinationDirectory + info.Name, true);
                    }
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ImportingConvertedFiles - Couldn't import converted files:\n" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Deletes the working directory after all the raw data files are transfered from the working directory to the node folder.
        /// </summary>
        private void CleanUp()
        {
            try
            {
                if (System.IO.Directory.Exists(m_WorkingDirectory))
                {
                    System.IO.Directory.Delete(m_WorkingDirectory, true);
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Cleaning up the file conversion - Couldn't clean up the file conversion: {0}", ex);
            }
        }

        /// <summary>
        /// this method logs the input paramater as a debug status.
        /// </summary>
        /// <param name="input">A string value that gets logged.</param>
        private void LogStatus(string input)
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, input);
        }

        #endregion
    }
}
