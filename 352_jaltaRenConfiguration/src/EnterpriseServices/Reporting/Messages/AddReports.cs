/*
 * Defines request and response messages for the reporting service. They carry report IDs, schedule
 * IDs, a user ID, a state and date ranges for deleting reports and schedules, plus a schedule to
 * run on demand, and counters that report what a delete did. Each class derives from the shared
 * Request or Response base and keeps only fields behind plain get/set properties, with no
 * validation or logic of its own. Every class has an XmlType attribute with one common reporting
 * messages namespace and a TypeName equal to its class name, so XmlSerializer maps each to a
 * distinct wire type. Renaming a class leaves its XML name unchanged unless the TypeName is
 * changed too.
 */
using System;
using System.Collections;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    /// <summary>
    /// Empty response, so anything it reports comes from the base Response.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "AddReportsResponse")]
    public class AddReportsResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructor
        /// <summary>
        /// Parameterless constructors like this one let XmlSerializer create the message before it
        /// fills in the properties.
        /// </summary>
        public AddReportsResponse()
        {
        }
        #endregion
    }


    /// <summary>
    /// Moves a user generated report to the specified localized state
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "MoveFlexibleReportToUserResponse")]
    public class MoveFlexibleReportToUserResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {

        #region Constructor
        public MoveFlexibleReportToUserResponse()
        {
        }
        #endregion
    }

    /// <summary>
    /// Gets deletes a list of reports that have been created by the system.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "DeleteFlexibleReportsRequest")]
    public class DeleteFlexibleReportsRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Variables
        /// </summary>
        private System.Collections.Generic.List<System.Guid> m_Reports = new System.Collections.Generic.List<System.Guid>();


        #region Constructor
        public DeleteFlexibleReportsRequest()
        {
        }
        #endregion
        /// <summary>
        /// The list is created empty, not null, so a new request serializes with no IDs and callers
        /// can Add to it at once. The setter replaces the whole list, so a null assigned here is
        /// kept as it is.
        /// </summary>
        public System.Collections.Generic.List<System.Guid> ReportIDs
        {
            get { return m_Reports; }
            set { m_Reports = value; }
        }
    }

    /// <summary>
    /// Unlike the other delete responses in this file it carries no count, so any outcome travels
    /// only in what the base Response holds.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "DeleteFlexibleReportsResponse")]
    public class DeleteFlexibleReportsResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructor
        public DeleteFlexibleReportsResponse()
        {
        }
        #endregion
    }

    /// <summary>
    /// Deletes report based on users ID, state, and a start and end date.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "DeleteReportBaseForDateRangeByStateByUserRequest")]
    public class DeleteReportBaseForDateRangeByStateByUserRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Variables
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Reporting.Types.States m_State;
        /// <summary>
        /// An unset UserID, StartDate and EndDate hold Guid.Empty and DateTime.MinValue. Nothing in
        /// this class checks that StartDate comes before EndDate.
        /// </summary>
        private System.Guid m_UserID;
        private System.DateTime m_StartDate;
        private System.DateTime m_EndDate;

        #region Constructor
        public DeleteReportBaseForDateRangeByStateByUserRequest()
        {
        }
        #endregion
        /// <summary>
        /// State uses the reporting States enum and, when never set, holds that enum's zero value.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.States State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        public System.Guid UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        /// <summary>
        /// The dates are stored exactly as given, including DateTime.Kind, which XmlSerializer
        /// reflects in the written value.
        /// </summary>
        public System.DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        public System.DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

    }

    /// <summary>
    /// Returns the number of reports deleted based on users ID, state, and a start and end date.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "DeleteReportBaseForDateRangeByStateByUserResponse")]
    public class DeleteReportBaseForDateRangeByStateByUserResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Variables
        /// </summary>
        private int m_TotalReportsDeleted;

        #region Constructor
        public DeleteReportBaseForDateRangeByStateByUserResponse()
        {
        }
        #endregion
        /// <summary>
        /// Stays 0 unless the producer sets it, which a reader cannot tell apart from a delete that
        /// matched nothing.
        /// </summary>
        public int TotalReportsDeleted
        {
            get { return m_TotalReportsDeleted; }
            set { m_TotalReportsDeleted = value; }
        }

    }

    /// <summary>
    /// Names one schedule by its Guid; an unset ScheduleID is Guid.Empty.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "DeleteReportScheduleRequest")]
    public class DeleteReportScheduleRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Variables
        /// </summary>
        private System.Guid m_ScheduleID;


        #region Constructor
        public DeleteReportScheduleRequest()
        {
        }
        #endregion
        public System.Guid ScheduleID
        {
            get { return m_ScheduleID; }
            set { m_ScheduleID = value; }
        }
    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "DeleteReportScheduleResponse")]
    public class DeleteReportScheduleResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Variables
        /// </summary>
        private int m_RecordsDeleted;

        #region Constructor
        public DeleteReportScheduleResponse()
        {
        }
        #endregion
        /// <summary>
        /// A count rather than a flag, so it can report more than one deleted record for a single
        /// schedule ID.
        /// </summary>
        public int RecordsDeleted
        {
            get { return m_RecordsDeleted; }
            set { m_RecordsDeleted = value; }
        }
    }

    /// <summary>
    /// Deletes reports with specified ID's in a bulk request.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "DeleteReportsInBulkRequest")]
    public class DeleteReportsInBulkRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Variables
        /// </summary>
        private System.Collections.ArrayList m_ReportIDs;

        #region Constructor
        /// <summary>
        /// Unlike DeleteFlexibleReportsRequest, the list here is not created up front, so ReportIDs
        /// is null until a caller assigns one.
        /// </summary>
        public DeleteReportsInBulkRequest()
        {
        }
        #endregion
        /// <summary>
        /// ArrayList holds object entries, so the compiler does not fix the element type of the IDs
        /// placed in it.
        /// </summary>
        public System.Collections.ArrayList ReportIDs
        {
            get { return m_ReportIDs; }
            set { m_ReportIDs = value; }
        }

    }

    /// <summary>
    /// Returns number of reports deleted from the bulk delete request.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "DeleteReportsInBulkResponse")]
    public class DeleteReportsInBulkResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Variables
        /// </summary>
        private int m_TotalReportsRequestedForDeletion;
        private int m_TotalReportsDeleted;
        private int m_TotalFailedDeletions;
        private int m_TotalInvalidIDs;

        #region Constructor
        public DeleteReportsInBulkResponse()
        {
        }
        #endregion
        /// <summary>
        /// The four counters are independent setters. No code here ties
        /// TotalReportsRequestedForDeletion to the sum of the others, so a consumer should not
        /// assume that 10 requested means deleted + failed + invalid = 10.
        /// </summary>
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

    /// <summary>
    /// Endpoint class to run a scheduled report on demand.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "ExecuteScheduleNowRequest")]
    public class ExecuteScheduleNowRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Variables
        /// </summary>
        private System.Guid m_ScheduleID;
        /// <summary>
        /// Both dates default to DateTime.MinValue when the caller does not set them, and no order
        /// between them is enforced.
        /// </summary>
        private System.DateTime m_StartDate;
        private System.DateTime m_EndDate;
        /// <summary>
        /// Constructor
        /// </summary>
        public ExecuteScheduleNowRequest()
            : base()
        {
        }

        /// <summary>
        /// ID to send to endpoint class.
        /// </summary>
        public System.Guid ScheduleID
        {
            get { return m_ScheduleID; }
            set { m_ScheduleID = value; }
        }

        /// <summary>
        /// Gets or sets the start date used for schedule execution and report generation.
        /// </summary>
        public System.DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        /// <summary>
        /// Gets or sets the end date to be used for schedule execution and report generation.
        /// </summary>
        public System.DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }
    }

    /// <summary>
    /// Returns a success code from processing the request.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "ExecuteScheduleNowResponse")]
    public class ExecuteScheduleNowResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructor
        /// <summary>
        /// Empty response, so success or failure is conveyed only through what the base Response
        /// carries.
        /// </summary>
        public ExecuteScheduleNowResponse()
        {
        }
        #endregion
    }
}
