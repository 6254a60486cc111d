/*
 * Defines the reply messages of the reporting data service, paired by name with the requests. Each
 * class holds private fields behind public get/set properties and is tagged with the same XML
 * namespace, so the contract is set by TypeName and the property names. Work-item replies derive
 * from WorkItemResponse and carry a job's parameters or status. Simple replies derive from
 * Response and return a count, a ticket, a list or nothing beyond the base.
 * GetRawDataFilesResponse is the only class with computed logic: a HasData check that is kept out
 * of the XML.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices;
using jaltaRen.EnterpriseServices.Reporting.Data.Types;

namespace jaltaRen.EnterpriseServices.Reporting.Data.Messages
{
    /// <summary>
    /// Carries the same six search fields as StartSMDRInspectorSearchRequest, under the same
    /// property names and so the same XML element names. Any copying between the two happens
    /// outside these classes.
    /// </summary>
    [XmlTypeAttribute(TypeName = "AcquireSMDRInspectorSearchWorkItemResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class AcquireSMDRInspectorSearchWorkItemResponse : jaltaRen.EnterpriseServices.Messages.WorkItemResponse
    {
        private Guid[] m_mediaServerIDs;
        private DateTime[] m_daysToSearch;
        /// <summary>
        /// MaxRecords stays 0, and the arrays and strings stay null, when the XML omits them.
        /// </summary>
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
    /// Mirrors StartSummarizeRequest's Medias, dates and SummarizeOAIData, and adds DataFilesPath.
    /// </summary>
    [XmlTypeAttribute(TypeName = "AcquireSummarizeWorkItemResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class AcquireSummarizeWorkItemResponse : jaltaRen.EnterpriseServices.Messages.WorkItemResponse
    {
        private Guid[] m_Medias;
        private System.DateTime m_StartDate;
        private System.DateTime m_EndDate;
        /// <summary>
        /// Backs DataFilesPath; the element is written as DataFilesPath, not Path.
        /// </summary>
        private string m_Path;
        private bool m_SummarizeOAIData;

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

        public string DataFilesPath
        {
            get
            {
                return m_Path;
            }
            set
            {
                m_Path = value;
            }
        }

        public bool SummarizeOAIData
        {
            get { return m_SummarizeOAIData; }
            set { m_SummarizeOAIData = value; }
        }
    }

    /// <summary>
    /// Each of the three Cancel replies holds only a Ticket on top of Response. Only the code that
    /// fills the reply links it to the request's Ticket.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CancelACDInspectorSearchResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CancelACDInspectorSearchResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private Guid m_Ticket;

        public Guid Ticket
        {
            get { return m_Ticket; }
            set { m_Ticket = value; }
        }
    }

    [XmlTypeAttribute(TypeName = "CancelSMDRInspectorSearchResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CancelSMDRInspectorSearchResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private Guid m_Ticket;

        public Guid Ticket
        {
            get { return m_Ticket; }
            set { m_Ticket = value; }
        }
    }

    [XmlTypeAttribute(TypeName = "CancelSummarizeResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CancelSummarizeResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private Guid m_Ticket;

        public Guid Ticket
        {
            get { return m_Ticket; }
            set { m_Ticket = value; }
        }
    }

    /// <summary>
    /// Derives from WorkItemResponse, unlike the Cancel replies, and adds a done flag, result bytes
    /// and a stream time.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CheckACDInspectorSearchStatusResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CheckACDInspectorSearchStatusResponse : jaltaRen.EnterpriseServices.Messages.WorkItemResponse
    {
        private bool m_IsDone;
        /// <summary>
        /// XmlSerializer writes a byte array as base64 text, so 3000 result bytes become 4000
        /// characters in the message. A null array leaves no element.
        /// </summary>
        private byte[] m_Data;
        private DateTime m_currentStreamTime;

        public bool IsDone
        {
            get { return m_IsDone; }
            set { m_IsDone = value; }
        }

        public byte[] Results
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        public DateTime CurrentStreamTime
        {
            get { return m_currentStreamTime; }
            set { m_currentStreamTime = value; }
        }        
    }

    /// <summary>
    /// Same three properties as the ACD status reply. Its fields are named differently, but the
    /// properties, and so the XML elements, match.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CheckSMDRInspectorSearchStatusResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CheckSMDRInspectorSearchStatusResponse : jaltaRen.EnterpriseServices.Messages.WorkItemResponse
    {
        private bool m_IsDone;
        private byte[] m_result;
        private DateTime m_CurrentStreamTime;

        public bool IsDone
        {
            get { return m_IsDone; }
            set { m_IsDone = value; }
        }

        public byte[] Results
        {
            get { return m_result; }
            set { m_result = value; }
        }
        
        public DateTime CurrentStreamTime
        {
            get { return m_CurrentStreamTime; }
            set { m_CurrentStreamTime = value; }
        }
    }

    /// <summary>
    /// Holds the status fields also sent in UpdateSummarizeWorkItemRequest, without the ticket or
    /// the error pair.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CheckSummarizeStatusResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CheckSummarizeStatusResponse : jaltaRen.EnterpriseServices.Messages.WorkItemResponse
    {
        private SummarizeType m_SummarizeType;
        private int m_OverallProcessingTimeSeconds;
        private SummarizeTask m_CurrentTask;
        private System.DateTime m_CurrentTime;
        /// <summary>
        /// The percent and the processing seconds are returned exactly as set, with no bounds
        /// applied here.
        /// </summary>
        private int m_OverallSummarizeProgressPercent;

        #region Public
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
        #endregion
    }

    /// <summary>
    /// Reports a single count, which is 0 when never set.
    /// </summary>
    [XmlTypeAttribute(TypeName = "CompressDataFilesResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class CompressDataFilesResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private int m_numberOfFilesCompressed;
        public int NumberOfFilesCompressed
        {
            get { return m_numberOfFilesCompressed; }
            set { m_numberOfFilesCompressed = value; }
        }
    }

    /// <summary>
    /// RowsAffected defaults to 0, so a delete that removed nothing and a reply that never set the
    /// value look alike.
    /// </summary>
    [XmlTypeAttribute(TypeName = "DeleteHistoricalDataResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class DeleteHistoricalDataResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private int m_RowsAffected;
        public int RowsAffected
        {
            get { return m_RowsAffected; }
            set { m_RowsAffected = value; }
        }
    }

    /// <summary>
    /// A missing element leaves Medias null, while an empty element gives an empty array.
    /// </summary>
    [XmlTypeAttribute(TypeName = "GetAvailableSummarizeMediasResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class GetAvailableSummarizeMediasResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private SummarizeMedia[] m_Medias;

        public SummarizeMedia[] Medias
        {
            get { return m_Medias; }
            set { m_Medias = value; }
        }
    }

    /// <summary>
    /// KnownTypeAttribute adds RawDataFile to DataContractSerializer's known types; XmlSerializer
    /// does not read it.
    /// </summary>
    [XmlTypeAttribute(TypeName = "GetRawDataFilesResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    [KnownTypeAttribute(typeof(RawDataFile))]
    public class GetRawDataFilesResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        private RawDataFileCollection m_rawDataFiles;
        private bool m_RawDataAvailable;

        /// <summary>
        /// XmlIgnoreAttribute keeps this computed value off the wire. After deserializing, it is
        /// recomputed from RawDataFiles on each read.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool HasData
        {
            // A null collection gives false, an empty collection (Count 0) gives false, and a
            // collection of three files gives true.
            get { return (m_rawDataFiles == null || m_rawDataFiles.Count == 0) ? false : true; }
        }

        public RawDataFileCollection RawDataFiles
        {
            get { return m_rawDataFiles; }
            set { m_rawDataFiles = value; }
        }
        
        /// <summary>
        /// Stored separately and never derived from RawDataFiles, so it can differ from HasData.
        /// For example, RawDataAvailable true with a null collection still gives HasData false.
        /// </summary>
        public bool RawDataAvailable
        {
            get { return m_RawDataAvailable; }
            set { m_RawDataAvailable = value; }
        }
    }

    [XmlTypeAttribute(TypeName = "ProcessFileConversionResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class ProcessFileConversionResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Adds no members; everything this reply sends comes from the Response base.
        /// </summary>
        public ProcessFileConversionResponse()
            : base() { }
    }    

    /// <summary>
    /// The three Start replies add nothing to WorkItemResponse; only their XML type names set them
    /// apart.
    /// </summary>
    [XmlTypeAttribute(TypeName = "StartACDInspectorSearchResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class StartACDInspectorSearchResponse : jaltaRen.EnterpriseServices.Messages.WorkItemResponse
    {
        
    }

    [XmlTypeAttribute(TypeName = "StartSMDRInspectorSearchResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class StartSMDRInspectorSearchResponse : jaltaRen.EnterpriseServices.Messages.WorkItemResponse
    {

    }

    [XmlTypeAttribute(TypeName = "StartSummarizeResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class StartSummarizeResponse : jaltaRen.EnterpriseServices.Messages.WorkItemResponse
    {

    }

    /// <summary>
    /// The three Update replies add nothing to Response.
    /// </summary>
    [XmlTypeAttribute(TypeName = "UpdateACDInspectorSearchWorkItemResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class UpdateACDInspectorSearchWorkItemResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [XmlTypeAttribute(TypeName = "UpdateSMDRInspectorSearchWorkItemResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class UpdateSMDRInspectorSearchWorkItemResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }

    [XmlTypeAttribute(TypeName = "UpdateSummarizeWorkItemResponse", Namespace = "http://schemas.example/es/2005/07/reporting/data/messages/")]
    public class UpdateSummarizeWorkItemResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }
}
