/*
 * Holds one report request row, stored under the table name tblReport_Base, with its schedule,
 * distribution, output and device settings. The static constructor registers converters so that
 * enum properties are stored as ints and the Parameters and ForecastOptions objects as XML
 * strings; the nested Properties class supplies the column metadata that every setter, LoadFields
 * and AdditionalParams refer to. LoadFields fills the backing fields from a query result without
 * going through the setters, and AdditionalParams builds the save parameter set, leaving out dates
 * still at the SQL minimum. LoadDeviceInformation turns the device ids held in the report
 * parameters into display, reporting and media-server strings, once per instance, and
 * DownloadReport reads the generated file back from the configured folder.
 */
using System.Linq;
using Csla;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Util;
using BusRules = Csla.Validation.CommonRules;
using System.Collections.Generic;
using System.Text;
using jaltaRen.Configuration.EnterpriseServices;
using System.Web;
using System.IO;
using jaltaRen.Framework.Common.SerializationServices;

using System;
using System.Reflection;
using System.Data;
using System.Data.SqlTypes;

using jaltaRen.Lookup;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    /// <summary>
    /// A report is something that a subject matter expert creates which provides their organization
    /// with desired information based on historical or realtime data.
    /// </summary>	
    [Serializable()]
    public partial class Report : Entity<Report>
    {
        /// <summary>
        /// SqlDateTime.MinValue.Value (1 January 1753) marks a date as not set: AdditionalParams
        /// only sends a date that is later than it, so these fields are left out of a save until
        /// they are given a real value.
        /// </summary>
        private DateTime mFlatRequestDate = SqlDateTime.MinValue.Value;
        /// <summary>
        /// Unlike the other dates, the creation time starts at the moment the instance is built,
        /// not at the SQL minimum.
        /// </summary>
        private DateTime mCreatedOn = DateTime.Now;
        private DateTime mRequestDate = SqlDateTime.MinValue.Value;
        private DateTime mLastModified = SqlDateTime.MinValue.Value;
        private Guid mDistributionContact;
        private Guid mDistributionMailGroup;
        private string mDistributionSpecificAddress;
        private Guid mDistributionEmployee;
        /// <summary>
        /// The three States fields (mail, print, overall) are persisted as ints through the
        /// converters registered in the static constructor.
        /// </summary>
        private States mEmailState;
        private Guid mEmployeeKey;
        private string mGeneratedFileName;
        private Languages mOutputLanguage;
        private bool mPrintReport;
        private States mPrintState;
        /// <summary>
        /// A value of 0 is what IsFlexibleReport treats as a flexible report; any other value means
        /// a standard report type.
        /// </summary>
        private int mReportID;
        private Guid mSchedule;
        private string mScheduleName;
        private Guid mSiteKey;
        private States mStateKey;
        /// <summary>
        /// Key of the requesting user; UserName, EmployeeKey, SiteKey, PreferredPrinter and
        /// PrintLocally are all joined from the user/employee table on this key.
        /// </summary>
        private Guid mUser;
        private string mFlexibleReportName;
        private string mFlexibleRDLFile;
        /// <summary>
        /// Starts as an empty string, so ToString skips the printer line until a name is loaded or
        /// set.
        /// </summary>
        private string mPreferredPrinter = String.Empty;
        private string mRDLReportName;
        private string mCreatedBy;
        private DateTime mEndDate;
        private Guid mFlexibleReportID;
        private ForecastOptions mForecastOptions;
        private string mLastModifiedBy;
        private string mUserName = string.Empty;
        private int mOutputType;
        private bool mPrintLocal;
        private string mRdlDocument;
        /// <summary>
        /// Null when the stored column is empty, because the converter maps an empty string to
        /// null; LoadDeviceInformation then returns without filling any device text.
        /// </summary>
        private Parameters mReportParameters;
        private DateTime mStartDate;
        /// <summary>
        /// Holds the device type from the report type table; LoadDeviceInformation casts it to
        /// DeviceTypes unless a DeviceType parameter overrides it.
        /// </summary>
        private int mReportDeviceType;
        /// <summary>
        /// Set on the first call to LoadDeviceInformation, even when that call returns early, and
        /// not cleared anywhere in this class, so later calls on the same instance do nothing.
        /// </summary>
        private bool mDeviceInfoIsLoaded;
        /// <summary>
        /// These three start as empty strings because LoadDeviceInformation builds them by
        /// appending ",value" pieces and then reads their Length.
        /// </summary>
        private string mDeviceName = string.Empty;
        private string mDeviceReporting = string.Empty;
        private string mDeviceMediaServerName = string.Empty;
        /// <summary>
        /// Render timestamps use the same SQL-minimum marker, so they are only saved once rendering
        /// has set them.
        /// </summary>
        private DateTime mBeginRender = SqlDateTime.MinValue.Value;
        private DateTime mRenderComplete = SqlDateTime.MinValue.Value;

        /// <summary>
        /// Used by EmptyReport and by Properties.Local to obtain a Report with its default field
        /// values.
        /// </summary>
        Report() { }

        /// <summary>
        /// Creates a report bound to an existing identifier; accessible only inside this assembly.
        /// </summary>
        internal Report(Guid id) : base(id) { }

        /// <summary>
        /// Builds a report from a query result; aIsChild is passed on to the base entity unchanged.
        /// </summary>
        public Report(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
            
        }

        /// <summary>
        /// Runs once per application domain, before the first use of Report, so the table name, the
        /// field-name mapping and the converters are in place before any instance loads or saves.
        /// </summary>
        static Report()
        {
            // Every query and save for Report goes through this table name.
            SetTableName("tblReport_Base");
            mDeviceType = DeviceTypes.ChannelBased;

            // Copies the Name and ID column names onto the base entity's property descriptors;
            // this has to happen before any query built by the base class uses them.
            Properties.Initialize();

            PropertyConverter propertyConverter = PropertyConverter.GetInstance();
            // Each enum converter is a pair: the first lambda turns the value into the int that is
            // stored, the second turns the stored int back into the enum. For example, a stored 3
            // comes back as (Languages)3.
            propertyConverter.Register<Languages, int>(Properties.Language, (aLanguage) => (int)aLanguage, (aInt) => (Languages)aInt);
            propertyConverter.Register<States, int>(Properties.State, (aState) => (int)aState, (aInt) => (States)aInt);
            propertyConverter.Register<States, int>(Properties.PrintState, (aState) => (int)aState, (aInt) => (States)aInt);
            propertyConverter.Register<States, int>(Properties.MailState, (aState) => (int)aState, (aInt) => (States)aInt);
            // Parameters are saved as the string from ToString and read back with FromXml, so
            // ToString has to produce XML that FromXml accepts.
            propertyConverter.Register<Parameters, string>(Properties.ReportParameters,
                (Parameters aParms) =>
                {
                    // A null Parameters is written as null, not as an empty string.
                    if (aParms != null)
                        return aParms.ToString();
                    else 
                        return null;
                }, (string aParms) => {
                                          // Both null and empty strings are read back as null
                                          // rather than as an empty Parameters.
                                          if (!string.IsNullOrEmpty(aParms)) 
                                              return aParms.FromXml<Parameters>(); 
                                          else 
                                              return null;
                                      }
            );

            // Unlike Parameters, a null ForecastOptions is written as string.Empty; it still reads
            // back as null, because the reader maps an empty string to null.
            propertyConverter.Register<ForecastOptions, string>(Properties.ForecastOptions,
                (ForecastOptions aParms) => aParms != null ? aParms.ToString() : string.Empty
                , (string aParms) => !string.IsNullOrEmpty(aParms) ? aParms.FromXml<ForecastOptions>() : null
            );               
        }

        /// <summary>
        /// Each access creates a new instance; nothing is cached or shared between callers.
        /// </summary>
        public static Report EmptyReport
        {
            get { return new Report(); }
        }                                                               


        #region PublicProperties
        /// <summary>
        /// 0 here means the row is a flexible report (see IsFlexibleReport); the flexible report
        /// key and title then come from FlexibleReport and FlexibleReportName.
        /// </summary>
        [PropertyMetadata("FKReport")]
        public int ReportID
        {
            get { return mReportID; }
            set { SetPropertyValue(ref mReportID, value, Properties.ReportID); }
        }

        /// <summary>
        /// The attribute default is given as a fully qualified enum name in text; the PropertyInfo
        /// registered in Properties carries its own default value.
        /// </summary>
        [PropertyMetadata("FKState", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.States.NotApplicable")]
        public States State
        {
            get { return mStateKey; }
            set { SetPropertyValue(ref mStateKey, value, Properties.State); }
        }

        [PropertyMetadata("FKOutputLanguage", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.Languages.English_UnitedStates")]
        public Languages Language
        {
            get { return mOutputLanguage; }
            set { SetPropertyValue(ref mOutputLanguage, value, Properties.Language); }
        }

        [PropertyMetadata("FKSchedule")]
        public Guid Schedule
        {
            get { return mSchedule; }
            set { SetPropertyValue(ref mSchedule, value, Properties.Schedule); }
        }

        /// <summary>
        /// Filled from the Name column of tblReport_Schedules by joining this row's FKSchedule to
        /// that table's Pkey; it is only read back, so setting it does not change the schedule.
        /// </summary>
        [PropertyMetadata("ScheduleName")]
        [LinkPropertyMetadata("Name", "tblReport_Schedules", "Pkey", "FKSchedule")]
        public string ScheduleName
        {
            get { return mScheduleName; }
            set { SetPropertyValue(ref mScheduleName, value, Properties.ScheduleName); }
        }

        [PropertyMetadata("FKUser")]
        public Guid User
        {
            get { return mUser; }
            set { SetPropertyValue(ref mUser, value, Properties.User); }
        }

        [PropertyMetadata("RequestDate")]
        public DateTime RequestDate
        {
            get { return mRequestDate; }
            set { SetPropertyValue(ref mRequestDate, value, Properties.RequestDate); }
        }

        [PropertyMetadata("FlatRequestDate")]
        public DateTime FlatRequestDate
        {
            get { return mFlatRequestDate; }
            set { SetPropertyValue(ref mFlatRequestDate, value, Properties.FlatRequestDate); }
        }

        /// <summary>
        /// The file name of the generated output; DownloadReport combines it with the configured
        /// folder to find the file.
        /// </summary>
        [PropertyMetadata("DataSetFileName")]
        public string GeneratedReport
        {
            get { return mGeneratedFileName; }
            set { SetPropertyValue(ref mGeneratedFileName, value, Properties.GeneratedReport); }
        }

        /// <summary>
        /// PrintReport, PrintState and MailState together decide the distribution lines that
        /// ToString writes.
        /// </summary>
        [PropertyMetadata("ExcelDistPrintOut")]
        public bool PrintReport
        {
            get { return mPrintReport; }
            set { SetPropertyValue(ref mPrintReport, value, Properties.PrintReport); }
        }

        /// <summary>
        /// Read by ToString, where only States.Pending produces a print distribution line.
        /// </summary>
        [PropertyMetadata("ExcelDistFKPrintState", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.States.NotApplicable")]
        public States PrintState
        {
            get { return mPrintState; }
            set { SetPropertyValue(ref mPrintState, value, Properties.PrintState); }
        }

        [PropertyMetadata("ExcelDistFKMailState", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.States.NotApplicable")]
        public States MailState
        {
            get { return mEmailState; }
            set { SetPropertyValue(ref mEmailState, value, Properties.MailState); }
        }

        [PropertyMetadata("ExcelDistFKMailGroup")]
        public Guid MailGroup
        {
            get { return mDistributionMailGroup; }
            set { SetPropertyValue(ref mDistributionMailGroup, value, Properties.MailGroup); }
        }

        [PropertyMetadata("ExcelDistFKMailContact")]
        public Guid MailContact
        {
            get { return mDistributionContact; }
            set { SetPropertyValue(ref mDistributionContact, value, Properties.MailContact); }
        }

        [PropertyMetadata("ExcelDistEmailSpecifiedAddress")]
        public string MailSpecificAddress
        {
            get { return mDistributionSpecificAddress; }
            set { SetPropertyValue(ref mDistributionSpecificAddress, value, Properties.MailSpecificAddress); }
        }

        [PropertyMetadata("ExcelDistFKEmployee")]
        public Guid MailEmployee
        {
            get { return mDistributionEmployee; }
            set { SetPropertyValue(ref mDistributionEmployee, value, Properties.MailEmployee); }
        }

        /// <summary>
        /// Key of the flexible report definition that supplies FlexibleReportName and
        /// FlexibleReportRDLFile through the join on tblFlexibleReports.
        /// </summary>
        [PropertyMetadata("FKFlexibleReport")]
        public Guid FlexibleReport
        {
            get { return mFlexibleReportID; }
            set { SetPropertyValue(ref mFlexibleReportID, value, Report.Properties.FlexibleReport); }
        }

        /// <summary>
        /// This is the title that the Name getter returns in place of the base name when
        /// IsFlexibleReport is true.
        /// </summary>
        [PropertyMetadata("FlexibleReportName")]
        [LinkPropertyMetadata("ReportTitle", "tblFlexibleReports", "Pkey", "FKFlexibleReport")]
        public string FlexibleReportName
        {
            get { return mFlexibleReportName; }
            set { SetPropertyValue(ref mFlexibleReportName, value, Properties.FlexibleReportName); }
        }

        /// <summary>
        /// Location of the RDL file of the flexible report, taken from the RDLocation column of
        /// tblFlexibleReports.
        /// </summary>
        [PropertyMetadata("FlexibleReportRDLFile")]
        [LinkPropertyMetadata("RDLocation", "tblFlexibleReports", "Pkey", "FKFlexibleReport")]
        public string FlexibleReportRDLFile
        {
            get { return mFlexibleRDLFile; }
            set { SetPropertyValue(ref mFlexibleRDLFile, value, Properties.FlexibleReportRDLFile); }
        }

        /// <summary>
        /// The base name is the report type name joined from tblLookup_ReportType on FKReport.
        /// </summary>
        [PropertyMetadata("Name")]
        [LinkPropertyMetadata("Name", "tblLookup_ReportType", "Pkey", "FKReport")]
        public override string Name
        {
            get
            {
                // For a flexible report (ReportID 0), Name returns FlexibleReportName. Setting
                // Name only changes base.Name, so on a flexible report the new value does not show
                // in the getter.
                if (IsFlexibleReport()) return FlexibleReportName;
                else
                    return base.Name;
            } 
            set { base.Name = value; }
        }

        /// <summary>
        /// The stored render-type key, kept as a plain int with no enum conversion.
        /// </summary>
        [PropertyMetadata("FKRenderType")]
        public int OutputType
        {
            get { return mOutputType; }
            set { SetPropertyValue(ref mOutputType, value, Properties.OutputType); }
        }

        /// <summary>
        /// The column is a string; the Parameters object is converted to and from XML by the
        /// converter registered in the static constructor.
        /// </summary>
        [PropertyMetadata("ReportParameters", FieldType = typeof(string))]
        public Parameters ReportParameters
        {
            get { return mReportParameters; }
            set { SetPropertyValue(ref mReportParameters, value, Properties.ReportParameters); }
        }

        /// <summary>
        /// Saved through the string converter in the static constructor; a null value is written as
        /// an empty string.
        /// </summary>
        [PropertyMetadata("ForecastOptions", FieldType = typeof(string))]
        public ForecastOptions ForecastOptions
        {
            get { return mForecastOptions; }
            set { SetPropertyValue(ref mForecastOptions, value, Properties.ForecastOptions); }
        }

        /// <summary>
        /// The RDL content comes from the RDLContent column of the report type row, not from this
        /// report's own table.
        /// </summary>
        [PropertyMetadata("RDLDocument")]
        [LinkPropertyMetadata("RDLContent", "tblLookup_ReportType", "Pkey", "FKReport")]
        public string RDLDocument
        {
            get { return mRdlDocument; }
            set { SetPropertyValue(ref mRdlDocument, value, Properties.RDLDocument); }
        }

        /// <summary>
        /// Joined from the FKDeviceType column of the report type; LoadDeviceInformation uses it as
        /// the device type unless a DeviceType parameter is present.
        /// </summary>
        [PropertyMetadata("ReportDeviceType")]
        [LinkPropertyMetadata("FKDeviceType", "tblLookup_ReportType", "Pkey", "FKReport")]
        public int ReportDeviceType
        {
            get { return mReportDeviceType; }
            set { SetPropertyValue(ref mReportDeviceType, value, Properties.ReportDeviceType); }
        }

        /// <summary>
        /// StartDate and EndDate assign the field directly instead of going through
        /// SetPropertyValue as the other setters do.
        /// </summary>
        [PropertyMetadata("StartDate")]
        public DateTime StartDate
        {
            get { return mStartDate; }
            set { mStartDate = value; }
        }

        [PropertyMetadata("EndDate")]
        public DateTime EndDate
        {
            get { return mEndDate; }
            set { mEndDate = value; }
        }

        /// <summary>
        /// The empty column name means no database column is given for this property; LoadFields
        /// does not read it.
        /// </summary>
        [PropertyMetadata("")]
        public override DateTime Created
        {
            get { return mCreatedOn; }
            set { SetPropertyValue(ref mCreatedOn, value, Properties.Created); }
        }

        /// <summary>
        /// Its registered FieldName is empty, which is what makes SupportsLastModified return
        /// false.
        /// </summary>
        [PropertyMetadata("")]
        public override DateTime LastModified
        {
            set { SetPropertyValue(ref mLastModified, value, Properties.LastModified); }
            get { return mLastModified; }
        }       

        

        /// <summary>
        /// Returns an empty string instead of null when no creator is stored, so callers can
        /// concatenate it without a null check.
        /// </summary>
        [PropertyMetadata("")]
        public override string CreatedBy
        {
            get
            {
                if (!string.IsNullOrEmpty(mCreatedBy))
                {
                    return mCreatedBy;
                }
                return "";
            }
            set
            {
                SetPropertyValue(ref mCreatedBy, value, Properties.CreatedBy);
            }
        }

        /// <summary>
        /// Same null-to-empty behaviour as CreatedBy.
        /// </summary>
        [PropertyMetadata("")]
        public override string LastModifiedBy
        {
            get
            {
                if (!string.IsNullOrEmpty(mLastModifiedBy))
                {
                    return mLastModifiedBy;
                }
                return "";
            }
            set
            {
                SetPropertyValue(ref mLastModifiedBy, value, Properties.LastModifiedBy);
            }
        }        

        /// <summary>
        /// Login name of the requesting user, joined from tblConfig_Attributes_User_Employee where
        /// Pkey equals FKUser.
        /// </summary>
        [PropertyMetadata("LoginUserName")]
        [LinkPropertyMetadata("LoginUserName", "tblConfig_Attributes_User_Employee", "Pkey", "FKUser")]
        public string UserName
        {
            get { return mUserName; }
            set { SetPropertyValue(ref mUserName, value, Properties.UserName); }
        }

        [PropertyMetadata("EmployeeKey")]
        [LinkPropertyMetadata("FKEmployee", "tblConfig_Attributes_User_Employee", "Pkey", "FKUser")]
        public Guid EmployeeKey
        {
            get { return mEmployeeKey; }
            set { SetPropertyValue(ref mEmployeeKey, value, Properties.EmployeeKey); }
        }

        [PropertyMetadata("SiteKey")]
        [LinkPropertyMetadata("FKRealtimeSite", "tblConfig_Attributes_User_Employee", "Pkey", "FKUser")]
        public Guid SiteKey
        {
            get { return mSiteKey; }
            set { SetPropertyValue(ref mSiteKey, value, Properties.SiteKey); }
        }

        /// <summary>
        /// Defaults to empty; ToString prints it only when a name is present.
        /// </summary>
        [PropertyMetadata("PreferredPrinter")]
        [LinkPropertyMetadata("PreferredPrinter", "tblConfig_Attributes_User_Employee", "Pkey", "FKUser")]
        public string PreferredPrinter
        {
            get { return mPreferredPrinter; }
            set { SetPropertyValue(ref mPreferredPrinter, value, Properties.PreferredPrinter); }
        }

        /// <summary>
        /// Read together with PrintState in ToString to tell local printing apart from general
        /// print distribution.
        /// </summary>
        [PropertyMetadata("PrintLocally")]
        [LinkPropertyMetadata("PrintLocally", "tblConfig_Attributes_User_Employee", "Pkey", "FKUser")]
        public bool PrintLocally
        {
            get { return mPrintLocal; }
            set { SetPropertyValue(ref mPrintLocal, value, Properties.PrintLocally); }
        }

        /// <summary>
        /// DeviceName, DeviceReporting and DeviceMediaServerName are not read from the query
        /// result; LoadDeviceInformation fills them in.
        /// </summary>
        [PropertyMetadata("")]
        public string DeviceName
        {
            get { return mDeviceName; }
            set { SetPropertyValue(ref mDeviceName, value, Properties.PrintLocally); }
        }

        [PropertyMetadata("")]
        public string DeviceReporting
        {
            get { return mDeviceReporting; }
            set { SetPropertyValue(ref mDeviceReporting, value, Properties.PrintLocally); }
        }

        [PropertyMetadata("")]
        public string DeviceMediaServerName
        {
            get { return mDeviceMediaServerName; }
            set { SetPropertyValue(ref mDeviceMediaServerName, value, Properties.PrintLocally); }
        }

        /// <summary>
        /// Like the other dates, saved only after it moves past the SQL minimum value.
        /// </summary>
        [PropertyMetadata("BeginRender")]
        public DateTime BeginRender
        {
            get { return mBeginRender; }
            set { SetPropertyValue(ref mBeginRender, value, Properties.BeginRender); }
        }

        [PropertyMetadata("RenderComplete")]
        public DateTime RenderComplete
        {
            get { return mRenderComplete; }
            set { SetPropertyValue(ref mRenderComplete, value, Properties.RenderComplete); }
        }

        #endregion

        /// <summary>
        /// LoadDeviceInformation and the Name getter use this test to choose the flexible path.
        /// </summary>
        public bool IsFlexibleReport()
        {
            //NOTE: We are assuming that there is NO report with an ID = 0.
            return this.ReportID == 0;
        }

        /// <summary>
        /// Builds a multi-line summary with one "Key: value" line per item, each ending in the
        /// environment's newline from AppendLine.
        /// </summary>
        public override string ToString()
        {
            StringBuilder currentReport = new StringBuilder();
            // The heading depends on whether FlexibleReportName is empty, not on IsFlexibleReport,
            // so a report with ReportID 0 but no flexible title still gets the "ReportName: id
            // name" form.
            if(string.IsNullOrEmpty(this.FlexibleReportName))
            {
                currentReport.AppendLine(string.Format("ReportName: {0} {1} ", ID, Name));
            }
            else
            {
                // Name returns FlexibleReportName here only when ReportID is 0; otherwise the
                // report type name is printed after the flexible prefix.
                currentReport.AppendLine("ReportName: Flexible report - " + Name);
            }

            currentReport.AppendLine("UserName: " + this.UserName);
            currentReport.AppendLine("StartDate: " + this.StartDate.ToString());
            currentReport.AppendLine("EndDate: " + this.EndDate.ToString());
            currentReport.AppendLine("Language: " + this.Language.ToString());
            
            // Schedule and printer lines appear only when they have a value; the user, date and
            // language lines are always written.
            if (!string.IsNullOrEmpty(this.ScheduleName))
            {
                currentReport.AppendLine("ScheduleName: " + this.ScheduleName);
            }
            // Only the Pending state adds the mail line; every other state leaves it out.
            if (MailState == States.Pending)
            {
                currentReport.AppendLine("MailDistribution: True");
            }
            // A pending print with PrintLocally gives "LocalPrinting only", a pending print
            // without it gives "True", and any other PrintState adds no print line.
            if (PrintState == States.Pending && PrintLocally)
            {
                currentReport.AppendLine("PrintDistribution: LocalPrinting only");
            }
            else if (PrintState == States.Pending && !PrintLocally)
            {
                currentReport.AppendLine("PrintDistribution: True");
            }
            if (!string.IsNullOrEmpty(PreferredPrinter))
            {
                currentReport.AppendLine("PreferredPrinter: " + PreferredPrinter);
            }
            return currentReport.ToString();
        }

        /// <summary>
        /// Returns the file as a byte[], or null if the file doesn't exist.
        /// </summary>
        /// <returns>returns the excel file as a Byte Array.</returns>
        public Byte[] DownloadReport()
        {
            //The purpose of this method is to check if there is an excel file.
            //Return the file as a byte[] so the client can download it.
            //First check if there is an excel file available. If there is return the excel file.
            var filePath = SettingsManager.Instance.GetSettings().ESReportingSettings.ExcelFileLocation;
            // Stays null unless all four checks pass: the folder setting is not empty,
            // GeneratedReport is not empty, the folder exists and the file exists.
            Byte[] file = null;

            //Check if the file path has been set.
            if (!string.IsNullOrEmpty(filePath))
            {
                //check if the directory exists
                if (!string.IsNullOrEmpty(GeneratedReport) && Directory.Exists(filePath))
                {
                    //Check if the excel file already exists.
                    string excelFileName = GeneratedReport.EndsWith(".pdf") ? GeneratedReport.Replace(".pdf", ".xls") : GeneratedReport;
                    // A ".pdf" name is looked up under the matching ".xls" name, for example
                    // "sales.pdf" becomes "sales.xls"; any other name is used as it is.
                    if (File.Exists(Path.Combine(filePath, excelFileName)))
                    {
                        // The file is opened read-only, and the using block closes it even if
                        // reading throws.
                        using (FileStream fs = File.Open(Path.Combine(filePath, excelFileName), FileMode.Open, FileAccess.Read))
                        {
                            // The buffer is sized to the whole file and filled with a single Read
                            // call.
                            file = new byte[fs.Length];
                            fs.Read(file, 0, (int)fs.Length);
                        }
                    }
                }
            }
            // The caller must handle null, which means no downloadable file was found.
            return file;
        }

        /// <summary>
        /// Splits a display string of the form "[server] reporting - name" into its parts. For
        /// example "[MS1] 100 - Sales" gives mediaserver "MS1", reporting "100" and name "Sales".
        /// </summary>
        private void LoadDefaultDeviceInformation(string display, out string name, out string reporting, out string mediaserver)
        {
            // tmpDisplay is the text left after the bracketed server has been removed; name and
            // reporting are parsed from it.
            string tmpDisplay = display;
            mediaserver = string.Empty;
            name = string.Empty;
            reporting = string.Empty;

            //Get the media server 
            if (display.Contains("[") && display.Contains("]"))
            {
                // Only the first "[" and the first "]" are used, so one bracketed section is
                // recognised.
                int startMediaServer = display.IndexOf("[");
                int endMediaServer = display.IndexOf("]");
                // For "[MS1] 100 - Sales": start 0, end 4, Substring(0, 4) is "[MS1", and removing
                // the brackets gives "MS1".
                mediaserver = display.Substring(startMediaServer, endMediaServer - startMediaServer).Replace("[", "").Replace("]", "");
                // Removes every occurrence of the server text and all brackets; with "MS1" this
                // leaves " 100 - Sales".
                tmpDisplay = mediaserver.Length > 0 ? display.Replace(mediaserver, "").Replace("[", "").Replace("]", "") : display.Replace("[", "").Replace("]", "");
            }

            // The text before the first "-" is the reporting value and the text after it is the
            // name, both trimmed.
            if (tmpDisplay.Contains("-"))
            {
                reporting = tmpDisplay.Substring(0, tmpDisplay.IndexOf("-")).Trim();
                name = tmpDisplay.Substring(tmpDisplay.IndexOf("-") + 1).Trim();
            }
            else
            {
                // With no dash, the name is the original display text, not tmpDisplay, so a
                // bracketed server stays part of the name.
                name = display;
            }
        }


        /// <summary>
        /// Builds the device text for a flexible report from every parameter whose name starts with
        /// "FKDevice_", one "&lt;br/&gt;"-separated line per device.
        /// </summary>
        private void LoadFlexDeviceInformation(out string name, out string reporting, out string mediaserver)
        {
            mediaserver = string.Empty;
            name = string.Empty;
            reporting = string.Empty;
            // The caller checks that mReportParameters is not null before calling this method.
            foreach (var p in ReportParameters)
            {
                if (p.Name.StartsWith("FKDevice_"))
                {
                    // A Display is split on "|": three or more parts are server|reporting|name,
                    // two parts are reporting|name, and one part is the name only.
                    string[] devices = p.Display.Split("|".ToCharArray());

                    // Example: the displays "MS1|100|Sales" and "200|Support" give mediaserver
                    // "MS1", reporting "100<br/>200" and name "Sales<br/>Support" once the
                    // trailing separators are cut off below.
                    if (devices.Count() > 2)
                    {
                        mediaserver += devices[0]; ;
                        mediaserver += "<br/>";
                        reporting += devices[1];
                        reporting += "<br/>";
                        name += devices[2];
                        name += "<br/>";
                    }
                    else if (devices.Count() > 1)
                    {
                        reporting += devices[0];
                        reporting += "<br/>";
                        name += devices[1];
                        name += "<br/>";
                    }
                    else
                    {
                        //Only use this format for the Flexible Reports.
                        name += devices[0];
                        name += "<br/>";
                    }
                }
            }


            // Each append adds a trailing "<br/>", so the last one is cut off here; a value that
            // was never appended stays empty.
            if (mediaserver.EndsWith("<br/>"))
            {
                int lastService = mediaserver.LastIndexOf("<br/>");
                mediaserver = mediaserver.Substring(0, lastService);
            }
            if (reporting.EndsWith("<br/>"))
            {
                int lastService = reporting.LastIndexOf("<br/>");
                reporting = reporting.Substring(0, lastService);
            }
            if (name.EndsWith("<br/>"))
            {
                int lastService = name.LastIndexOf("<br/>");
                name = name.Substring(0, lastService);
            }            
        }

        /// <summary>
        /// Loads in the available device information. This can be specific to a user report but the devices must be loaded in a similar 
        /// manner always. Only the Name & MediaServerName can be different.
        /// </summary>
        public void LoadDeviceInformation()
        {

            // Device text is worked out only once per instance; later calls return at once, even
            // when the parameters have changed since.
            if (mDeviceInfoIsLoaded)
            {
                return;
            }
            else
            {
                // The flag is set before the null and device checks, so a call made while there
                // are no parameters still counts as the one load.
                mDeviceInfoIsLoaded = true;
            }          

            // These locals hold the values parsed from the display text and act as the fallback
            // whenever an entity lookup returns null.
            string reporting = string.Empty;
            string Name = string.Empty;
            string MediaServerName = string.Empty;
            // DeviceReporting is reset through its setter before the device ids are added to it.
            DeviceReporting = string.Empty;

            // Without parameters there is nothing to resolve, and all three device values stay
            // empty.
            if (mReportParameters == null)
            {
                return;
            }

            // Flexible reports are described entirely by their "FKDevice_" parameters; the out
            // arguments write straight into the backing fields, so the setters are bypassed.
            if (IsFlexibleReport())
            {
                LoadFlexDeviceInformation(out mDeviceName, out mDeviceReporting, out mDeviceMediaServerName);
                return;
            }

            // The single-device parameter name "FKDevice" is tried first, then "FKDevices".
            var device = mReportParameters.Find("FKDevice") ?? mReportParameters.Find("FKDevices");
            if (device == null)
                return;

            // Parsing the display first provides fallback text for ids that no longer resolve to
            // an entity, and for the default case.
            LoadDefaultDeviceInformation(device.Display, out Name, out reporting, out MediaServerName);

            // An optional DeviceType parameter can replace the device type that comes from the
            // report type.
            var deviceTypeParam = mReportParameters.Find("DeviceType");
            // ReportDeviceType is the raw int from the report type table, cast to DeviceTypes.
            DeviceTypes deviceType = (DeviceTypes)ReportDeviceType;

            //See if the "DeviceType" parameter exists. If it does we need to use it as the device type.
            if (deviceTypeParam != null)
            {
                int tmpDeviceType;
                // TryParse leaves 0 in tmpDeviceType when the value does not parse.
                int.TryParse(deviceTypeParam.Value, out tmpDeviceType);
                // The parsed number replaces the type whenever it differs, so in effect the
                // parameter's value (or 0) becomes the device type.
                deviceType = tmpDeviceType != (int)deviceType ? (DeviceTypes)tmpDeviceType : deviceType;
            }


            // An empty Value skips resolution, and the three device values stay empty apart from
            // anything set earlier.
            if (device.Value.Length > 0)
            {
                List<string> deviceIds = new List<string>();

                // Comma-separated ids are split into a list, for example "g1,g2" becomes ["g1",
                // "g2"]; a single id becomes a list with one entry.
                if (device.Value.Contains(","))
                {
                    deviceIds = device.Value.Split(",".ToCharArray()).Select(i => i.ToString()).ToList();
                }
                else
                {
                    deviceIds.Add(device.Value);
                }

                foreach (string deviceId in deviceIds)
                {
                    Guid guidId;
                    // Empty-Guid text and strings that do not parse as a Guid are skipped, so they
                    // add nothing to the lists.
                    if (deviceId != Guid.Empty.ToString() && Guid.TryParse(deviceId, out guidId)) //Only process a GUID
                    {
                        // Most cases append ",value" so that several ids build up a comma list,
                        // and fall back to the parsed display values when the lookup returns null;
                        // the leading comma is trimmed after the loop.
                        switch (deviceType)
                        {
                            case DeviceTypes.AccountCode:
                                var accountCode = Entity<AccountCode>.GetByID(guidId);
                                // In both account-code cases the fallback appends the reporting
                                // value parsed from the display, after a comma.
                                DeviceReporting = accountCode != null ? DeviceReporting + "," + accountCode.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = accountCode != null ? DeviceName + "," + accountCode.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.AccountCodeGroups:
                                var accountCodeGroup = EntityMembership<AccountCodeGroup, AccountCode, AccountCodeCollection>.GetByID(guidId);
                                DeviceReporting = accountCodeGroup != null ? DeviceReporting + "," + accountCodeGroup.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = accountCodeGroup != null ? DeviceName + "," + accountCodeGroup.Name : DeviceName + "," + Name;
                                break;
                            // Agent, DNIS, HuntGroup, Trunk, TrunkGroup and VoiceExtension also
                            // set the media server name, by assignment rather than appending, so
                            // with several ids the last one wins.
                            case DeviceTypes.Agent:
                                var agent = Entity<Agent>.GetByID(guidId);
                                DeviceReporting = agent != null ? DeviceReporting + "," + agent.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = agent != null ? DeviceName + "," + agent.Name : DeviceName + "," + Name;
                                DeviceMediaServerName = agent != null ? agent.MediaServerName : MediaServerName;
                                break;
                            // An agent group clears both the media server result and the parsed
                            // fallback, so the fallback after the loop also gives an empty server.
                            case DeviceTypes.AgentGroup:
                                var agentGroup = EntityMembership<AgentGroup, AgentGroupMember, AgentGroupMemberCollection>.GetByID(guidId);
                                DeviceReporting = agentGroup != null ? DeviceReporting + "," + agentGroup.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = agentGroup != null ? DeviceName + "," + agentGroup.Name : DeviceName + "," + Name;
                                DeviceMediaServerName = MediaServerName = string.Empty;
                                break;
                            case DeviceTypes.Division:
                                var employeeDivision = EntityMembership<EmployeeDivision, EmployeeGroup, EmployeeGroupCollection>.GetByID(guidId);
                                DeviceReporting = employeeDivision != null ? DeviceReporting + "," + employeeDivision.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = employeeDivision != null ? DeviceName + "," + employeeDivision.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.DNIS:
                                var dnis = Entity<DNIS>.GetByID(guidId);
                                DeviceReporting = dnis != null ? DeviceReporting + "," + dnis.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = dnis != null ? DeviceName + "," + dnis.Name : DeviceName + "," + Name;
                                DeviceMediaServerName = dnis != null ? dnis.MediaServerName : MediaServerName;
                                break;
                            case DeviceTypes.DNISGroup:
                                var dnisGroup = EntityMembership<DNISGroup, DNIS, DNISCollection>.GetByID(guidId);
                                DeviceReporting = dnisGroup != null ? DeviceReporting + "," + dnisGroup.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = dnisGroup != null ? DeviceName + "," + dnisGroup.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.Employee:
                                var employee = Entity<Employee>.GetByID(guidId);
                                DeviceReporting = employee != null ? DeviceReporting + "," + employee.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = employee != null ? DeviceName + "," + employee.Name : DeviceName + "," + Name;
                                break;
                            // Reporting is appended, but the name is assigned, so for several
                            // employee groups only the last group's name is kept.
                            case DeviceTypes.EmployeeGroup:
                                var employeeGroup = EntityMembership<EmployeeGroup, Employee, EmployeeCollection>.GetByID(guidId);
                                DeviceReporting = employeeGroup != null ? DeviceReporting + "," + employeeGroup.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = employeeGroup != null ? employeeGroup.Name : Name;
                                break;
                            case DeviceTypes.ExtensionDivision:
                                var extensionDivision = EntityMembership<ExtensionDivision, ExtensionGroup, ExtensionGroupCollection>.GetByID(guidId);
                                DeviceReporting = extensionDivision != null ? DeviceReporting + "," + extensionDivision.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = extensionDivision != null ? DeviceName + "," + extensionDivision.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.HuntGroup:
                                var huntGroup = EntityMembership<HuntGroup, HuntGroupMember, HuntGroupMemberCollection>.GetByID(guidId);
                                DeviceReporting = huntGroup != null ? DeviceReporting + "," + huntGroup.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = huntGroup != null ? DeviceName + "," + huntGroup.Name : DeviceName + "," + Name;
                                DeviceMediaServerName = huntGroup != null ? huntGroup.MediaServerName : MediaServerName;
                                break;
                            // For a media server the reporting value is its NodeID as text.
                            case DeviceTypes.MediaServer:
                                var mediaServer = MediaServerBase.GetByID(guidId);
                                DeviceReporting = mediaServer != null ? DeviceReporting + "," + mediaServer.NodeID.ToString() : DeviceReporting + "," + reporting;
                                DeviceName = mediaServer != null ? DeviceName + "," + mediaServer.Name : DeviceName + "," + Name;
                                break;
                            // For a phone number the reporting value is its DialingNumber.
                            case DeviceTypes.PhoneNumber:
                                var phone = Entity<PhoneNumber>.GetByID(guidId);
                                DeviceReporting = phone != null ? DeviceReporting + "," + phone.DialingNumber : DeviceReporting + "," + reporting;
                                DeviceName = phone != null ? DeviceName + "," + phone.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.PhoneNumberGroup:
                                var phoneGroup = EntityMembership<PhoneNumberGroup, PhoneNumber, PhoneNumberCollection>.GetByID(guidId);
                                DeviceReporting = phoneGroup != null ? DeviceReporting + "," + phoneGroup.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = phoneGroup != null ? DeviceName + "," + phoneGroup.Name : DeviceName + "," + Name;
                                break;
                            // A queue assigns all three values instead of appending, so with
                            // several ids only the last queue's values remain.
                            case DeviceTypes.Queue:
                                var queueName = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(guidId);
                                DeviceReporting = queueName != null ? queueName.Reporting : reporting;
                                DeviceName = queueName != null ? queueName.Name : Name;
                                DeviceMediaServerName = queueName != null ? queueName.MediaServerName : MediaServerName;
                                break;
                            case DeviceTypes.QueueGroup:
                                var queue = EntityMembership<QueueGroup, QueueBase, QueueCollection>.GetByID(guidId);
                                DeviceReporting = queue != null ? DeviceReporting + "," + queue.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = queue != null ? DeviceName + "," + queue.Name : DeviceName + "," + Name;
                                break;
                            // Schedule6120 and Site add only a name; DeviceReporting is left
                            // unchanged for these types.
                            case DeviceTypes.Schedule6120:
                                var schedule = EntityMembership<CCS.Schedule, Employee, EmployeeCollection>.GetByID(guidId);
                                DeviceName = schedule != null ? DeviceName + "," + schedule.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.Site:
                                var site = Entity<Sites>.GetByID(guidId);
                                DeviceName = site != null ? DeviceName + "," + site.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.Subscriber:
                                var sub = Entity<Subscriber>.GetByID(guidId);
                                DeviceReporting = sub != null ? DeviceReporting + "," + sub.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = sub != null ? DeviceName + "," + sub.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.SubscriberGroup:
                                var subGroup = EntityMembership<SubscriberGroup, Subscriber, SubscriberCollection>.GetByID(guidId);
                                DeviceReporting = subGroup != null ? DeviceReporting + "," + subGroup.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = subGroup != null ? DeviceName + "," + subGroup.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.Supervisor:
                                var superviseEmployee = Entity<Employee>.GetByID(guidId);
                                DeviceReporting = superviseEmployee != null ? DeviceReporting + "," + superviseEmployee.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = superviseEmployee != null ? DeviceName + "," + superviseEmployee.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.Team:
                                var team = EntityMembership<Team, AgentGroup, AgentGroupCollection>.GetByID(guidId);
                                DeviceReporting = team != null ? DeviceReporting + "," + team.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = team != null ? DeviceName + "," + team.Name : DeviceName + "," + Name;
                                break;
                            // All seven tracking types are looked up as Traffic entities.
                            case DeviceTypes.Tracking1:
                            case DeviceTypes.Tracking2:
                            case DeviceTypes.Tracking3:
                            case DeviceTypes.Tracking4:
                            case DeviceTypes.Tracking5:
                            case DeviceTypes.Tracking6:
                            case DeviceTypes.Tracking7:
                                var tracking = Entity<Traffic>.GetByID(guidId);
                                DeviceReporting = tracking != null ? DeviceReporting + "," + tracking.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = tracking != null ? DeviceName + "," + tracking.Name : DeviceName + "," + Name;
                                break;
                            case DeviceTypes.Trunk:
                                var trunk = Entity<Trunk>.GetByID(guidId);
                                DeviceReporting = trunk != null ? DeviceReporting + "," + trunk.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = trunk != null ? DeviceName + "," + trunk.Name : DeviceName + "," + Name;
                                DeviceMediaServerName = trunk != null ? trunk.MediaServerName : MediaServerName;
                                break;
                            case DeviceTypes.TrunkGroup:
                                var trunkGroup = EntityMembership<TrunkGroup, Trunk, TrunkCollection>.GetByID(guidId);
                                DeviceReporting = trunkGroup != null ? DeviceReporting + "," + trunkGroup.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = trunkGroup != null ? DeviceName + "," + trunkGroup.Name : DeviceName + "," + Name;
                                DeviceMediaServerName = trunkGroup != null ? trunkGroup.MediaServerName : MediaServerName;
                                break;
                            case DeviceTypes.VoiceExtension:
                                var extension = Entity<Extension>.GetByID(guidId);
                                DeviceReporting = extension != null ? DeviceReporting + "," + extension.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = extension != null ? DeviceName + "," + extension.Name : DeviceName + "," + Name;
                                DeviceMediaServerName = extension != null ? extension.MediaServerName : MediaServerName;
                                break;
                            case DeviceTypes.VoiceExtensionGroup:
                                var extensionGrp = EntityMembership<ExtensionGroup, Extension, ExtensionCollection>.GetByID(guidId);
                                DeviceReporting = extensionGrp != null ? DeviceReporting + "," + extensionGrp.Reporting : DeviceReporting + "," + reporting;
                                DeviceName = extensionGrp != null ? DeviceName + "," + extensionGrp.Name : DeviceName + "," + Name;                                
                                break;
							
							// A callflow clears DeviceReporting and adds only its name.
							case DeviceTypes.VQMCallflow:
                                var vqmCallflow = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow.GetByID(guidId);
                                DeviceReporting = string.Empty;
                                DeviceName = vqmCallflow != null ? DeviceName + "," + vqmCallflow.Name : DeviceName + "," + Name;
                                break;
                            // Any type not listed uses the values parsed from the display text,
                            // replacing whatever was built from earlier ids.
                            default:
                                DeviceMediaServerName = MediaServerName;
                                DeviceReporting = reporting;
                                DeviceName = Name;
                                break;
                        }
                    }
                }
                // The ",value" appends leave a leading comma, for example "" then ",A" then ",B"
                // gives ",A,B", which these trims turn into "A,B".
                DeviceName = DeviceName.TrimStart(",".ToCharArray());
                DeviceName = DeviceName.TrimEnd(",".ToCharArray());
                DeviceReporting = DeviceReporting.TrimStart(",".ToCharArray());
                DeviceReporting = DeviceReporting.TrimEnd(",".ToCharArray());
                // When no case set a media server name, the one parsed from the display text is
                // used.
                DeviceMediaServerName = DeviceMediaServerName.Length > 0 ? DeviceMediaServerName : MediaServerName;
            }

        }      
        /// <summary>
        /// LastModified is registered with an empty FieldName, so this returns false.
        /// </summary>
        protected override bool SupportsLastModified()
        {
            return !string.IsNullOrEmpty(Report.Properties.LastModified.FieldName);
        }

        /// <summary>
        /// Assigns the backing fields directly from the query result rather than through the
        /// setters; property-changed events are switched off first.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            RaisePropertyChangedEvents = false;
            mFlatRequestDate = aQueryResult.GetField<DateTime>(Properties.FlatRequestDate);
            mFlexibleReportID = aQueryResult.GetField<Guid>(Properties.FlexibleReport);
            mFlexibleReportName = aQueryResult.GetField<string>(Properties.FlexibleReportName);
            mGeneratedFileName = aQueryResult.GetField<string>(Properties.GeneratedReport);
            mOutputLanguage = aQueryResult.GetField<Languages>(Properties.Language);
            mDistributionContact = aQueryResult.GetField<Guid>(Properties.MailContact);
            mDistributionMailGroup = aQueryResult.GetField<Guid>(Properties.MailGroup);
            mDistributionSpecificAddress = aQueryResult.GetField<string>(Properties.MailSpecificAddress);
            mEmailState = aQueryResult.GetField<States>(Properties.MailState);
            // The Name column goes both to mRDLReportName and to base.Name.
            mRDLReportName = aQueryResult.GetField<string>(Properties.Name);
            base.Name = aQueryResult.GetField<string>(Properties.Name);
            mOutputType = aQueryResult.GetField<int>(Properties.OutputType);
            mPrintReport = aQueryResult.GetField<bool>(Properties.PrintReport);
            mPrintState = aQueryResult.GetField<States>(Properties.PrintState);
            mRdlDocument = aQueryResult.GetField<string>(Properties.RDLDocument);
            mReportID = aQueryResult.GetField<int>(Properties.ReportID);
            // Parameters and ForecastOptions are stored as string columns but are requested here
            // as their object types.
            mReportParameters = aQueryResult.GetField<Parameters>(Properties.ReportParameters);
            mRequestDate = aQueryResult.GetField<DateTime>(Properties.RequestDate);
            mSchedule = aQueryResult.GetField<Guid>(Properties.Schedule);
            mScheduleName = aQueryResult.GetField<string>(Properties.ScheduleName);
            mStateKey = aQueryResult.GetField<States>(Properties.State);
            mUser = aQueryResult.GetField<Guid>(Properties.User);
            // StartDate and EndDate are loaded here, even though their setters bypass
            // SetPropertyValue.
            mStartDate = aQueryResult.GetField<DateTime>(Properties.StartDate);
            mEndDate = aQueryResult.GetField<DateTime>(Properties.EndDate);
            mForecastOptions = aQueryResult.GetField<ForecastOptions>(Properties.ForecastOptions);
            mUserName = aQueryResult.GetField<string>(Properties.UserName);
            mPreferredPrinter = aQueryResult.GetField<string>(Properties.PreferredPrinter);
            mPrintLocal = aQueryResult.GetField<bool>(Properties.PrintLocally);
            mEmployeeKey = aQueryResult.GetField<Guid>(Properties.EmployeeKey);
            mDistributionEmployee = aQueryResult.GetField<Guid>(Properties.MailEmployee);
            // Linked values such as the report device type, the flexible RDL file and the user's
            // printer settings come from the joined tables.
            mReportDeviceType = aQueryResult.GetField<int>(Report.Properties.ReportDeviceType);
            mFlexibleRDLFile = aQueryResult.GetField<string>(Properties.FlexibleReportRDLFile);
            
            // The device text fields are not loaded here; LoadDeviceInformation builds them when
            // it is called.
            mBeginRender = aQueryResult.GetField<DateTime>(Properties.BeginRender);
            mRenderComplete = aQueryResult.GetField<DateTime>(Properties.RenderComplete);
        }

        /// <summary>
        /// Builds the save parameters. Every date is added only when it is later than
        /// SqlDateTime.MinValue, so unset dates are left out: a StartDate never assigned is
        /// DateTime.MinValue (year 1), which is earlier than 1753, so it is skipped.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // FlatRequestDate follows the same rule and is sent only once it holds a real value.
            if (FlatRequestDate > SqlDateTime.MinValue.Value) AddParamTo(aParams, Properties.FlatRequestDate, FlatRequestDate);
            AddParamTo(aParams, Properties.FlexibleReport, this.FlexibleReport);
            AddParamTo(aParams, Properties.GeneratedReport, GeneratedReport);
            AddParamTo(aParams, Properties.Language, this.Language);
            AddParamTo(aParams, Properties.MailContact, this.MailContact);
            AddParamTo(aParams, Properties.MailGroup, this.MailGroup);
            AddParamTo(aParams, Properties.MailSpecificAddress, this.MailSpecificAddress);
            AddParamTo(aParams, Properties.MailEmployee, this.MailEmployee);
            AddParamTo(aParams, Properties.MailState, this.MailState);
            AddParamTo(aParams, Properties.OutputType, this.OutputType);
            AddParamTo(aParams, Properties.PrintReport, this.PrintReport);
            AddParamTo(aParams, Properties.PrintState, this.PrintState);
            AddParamTo(aParams, Properties.ReportID, this.ReportID);
            AddParamTo(aParams, Properties.ReportParameters, this.ReportParameters);
            if (RequestDate > SqlDateTime.MinValue.Value) AddParamTo(aParams, Properties.RequestDate, this.RequestDate);
            AddParamTo(aParams, Properties.Schedule, this.Schedule);
            AddParamTo(aParams, Properties.State, this.State);
            AddParamTo(aParams, Properties.User, this.User);
            // StartDate and EndDate are not SQL-minimum initialised, but they are still filtered
            // by the same comparison.
            if (StartDate > SqlDateTime.MinValue.Value) AddParamTo(aParams, Properties.StartDate, this.StartDate);
            if (EndDate > SqlDateTime.MinValue.Value) AddParamTo(aParams, Properties.EndDate, this.EndDate);
            AddParamTo(aParams, Properties.ForecastOptions, this.ForecastOptions);
            if (BeginRender > SqlDateTime.MinValue.Value) AddParamTo(aParams, Properties.BeginRender, this.BeginRender);
            if (RenderComplete > SqlDateTime.MinValue.Value) AddParamTo(aParams, Properties.RenderComplete, this.RenderComplete);
            // Called after the report's own values have been added to aParams.
            AddRedundantParams(aParams);
        }

        /// <summary>
        /// Both change-event hooks are empty, so saving a Report raises neither the entity-changed
        /// nor the data-changed event.
        /// </summary>
        /// <summary>A report row carries no unique value of its own: no constraint values are supplied.</summary>
        protected override string[] ConstraintValues()
        {
            return null;
        }

        protected override void GeneratedEntityChangedEvent()
        {
        }



        protected override void GenerateEntityDataChangedEvent(EntityDataChange entityDataChange)
        {
        }
    }
}
