// The typed DataSet that AdherenceData loads from proc_CCS_SA_GetAllFromtblCCS_SA_AdherenceParameter,
// proc_CCS_SA_GetEventTypes and proc_CCS_SA_GetAllAdherenceAndGroupAdherenceStates (no .xsd survived):
// the columns that AdherenceData and ScheduledEventProvider read, an event type's parameter row, and
// the state rows under a parameter.
namespace jaltaRen.BAL.DataAnalysis.Adherence
{
    using System;
    using System.Data;
    using jaltaRen.CCS.Data;

    [System.ComponentModel.DesignerCategory("code")]
    public class AdherenceDataSet : DataSet
    {
        private const string c_ParameterEventTypes = "tblAdherenceParameter_tblEventTypes";
        private const string c_ParameterStates = "tblAdherenceParameter_tblAdherenceStates";

        public AdherenceDataSet()
        {
            DataSetName = "AdherenceDataSet";
            tblAdherenceParameter = new tblAdherenceParameterDataTable();
            tblEventTypes = new tblEventTypesDataTable();
            tblAdherenceStates = new tblAdherenceStatesDataTable();
            Tables.Add(tblAdherenceParameter);
            Tables.Add(tblEventTypes);
            Tables.Add(tblAdherenceStates);
            // Relations only: the tables are loaded one by one, parents may come after their children.
            Relations.Add(new DataRelation(c_ParameterEventTypes, tblAdherenceParameter.Columns["AdherenceParameterID"], tblEventTypes.Columns["AdherenceParameterID"], false));
            Relations.Add(new DataRelation(c_ParameterStates, tblAdherenceParameter.Columns["AdherenceParameterID"], tblAdherenceStates.Columns["AdherenceParameterID"], false));
        }

        public tblAdherenceParameterDataTable tblAdherenceParameter { get; }
        public tblEventTypesDataTable tblEventTypes { get; }
        public tblAdherenceStatesDataTable tblAdherenceStates { get; }

        public class tblAdherenceParameterDataTable : CCSDataTable<tblAdherenceParameterRow>
        {
            public tblAdherenceParameterDataTable() : base("tblAdherenceParameter", "AdherenceParameterID", "AdherenceParameterID", typeof(Guid), "BeforeStart", typeof(TimeSpan), "AfterStart", typeof(TimeSpan), "BeforeEnd", typeof(TimeSpan), "AfterEnd", typeof(TimeSpan)) { }
        }

        public class tblAdherenceParameterRow : DataRow
        {
            internal tblAdherenceParameterRow(DataRowBuilder rb) : base(rb) { }
            public Guid AdherenceParameterID { get => (Guid)this["AdherenceParameterID"]; set => this["AdherenceParameterID"] = value; }
            public TimeSpan BeforeStart { get => (TimeSpan)this["BeforeStart"]; set => this["BeforeStart"] = value; }
            public TimeSpan AfterStart { get => (TimeSpan)this["AfterStart"]; set => this["AfterStart"] = value; }
            public TimeSpan BeforeEnd { get => (TimeSpan)this["BeforeEnd"]; set => this["BeforeEnd"] = value; }
            public TimeSpan AfterEnd { get => (TimeSpan)this["AfterEnd"]; set => this["AfterEnd"] = value; }
            public tblAdherenceStatesRow[] GettblAdherenceStatesRows() => Array.ConvertAll(GetChildRows(c_ParameterStates), r => (tblAdherenceStatesRow)r);
        }

        public class tblEventTypesDataTable : CCSDataTable<tblEventTypesRow>
        {
            public tblEventTypesDataTable() : base("tblEventTypes", "EventTypeID", "EventTypeID", typeof(Guid), "Name", typeof(string), "AdherenceParameterID", typeof(Guid)) { }
            public tblEventTypesRow FindByEventTypeID(Guid EventTypeID) => (tblEventTypesRow)Rows.Find(EventTypeID);
        }

        public class tblEventTypesRow : DataRow
        {
            internal tblEventTypesRow(DataRowBuilder rb) : base(rb) { }
            public Guid EventTypeID { get => (Guid)this["EventTypeID"]; set => this["EventTypeID"] = value; }
            public Guid AdherenceParameterID { get => (Guid)this["AdherenceParameterID"]; set => this["AdherenceParameterID"] = value; }
            public bool IsAdherenceParameterIDNull() => IsNull("AdherenceParameterID");
            public tblAdherenceParameterRow tblAdherenceParameterRow => (tblAdherenceParameterRow)GetParentRow(c_ParameterEventTypes);
        }

        public class tblAdherenceStatesDataTable : CCSDataTable<tblAdherenceStatesRow>
        {
            public tblAdherenceStatesDataTable() : base("tblAdherenceStates", "AdherenceStateID", "AdherenceStateID", typeof(Guid), "Name", typeof(string), "ACDEvent", typeof(int), "ReasonCode", typeof(Guid), "AdherenceParameterID", typeof(Guid)) { }
        }

        public class tblAdherenceStatesRow : DataRow
        {
            internal tblAdherenceStatesRow(DataRowBuilder rb) : base(rb) { }
            public int ACDEvent { get => (int)this["ACDEvent"]; set => this["ACDEvent"] = value; }
            public Guid ReasonCode { get => (Guid)this["ReasonCode"]; set => this["ReasonCode"] = value; }
            public bool IsReasonCodeNull() => IsNull("ReasonCode");
        }
    }
}
