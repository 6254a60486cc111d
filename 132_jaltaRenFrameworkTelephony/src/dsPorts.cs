using System;
using System.Data;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// The port list of a telephony service (PortList.xml beside the service): one row a port,
    /// with its DN, its media server's address and the root callflow it runs. ID numbers the rows.
    /// </summary>
    public class dsPorts : DataSet
    {
        public dsPorts()
        {
            DataSetName = "dsPorts";
            tblConfig_Port = new tblConfig_PortDataTable();
            Tables.Add(tblConfig_Port);
        }

        public tblConfig_PortDataTable tblConfig_Port { get; private set; }

        public class tblConfig_PortDataTable : DataTable
        {
            public tblConfig_PortDataTable()
                : base("tblConfig_Port")
            {
                DataColumn id = Columns.Add("ID", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                Columns.Add("DN", typeof(string));
                Columns.Add("MediaServerIP", typeof(string));
                Columns.Add("RootCallflowLocation", typeof(string));
                PrimaryKey = new[] { id };
            }

            public tblConfig_PortRow AddtblConfig_PortRow(string dn, string mediaServerIP, string rootCallflowLocation)
            {
                tblConfig_PortRow row = (tblConfig_PortRow)NewRow();
                row.DN = dn;
                row.MediaServerIP = mediaServerIP;
                row.RootCallflowLocation = rootCallflowLocation;
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType() { return typeof(tblConfig_PortRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblConfig_PortRow(builder); }
        }

        public class tblConfig_PortRow : DataRow
        {
            internal tblConfig_PortRow(DataRowBuilder builder) : base(builder) { }

            public int ID { get { return (int)this["ID"]; } }
            public string DN { get { return (string)this["DN"]; } set { this["DN"] = value; } }
            public string MediaServerIP { get { return (string)this["MediaServerIP"]; } set { this["MediaServerIP"] = value; } }
            public string RootCallflowLocation { get { return (string)this["RootCallflowLocation"]; } set { this["RootCallflowLocation"] = value; } }
        }
    }
}
