using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;

namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// A chart monitor's series list: one row per column of the monitor's state table (Name, the
    /// key; FriendlyName; the column's Type name; whether the series is Visible). ChartMonitorState
    /// builds it and keeps it with the profile; the chart monitors and the statistics selection page
    /// read it. Plain typed DataSet with the members its callers use; it is saved as its XML.
    /// </summary>
    [Serializable]
    public class DSSourceData : DataSet
    {
        private const string cXml = "DSSourceData.Xml";

        public DSSourceData()
        {
            DataSetName = "DSSourceData";
            Tables.Add(new tblSourceElementsDataTable());
        }

        protected DSSourceData(SerializationInfo info, StreamingContext context) : this()
        {
            using (var reader = new StringReader(info.GetString(cXml)))
            {
                ReadXml(reader, XmlReadMode.IgnoreSchema);
            }
            AcceptChanges();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            using (var writer = new StringWriter())
            {
                WriteXml(writer, XmlWriteMode.IgnoreSchema);
                info.AddValue(cXml, writer.ToString());
            }
        }

        public tblSourceElementsDataTable tblSourceElements
        {
            get { return (tblSourceElementsDataTable)Tables["tblSourceElements"]; }
        }

        public class tblSourceElementsDataTable : TypedTableBase<tblSourceElementsRow>
        {
            public tblSourceElementsDataTable()
            {
                TableName = "tblSourceElements";
                PrimaryKey = new[] { Columns.Add("Name", typeof(string)) };
                Columns.Add("FriendlyName", typeof(string));
                Columns.Add("Type", typeof(string));
                Columns.Add("Visible", typeof(bool)).DefaultValue = false;
            }

            public tblSourceElementsRow NewtblSourceElementsRow() { return (tblSourceElementsRow)NewRow(); }

            protected override Type GetRowType() { return typeof(tblSourceElementsRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblSourceElementsRow(builder); }

            protected override DataTable CreateInstance() { return new tblSourceElementsDataTable(); }
        }

        public class tblSourceElementsRow : DataRow
        {
            internal tblSourceElementsRow(DataRowBuilder builder) : base(builder) { }

            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public string FriendlyName { get { return IsFriendlyNameNull() ? null : (string)this["FriendlyName"]; } set { this["FriendlyName"] = value; } }
            public bool IsFriendlyNameNull() { return IsNull("FriendlyName"); }
            public string Type { get { return IsNull("Type") ? null : (string)this["Type"]; } set { this["Type"] = value; } }
            public bool Visible { get { return !IsNull("Visible") && (bool)this["Visible"]; } set { this["Visible"] = value; } }
        }
    }
}
