/*
 * Defines the request and response messages a reporting service exchanges: each request type
 * derives from Request and carries an operation's inputs, and its paired response type derives
 * from Response and carries the results. Almost every class is plain data, with public get/set
 * properties over private fields and no checks, so any value a caller sets, including null, zero
 * or Guid.Empty, is sent as is. Most classes have an XmlType attribute with one shared namespace,
 * which fixes the XML type name used by XmlSerializer whatever the class is called. Some fields
 * start as new empty objects so that a fresh message never returns null. The only logic is
 * GetFriendlyDevicesForReportsRequest.ToString, which turns the device type list into a bracketed,
 * comma-separated string.
 */
using System;
using jaltaRen.Lookup;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Reporting.Types;
using jaltaRen.ContactCenterManagement;
using System.Xml.Serialization;
using System.Data;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Carries new report schedule data inside a DSReporting data set. The constructor adds nothing
    /// to the base constructor, so ReportingDataSet stays null until a caller assigns it.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "AddReportScheduleRequest")] 
    public class AddReportScheduleRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private jaltaRen.EnterpriseServices.Reporting.Types.DSReporting m_ReportingDataSet;
        public AddReportScheduleRequest() : base()
        {
        }

        public jaltaRen.EnterpriseServices.Reporting.Types.DSReporting ReportingDataSet
        {
            get { return m_ReportingDataSet; }
            set { m_ReportingDataSet = value; }
        }
    }

    /// <summary>
    /// Declares no members of its own, so the caller learns the result only through the members
    /// inherited from Response.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "AddReportScheduleResponse")] 
    public class AddReportScheduleResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        public AddReportScheduleResponse() : base()
        {
        }
    }

    /// <summary>
    /// Same shape as AddReportScheduleRequest, but its distinct XML type name lets the serializer
    /// and the service tell the two operations apart by type alone.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "AddReportsRequest")]
    public class AddReportsRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private jaltaRen.EnterpriseServices.Reporting.Types.DSReporting m_ReportingDataSet;
        public AddReportsRequest() : base()
        {
        }

        public jaltaRen.EnterpriseServices.Reporting.Types.DSReporting ReportingDataSet
        {
            get { return m_ReportingDataSet; }
            set { m_ReportingDataSet = value; }
        }
    }

    /// <summary>
    /// Has no payload; any result is carried by the inherited Response members.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "AddReportsResponse")] 
    public class AddReportsResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        public AddReportsResponse() : base()
        {
        }
    }

    /// <summary>
    /// Response class for RDL reports.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetRenderedRDLReportResponse")]
    public class GetRenderedRDLReportResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Holds the whole rendered file in memory as one byte array, and it is null until set.
        /// XmlSerializer writes a byte array as a base64 string, so large reports grow by about a
        /// third on the wire.
        /// </summary>
        private Byte[] fileStream;

        public GetRenderedRDLReportResponse()
        {
        }

        /// <summary>
        /// The XML element takes the property name RDLFileStream, not the field name, so renaming
        /// this property changes the wire format.
        /// </summary>
        public Byte[] RDLFileStream
        {
            get { return fileStream; }
            set { fileStream = value; }
        }
    }

    /// <summary>
    /// Request class for RDL Reports.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetRenderedRDLReportRequest")]		
    public class GetRenderedRDLReportRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        private string fileName;

        public GetRenderedRDLReportRequest()
        {
        }

        /// <summary>
        /// Assigns through the FileName property rather than the field, so any logic later added to
        /// the setter also runs here. A null file name is accepted.
        /// </summary>
        public GetRenderedRDLReportRequest(string file)
        {
            FileName = file;
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }

    /// <summary>
    /// Communication contract for loading report data.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "LoadReportDataRequest")]
    public class LoadReportDataRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Fields with no access modifier, like this one and reportParams, are private by default
        /// in C#. All four fields stay null or zero until set.
        /// </summary>
        List<jaltaRen.RDL.DataSets> ds;
        Parameters reportParams;
        private List<jaltaRen.RDL.ReportItem> reportItems;
        /// <summary>
        /// Defaults to 0 when the caller never sets SqlCommandTimeOut, and no range is checked, so
        /// a negative value is passed on unchanged.
        /// </summary>
        private int sqlCommandTimeout;

        public LoadReportDataRequest()
        {
        }

        public Parameters ReportParameters
        {
            get { return reportParams; }
            set { reportParams = value; }
        }

        public List<jaltaRen.RDL.DataSets> RDLDataSets
        {
            get { return ds; }
            set { ds = value; }
        }

        public List<jaltaRen.RDL.ReportItem> ReportItems
        {
            get { return reportItems; }
            set { reportItems = value; }
        }

        /// <summary>
        /// The property is spelled SqlCommandTimeOut while the field is sqlCommandTimeout; the XML
        /// element follows the property spelling.
        /// </summary>
        public int SqlCommandTimeOut
        {
            get { return sqlCommandTimeout; }
            set { sqlCommandTimeout = value; }
        }
    }

    /// <summary>
    /// Communication contract for returning report data.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "LoadReportDataResponse")]
    public class LoadReportDataResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        DataSet ds;

        public LoadReportDataResponse()
        {
        }

        /// <summary>
        /// Stores the given data set through ReportData, so a null argument simply leaves the
        /// response with no data.
        /// </summary>
        public LoadReportDataResponse(DataSet ds)
        {
            ReportData = ds;
        }

        public DataSet ReportData
        {
            get { return ds; }
            set { ds = value; }
        }

    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetRDLReportsResponse")]
    public class GetRDLReportsResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Starts as an empty DSRDLReports, so Reports is non-null on a fresh response; only an
        /// explicit assignment of null through the setter makes it null.
        /// </summary>
        DSRDLReports m_data = new DSRDLReports();

        public GetRDLReportsResponse()
        {
        }

        public DSRDLReports Reports
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetRDLReportsRequest")]
    public class GetRDLReportsRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Guid.Empty matches the default a Guid field would get anyway, so an unset request
        /// carries the all-zero Guid.
        /// </summary>
        private Guid m_RDLReport=Guid.Empty;

        public GetRDLReportsRequest()
        {
        }

        public Guid RDLReport
        {
            get { return m_RDLReport; }
            set { m_RDLReport = value; }
        }

    }
    #region PreCanned Reports

    /// <summary>
    /// This class is used on the client side to make the calls for
    /// precanned reports.
    /// </summary>
    public class GetPreCannedReportRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Both type lists stay null until set, so the receiver must allow for null as well as
        /// empty lists.
        /// </summary>
        List<int> m_deviceType;
        List<int> m_productType;
        /// <summary>
        /// A request that never sets Language carries English_UnitedStates.
        /// </summary>
        Languages m_language = Languages.English_UnitedStates;

        /// <summary>
        /// Calling base() explicitly behaves the same as the implicit base call in the constructors
        /// that omit it.
        /// </summary>
        public GetPreCannedReportRequest():base()
        {
        }

        public List<int> DeviceType
        {
            get { return m_deviceType; }
            set { m_deviceType = value; }
        }

        public List<int> ProductType
        {
            get { return m_productType; }
            set { m_productType = value; }
        }

        public Languages Language
        {
            get { return m_language; }
            set { m_language = value; }
        }
    }

    /// <summary>
    /// This class is used on the server side to construct the response after
    /// getting the data from the database.
    /// </summary>
    public class GetPreCannedReportResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Starts as an empty DataSet, so the server can add tables straight to Reports without
        /// creating one first.
        /// </summary>
        DataSet m_data = new DataSet();

        public GetPreCannedReportResponse():base()
        {
        }

        public DataSet Reports
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }
    #endregion
    /// <summary>
    /// Unlike the two pre-canned classes above, this class has an XmlType attribute, so its XML
    /// type name is fixed by that attribute.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetRenderedReportLocationResponse")]
    public class GetRenderedReportLocationResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        string m_destination;
        public GetRenderedReportLocationResponse()
        {
        }

        public string Destination
        {
            get { return m_destination; }
            set { m_destination = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetRenderedReportLocationRequest")]
    public class GetRenderedReportLocationRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// A plain int with no enum, so any integer is sent as is; the meaning of each value is
        /// decided by the receiver.
        /// </summary>
        int m_RenderType;
        public GetRenderedReportLocationRequest()
        {
        }

        public int RenderType
        {
            get { return m_RenderType; }
            set { m_RenderType = value; }
        }

    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "DeleteFlexibleReportsResponse")]
    public class DeleteFlexibleReportsResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        public DeleteFlexibleReportsResponse()
        {
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "DeleteFlexibleReportsRequest")] 
    public class DeleteFlexibleReportsRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Starts as an empty list, so a caller can write request.ReportIDs.Add(id) at once.
        /// Assigning a new list, or null, through the setter replaces it.
        /// </summary>
        List<Guid> m_Reports = new List<Guid>();

        public DeleteFlexibleReportsRequest()
        {
        }
        public List<Guid> ReportIDs
        {
            get { return m_Reports; }
            set { m_Reports = value; }
        }
    }

    /// <summary>
    /// Carries no fields of its own; only the inherited Request members are sent.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetFlexibleSearchRequest")] 
    public class GetFlexibleSearchRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        public GetFlexibleSearchRequest()
        {
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetFlexibleSearchResponse")] 
    public class GetFlexibleSearchResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Starts as an empty DataSet, so SearchTables is non-null even if the server adds no
        /// tables.
        /// </summary>
        DataSet m_data = new DataSet();

        public GetFlexibleSearchResponse()
        {
        }
        public DataSet SearchTables
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "PurgeLifeCycleReportsRequest")] 
    public class PurgeLifeCycleReportsRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Not checked here: zero or a negative day count is sent unchanged.
        /// </summary>
        private int m_deleteLifeCycleReportsOlderThanDays;

        public int DeleteLifeCycleReportsOlderThanDays
        {
            get { return m_deleteLifeCycleReportsOlderThanDays; }
            set { m_deleteLifeCycleReportsOlderThanDays = value; }
        }

        /// <summary>
        /// The constructor follows the property here, but member order in a C# class has no effect
        /// on behaviour.
        /// </summary>
        public PurgeLifeCycleReportsRequest()
        {
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "PurgeLifeCycleReportsResponse")] 
    public class PurgeLifeCycleReportsResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        public PurgeLifeCycleReportsResponse()
        {
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "SaveFlexibleReportResponse")] 
    public class SaveFlexibleReportResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// The explicit false is the same value the field would get by default, so
        /// DuplicateReportName reads false unless the server sets it.
        /// </summary>
        private bool m_duplicateReportName = false;

        public SaveFlexibleReportResponse()
        {
        }

        public bool DuplicateReportName
        {
            get { return m_duplicateReportName; }
            set { m_duplicateReportName = value; }
        }
    }

    /// <summary>
    /// Derives from Response, so it inherits the Response members and not the Request ones the
    /// other request classes have.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "SaveFlexibleReportRequest")] 
    public class SaveFlexibleReportRequest:Response
    {
        private List<jaltaRen.RDL.ReportProperties> m_rdlReportProperty;

        public SaveFlexibleReportRequest()
        {
            // The constructor creates an empty list, so RDLReportProperty is non-null until a
            // caller assigns null.
            m_rdlReportProperty = new List<jaltaRen.RDL.ReportProperties>();
        }

        public List<jaltaRen.RDL.ReportProperties> RDLReportProperty
        {
            get { return m_rdlReportProperty; }
            set { m_rdlReportProperty = value; }
        }
    }
 
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetFriendlyDevicesForReportsResponse")] 
    public class GetFriendlyDevicesForReportsResponse: jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Starts as an empty DSFlexibleReports, so Devices is non-null on a fresh response.
        /// </summary>
        private DSFlexibleReports m_data = new DSFlexibleReports();

        public GetFriendlyDevicesForReportsResponse()
        {
        }

        public DSFlexibleReports Devices
        {
            get { return m_data; }
            set { m_data = value ;}
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetFriendlyDevicesForReportsRequest")] 
    public class GetFriendlyDevicesForReportsRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// All four fields keep their defaults (null lists, false, Guid.Empty) until set.
        /// </summary>
        private List<int> m_deviceType;
        private List<NodeFamilies> m_familyNodeType;
        private bool m_isCA;
        private Guid m_User;

        public GetFriendlyDevicesForReportsRequest()
        {
        }

        /// <summary>
        /// Builds its text from DeviceType alone; FamilyNodeType, UserId and IsCallAccounting never
        /// appear in it. For example, [3, 7, 12] gives "(3,7,12)", [4] gives "(4)", and a null or
        /// empty list gives an empty string with no brackets.
        /// </summary>
        public override string ToString()
        {
            // Count is never negative, so this test is true exactly when the list is null or
            // empty, and it keeps the index below from failing.
            if (m_deviceType == null || m_deviceType.Count <= 0)
                return string.Empty;

            // Seeding the text with the first element lets the loop start at index 1 and put a
            // comma before each later value, so the result has no leading or trailing comma.
            string devType = m_deviceType[0].ToString();

            // n reads Count once before the loop; each pass makes a new string through
            // string.Format, so the cost grows with the square of the list length.
            for (int i = 1, n = m_deviceType.Count; i < n; i++)
            {
                devType = string.Format("{0},{1}", devType, m_deviceType[i].ToString());
            }

            // Brackets are added only here, after the loop, so they wrap the whole list once.
            return string.Format("({0})", devType);
        }
   

        public Guid UserId 
        {
            get { return m_User ; }
            set { m_User = value; }
        }

        public bool IsCallAccounting
        {
            get { return m_isCA; }
            set { m_isCA = value; }
        }

        public List<int> DeviceType
        {
            get { return m_deviceType; }
            set { m_deviceType = value; }
        }

        /// <summary>
        /// FamilyNodeType is sent with the request but has no part in ToString.
        /// </summary>
        public List<NodeFamilies> FamilyNodeType
        {
            get { return m_familyNodeType; }
            set { m_familyNodeType = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetFlexibleReportsResponse")] 
    public class GetFlexibleReportsResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Starts as an empty DSFlexibleReports, so Reports is non-null on a fresh response.
        /// </summary>
        private DSFlexibleReports m_data = new DSFlexibleReports();

        public GetFlexibleReportsResponse()
        {
        }
        public DSFlexibleReports Reports
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }

    /// <summary>
    /// Sends the creator's user Id as a request for flexible reports.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetFlexibleReportsRequest")] 
    public class GetFlexibleReportsRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// A request that never sets Creator carries Guid.Empty.
        /// </summary>
        Guid m_Creator = Guid.Empty;

        public GetFlexibleReportsRequest()
        {
        }

        public Guid Creator
        {
            get { return m_Creator; }
            set { m_Creator = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "DeleteReportBaseForDateRangeByStateByUserRequest")]
    public class DeleteReportBaseForDateRangeByStateByUserRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue, and nothing here checks that StartDate
        /// comes before EndDate; the values are sent exactly as set.
        /// </summary>
        private States m_State;
        private Guid m_UserID;
        private DateTime m_StartDate;
        private DateTime m_EndDate;        

        public DeleteReportBaseForDateRangeByStateByUserRequest()
        {
        }

        public States State
        {
            get { return m_State; }
            set { m_State = value; }
        }
        
        
        public Guid UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        
        public DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }
    }


    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "DeleteReportBaseForDateRangeByStateByUserResponse")]
    public class DeleteReportBaseForDateRangeByStateByUserResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Zero until the server sets it, so a response that was never filled in reads as zero
        /// reports deleted.
        /// </summary>
        private int m_TotalReportsDeleted;

        public DeleteReportBaseForDateRangeByStateByUserResponse()
        {
        }

        public int TotalReportsDeleted
        {
            get { return m_TotalReportsDeleted; }
            set { m_TotalReportsDeleted = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "DeleteReportScheduleRequest")]
    public class DeleteReportScheduleRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Guid.Empty until set; the class does not check the value.
        /// </summary>
        private Guid m_ScheduleID;        

        public DeleteReportScheduleRequest()
        {
        }

        public Guid ScheduleID
        {
            get { return m_ScheduleID; }
            set { m_ScheduleID = value; }
        }        
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "DeleteReportScheduleResponse")]
    public class DeleteReportScheduleResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Zero until the server sets it.
        /// </summary>
        private int m_RecordsDeleted;

        public DeleteReportScheduleResponse()
        {
        }

        public int RecordsDeleted
        {
            get { return m_RecordsDeleted; }
            set { m_RecordsDeleted = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "DeleteReportsInBulkRequest")]
    public class DeleteReportsInBulkRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// An untyped ArrayList, so its elements can be of any type, and it is null until set,
        /// unlike the pre-filled list in DeleteFlexibleReportsRequest.
        /// </summary>
        private ArrayList m_ReportIDs;        

        public DeleteReportsInBulkRequest()
        {
        }

        public ArrayList ReportIDs
        {
            get { return m_ReportIDs; }
            set { m_ReportIDs = value; }
        }        
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "DeleteReportsInBulkResponse")]
    public class DeleteReportsInBulkResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Four separate counters, all zero by default; nothing here makes them agree, for example
        /// that deleted plus failed plus invalid equals the number requested.
        /// </summary>
        private int m_TotalReportsRequestedForDeletion;
        private int m_TotalReportsDeleted;
        private int m_TotalFailedDeletions;
        private int m_TotalInvalidIDs;

        public DeleteReportsInBulkResponse()
        {
        }

        public int TotalReportsRequestedForDeletion
        {
            get { return m_TotalReportsRequestedForDeletion; }
            set { m_TotalReportsRequestedForDeletion = value; }
        }

        public int TotalReportsDeleted
        {
            get { return m_TotalReportsDeleted; }
            set { m_TotalReportsDeleted = value; }
        }

        public int TotalFailedDeletions
        {
            get { return m_TotalFailedDeletions; }
            set { m_TotalFailedDeletions = value; }
        }

        public int TotalInvalidIDs
        {
            get { return m_TotalInvalidIDs; }
            set { m_TotalInvalidIDs = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "ExecuteScheduleNowRequest")]
    public class ExecuteScheduleNowRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// The schedule ID and both dates keep their defaults (Guid.Empty and DateTime.MinValue)
        /// until set, and the order of the dates is not checked.
        /// </summary>
        private Guid m_ScheduleID;
        private DateTime m_StartDate;
        private DateTime m_EndDate;

        public ExecuteScheduleNowRequest()
        {
        }      

        public Guid ScheduleID
        {
            get { return m_ScheduleID; }
            set { m_ScheduleID = value; }
        }

        public DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "ExecuteScheduleNowResponse")]
    public class ExecuteScheduleNowResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        public ExecuteScheduleNowResponse()
        {
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GenerateReportsByPriorityRequest")]
    public class GenerateReportsByPriorityRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// A request that never sets NumberToProcess carries 5; zero or a negative value is
        /// accepted as is.
        /// </summary>
        private int m_numberToProcess = 5;

        public GenerateReportsByPriorityRequest()
        {
        }

        public int NumberToProcess
        {
            get { return m_numberToProcess; }
            set { m_numberToProcess = value; }
        }        
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GenerateReportsByPriorityResponse")]
    public class GenerateReportsByPriorityResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until the server assigns a DSReportProcessing.
        /// </summary>
        private DSReportProcessing m_ReportProcessingDataSet;

        public GenerateReportsByPriorityResponse()
        {
        }

        public DSReportProcessing ReportProcessingDataSet
        {
            get { return m_ReportProcessingDataSet; }
            set { m_ReportProcessingDataSet = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetAllReportSchedulesForUserRequest")]
    public class GetAllReportSchedulesForUserRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Guid.Empty until set.
        /// </summary>
        private Guid m_UserID;

        public GetAllReportSchedulesForUserRequest()
        {
        }

        public Guid UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }        
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetAllReportSchedulesForUserResponse")]
    public class GetAllReportSchedulesForUserResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until the server assigns the data set.
        /// </summary>
        private jaltaRen.EnterpriseServices.Reporting.Types.DSReporting m_ReportingDataSet;
        public GetAllReportSchedulesForUserResponse()
        {
        }

        public jaltaRen.EnterpriseServices.Reporting.Types.DSReporting ReportingDataSet
        {
            get { return m_ReportingDataSet; }
            set { m_ReportingDataSet = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetDaysWithStoredForecastDataForScheduleRequest")]
    public class GetDaysWithStoredForecastDataForScheduleRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// The class declares no constructor, so C# supplies a public parameterless one, which
        /// XmlSerializer needs in order to create the object.
        /// </summary>
        private Guid m_schedule;
        public Guid Schedule
        {
            get { return m_schedule; }
            set { m_schedule = value; }
        }

    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetDaysWithStoredForecastDataForScheduleResponse")]
    public class GetDaysWithStoredForecastDataForScheduleResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until set; an empty array and a null array are different values to a caller.
        /// </summary>
        private DateTime [] m_days;

        public DateTime[] Days
        {
            get { return m_days; }
            set { m_days = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetDistributionUsersRequest")]
    public class GetDistributionUsersRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Carries no fields of its own; only the inherited Request members are sent.
        /// </summary>
        public GetDistributionUsersRequest()
        {
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetDistributionUsersResponse")]
    public class GetDistributionUsersResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until set, so an unfilled response reads as null and not as an empty list.
        /// </summary>
        List<jaltaRen.EnterpriseServices.Management.Types.ReportIdentity> m_Users;
        public GetDistributionUsersResponse()
        {
        }

        public List<jaltaRen.EnterpriseServices.Management.Types.ReportIdentity> Users
        {
            get { return m_Users; }
            set { m_Users = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetForecastingHistoricalDataRequest")]
    public class GetForecastingHistoricalDataRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Seven fields with plain defaults (Guid.Empty, false, null array, zeros). Nothing relates
        /// LowTimeInterval to HighTimeInterval, or either of them to OverMidnight, so any
        /// combination is sent as given.
        /// </summary>
        private Guid m_deviceID;
        private bool m_isQueue;
        private DateTime[] m_forecastingDates;
        private bool m_overMidnight;
        private int m_lowTimeInterval;
        private int m_highTimeInterval;
        private int m_reportPeriodInterval;

        public GetForecastingHistoricalDataRequest()
        {
            
        }


        public Guid DeviceID
        {
            get { return m_deviceID; }
            set { m_deviceID = value; }
        }

        public bool IsQueue
        {
            get { return m_isQueue; }
            set { m_isQueue = value; }
        }

        /// <summary>
        /// Null until set; the array is exposed directly, so changes to its elements after
        /// assignment are seen by the request.
        /// </summary>
        public DateTime[] ForecastingDates
        {
            get { return m_forecastingDates; }
            set { m_forecastingDates = value; }
        }

        public bool OverMidnight
        {
            get { return m_overMidnight; }
            set { m_overMidnight = value; }
        }

        public int LowTimeInterval
        {
            get { return m_lowTimeInterval; }
            set { m_lowTimeInterval = value; }
        }

        public int HighTimeInterval
        {
            get { return m_highTimeInterval; }
            set { m_highTimeInterval = value; }
        }

        public int ReportPeriodInterval
        {
            get { return m_reportPeriodInterval; }
            set { m_reportPeriodInterval = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetForecastingHistoricalDataResponse")]
    public class GetForecastingHistoricalDataResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until the server assigns it.
        /// </summary>
        private DSForecasting m_DSForecasting;

        public GetForecastingHistoricalDataResponse()
        {
        }

        /// <summary>
        /// The property has the same name as its type, which C# allows; inside the class,
        /// DSForecasting can refer to either, depending on context.
        /// </summary>
        public DSForecasting DSForecasting
        {
            get { return m_DSForecasting; }
            set { m_DSForecasting = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetGeneratedReportStatisticsForUserRequest")]
    public class GetGeneratedReportStatisticsForUserRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Guid.Empty until set.
        /// </summary>
        private Guid m_UserID;

        public GetGeneratedReportStatisticsForUserRequest()
        {
        }

        public Guid UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }
    }
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetGeneratedReportStatisticsForUserResponse")]
    public class GetGeneratedReportStatisticsForUserResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Null until the server assigns the statistics data set.
        /// </summary>
        private DSGeneratedReportStatistics m_GeneratedReportStatisticsDataSet;

        public GetGeneratedReportStatisticsForUserResponse()
        {
        }

        public DSGeneratedReportStatistics GeneratedReportStatisticsDataSet
        {
            get { return m_GeneratedReportStatisticsDataSet; }
            set { m_GeneratedReportStatisticsDataSet = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetPreviewDataRequest")]
    public class GetPreviewDataRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// The request can carry an in-memory report object, an RDLReport Guid and a base report
        /// Guid; nothing here requires any of them to be set.
        /// </summary>
        private jaltaRen.RDL.Report m_report;
        private Guid m_rdlReport;
        private Languages m_language = Languages.English_UnitedStates;

        public Languages Language
        {
            get { return m_language; }
            set { m_language = value; }
        }

        /// <summary>
        /// Declared between members, but its place has no effect; an unset FKBaseReport carries
        /// Guid.Empty.
        /// </summary>
        private Guid m_FKBaseReport = Guid.Empty;

        public Guid FKBaseReport
        {
            get { return m_FKBaseReport; }
            set { m_FKBaseReport = value; }
        }



        /// <summary>
        /// Writes straight to the field instead of going through the Report setter, and leaves
        /// Language, RDLReport and FKBaseReport at their defaults.
        /// </summary>
        public GetPreviewDataRequest(jaltaRen.RDL.Report rpt)
        {
            m_report = rpt;
        }

        /// <summary>
        /// The parameterless constructor lets XmlSerializer create the request before it fills in
        /// the properties.
        /// </summary>
        public GetPreviewDataRequest()
        {
        }

        public jaltaRen.RDL.Report Report
        {
            get { return m_report; }
            set { m_report = value; }
        }

        public Guid RDLReport
        {
            get { return m_rdlReport; }
            set { m_rdlReport = value; }
        }
    }

    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/reporting/messages/", TypeName = "GetPreviewDataResponse")]
    public class GetPreviewDataResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Both fields start non-null, so a response sent before filling them carries an empty data
        /// set and an empty filter string, not null.
        /// </summary>
        private DataSet m_dataset = new DataSet();
        private string m_filter = string.Empty;

        public GetPreviewDataResponse()
        {
        }

        /// <summary>
        /// The lowercase property name dsPreviewData becomes the XML element name as written, so
        /// changing its case changes the wire format.
        /// </summary>
        public DataSet dsPreviewData
        {
            get { return m_dataset; }
            set { m_dataset = value; }
        }
        
        public string FCFilterString
        {
            get { return m_filter; }
            set { m_filter = value; }
        }
    }
}
