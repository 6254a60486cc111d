// The typed DataSet GridViewSelector binds its available and assigned lists to: one row a break or
// job type (its id and name, fixed or variable, and whether it is still available to assign).
namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    using System;
    using System.Data;
    using jaltaRen.CCS.Data;

    public partial class EventTypesData : DataSet {
        public EventTypesData() {
            this.DataSetName = "EventTypesData";
            this.Tables.Add(new EventTypesDataTable());
        }
        public EventTypesDataTable EventTypes => (EventTypesDataTable)this.Tables["EventTypes"];
        public partial class EventTypesDataTable : CCSDataTable<EventTypesRow> {
            public EventTypesDataTable() : base("EventTypes", "ID", "ID", typeof(Guid), "DisplayName", typeof(string), "IsFixed", typeof(bool), "IsAvailable", typeof(bool)) { }
            public EventTypesRow NewEventTypesRow() => (EventTypesRow)this.NewRow();
            public void AddEventTypesRow(EventTypesRow row) => this.Rows.Add(row);
            public EventTypesRow FindByID(Guid ID) => (EventTypesRow)this.Rows.Find(new object[] { ID });
        }
        public partial class EventTypesRow : DataRow {
            internal EventTypesRow(DataRowBuilder rb) : base(rb) { }
            public Guid ID { get => (Guid)this["ID"]; set => this["ID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsFixed { get => (bool)this["IsFixed"]; set => this["IsFixed"] = value; }
            public bool IsAvailable { get => (bool)this["IsAvailable"]; set => this["IsAvailable"] = value; }
        }
    }
}
