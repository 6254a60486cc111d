// The typed DataSet DSSchedule (no piece of it survived): the schedules and their exclusion days, filled by table name
// (GetScheduleData); their columns as 006's data adapters name them.
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSSchedule")]
    public partial class DSSchedule : DataSet {
        public partial class tblConfig_ScheduleDataTable : DSYourSite.DSYourSiteTable<tblConfig_ScheduleRow> {
            public tblConfig_ScheduleDataTable() : base("tblConfig_Schedule", "Pkey", typeof(System.Guid), "Description", typeof(string), "LastModified", typeof(System.DateTime), "FKMonStartTime", typeof(int), "FKMonEndTime", typeof(int), "FKTuesStartTime", typeof(int), "FKTuesEndTime", typeof(int), "FKWedStartTime", typeof(int), "FKWedEndTime", typeof(int), "FKThursStartTime", typeof(int), "FKThursEndTime", typeof(int), "FKFriStartTime", typeof(int), "FKFriEndTime", typeof(int), "FKSatStartTime", typeof(int), "FKSatEndTime", typeof(int), "FKSunStartTime", typeof(int), "FKSunEndTime", typeof(int), "IsMonEnabled", typeof(bool), "IsTueEnabled", typeof(bool), "IsWedEnabled", typeof(bool), "IsThuEnabled", typeof(bool), "IsFriEnabled", typeof(bool), "IsSatEnabled", typeof(bool), "IsSunEnabled", typeof(bool), "FKExclusionDaysList", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_ScheduleDataTable(DataTable table) : base(table) { }
            public tblConfig_ScheduleRow NewtblConfig_ScheduleRow() => (tblConfig_ScheduleRow)NewRow();
            public void AddtblConfig_ScheduleRow(tblConfig_ScheduleRow row) => Rows.Add(row);
            public void RemovetblConfig_ScheduleRow(tblConfig_ScheduleRow row) => Rows.Remove(row);
            public tblConfig_ScheduleRow FindByPkey(System.Guid Pkey) => (tblConfig_ScheduleRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_ScheduleRow : DataRow {
            private tblConfig_ScheduleDataTable tabletblConfig_Schedule;
            internal tblConfig_ScheduleRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Schedule = (tblConfig_ScheduleDataTable)this.Table; }
        }
        public partial class tblConfig_Schedule_ExclusionDaysListDataTable : DSYourSite.DSYourSiteTable<tblConfig_Schedule_ExclusionDaysListRow> {
            public tblConfig_Schedule_ExclusionDaysListDataTable() : base("tblConfig_Schedule_ExclusionDaysList", "PKey", typeof(System.Guid), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_Schedule_ExclusionDaysListDataTable(DataTable table) : base(table) { }
            public tblConfig_Schedule_ExclusionDaysListRow NewtblConfig_Schedule_ExclusionDaysListRow() => (tblConfig_Schedule_ExclusionDaysListRow)NewRow();
            public void AddtblConfig_Schedule_ExclusionDaysListRow(tblConfig_Schedule_ExclusionDaysListRow row) => Rows.Add(row);
            public void RemovetblConfig_Schedule_ExclusionDaysListRow(tblConfig_Schedule_ExclusionDaysListRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_Schedule_ExclusionDaysListRow : DataRow {
            private tblConfig_Schedule_ExclusionDaysListDataTable tabletblConfig_Schedule_ExclusionDaysList;
            internal tblConfig_Schedule_ExclusionDaysListRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Schedule_ExclusionDaysList = (tblConfig_Schedule_ExclusionDaysListDataTable)this.Table; }
        }
        public partial class tblConfig_Schedule_ExclusionDaysDataTable : DSYourSite.DSYourSiteTable<tblConfig_Schedule_ExclusionDaysRow> {
            public tblConfig_Schedule_ExclusionDaysDataTable() : base("tblConfig_Schedule_ExclusionDays", "Uid", typeof(System.Guid), "FKExclusionDaysList", typeof(System.Guid), "ExcludeDay", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Schedule_ExclusionDaysDataTable(DataTable table) : base(table) { }
            public tblConfig_Schedule_ExclusionDaysRow NewtblConfig_Schedule_ExclusionDaysRow() => (tblConfig_Schedule_ExclusionDaysRow)NewRow();
            public void AddtblConfig_Schedule_ExclusionDaysRow(tblConfig_Schedule_ExclusionDaysRow row) => Rows.Add(row);
            public void RemovetblConfig_Schedule_ExclusionDaysRow(tblConfig_Schedule_ExclusionDaysRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_Schedule_ExclusionDaysRow : DataRow {
            private tblConfig_Schedule_ExclusionDaysDataTable tabletblConfig_Schedule_ExclusionDays;
            internal tblConfig_Schedule_ExclusionDaysRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Schedule_ExclusionDays = (tblConfig_Schedule_ExclusionDaysDataTable)this.Table; }
        }
        private tblConfig_ScheduleDataTable tabletblConfig_Schedule;
        public tblConfig_ScheduleDataTable tblConfig_Schedule => this.tabletblConfig_Schedule;
        private tblConfig_Schedule_ExclusionDaysListDataTable tabletblConfig_Schedule_ExclusionDaysList;
        public tblConfig_Schedule_ExclusionDaysListDataTable tblConfig_Schedule_ExclusionDaysList => this.tabletblConfig_Schedule_ExclusionDaysList;
        private tblConfig_Schedule_ExclusionDaysDataTable tabletblConfig_Schedule_ExclusionDays;
        public tblConfig_Schedule_ExclusionDaysDataTable tblConfig_Schedule_ExclusionDays => this.tabletblConfig_Schedule_ExclusionDays;
        private void InitClass() {
            this.DataSetName = "DSSchedule"; this.Namespace = "http://tempuri.org/DSSchedule.xsd"; this.EnforceConstraints = false;
            base.Tables.Add(this.tabletblConfig_Schedule = new tblConfig_ScheduleDataTable());
            base.Tables.Add(this.tabletblConfig_Schedule_ExclusionDaysList = new tblConfig_Schedule_ExclusionDaysListDataTable());
            base.Tables.Add(this.tabletblConfig_Schedule_ExclusionDays = new tblConfig_Schedule_ExclusionDaysDataTable());
        }
        internal void InitVars() {
            this.tabletblConfig_Schedule = (tblConfig_ScheduleDataTable)base.Tables["tblConfig_Schedule"];
            this.tabletblConfig_Schedule_ExclusionDaysList = (tblConfig_Schedule_ExclusionDaysListDataTable)base.Tables["tblConfig_Schedule_ExclusionDaysList"];
            this.tabletblConfig_Schedule_ExclusionDays = (tblConfig_Schedule_ExclusionDaysDataTable)base.Tables["tblConfig_Schedule_ExclusionDays"];
        }
        public DSSchedule() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
