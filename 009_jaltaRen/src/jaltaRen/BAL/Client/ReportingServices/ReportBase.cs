using System;
using System.Data.SqlClient;
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using DSReporting = jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting;
using jaltaRen.ResourceManagerNS;

using ReportIndentifiers = jaltaRen.Lookup.ReportIndentifiers;
namespace jaltaRen.BAL.Client.ReportingServices
{
    public class ReportBase
    {
        #region Class Constructor

        public ReportBase()
        {
            InializeObject();
        }

        #endregion

        #region Protected - Methods
        protected static PFResourceManager rm = new PFResourceManager();

        protected void ValidateUserID()
        {
            // An unset user key is Guid.Empty, so an empty Guid is treated as no user.
            if (m_UserKey.Equals(Guid.Empty))
                throw new jaltaRen.BAL.Client.ReportingServices.InvalidUserIDException(rm.GetString(19));
        }
        
        /// <summary>
        /// Builds an unsaved row from the current settings; it also changes this object's mail
        /// state, print state and chart flag as a side effect.
        /// </summary>
        protected DSReporting.tblReport_BaseRow CreateBaseTableRow(DSReporting ds)
        {
            //Create an instance of a tblReport_BaseRow object
            DSReporting.tblReport_BaseRow row = ds.tblReport_Base.NewtblReport_BaseRow();
            
            //Set the value for the correct fields depending on wether we want to use specified email
            //or mail group and contact
            if ((!m_ExcelDistMailGroupKey.Equals(Guid.Empty)) ||
                (!m_ExcelDistMailContactKey.Equals(Guid.Empty))||
                (m_ExcelDistEmailSpecifiedAddress != string.Empty)
                )
            {
                if (m_ExcelDistMailGroupKey.Equals(Guid.Empty))
                {
                    row.SetExcelDistFKMailGroupNull();
                }
                else
                {
                    row.ExcelDistFKMailGroup = m_ExcelDistMailGroupKey;
                }

                if (m_ExcelDistMailContactKey.Equals(Guid.Empty))
                {
                    row.SetExcelDistFKMailContactNull();
                }
                else
                {
                    row.ExcelDistFKMailContact = m_ExcelDistMailContactKey;
                }

                if (m_ExcelDistEmailSpecifiedAddress == string.Empty)
                {
                    row.SetExcelDistEmailSpecifiedAddressNull();
                }
                else
                {
                    row.ExcelDistEmailSpecifiedAddress = m_ExcelDistEmailSpecifiedAddress;
                }

                // Emailing marks the mail state Waiting; otherwise it stays whatever was set,
                // Unknown by default.
                this.m_ExcelMailStateKey = jaltaRen.Lookup.States.Waiting;
            }
            else
            {
                row.SetExcelDistFKMailGroupNull();
                row.SetExcelDistFKMailContactNull();
                row.SetExcelDistEmailSpecifiedAddressNull();
            }

            //If we don't want to print it, neither should we send a chart
            if (!m_ExcelDistPrintOut)
            {
                m_ExcelDistIncludeChart = false;
            }

            //Make sure that this prints 
            if (m_ExcelDistPrintOut)
            {
                m_ExcelPrintStateKey = jaltaRen.Lookup.States.Waiting;
            }

            row.ExcelDistIncludeChart = m_ExcelDistIncludeChart;
            row.ExcelDistPrintOut = m_ExcelDistPrintOut;
            // The state fields are written after the branches above, so they carry the Waiting
            // values those branches set.
            row.ExcelDistFKMailState = (int)m_ExcelMailStateKey;
            row.ExcelDistFKPrintState = (int)m_ExcelPrintStateKey;
            row.FKOutputLanguage = (int)m_OutputLanguageKey;
            row.FKReport = (int)m_ReportIdentifier;

            // A scheduled report stores only the schedule key; the request dates are written only
            // for unscheduled runs, so they may stay at DateTime default if never set.
            if (m_ScheduleUniqueID != System.Guid.Empty)
                row.FKSchedule = m_ScheduleUniqueID;
            else
            {
                row.FlatRequestDate = m_FlatRequestDate;
                row.RequestDate = m_RequestDate;
            }

            row.Pkey = m_ReportUniqueID;
            row.FKState = (int)m_StateKey;
            row.FKUser = m_UserKey;

            row.ReportType = m_ReportType;

            // Only one report key is filled, chosen by report type; any other type gets neither.
            if (m_ReportType == (short) jaltaRen.Lookup.SupportedReportTypes.FlexibleReport)
            {
                row.FKFlexibleReport = m_FlexibleReport;
            }
            else if (m_ReportType == (short) jaltaRen.Lookup.SupportedReportTypes.RDLReport)
            {
                row.FKRDLReport = m_rdlReport;
            }

            row.FKRenderType = m_RenderType;

            //Return the row
            return row;
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Inializes the object with the default values
        /// </summary>
        private void InializeObject()
        {
            // Defaults: chart on, no printout, both delivery states Unknown, English output, a new
            // report id and a Waiting state.
            this.ExcelDistIncludeChart = true;
            this.ExcelDistPrintOut = false;
            this.ExcelMailStateKey = jaltaRen.Lookup.States.Unknown;
            this.ExcelPrintStateKey = jaltaRen.Lookup.States.Unknown;
            this.OutputLanguageKey = jaltaRen.Lookup.Languages.English_UnitedStates;
            // Each instance gets a fresh id, so two objects built for the same request are two
            // different reports unless the id is set.
            this.ReportUniqueID = Guid.NewGuid();
            this.StateKey = jaltaRen.Lookup.States.Waiting;
        }

        //Get Stat Counts
        public static jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReportStateCounts GetReportStateCounts()
        {
            jaltaRen.Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService reportingService = ServiceFactory.Reporting.CreateEnterpriseReportingService ();
            GetReportStateCountsRequest req = new GetReportStateCountsRequest ();

            GetReportStateCountsResponse resp = (GetReportStateCountsResponse)reportingService.GetReportStateCounts(req);

            // Service errors come back in the response and are turned into an exception here, so a
            // caller never gets a data set from a failed call.
            if (resp.HasErrors)
            {
                throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);
            }
            
            return resp.ReportStateCountsDataSet;
        }

