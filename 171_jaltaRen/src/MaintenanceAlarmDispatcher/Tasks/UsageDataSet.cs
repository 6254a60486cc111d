// The typed DataSet the usage task fills and writes, with its schema, into the usage zip (no .xsd
// survived): the License, Sites, MediaServer, Employee, Agent, Extension, AgentEvents and
// ConcurrentCalls tables with the columns, Add…Row methods and parent relations CreateUsageReportTask
// uses. The License and AgentEvents tables get further columns at run time (the licence's properties,
// the login procedure's result). The relations carry no constraints, as the task drops events
// without an agent only after loading them.
namespace jaltaRen.MaintenanceAlarmDispatcher.Tasks
{
    using System;
    using System.Data;

    [System.ComponentModel.DesignerCategory("code")]
    public class UsageDataSet : DataSet
    {
        public UsageDataSet()
        {
            DataSetName = "UsageDataSet";
            License = new LicenseDataTable();
            Sites = new SitesDataTable();
            MediaServer = new MediaServerDataTable();
            Employee = new EmployeeDataTable();
            Agent = new AgentDataTable();
            Extension = new ExtensionDataTable();
            AgentEvents = new AgentEventsDataTable();
            ConcurrentCalls = new ConcurrentCallsDataTable();
            Tables.AddRange(new DataTable[] { License, Sites, MediaServer, Employee, Agent, Extension, AgentEvents, ConcurrentCalls });
            Relations.Add("License_Sites", License.Columns["SiteKey"], Sites.Columns["SiteKey"], false);
            Relations.Add("Sites_MediaServer", Sites.Columns["SiteId"], MediaServer.Columns["SiteId"], false);
            Relations.Add("Sites_Employee", Sites.Columns["SiteId"], Employee.Columns["SiteId"], false);
            Relations.Add("MediaServer_Agent", MediaServer.Columns["MediaServerId"], Agent.Columns["MediaServerId"], false);
            Relations.Add("Employee_Agent", Employee.Columns["EmployeeId"], Agent.Columns["EmployeeId"], false);
            Relations.Add("MediaServer_Extension", MediaServer.Columns["MediaServerId"], Extension.Columns["MediaServerId"], false);
            Relations.Add("Agent_AgentEvents", Agent.Columns["AgentId"], AgentEvents.Columns["AgentId"], false);
            Relations.Add("MediaServer_ConcurrentCalls", MediaServer.Columns["MediaServerId"], ConcurrentCalls.Columns["MediaServerId"], false);
        }

        public LicenseDataTable License { get; }
        public SitesDataTable Sites { get; }
        public MediaServerDataTable MediaServer { get; }
        public EmployeeDataTable Employee { get; }
        public AgentDataTable Agent { get; }
        public ExtensionDataTable Extension { get; }
        public AgentEventsDataTable AgentEvents { get; }
        public ConcurrentCallsDataTable ConcurrentCalls { get; }

        /// <summary>The parent row's key, or DBNull where there is no parent row.</summary>
        private static object Key(DataRow parent, string column) => parent == null ? DBNull.Value : parent[column];

        public class LicenseDataTable : TypedTableBase<LicenseRow>
        {
            public LicenseDataTable()
            {
                TableName = "License";
                Columns.Add("ReportDate", typeof(DateTime));
                Columns.Add("SiteKey", typeof(string));
                Columns.Add("UseSiteBasedSecurity", typeof(bool));
            }

            protected override DataTable CreateInstance() => new LicenseDataTable();
            protected override Type GetRowType() => typeof(LicenseRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LicenseRow(builder);
        }

        public class LicenseRow : DataRow
        {
            internal LicenseRow(DataRowBuilder rb) : base(rb) { }
            public string SiteKey { get => this["SiteKey"] as string; set => this["SiteKey"] = value; }
        }

        public class SitesDataTable : TypedTableBase<SitesRow>
        {
            public SitesDataTable()
            {
                TableName = "Sites";
                Columns.Add("ReportDate", typeof(DateTime));
                Columns.Add("SiteId", typeof(Guid));
                Columns.Add("SiteKey", typeof(string));
                Columns.Add("Name", typeof(string)).MaxLength = 255;
                Columns.Add("VwmLicense", typeof(int));
            }

