/*
 * Declares, as a nested static class of Report, a registered PropertyInfo for each Report
 * property, carrying its display name, default value, database column name and stored type. For
 * values taken from another table, a LinkedProperty names the secondary table and the columns of
 * the join. Report's setters, LoadFields and AdditionalParams all refer to these fields, and
 * Initialize copies the Name and ID column names onto the base entity. GetAll builds, once, a
 * name-to-PropertyInfo dictionary from the field manager of a shared default Report, and GetBy
 * looks properties up in it.
 */
using System;
using System.Collections.Generic;

using Csla;

using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    public partial class Report
    {
        /// <summary>
        /// The static fields below are created when the class is first used, before Initialize or
        /// GetAll runs.
        /// </summary>
        public static class Properties
        {
            //Cache a reference to the object's default state
            private static Report Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Report();
                        }
                    }
                    return local;
                }
            }            
            /// <summary>
            /// Backs the Local property.
            /// </summary>
            private static Report local;
            /// <summary>
            /// Built once by GetAll and then shared by every caller.
            /// </summary>
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// sync guards creation of the default Report, and lLookupSync guards building the
            /// lookup dictionary.
            /// </summary>
            private static object sync = new object();
            private static object lLookupSync = new object();

            /// <summary>
            /// Called from Report's static constructor so that the base Entity&lt;Report&gt;
            /// descriptors use the column names "Name" and "Pkey" registered here.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Report>.Properties.Name.FieldName = Name.FieldName;
                Entity<Report>.Properties.ID.FieldName = ID.FieldName;
            }

            #region Report Properties
            /// <summary>
            /// The default of 0 is the value that IsFlexibleReport treats as a flexible report.
            /// </summary>
            public static PropertyInfo<int> ReportID = RegisterProperty(typeof(Report), new PropertyInfo<int>("ReportID", "ReportID", 0) { FieldName = "FKReport", FieldType = typeof(int) });
            /// <summary>
            /// Enum properties carry FieldType int, which matches the int converters registered in
            /// the Report static constructor.
            /// </summary>
            public static PropertyInfo<States> State = RegisterProperty(typeof(Report), new PropertyInfo<States>("State", "State", States.Nothing) { FieldName = "FKState", FieldType = typeof(int) });
            public static PropertyInfo<Languages> Language = RegisterProperty(typeof(Report), new PropertyInfo<Languages>("Language", "Language", Languages.English_UnitedStates) { FieldName = "FKOutputLanguage", FieldType = typeof(int) });
            public static PropertyInfo<Guid> Schedule = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("Schedule", "Schedule", Guid.Empty) { FieldName = "FKSchedule", FieldType = typeof(Guid) });
            /// <summary>
            /// ScheduleName is read from the Name column of tblReport_Schedules, joining this row's
            /// FKSchedule to that table's Pkey.
            /// </summary>
            public static PropertyInfo<string> ScheduleName = RegisterProperty(typeof(Report), new PropertyInfo<string>("ScheduleName", "ScheduleName", string.Empty) { FieldName = "ScheduleName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblReport_Schedules", PrimaryJoinFieldName = "FKSchedule", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<Guid> User = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("User", jaltaRen.Configuration.BusinessObjects.Properties.Resources.User, Guid.Empty) { FieldName = "FKUser", FieldType = typeof(Guid) });
            /// <summary>
            /// No default is given for these dates, while the Report fields themselves start at
            /// SqlDateTime.MinValue.
            /// </summary>
            public static PropertyInfo<DateTime> RequestDate = RegisterProperty(typeof(Report), new PropertyInfo<DateTime>("RequestDate", "RequestDate") { FieldName = "RequestDate", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> FlatRequestDate = RegisterProperty(typeof(Report), new PropertyInfo<DateTime>("FlatRequestDate", "FlatRequestDate") { FieldName = "FlatRequestDate", FieldType = typeof(DateTime) });
            /// <summary>
            /// The DataSetFileName column holds the output file name that DownloadReport looks up.
            /// </summary>
            public static PropertyInfo<string> GeneratedReport = RegisterProperty(typeof(Report), new PropertyInfo<string>("GeneratedReport", "GeneratedReport", string.Empty) { FieldName = "DataSetFileName", FieldType = typeof(string) });
            public static PropertyInfo<bool> PrintReport = RegisterProperty(typeof(Report), new PropertyInfo<bool>("PrintReport", "PrintReport") { FieldName = "ExcelDistPrintOut", FieldType = typeof(bool) });
            public static PropertyInfo<States> PrintState = RegisterProperty(typeof(Report), new PropertyInfo<States>("PrintState", "PrintState", States.Nothing) { FieldName = "ExcelDistFKPrintState", FieldType = typeof(int) });
            public static PropertyInfo<States> MailState = RegisterProperty(typeof(Report), new PropertyInfo<States>("MailState", "MailState", States.Nothing) { FieldName = "ExcelDistFKMailState", FieldType = typeof(int) });
            public static PropertyInfo<Guid> MailGroup = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("MailGroup", "MailGroup", Guid.Empty) { FieldName = "ExcelDistFKMailGroup", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> MailContact = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("MailContact", "MailContact", Guid.Empty) { FieldName = "ExcelDistFKMailContact", FieldType = typeof(Guid) });
            public static PropertyInfo<string> MailSpecificAddress = RegisterProperty(typeof(Report), new PropertyInfo<string>("MailSpecificAddress", "MailSpecificAddress", string.Empty) { FieldName = "ExcelDistEmailSpecifiedAddress", FieldType = typeof(string) });
            public static PropertyInfo<Guid> MailEmployee = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("MailEmployee", "MailEmployee", Guid.Empty) { FieldName = "ExcelDistFKEmployee", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> FlexibleReport = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("FlexibleReport", "FlexibleReport", Guid.Empty) { FieldName = "FKFlexibleReport", FieldType = typeof(Guid) });
            /// <summary>
            /// Both flexible report values come from tblFlexibleReports, joined on FKFlexibleReport
            /// = Pkey.
            /// </summary>
            public static PropertyInfo<string> FlexibleReportName = RegisterProperty(typeof(Report), new PropertyInfo<string>("FlexibleReportName", "FlexibleReportName", string.Empty) { FieldName = "FlexibleReportName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("ReportTitle", "FlexibleReportName") { FieldName = "ReportTitle", FieldType = typeof(string), SecondaryTableName = "tblFlexibleReports", PrimaryJoinFieldName = "FKFlexibleReport", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<string> FlexibleReportRDLFile = RegisterProperty(typeof(Report), new PropertyInfo<string>("FlexibleReportRDLFile", "FlexibleReportRDLFile", string.Empty) { FieldName = "FlexibleReportRDLFile", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("RDLocation", "FlexibleReportRDLFile") { FieldName = "RDLocation", FieldType = typeof(string), SecondaryTableName = "tblFlexibleReports", PrimaryJoinFieldName = "FKFlexibleReport", SecondaryJoinFieldName = "Pkey" } });
            /// <summary>
            /// Name is joined from tblLookup_ReportType on FKReport; Initialize copies this column
            /// name onto the base Name descriptor.
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty(typeof(Report), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblLookup_ReportType", PrimaryJoinFieldName = "FKReport", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<int> OutputType = RegisterProperty(typeof(Report), new PropertyInfo<int>("OutputType", "OutputType", 0) { FieldName = "FKRenderType", FieldType = typeof(int) });
            /// <summary>
            /// The default is a single Parameters instance, created when this field is initialised;
            /// the column type is string because the value is saved as XML.
            /// </summary>
            public static PropertyInfo<Parameters> ReportParameters = RegisterProperty(typeof(Report), new PropertyInfo<Parameters>("ReportParameters", "ReportParameters", new Parameters()) { FieldName = "ReportParameters", FieldType = typeof(string) });
            public static PropertyInfo<ForecastOptions> ForecastOptions = RegisterProperty(typeof(Report), new PropertyInfo<ForecastOptions>("ForecastOptions", "ForecastOptions", new ForecastOptions()) { FieldName = "ForecastOptions", FieldType = typeof(string) });

            /// <summary>
            /// RDLDocument and ReportDeviceType both come from the report type row joined on
            /// FKReport.
            /// </summary>
            public static PropertyInfo<string> RDLDocument = RegisterProperty(typeof(Report), new PropertyInfo<string>("RDLDocument", "RDLDocument", string.Empty) { FieldName = "RDLDocument", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("RDLContent", "RDLDocument") { FieldName = "RDLContent", FieldType = typeof(string), SecondaryTableName = "tblLookup_ReportType", PrimaryJoinFieldName = "FKReport", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<int> ReportDeviceType = RegisterProperty(typeof(Report), new PropertyInfo<int>("ReportDeviceType", "ReportDeviceType", 0) { FieldName = "ReportDeviceType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<int>("FKDeviceType", "ReportDeviceType") { FieldName = "FKDeviceType", FieldType = typeof(int), SecondaryTableName = "tblLookup_ReportType", PrimaryJoinFieldName = "FKReport", SecondaryJoinFieldName = "Pkey" } });

            public static PropertyInfo<DateTime> StartDate = RegisterProperty(typeof(Report), new PropertyInfo<DateTime>("StartDate", "StartDate") { FieldName = "StartDate", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> EndDate = RegisterProperty(typeof(Report), new PropertyInfo<DateTime>("EndDate", "EndDate") { FieldName = "EndDate", FieldType = typeof(DateTime) });
            /// <summary>
            /// Created, LastModified, CreatedBy and LastModifiedBy have empty column names;
            /// SupportsLastModified relies on LastModified's being empty.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty(typeof(Report), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created) { FieldName = "", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(Report), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified) { FieldName = "", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty(typeof(Report), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty) { FieldName = "", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty(typeof(Report), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty) { FieldName = "", FieldType = typeof(string) });

            /// <summary>
            /// The five user values come from tblConfig_Attributes_User_Employee, joined on FKUser
            /// = Pkey.
            /// </summary>
            public static PropertyInfo<string> UserName = RegisterProperty(typeof(Report), new PropertyInfo<string>("UserName", "UserName", string.Empty) { FieldName = "LoginUserName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("LoginUserName", "UserName") { FieldName = "LoginUserName", FieldType = typeof(string), SecondaryTableName = "tblConfig_Attributes_User_Employee", PrimaryJoinFieldName = "FKUser", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<Guid> EmployeeKey = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("EmployeeKey", "EmployeeKey",Guid.Empty) { FieldName = "EmployeeKey", FieldType = typeof(Guid), LinkedProperty = new PropertyInfo<Guid>("FKEmployee", "EmployeeKey") { FieldName = "FKEmployee", FieldType = typeof(Guid), SecondaryTableName = "tblConfig_Attributes_User_Employee", PrimaryJoinFieldName = "FKUser", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<Guid> SiteKey = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("SiteKey", "SiteKey",Guid.Empty) { FieldName = "SiteKey", FieldType = typeof(Guid), LinkedProperty = new PropertyInfo<Guid>("FKRealtimeSite", "SiteKey") { FieldName = "FKRealtimeSite", FieldType = typeof(Guid), SecondaryTableName = "tblConfig_Attributes_User_Employee", PrimaryJoinFieldName = "FKUser", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<string> PreferredPrinter = RegisterProperty(typeof(Report), new PropertyInfo<string>("PreferredPrinter", "PreferredPrinter", string.Empty) { FieldName = "PreferredPrinter", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("PreferredPrinter", "PreferredPrinter") { FieldName = "PreferredPrinter", FieldType = typeof(string), SecondaryTableName = "tblConfig_Attributes_User_Employee", PrimaryJoinFieldName = "FKUser", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<bool> PrintLocally = RegisterProperty(typeof(Report), new PropertyInfo<bool>("PrintLocally", "PrintLocally", false) { FieldName = "PrintLocally", FieldType = typeof(bool), LinkedProperty = new PropertyInfo<bool>("PrintLocally", "PrintLocally") { FieldName = "PrintLocally", FieldType = typeof(bool), SecondaryTableName = "tblConfig_Attributes_User_Employee", PrimaryJoinFieldName = "FKUser", SecondaryJoinFieldName = "Pkey" } });
            /// <summary>
            /// The device text properties have no column and an empty display name; they only carry
            /// values set by LoadDeviceInformation.
            /// </summary>
            public static PropertyInfo<string> DeviceName = RegisterProperty(typeof(Report), new PropertyInfo<string>("DeviceName", "", string.Empty) { FieldName = "", FieldType = typeof(string) });
            public static PropertyInfo<string> DeviceReporting = RegisterProperty(typeof(Report), new PropertyInfo<string>("DeviceReporting", "", string.Empty) { FieldName = "", FieldType = typeof(string) });
            public static PropertyInfo<string> DeviceMediaServerName = RegisterProperty(typeof(Report), new PropertyInfo<string>("DeviceMediaServerName", "", string.Empty) { FieldName = "", FieldType = typeof(string) });
            public static PropertyInfo<DateTime> BeginRender = RegisterProperty(typeof(Report), new PropertyInfo<DateTime>("BeginRender", "BeginRender") { FieldName = "BeginRender", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> RenderComplete = RegisterProperty(typeof(Report), new PropertyInfo<DateTime>("RenderComplete", "RenderComplete") { FieldName = "RenderComplete", FieldType = typeof(DateTime) });           
            /// <summary>
            /// ID maps to the Pkey column, which Initialize also gives to the base ID descriptor.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("ID", "ID", Guid.Empty) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(Report), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty) { FieldName = "", FieldType = typeof(Guid) });
            #endregion

            /// <summary>
            /// Uses the Dictionary indexer, so an unknown property name throws KeyNotFoundException
            /// rather than returning null.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }


            /// <summary>
            /// The lookup is built on first call under lLookupSync and keyed by each property's
            /// Name; if two share a name, the one registered later replaces the earlier entry.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        // The properties listed come from the field manager of the shared default
                        // Report.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                // The shared dictionary itself is returned, so a change a caller makes to it is
                // seen by all later callers.
                return mPropInfoLookup;
            }
        }
    }
}