        public static jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReportPropertyBag GetReportPropertyBag(System.Guid reportID, jaltaRen.Configuration.EnterpriseServices.Reporting.Types.Languages lang)
        {
            jaltaRen.Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService reportingService = ServiceFactory.Reporting.CreateEnterpriseReportingService();
            GetReportPropertyBagRequest req = new GetReportPropertyBagRequest();
            req.Language = lang;
            // Asks for properties only, in the given language, for a single report.
            req.PropertyBagPropertyType = jaltaRen.Configuration.EnterpriseServices.Reporting.Types.PropertyBagPropertyTypes.propertyOnly;
            req.ReportID = reportID;

            GetReportPropertyBagResponse resp = (GetReportPropertyBagResponse)reportingService.GetReportPropertyBag(req);

            if (resp.HasErrors)
            {
                throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);
            }
            return resp.ReportPropertyBagDataSet;
        }

        #endregion
        
        #region Public Properties

        protected System.Guid m_rdlReport = System.Guid.Empty;

        public System.Guid RDLReport
        {
            get { return m_rdlReport; }
            set { m_rdlReport = value; }
        }

        /// <summary>
        /// Gets or sets flexible report
        /// </summary>
        protected System.Guid m_FlexibleReport = System.Guid.Empty;

        public System.Guid FlexibleReportID
        {
            get { return m_FlexibleReport; }
            set { m_FlexibleReport = value; }
        }

        /// <summary>
        /// Gets or sets flag that represents wether we will use incluide or exclude a chart in the
        /// Excel output when we email results
        /// </summary>
        protected bool m_ExcelDistIncludeChart = true;

        /// <summary>
        /// Render type defaults to 1 and is written to the row unchanged.
        /// </summary>
        protected short m_RenderType = 1 ;
        
        public short RenderType 
        {
            get { return m_RenderType; }
            set { m_RenderType = value; }
        }

        /// <summary>
        /// Gets or sets the Report Type. This takes refers to whether the Report is a DSReport or an RDLReport.
        /// </summary>
        protected short m_ReportType = 0;

        public short ReportType
        {
            get { return m_ReportType; }
            set { m_ReportType = value; }
        }

        /// <summary>
        /// Gets or sets the foreign key that fijks us to the MailContact
        /// that is to receive the email for distrubution
        /// </summary>
        protected Guid m_ExcelDistMailContactKey = Guid.Empty;

        public Guid ExcelDistMailContactKey
        {
            get { return m_ExcelDistMailContactKey; }
            set { m_ExcelDistMailContactKey = value; }
        }

        /// <summary>
        /// Gets or sets flag that represents wether we will use incluide or exclude a chart in the
        /// Excel output when we email results
        /// </summary>
        public bool ExcelDistIncludeChart
        {
            get { return m_ExcelDistIncludeChart; }
            set { m_ExcelDistIncludeChart = value; }
        }