            public SitesRow AddSitesRow(DateTime ReportDate, Guid SiteId, LicenseRow parentLicenseRowByLicense_Sites, string Name, int VwmLicense)
            {
                var row = (SitesRow)NewRow();
                row.ItemArray = new object[] { ReportDate, SiteId, Key(parentLicenseRowByLicense_Sites, "SiteKey"), Name, VwmLicense };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new SitesDataTable();
            protected override Type GetRowType() => typeof(SitesRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SitesRow(builder);
        }

        public class SitesRow : DataRow
        {
            internal SitesRow(DataRowBuilder rb) : base(rb) { }
            public Guid SiteId { get => (Guid)this["SiteId"]; set => this["SiteId"] = value; }
        }

        public class MediaServerDataTable : TypedTableBase<MediaServerRow>
        {
            public MediaServerDataTable()
            {
                TableName = "MediaServer";
                Columns.Add("ReportDate", typeof(DateTime));
                Columns.Add("SiteId", typeof(Guid));
                Columns.Add("MediaServerId", typeof(Guid));
                Columns.Add("MediaServerType", typeof(int));
                Columns.Add("Name", typeof(string));
            }

            public MediaServerRow AddMediaServerRow(DateTime ReportDate, SitesRow parentSitesRowBySites_MediaServer, Guid MediaServerId, int MediaServerType, string Name)
            {
                var row = (MediaServerRow)NewRow();
                row.ItemArray = new object[] { ReportDate, Key(parentSitesRowBySites_MediaServer, "SiteId"), MediaServerId, MediaServerType, Name };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new MediaServerDataTable();
            protected override Type GetRowType() => typeof(MediaServerRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MediaServerRow(builder);
        }

        public class MediaServerRow : DataRow
        {
            internal MediaServerRow(DataRowBuilder rb) : base(rb) { }
            public Guid MediaServerId { get => (Guid)this["MediaServerId"]; set => this["MediaServerId"] = value; }
        }

        public class EmployeeDataTable : TypedTableBase<EmployeeRow>
        {
            public EmployeeDataTable()
            {
                TableName = "Employee";
                Columns.Add("ReportDate", typeof(DateTime));
                Columns.Add("SiteId", typeof(Guid));
                Columns.Add("EmployeeId", typeof(Guid));
                Columns.Add("Reporting", typeof(string));
                Columns.Add("IsActive", typeof(bool));
                Columns.Add("IsScheduled", typeof(bool));
                Columns.Add("TelephonyEndPoint", typeof(int));
                Columns.Add("HasLicenseForScreenPop", typeof(bool));
                Columns.Add("HasLicenseForVoice", typeof(bool));
                Columns.Add("HasLicenseForMCC", typeof(bool));
            }

            public EmployeeRow AddEmployeeRow(DateTime ReportDate, SitesRow parentSitesRowBySites_Employee, Guid EmployeeId, string Reporting, bool IsActive, bool IsScheduled,
                int TelephonyEndPoint, bool HasLicenseForScreenPop, bool HasLicenseForVoice, bool HasLicenseForMCC)
            {
                var row = (EmployeeRow)NewRow();
                row.ItemArray = new object[] { ReportDate, Key(parentSitesRowBySites_Employee, "SiteId"), EmployeeId, Reporting, IsActive, IsScheduled,
                    TelephonyEndPoint, HasLicenseForScreenPop, HasLicenseForVoice, HasLicenseForMCC };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new EmployeeDataTable();
            protected override Type GetRowType() => typeof(EmployeeRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new EmployeeRow(builder);
        }

        public class EmployeeRow : DataRow
        {
            internal EmployeeRow(DataRowBuilder rb) : base(rb) { }
            public Guid EmployeeId { get => (Guid)this["EmployeeId"]; set => this["EmployeeId"] = value; }
        }

        public class AgentDataTable : TypedTableBase<AgentRow>
        {
            public AgentDataTable()
            {
                TableName = "Agent";
                Columns.Add("ReportDate", typeof(DateTime));
                Columns.Add("AgentId", typeof(Guid));
                Columns.Add("MediaServerId", typeof(Guid));
                Columns.Add("EmployeeId", typeof(Guid));
                Columns.Add("Reporting", typeof(string));
                Columns.Add("IsActive", typeof(bool));
                Columns.Add("IsRealTime", typeof(bool));
            }

            public AgentRow AddAgentRow(DateTime ReportDate, Guid AgentId, MediaServerRow parentMediaServerRowByMediaServer_Agent, EmployeeRow parentEmployeeRowByEmployee_Agent,
                string Reporting, bool IsActive, bool IsRealTime)
            {
                var row = (AgentRow)NewRow();
                row.ItemArray = new object[] { ReportDate, AgentId, Key(parentMediaServerRowByMediaServer_Agent, "MediaServerId"),
                    Key(parentEmployeeRowByEmployee_Agent, "EmployeeId"), Reporting, IsActive, IsRealTime };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new AgentDataTable();
            protected override Type GetRowType() => typeof(AgentRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AgentRow(builder);
        }

        public class AgentRow : DataRow
        {
            internal AgentRow(DataRowBuilder rb) : base(rb) { }
            public Guid AgentId { get => (Guid)this["AgentId"]; set => this["AgentId"] = value; }
        }

        public class ExtensionDataTable : TypedTableBase<ExtensionRow>
        {
            public ExtensionDataTable()
            {
                TableName = "Extension";
                Columns.Add("ReportDate", typeof(DateTime));
                Columns.Add("MediaServerId", typeof(Guid));
                Columns.Add("ExtensionId", typeof(Guid));
                Columns.Add("Reporting", typeof(string));
                Columns.Add("ExtType", typeof(int));
                Columns.Add("IsActive", typeof(bool));
                Columns.Add("IsRealTime", typeof(bool));
                Columns.Add("IsCosted", typeof(bool));
            }

            public ExtensionRow AddExtensionRow(DateTime ReportDate, MediaServerRow parentMediaServerRowByMediaServer_Extension, Guid ExtensionId, string Reporting, int ExtType,
                bool IsActive, bool IsRealTime, bool IsCosted)
            {
                var row = (ExtensionRow)NewRow();
                row.ItemArray = new object[] { ReportDate, Key(parentMediaServerRowByMediaServer_Extension, "MediaServerId"), ExtensionId, Reporting, ExtType,
                    IsActive, IsRealTime, IsCosted };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new ExtensionDataTable();
            protected override Type GetRowType() => typeof(ExtensionRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ExtensionRow(builder);
        }

        public class ExtensionRow : DataRow
        {
            internal ExtensionRow(DataRowBuilder rb) : base(rb) { }
        }

        public class AgentEventsDataTable : TypedTableBase<AgentEventsRow>
        {
            public AgentEventsDataTable()
            {
                TableName = "AgentEvents";
                Columns.Add("AgentId", typeof(Guid));
            }

            protected override DataTable CreateInstance() => new AgentEventsDataTable();
            protected override Type GetRowType() => typeof(AgentEventsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AgentEventsRow(builder);
        }

        public class AgentEventsRow : DataRow
        {
            internal AgentEventsRow(DataRowBuilder rb) : base(rb) { }
            public Guid AgentId { get => (Guid)this["AgentId"]; set => this["AgentId"] = value; }
            public AgentRow AgentRow
            {
                get => (AgentRow)GetParentRow(Table.ParentRelations["Agent_AgentEvents"]);
                set => SetParentRow(value, Table.ParentRelations["Agent_AgentEvents"]);
            }
        }

        public class ConcurrentCallsDataTable : TypedTableBase<ConcurrentCallsRow>
        {
            public ConcurrentCallsDataTable()
            {
                TableName = "ConcurrentCalls";
                Columns.Add("MediaServerId", typeof(Guid));
                Columns.Add("ReportDate", typeof(DateTime));
                Columns.Add("MaxConcurrentCalls", typeof(int));
            }

            public ConcurrentCallsRow AddConcurrentCallsRow(MediaServerRow parentMediaServerRowByMediaServer_ConcurrentCalls, DateTime ReportDate, int MaxConcurrentCalls)
            {
                var row = (ConcurrentCallsRow)NewRow();
                row.ItemArray = new object[] { Key(parentMediaServerRowByMediaServer_ConcurrentCalls, "MediaServerId"), ReportDate, MaxConcurrentCalls };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new ConcurrentCallsDataTable();
            protected override Type GetRowType() => typeof(ConcurrentCallsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ConcurrentCallsRow(builder);
        }

        public class ConcurrentCallsRow : DataRow
        {
            internal ConcurrentCallsRow(DataRowBuilder rb) : base(rb) { }
        }
    }
}
