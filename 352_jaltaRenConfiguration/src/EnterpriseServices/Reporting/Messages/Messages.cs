/*
 * Request and response classes for reporting operations, holding data only. Each carries an
 * XmlType attribute with a shared namespace and its own type name, and each can be built with no
 * arguments, which XmlSerializer needs in order to rebuild it. Requests carry inputs such as
 * Guids, culture strings, day counts and datasets. Responses return typed or untyped DataSets,
 * dictionaries or flags. No class here holds logic; the work belongs to whatever code handles
 * these objects through the Request and Response base types.
 */
using System.Data;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.RDL;
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForDistributionRequest")]
    public class GetReportsForDistributionRequest : Request
    {
        /// <summary>
        /// Guid is a value type, so UserID can never be null; if the caller never sets it, the
        /// default Guid is sent.
        /// </summary>
        Guid m_UserID;
        public GetReportsForDistributionRequest()
        {
        }

        public Guid UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }


    }

    /// <summary>
    /// Results come back as a dictionary keyed by report Guid, each paired with a string. Nothing
    /// is set in the constructor, so ReportsToPrint stays null until the handler assigns it.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForDistributionResponse")]
    public class GetReportsForDistributionResponse : Response
    {
        /// <summary>
        /// Return the Report ID off the reports that need to be emailed
        /// </summary>
        public Dictionary<Guid, string> ReportsToPrint { get; set; }
        public GetReportsForDistributionResponse()
        { }
    }


    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForScheduleForDisplayRequest")]
    public class GetReportsForScheduleForDisplayRequest : Request
    {
        Guid m_ScheduleID;
        /// <summary>
        /// CultureString is a free-form string with no validation here; left unset, it stays null
        /// and is passed on as such.
        /// </summary>
        string m_CultureString;

        public GetReportsForScheduleForDisplayRequest()
        {
        }

        public string CultureString
        {
            get { return m_CultureString; }
            set { m_CultureString = value; }
        }

        public Guid ScheduleID
        {
            get { return m_ScheduleID; }
            set { m_ScheduleID = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForScheduleForDisplayResponse")]
    public class GetReportsForScheduleForDisplayResponse : Response
    {
        /// <summary>
        /// Gets/Sets the reporting data for the current user for the orgs selected
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSClientReportDisplay ClientDisplayReportDataSet { get; set; }

        public GetReportsForScheduleForDisplayResponse()
        { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForScheduleRequest")]
    public class GetReportsForScheduleRequest : Request
    {
        /// <summary>
        /// The schedule Guid is the only input for this lookup; unlike the display variant, it
        /// takes no culture string.
        /// </summary>
        Guid m_ScheduleID;
        public GetReportsForScheduleRequest()
        {
        }

        public Guid ScheduleID
        {
            get { return m_ScheduleID; }
            set { m_ScheduleID = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportsForScheduleResponse")]
    public class GetReportsForScheduleResponse : Response
    {
        /// <summary>
        /// Gets/Sets the reporting data for the current user for the orgs selected
        /// </summary>
        public DSReporting ReportingDataSet { get; set; }

        public GetReportsForScheduleResponse()
        { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportStateCountsRequest")]
    public class GetReportStateCountsRequest : Request
    {
        /// <summary>
        /// The request has no fields of its own, so the operation takes no input beyond what the
        /// Request base type carries.
        /// </summary>
        public GetReportStateCountsRequest()
        { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportStateCountsResponse")]
    public class GetReportStateCountsResponse : Response
    {
        /// <summary>
        /// Gets/Sets the Report State Count Data
        /// </summary>
        public DSReportStateCounts ReportStateCountsDataSet { get; set; }

        public GetReportStateCountsResponse()
        { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportXMLRequest")]
    public class GetReportXMLRequest : Request
    {
        Guid m_ReportID;
        public GetReportXMLRequest()
        {
        }

        public Guid ReportID
        {
            get { return m_ReportID; }
            set { m_ReportID = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetReportXMLResponse")]
    public class GetReportXMLResponse : Response
    {
        /// <summary>
        /// The DataSet is untyped, so its tables can differ per report. DataSet implements
        /// IXmlSerializable, so its schema is written together with its rows.
        /// </summary>
        DataSet m_ReportDataSet;
        public GetReportXMLResponse()
        { }

        /// <summary>
        /// The report data
        /// </summary>
        public DataSet ReportDataSet
        {
            get { return m_ReportDataSet; }
            set { m_ReportDataSet = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetSingleReportScheduleRequest")]
    public class GetSingleReportScheduleRequest : Request
    {
        Guid m_ScheduleID;
        /// <summary>
        /// This has the same inputs as GetReportsForScheduleForDisplayRequest, a schedule Guid plus
        /// a culture string, but the response returns a DSReporting rather than the display
        /// dataset.
        /// </summary>
        string m_CultureString;
        public GetSingleReportScheduleRequest()
        {
        }

        public string CultureString
        {
            get { return m_CultureString; }
            set { m_CultureString = value; }
        }

        public Guid ScheduleID
        {
            get { return m_ScheduleID; }
            set { m_ScheduleID = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "GetSingleReportScheduleResponse")]
    public class GetSingleReportScheduleResponse : Response
    {
        /// <summary>
        /// Gets/Sets the reporting data for the current user for the orgs selected
        /// </summary>
        public DSReporting ReportingDataSet { get; set; }

        public GetSingleReportScheduleResponse()
        { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "LoadReportDataResponse")]
    public class LoadReportDataResponse : Response
    {
        #region Private Members
        /// <summary>
        /// Starts as null, so a response built with the parameterless constructor has no ReportData
        /// until something assigns it.
        /// </summary>
        DataSet ds = null;

        //default constructor
        public LoadReportDataResponse()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ds"></param>
        public LoadReportDataResponse(DataSet ds)
        {
            // The value is routed through the property setter rather than the field, so both
            // constructors store into the same place.
            ReportData = ds;
        }
        #endregion

        #region Public Properties
        public DataSet ReportData
        {
            get { return ds; }
            set { ds = value; }
        }
        #endregion
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "MoveFlexibleReportToUserRequest")]
    public class MoveFlexibleReportToUserRequest : Request
    {
        /// <summary>
        /// ReportID picks the report and NewUser gives the Guid of the user who receives it.
        /// Neither value is checked here.
        /// </summary>
        public Guid ReportID { get; set; }
        public Guid NewUser { get; set; }

        public MoveFlexibleReportToUserRequest()
        {
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "ProcessPendingReportSchedulesRequest")]
    public class ProcessPendingReportSchedulesRequest : Request
    {
        /// <summary>
        /// The request carries no inputs, so the handler alone decides which pending schedules are
        /// processed.
        /// </summary>
        public ProcessPendingReportSchedulesRequest()
        { }
    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "ProcessPendingReportSchedulesResponse")]
    public class ProcessPendingReportSchedulesResponse : Response
    {

        /// <summary>
        /// Use to trigger the job to run again
        /// Needs to be different then GotError() as that will 
        /// cause the scheduler to produce a popup
        /// </summary>
        public bool HasProcessingErrors { get; set; }
        /// <summary>
        /// Holds the processing details as a typed dataset. It is separate from
        /// HasProcessingErrors, so a caller can read the flag without reading the dataset.
        /// </summary>
        public DSReportScheduleProcessing ReportScheduleProcessingDataSet { get; set; }

        public ProcessPendingReportSchedulesResponse()
        { } // deserialization
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "PurgeLifeCycleReportsRequest")]
    public class PurgeLifeCycleReportsRequest : Request
    {
        int m_deleteLifeCycleReportsOlderThanDays;

        /// <summary>
        /// The value is a plain int with no default beyond zero. Its unit and meaning are left to
        /// the code that applies it.
        /// </summary>
        public int SqlCommandTimeout { get; set; }
        /// <summary>
        /// There is no range check, so zero or negative day counts pass through unchanged to the
        /// handler.
        /// </summary>
        public int DeleteLifeCycleReportsOlderThanDays
        {
            get { return m_deleteLifeCycleReportsOlderThanDays; }
            set { m_deleteLifeCycleReportsOlderThanDays = value; }
        }

        public PurgeLifeCycleReportsRequest()
        { }
    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "PurgeLifeCycleReportsResponse")]
    public class PurgeLifeCycleReportsResponse : Response
    { }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "SaveFlexibleReportRequest")]
    public class SaveFlexibleReportRequest : Response
    {
        private List<ReportProperties> m_rdlReportProperty;

        public SaveFlexibleReportRequest()
        {
            // The list is created up front so callers can Add to RDLReportProperty without a null
            // check. The setter still accepts null, which replaces the list.
            m_rdlReportProperty = new List<ReportProperties>();
        }

        public List<ReportProperties> RDLReportProperty
        {
            get { return m_rdlReportProperty; }
            set { m_rdlReportProperty = value; }
        }

    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "SaveFlexibleReportResponse")]
    public class SaveFlexibleReportResponse : Response
    {
        /// <summary>
        /// Defaults to false, so the flag reads true only when the handler sets it.
        /// </summary>
        private bool m_duplicateReportName;

        public SaveFlexibleReportResponse()
        {
        }

        public bool DuplicateReportName
        {
            get { return m_duplicateReportName; }
            set { m_duplicateReportName = value; }
        }

    }

    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "StoreForecastDataRequest")]
    public class StoreForecastDataRequest : Request
    {
        /// <summary>
        /// The property shares its type's name, DSForecasting, which C# allows. Inside this class
        /// the name refers to the property when used as a value.
        /// </summary>
        public DSForecasting DSForecasting { get; set; }

        public StoreForecastDataRequest()
        {
        }

    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "StoreForecastDataResponse")]
    public class StoreForecastDataResponse : Response
    {

        public StoreForecastDataResponse()
        {
        }


    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "UpdateDistributedReportsRequest")]
    public class UpdateDistributedReportsRequest : Request
    {
        /// <summary>
        /// Store the results of the print operation
        /// </summary>
        public Dictionary<Guid, jaltaRen.Lookup.States> PrintResults { get; set; }
        public UpdateDistributedReportsRequest()
        { }
    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "UpdateDistributedReportsResponse")]
    public class UpdateDistributedReportsResponse : Response
    {
        public UpdateDistributedReportsResponse()
        { }
    }


    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "UpdateReportScheduleRequest")]
    public class UpdateReportScheduleRequest : Request
    {
        /// <summary>
        /// Save either the Report object or the ReportSchedule object
        /// </summary>
        public DSReporting ReportingDataSet { get; set; }

        public UpdateReportScheduleRequest()
        { }
    }
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "UpdateReportScheduleResponse")]
    public class UpdateReportScheduleResponse : Response
    {
        /// <summary>
        /// The response is empty; any outcome is reported through the Response base type.
        /// </summary>
        public UpdateReportScheduleResponse()
        { }
    }
}