        /// <summary>
        /// Gets or sets the foreign key that fijks us to the MailGroup
        /// that is to receive the email for distrubution
        /// </summary>
        protected Guid m_ExcelDistMailGroupKey = Guid.Empty;

        public Guid ExcelDistMailGroupKey
        {
            get { return m_ExcelDistMailGroupKey; }
            set { m_ExcelDistMailGroupKey = value; }
        }
 
        /// <summary>
        /// Gets or sets flag that represents wether we will generate the report in Excel
        /// format for printing and in what language to print in
        /// </summary>
        protected bool m_ExcelDistPrintOut = false;

        public bool ExcelDistPrintOut
        {
            get { return m_ExcelDistPrintOut; }
            set { m_ExcelDistPrintOut = value; }
        }

        /// <summary>
        /// preserve an object reference until it is stored in the table
        /// </summary>
        protected jaltaRen.Lookup.States m_ExcelMailStateKey = jaltaRen.Lookup.States.Unknown;

        public jaltaRen.Lookup.States ExcelMailStateKey
        {
            get { return m_ExcelMailStateKey; }
            set { m_ExcelMailStateKey = value; }
        }

        /// <summary>
        /// preserve an object reference until it is stored in the table
        /// </summary>
        protected jaltaRen.Lookup.States m_ExcelPrintStateKey = jaltaRen.Lookup.States.Unknown;

        public jaltaRen.Lookup.States ExcelPrintStateKey
        {
            get { return m_ExcelPrintStateKey; }
            set { m_ExcelPrintStateKey = value; }
        }

        /// <summary>
        /// Gets or sets a specified date that represents the dat that the Report
        /// whould have been run - used for scheduling
        /// </summary>
        protected DateTime m_FlatRequestDate;

        public DateTime FlatRequestDate
        {
            get { return m_FlatRequestDate; }
            set { m_FlatRequestDate = value; }
        }

        /// <summary>
        /// Gets or sets the Language of the report
        /// </summary>
        protected jaltaRen.Lookup.Languages m_OutputLanguageKey;

        public jaltaRen.Lookup.Languages OutputLanguageKey
        {
            get { return m_OutputLanguageKey; }
            set { m_OutputLanguageKey = value; }
        }

        /// <summary>
        /// Gets or sets the Unique Identifier for this Report
        /// </summary>
        protected Guid m_ReportUniqueID;

        public Guid ReportUniqueID
        {
            get { return m_ReportUniqueID; }
            set { m_ReportUniqueID = value; }
        }

        /// <summary>
        /// Gets or sets the enum value that represents the report identifier
        /// </summary>
        protected ReportIndentifiers m_ReportIdentifier;

        public ReportIndentifiers ReportIdentifier
        {
            get { return m_ReportIdentifier; }
            set { m_ReportIdentifier = value; }
        }

        /// <summary>
        /// Gets or sets the RequestDate value
        /// </summary>
        protected DateTime m_RequestDate;

        public DateTime RequestDate
        {
            get { return m_RequestDate; }
            set { m_RequestDate = value; }
        }

        /// <summary>
        /// Gets or sets the Unique Identifier to the ReportSchedule shcedule which
        /// initiated this report
        /// </summary>
        protected Guid m_ScheduleUniqueID = Guid.Empty;

        public Guid ScheduleUniqueID
        {
            get { return m_ScheduleUniqueID; }
            set
            {
                m_ScheduleUniqueID = value;
            }
        }

        /// <summary>
        /// Gets or sets the enum value the represent the status of the report
        /// </summary>
        protected jaltaRen.Lookup.States m_StateKey;

        public jaltaRen.Lookup.States StateKey
        {
            get { return m_StateKey; }
            set { m_StateKey = value; }
        }

        /// <summary>
        /// Gets or sets the Unique Identifier for the User that initiated this report
        /// </summary>
        protected Guid m_UserKey;

        public Guid UserKey
        {
            get { return m_UserKey; }
            set { m_UserKey = value; }
        }

        /// <summary>
        /// Gets or sets specific set of addresses that should receive notification that the report is ready
        /// </summary>
        protected string m_ExcelDistEmailSpecifiedAddress = string.Empty;

        public string ExcelDistEmailSpecifiedAddress
        {
            get { return m_ExcelDistEmailSpecifiedAddress; }
            set { m_ExcelDistEmailSpecifiedAddress = value; }
        }

        #endregion
    }
}
