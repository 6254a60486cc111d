/*
 * Defines the request messages of the reporting data service as plain serializable classes. Each
 * class keeps its values in private fields behind public get/set properties and has no validation
 * or logic of its own. XmlTypeAttribute fixes every class's XML type name and namespace, so the
 * wire contract rests on those strings and on the property names, not on the C# class or field
 * names. The job requests share one shape: a Start request carries a job's parameters, Check and
 * Cancel requests carry only a Guid Ticket, and Update work-item requests carry a Ticket plus
 * status fields. DataProcessingRequest sits between WorkItemRequest and the ACD and SMDR inspector
 * start and update requests, and gives them a shared error flag and error object.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices;
using jaltaRen.EnterpriseServices.Reporting.Data.Types;

namespace jaltaRen.EnterpriseServices.Reporting.Data.Messages
{
    /// <summary>
    /// Adds no members of its own, so everything it sends comes from the base Request; on the wire
    /// only its XML type name sets it apart.
    /// </summary>
    [XmlTypeAttribute(TypeName = "AcquireSummarizeWorkItemRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class AcquireSummarizeWorkItemRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// A public parameterless constructor is what XmlSerializer uses to create the object
        /// before filling its properties. Deleting it is harmless only while no other constructor
        /// is declared, because adding one would stop C# from supplying a default.
        /// </summary>
        public AcquireSummarizeWorkItemRequest()
            : base() 
        {
        }
    }

    /// <summary>
    /// Same shape as the other Cancel and Check requests in this file: a single Ticket on top of
    /// Request, serialized as an element named Ticket.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CancelACDInspectorSearchRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CancelACDInspectorSearchRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Guid is a value type, so an unset ticket is Guid.Empty rather than null, and the message
        /// still serializes with that value.
        /// </summary>
        private Guid m_Ticket;

        public Guid Ticket
        {
            get
            {
                return m_Ticket;
            }
            set
            {
                m_Ticket = value;
            }
        }
    }

    /// <summary>
    /// Identical in shape to the ACD cancel request; only the XML type name differs.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CancelSMDRInspectorSearchRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CancelSMDRInspectorSearchRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private Guid m_Ticket;

        public Guid Ticket
        {
            get
            {
                return m_Ticket;
            }
            set
            {
                m_Ticket = value;
            }
        }
    }

    /// <summary>
    /// Carries a summarize job's Ticket; the layout matches the two inspector cancel requests
    /// above.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CancelSummarizeRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CancelSummarizeRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private Guid m_Ticket;

        public Guid Ticket
        {
            get
            {
                return m_Ticket;
            }
            set
            {
                m_Ticket = value;
            }
        }
    }

    /// <summary>
    /// Status queries use the same single-Ticket layout as the cancel requests; the answer comes
    /// back in CheckACDInspectorSearchStatusResponse.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CheckACDInspectorSearchStatusRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CheckACDInspectorSearchStatusRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private Guid m_Ticket;

        public Guid Ticket
        {
            get
            {
                return m_Ticket;
            }
            set
            {
                m_Ticket = value;
            }
        }
    }

    [XmlTypeAttribute(TypeName = "CheckSMDRInspectorSearchStatusRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CheckSMDRInspectorSearchStatusRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private Guid m_Ticket;

        public Guid Ticket
        {
            get
            {
                return m_Ticket;
            }
            set
            {
                m_Ticket = value;
            }
        }
    }

    /// <summary>
    /// The Ticket here is the same kind of Guid that UpdateSummarizeWorkItemRequest carries.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CheckSummarizeStatusRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CheckSummarizeStatusRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private Guid m_Ticket;

        public Guid Ticket
        {
            get
            {
                return m_Ticket;
            }
            set
            {
                m_Ticket = value;
            }
        }
    }

    /// <summary>
    /// Unlike most requests here, one member starts with a non-default value instead of zero or
    /// null.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CompressDataFilesRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CompressDataFilesRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// The field initializer runs before XmlSerializer assigns anything, and XmlSerializer only
        /// overwrites members present in the XML. A message without a CompressFilesOlderThanDays
        /// element therefore arrives as 30. An explicit 0 or a negative number passes through
        /// unchecked.
        /// </summary>
        private int m_compressFilesOlderThanDays = 30;
        /// <summary>
        /// Null until set. A missing element leaves it null, while an empty element yields an empty
        /// array, so receivers can see either.
        /// </summary>
        private SummarizeMedia[] m_summarizeMedias;

        public int CompressFilesOlderThanDays
        {
            get { return m_compressFilesOlderThanDays; }
            set { m_compressFilesOlderThanDays = value; }
        }
        
        public SummarizeMedia[] SummarizeMedias
        {
            get { return m_summarizeMedias; }
            set { m_summarizeMedias = value;}
        }

    }

    /// <summary>
    /// Derives from WorkItemRequest and adds an error flag and an error object. The ACD and SMDR
    /// start and update requests inherit and serialize both.
    /// </summary>
    [XmlTypeAttribute(TypeName = "DataProcessingRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class DataProcessingRequest : jaltaRen.EnterpriseServices.Messages.WorkItemRequest
    {
        /// <summary>
        /// ErrorOccurred and Error are independent: assigning Error does not set the flag, and
        /// clearing the flag does not clear Error. Senders have to keep the two consistent
        /// themselves.
        /// </summary>
        private bool m_ErrorOccurred;
        private jaltaRen.EnterpriseServices.Types.ESException m_Error;

        public DataProcessingRequest()
            : base() { }
        #region Public
        public bool ErrorOccurred
        {
            get { return m_ErrorOccurred; }
            set { m_ErrorOccurred = value; }
        }

        public jaltaRen.EnterpriseServices.Types.ESException Error
        {
            get { return m_Error; }
            set { m_Error = value; }
        }
        #endregion
    }

    /// <summary>
    /// Holds a date range and a flag. The class does not check that StartDate precedes EndDate, and
    /// unset dates stay DateTime.MinValue.
    /// </summary>
    [XmlTypeAttribute(TypeName = "DeleteHistoricalDataRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class DeleteHistoricalDataRequest : jaltaRen.EnterpriseServices.Messages.Request
    {

        private System.DateTime m_StartDate;
        private System.DateTime m_EndDate;
        /// <summary>
        /// Backs the DeleteAllDataToEndDate property. XmlSerializer names the element after the
        /// property, so this field's different name never reaches the wire.
        /// </summary>
        private bool m_DeleteDataToEndDate;

        public System.DateTime StartDate
        {
            get
            {
                return m_StartDate;
            }
            set
            {
                m_StartDate = value;
            }
        }

        public System.DateTime EndDate
        {
            get
            {
                return m_EndDate;
            }
            set
            {
                m_EndDate = value;
            }
        }

        public bool DeleteAllDataToEndDate
        {
            get
            {
                return m_DeleteDataToEndDate;
            }
            set
            {
                m_DeleteDataToEndDate = value;
            }
        }
    }

    /// <summary>
    /// Like AcquireSummarizeWorkItemRequest, adds nothing to Request. The list itself comes back in
    /// GetAvailableSummarizeMediasResponse.
    /// </summary>
    [XmlTypeAttribute(TypeName = "GetAvailableSummarizeMediasRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class GetAvailableSummarizeMediasRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        public GetAvailableSummarizeMediasRequest()
            : base()
        { 
        }
    }

    /// <summary>
    /// KnownTypeAttribute registers StreamTypes and SummarizeMedia with DataContractSerializer's
    /// known types. XmlSerializer ignores it and works from the property types and XmlTypeAttribute
    /// instead.
    /// </summary>
    [KnownTypeAttribute(typeof(StreamTypes))]
    [XmlTypeAttribute(TypeName = "GetRawDataFilesRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    [KnownTypeAttribute(typeof(SummarizeMedia))]
    public class GetRawDataFilesRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Dates, Medias and Streams are all null until set, and none is checked here for null,
        /// empty or duplicate entries.
        /// </summary>
        private DateTime[] m_Dates;
        private SummarizeMedia[] m_Medias;
        private StreamTypes[] m_Streams;
        /// <summary>
        /// Defaults to 0 when unset or absent from the XML; nothing in this class relates it to
        /// Dates.
        /// </summary>
        private int m_recentNumberofDaysToInclude;
        private bool m_ReturnFilePathOnly;

        public DateTime[] Dates
        {
            get { return m_Dates; }
            set { m_Dates = value; }
        }
        
        public SummarizeMedia[] Medias
        {
            get { return m_Medias; }
            set { m_Medias = value; }
        }
        
        /// <summary>
        /// The property shares its name with its element type. In type positions C# still resolves
        /// StreamTypes to the type, and the XML element is named StreamTypes after the property,
        /// not m_Streams.
        /// </summary>
        public StreamTypes[] StreamTypes
        {
            get { return m_Streams; }
            set { m_Streams = value; }
        }

        public int RecentNumberofDaysToInclude
        {
            get { return m_recentNumberofDaysToInclude; }
            set { m_recentNumberofDaysToInclude = value; }
        }
        
        public bool ReturnFilePathOnly
        {
            get { return m_ReturnFilePathOnly; }
            set { m_ReturnFilePathOnly = value; }
        }
    }

    /// <summary>
    /// Carries two strings, both null until set; neither is validated or normalized here.
    /// </summary>
    [XmlTypeAttribute(TypeName = "ProcessFileConversionRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class ProcessFileConversionRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private string m_nodeID;
        private string m_sourceDir;

        public ProcessFileConversionRequest()
            : base() { }

        public string SourceDirectory
        {
            get { return m_sourceDir; }
            set { m_sourceDir = value; }
        }

        public string NodeID
        {
            get { return m_nodeID; }
            set { m_nodeID = value; }
        }
    }

    /// <summary>
    /// Gets the error pair from DataProcessingRequest and the work-item base from WorkItemRequest,
    /// then adds the search parameters.
    /// </summary>
    [XmlTypeAttribute(TypeName = "StartACDInspectorSearchRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class StartACDInspectorSearchRequest : DataProcessingRequest
    {
        private Guid[] m_mediaServerIDs;
        private DateTime[] m_daysToSearch;
        /// <summary>
        /// MaxRecords defaults to 0, and no range is enforced here.
        /// </summary>
        private int m_maxRecords;
        /// <summary>
        /// The filters come in four bool/string pairs, for example FilterAgent true with the text
        /// in AgentFilter. Each pair is stored independently, so a string can be set while its
        /// switch is false, or a switch can be on with a null string.
        /// </summary>
        private bool m_Filteragent;
        private string m_Agentfilter;
        private bool m_Filterqueue;
        private string m_Queuefilter;
        private bool m_Filteragentgroup;
        private string m_Agentgroupfilter;
        private bool m_Filterdate;
        private string m_Datefilter;        

        public Guid[] MediaServerIDs
        {
            get { return m_mediaServerIDs; }
            set { m_mediaServerIDs = value; }
        }

        public DateTime[] DaysToSearch
        {
            get { return m_daysToSearch; }
            set { m_daysToSearch = value; }
        }

        public int MaxRecords
        {
            get { return m_maxRecords; }
            set { m_maxRecords = value; }
        }

        public bool FilterAgent
        {
            get { return m_Filteragent; }
            set { m_Filteragent = value; }
        }

        public string AgentFilter
        {
            get { return m_Agentfilter; }
            set { m_Agentfilter = value; }
        }

        public bool FilterQueue
        {
            get { return m_Filterqueue; }
            set { m_Filterqueue = value; }
        }

        public string QueueFilter
        {
            get { return m_Queuefilter; }
            set { m_Queuefilter = value; }
        }

        public bool FilterAgentGroup
        {
            get { return m_Filteragentgroup; }
            set { m_Filteragentgroup = value; }
        }

        public string AgentGroupFilter
        {
            get { return m_Agentgroupfilter; }
            set { m_Agentgroupfilter = value; }
        }

        public bool FilterDate
        {
            get { return m_Filterdate; }
            set { m_Filterdate = value; }
        }

        public string DateFilter
        {
            get { return m_Datefilter; }
            set { m_Datefilter = value; }
        }
    }

    /// <summary>
    /// Shares the media, day and record-limit fields with the ACD search. In place of the paired
    /// agent, queue, group and date filters it has one Filter string plus CallTypeFiltered and
    /// OutPulsedDigits.
    /// </summary>
    [XmlTypeAttribute(TypeName = "StartSMDRInspectorSearchRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class StartSMDRInspectorSearchRequest : DataProcessingRequest
    {
        private Guid[] m_mediaServerIDs;
        private DateTime[] m_daysToSearch;
        private int m_maxRecords;
        private string m_Filter;
        private bool m_CallTypeFiltered;
        private string m_OutPulsedDigits;

        public Guid[] MediaServerIDs
        {
            get { return m_mediaServerIDs; }
            set { m_mediaServerIDs = value; }
        }

        public DateTime[] DaysToSearch
        {
            get { return m_daysToSearch; }
            set { m_daysToSearch = value; }
        }

        public int MaxRecords
        {
            get { return m_maxRecords; }
            set { m_maxRecords = value; }
        }
        
        public string Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }

        public bool CallTypeFiltered
        {
            get { return m_CallTypeFiltered; }
            set { m_CallTypeFiltered = value; }
        }

        public string OutPulsedDigits
        {
            get { return m_OutPulsedDigits; }
            set { m_OutPulsedDigits = value; }
        }
    }

    /// <summary>
    /// Derives straight from WorkItemRequest rather than DataProcessingRequest, so it has no
    /// ErrorOccurred or Error members.
    /// </summary>
    [XmlTypeAttribute(TypeName = "StartSummarizeRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class StartSummarizeRequest : jaltaRen.EnterpriseServices.Messages.WorkItemRequest
    {
        /// <summary>
        /// Medias here is a Guid array, not the SummarizeMedia array that CompressDataFilesRequest
        /// and GetRawDataFilesRequest use.
        /// </summary>
        private Guid[] m_Medias;
        private System.DateTime m_StartDate;
        private System.DateTime m_EndDate;
        private bool m_summarizeOAIData;

        public Guid[] Medias
        {
            get
            {
                return m_Medias;
            }
            set
            {
                m_Medias = value;
            }
        }

        public System.DateTime StartDate
        {
            get
            {
                return m_StartDate;
            }
            set
            {
                m_StartDate = value;
            }
        }

        public System.DateTime EndDate
        {
            get
            {
                return m_EndDate;
            }
            set
            {
                m_EndDate = value;
            }
        }

        public bool SummarizeOAIData
        {
            get { return m_summarizeOAIData; }
            set { m_summarizeOAIData = value; }
        }
    }

    /// <summary>
    /// Inherits the error pair from DataProcessingRequest, so one message can carry the ticket,
    /// done flag, file name and stream time alongside an error.
    /// </summary>
    [XmlTypeAttribute(TypeName = "UpdateACDInspectorSearchWorkItemRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class UpdateACDInspectorSearchWorkItemRequest : DataProcessingRequest
    {
        /// <summary>
        /// Ticket is the same Guid the ACD Check and Cancel requests carry. IsDone and
        /// CurrentStreamTime match CheckACDInspectorSearchStatusResponse; where that response has
        /// Results bytes, this request has a FileName string.
        /// </summary>
        private Guid m_Ticket;
        private bool m_IsDone;
        private string m_FileName;
        private DateTime m_currentStreamTime;

        public Guid Ticket
        {
            get { return m_Ticket; }
            set { m_Ticket = value; }
        }

        public bool IsDone
        {
            get { return m_IsDone; }
            set { m_IsDone = value; }
        }

        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        public DateTime CurrentStreamTime
        {
            get { return m_currentStreamTime; }
            set { m_currentStreamTime = value; }
        }        
    }

    /// <summary>
    /// Same members and XML element names as the ACD update request.
    /// </summary>
    [XmlTypeAttribute(TypeName = "UpdateSMDRInspectorSearchWorkItemRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class UpdateSMDRInspectorSearchWorkItemRequest : DataProcessingRequest
    {
        private Guid m_Ticket;
        private bool m_IsDone;
        private string m_FileName;
        /// <summary>
        /// Backs CurrentStreamTime. The element takes the property's name, so it matches the ACD
        /// update's CurrentStreamTime despite the different field name.
        /// </summary>
        private DateTime m_CurrentTime;

        public Guid Ticket
        {
            get { return m_Ticket; }
            set { m_Ticket = value; }
        }

        public bool IsDone
        {
            get { return m_IsDone; }
            set { m_IsDone = value; }
        }

        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        public DateTime CurrentStreamTime
        {
            get { return m_CurrentTime; }
            set { m_CurrentTime = value; }
        }
    }

    /// <summary>
    /// Derives from Request, not DataProcessingRequest, and declares its own ErrorOccurred and
    /// Error. Code that handles DataProcessingRequest will not treat this class as one.
    /// </summary>
    [XmlTypeAttribute(TypeName = "UpdateSummarizeWorkItemRequest", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class UpdateSummarizeWorkItemRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Apart from Ticket and the error pair, these fields match CheckSummarizeStatusResponse
        /// one for one.
        /// </summary>
        private Guid m_Ticket;
        private SummarizeType m_SummarizeType;
        /// <summary>
        /// Elapsed seconds and the progress percent are plain ints with no clamping. A percent of
        /// 150 or a negative second count passes through unchanged.
        /// </summary>
        private int m_OverallProcessingTimeSeconds;
        private SummarizeTask m_CurrentTask;
        private System.DateTime m_CurrentTime;
        private int m_OverallSummarizeProgressPercent;
        private bool m_ErrorOccurred;
        private jaltaRen.EnterpriseServices.Types.ESException m_Error;

        #region Public
        public Guid Ticket
        {
            get
            {
                return m_Ticket;
            }
            set
            {
                m_Ticket = value;
            }
        }

        public SummarizeTask CurrentTask
        {
            get
            {
                return m_CurrentTask;
            }
            set
            {
                m_CurrentTask = value;
            }
        }

        public System.DateTime CurrentTime
        {
            get
            {
                return m_CurrentTime;
            }
            set
            {
                m_CurrentTime = value;
            }
        }

        public SummarizeType SummarizeType
        {
            get
            {
                return m_SummarizeType;
            }
            set
            {
                m_SummarizeType = value;
            }
        }

        public int OverallSummarizeProgressPercent
        {
            get
            {
                return m_OverallSummarizeProgressPercent;
            }
            set
            {
                m_OverallSummarizeProgressPercent = value;
            }
        }

        public int OverallProcessingTimeSeconds
        {
            get
            {
                return m_OverallProcessingTimeSeconds;
            }
            set
            {
                m_OverallProcessingTimeSeconds = value;
            }
        }

        public bool ErrorOccurred
        {
            get { return m_ErrorOccurred; }
            set { m_ErrorOccurred = value; }
        }

        public jaltaRen.EnterpriseServices.Types.ESException Error
        {
            get { return m_Error; }
            set { m_Error = value; }
        }
        #endregion
    }
}
