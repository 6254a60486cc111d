using System;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    /// <summary>
    /// The extensions as the configuration service hands them to clients: tblConfig_Extension with
    /// its type, state flags and dialable number, and the extension types by key. A typed DataSet
    /// with the tables and columns its readers use; the fill adds any other column it reads.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSExtension")]
    public partial class DSExtension : DataSet
    {
        private tblConfig_ExtensionDataTable mtblConfig_Extension;
        private tblLookup_ExtensionTypesDataTable mtblLookup_ExtensionTypes;

        public DSExtension()
        {
            DataSetName = "DSExtension";
            mtblConfig_Extension = new tblConfig_ExtensionDataTable();
            Tables.Add(mtblConfig_Extension);
            mtblLookup_ExtensionTypes = new tblLookup_ExtensionTypesDataTable();
            Tables.Add(mtblLookup_ExtensionTypes);
        }

        public tblConfig_ExtensionDataTable tblConfig_Extension { get { return mtblConfig_Extension; } }

        public tblLookup_ExtensionTypesDataTable tblLookup_ExtensionTypes { get { return mtblLookup_ExtensionTypes; } }

        public partial class tblConfig_ExtensionDataTable : TypedTableBase<tblConfig_ExtensionRow>
        {
            public tblConfig_ExtensionDataTable()
            {
                TableName = "tblConfig_Extension";
                PrimaryKey = new[] { Columns.Add("Pkey", typeof(Guid)) };
                Columns.Add("Reporting", typeof(string));
                Columns.Add("Name", typeof(string));
                Columns.Add("FKExtensionType", typeof(Guid));
                Columns.Add("Dialable", typeof(string));
                Columns.Add("isActive", typeof(bool));
                Columns.Add("IsRealTime", typeof(bool));
                Columns.Add("IsCosted", typeof(bool));
            }

            public DataColumn PkeyColumn { get { return Columns["Pkey"]; } }
            public DataColumn ReportingColumn { get { return Columns["Reporting"]; } }
            public DataColumn NameColumn { get { return Columns["Name"]; } }
            public DataColumn FKExtensionTypeColumn { get { return Columns["FKExtensionType"]; } }
            public DataColumn DialableColumn { get { return Columns["Dialable"]; } }
            public DataColumn isActiveColumn { get { return Columns["isActive"]; } }
            public DataColumn IsRealTimeColumn { get { return Columns["IsRealTime"]; } }
            public DataColumn IsCostedColumn { get { return Columns["IsCosted"]; } }

            public tblConfig_ExtensionRow this[int index] { get { return (tblConfig_ExtensionRow)Rows[index]; } }

            public tblConfig_ExtensionRow NewtblConfig_ExtensionRow() { return (tblConfig_ExtensionRow)NewRow(); }

            public void AddtblConfig_ExtensionRow(tblConfig_ExtensionRow row) { Rows.Add(row); }

            public tblConfig_ExtensionRow FindByPkey(Guid Pkey) { return (tblConfig_ExtensionRow)Rows.Find(new object[] { Pkey }); }

            protected override DataTable CreateInstance() { return new tblConfig_ExtensionDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblConfig_ExtensionRow(builder); }

            protected override Type GetRowType() { return typeof(tblConfig_ExtensionRow); }
        }

        public partial class tblConfig_ExtensionRow : DataRow
        {
            private readonly tblConfig_ExtensionDataTable mtable;

            internal tblConfig_ExtensionRow(DataRowBuilder rb) : base(rb) { mtable = (tblConfig_ExtensionDataTable)Table; }

            public Guid Pkey { get { return (Guid)this[mtable.PkeyColumn]; } set { this[mtable.PkeyColumn] = value; } }
            public string Reporting { get { return (string)this[mtable.ReportingColumn]; } set { this[mtable.ReportingColumn] = value; } }
            public string Name { get { return (string)this[mtable.NameColumn]; } set { this[mtable.NameColumn] = value; } }
            public Guid FKExtensionType { get { return (Guid)this[mtable.FKExtensionTypeColumn]; } set { this[mtable.FKExtensionTypeColumn] = value; } }
            public string Dialable { get { return (string)this[mtable.DialableColumn]; } set { this[mtable.DialableColumn] = value; } }
            public bool isActive { get { return (bool)this[mtable.isActiveColumn]; } set { this[mtable.isActiveColumn] = value; } }
            public bool IsRealTime { get { return (bool)this[mtable.IsRealTimeColumn]; } set { this[mtable.IsRealTimeColumn] = value; } }
            public bool IsCosted { get { return (bool)this[mtable.IsCostedColumn]; } set { this[mtable.IsCostedColumn] = value; } }
        }

        public partial class tblLookup_ExtensionTypesDataTable : TypedTableBase<tblLookup_ExtensionTypesRow>
        {
            public tblLookup_ExtensionTypesDataTable()
            {
                TableName = "tblLookup_ExtensionTypes";
                PrimaryKey = new[] { Columns.Add("PKey", typeof(Guid)) };
                Columns.Add("Name", typeof(string));
            }

            public DataColumn PKeyColumn { get { return Columns["PKey"]; } }
            public DataColumn NameColumn { get { return Columns["Name"]; } }

            public tblLookup_ExtensionTypesRow this[int index] { get { return (tblLookup_ExtensionTypesRow)Rows[index]; } }

            public tblLookup_ExtensionTypesRow FindByPKey(Guid PKey) { return (tblLookup_ExtensionTypesRow)Rows.Find(new object[] { PKey }); }

            protected override DataTable CreateInstance() { return new tblLookup_ExtensionTypesDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblLookup_ExtensionTypesRow(builder); }

            protected override Type GetRowType() { return typeof(tblLookup_ExtensionTypesRow); }
        }

        public partial class tblLookup_ExtensionTypesRow : DataRow
        {
            private readonly tblLookup_ExtensionTypesDataTable mtable;

            internal tblLookup_ExtensionTypesRow(DataRowBuilder rb) : base(rb) { mtable = (tblLookup_ExtensionTypesDataTable)Table; }

            public Guid PKey { get { return (Guid)this[mtable.PKeyColumn]; } set { this[mtable.PKeyColumn] = value; } }
            public string Name { get { return (string)this[mtable.NameColumn]; } set { this[mtable.NameColumn] = value; } }
        }
    }
}
