using System;
using System.Data;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Callback
{
    /// <summary>
    /// The callback monitor's data set: one row per callback request, filled by CallbackGlobalState
    /// from the server's tblAction_VWM_CallbackRequest records (enums held as their numbers) and
    /// bound to Monitor_CallbackGlobal's grid, which adds its Display* columns itself. Plain typed
    /// DataSet with the columns and members its callers use.
    /// </summary>
    public class DSCallback : DataSet
    {
        public DSCallback()
        {
            DataSetName = "DSCallback";
            Tables.Add(new tblAction_VWM_CallbackRequestDataTable());
        }

        public tblAction_VWM_CallbackRequestDataTable tblAction_VWM_CallbackRequest
        {
            get { return (tblAction_VWM_CallbackRequestDataTable)Tables["tblAction_VWM_CallbackRequest"]; }
        }

        public class tblAction_VWM_CallbackRequestDataTable : TypedTableBase<tblAction_VWM_CallbackRequestRow>
        {
            public tblAction_VWM_CallbackRequestDataTable()
            {
                TableName = "tblAction_VWM_CallbackRequest";
                PrimaryKey = new[] { Columns.Add("Pkey", typeof(Guid)) };
                foreach (string name in new[] { "CallerPhoneNumber", "Name", "DeviceName", "DeviceTypeName", "DestinationNumber", "DNIS", "ANI",
                                                "IPAddressWeb", "RecordedFileName", "CountryName", "AreaCityName", "RegionName", "Port" })
                    Columns.Add(name, typeof(string));
                foreach (string name in new[] { "Priority", "Status", "Reason", "Type", "LanguageType" })
                    Columns.Add(name, typeof(short));
                foreach (string name in new[] { "AttemptedCallsAgent", "AttemptedCallsClient" })
                    Columns.Add(name, typeof(int));
                foreach (string name in new[] { "RequestExpiry", "LastAttemptedAgent", "LastAttemptedClient", "ClientAvailableFrom", "ClientAvailableTo", "TimeReceived" })
                    Columns.Add(name, typeof(DateTime));
                foreach (string name in new[] { "FKCountryCode", "FKAreaCityCode", "FKQueueDestination" })
                    Columns.Add(name, typeof(Guid));
            }

            public DataColumn FKQueueDestinationColumn { get { return Columns["FKQueueDestination"]; } }

            public tblAction_VWM_CallbackRequestRow this[int index] { get { return (tblAction_VWM_CallbackRequestRow)Rows[index]; } }

            public tblAction_VWM_CallbackRequestRow FindByPkey(Guid pkey) { return (tblAction_VWM_CallbackRequestRow)Rows.Find(pkey); }

            public void RemovetblAction_VWM_CallbackRequestRow(tblAction_VWM_CallbackRequestRow row) { Rows.Remove(row); }

            protected override Type GetRowType() { return typeof(tblAction_VWM_CallbackRequestRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblAction_VWM_CallbackRequestRow(builder); }

            protected override DataTable CreateInstance() { return new tblAction_VWM_CallbackRequestDataTable(); }
        }

        public class tblAction_VWM_CallbackRequestRow : DataRow
        {
            internal tblAction_VWM_CallbackRequestRow(DataRowBuilder builder) : base(builder) { }

            private T Get<T>(string column) { return IsNull(column) ? default(T) : (T)this[column]; }

            public Guid Pkey { get { return (Guid)this["Pkey"]; } set { this["Pkey"] = value; } }
            public string CallerPhoneNumber { get { return Get<string>("CallerPhoneNumber"); } set { this["CallerPhoneNumber"] = value; } }
            public string Name { get { return Get<string>("Name"); } set { this["Name"] = value; } }
            public string DeviceName { get { return Get<string>("DeviceName"); } set { this["DeviceName"] = value; } }
            public string DeviceTypeName { get { return Get<string>("DeviceTypeName"); } set { this["DeviceTypeName"] = value; } }
            public string DestinationNumber { get { return Get<string>("DestinationNumber"); } set { this["DestinationNumber"] = value; } }
            public string DNIS { get { return Get<string>("DNIS"); } set { this["DNIS"] = value; } }
            public string ANI { get { return Get<string>("ANI"); } set { this["ANI"] = value; } }
            public string IPAddressWeb { get { return Get<string>("IPAddressWeb"); } set { this["IPAddressWeb"] = value; } }
            public string RecordedFileName { get { return Get<string>("RecordedFileName"); } set { this["RecordedFileName"] = value; } }
            public string CountryName { get { return Get<string>("CountryName"); } set { this["CountryName"] = value; } }
            public string AreaCityName { get { return Get<string>("AreaCityName"); } set { this["AreaCityName"] = value; } }
            public string RegionName { get { return Get<string>("RegionName"); } set { this["RegionName"] = value; } }
            public string Port { get { return Get<string>("Port"); } set { this["Port"] = value; } }
            public short Priority { get { return Get<short>("Priority"); } set { this["Priority"] = value; } }
            public short Status { get { return Get<short>("Status"); } set { this["Status"] = value; } }
            public short Reason { get { return Get<short>("Reason"); } set { this["Reason"] = value; } }
            public short Type { get { return Get<short>("Type"); } set { this["Type"] = value; } }
            public short LanguageType { get { return Get<short>("LanguageType"); } set { this["LanguageType"] = value; } }
            public int AttemptedCallsAgent { get { return Get<int>("AttemptedCallsAgent"); } set { this["AttemptedCallsAgent"] = value; } }
            public int AttemptedCallsClient { get { return Get<int>("AttemptedCallsClient"); } set { this["AttemptedCallsClient"] = value; } }
            public DateTime RequestExpiry { get { return Get<DateTime>("RequestExpiry"); } set { this["RequestExpiry"] = value; } }
            public DateTime LastAttemptedAgent { get { return Get<DateTime>("LastAttemptedAgent"); } set { this["LastAttemptedAgent"] = value; } }
            public DateTime LastAttemptedClient { get { return Get<DateTime>("LastAttemptedClient"); } set { this["LastAttemptedClient"] = value; } }
            public DateTime ClientAvailableFrom { get { return Get<DateTime>("ClientAvailableFrom"); } set { this["ClientAvailableFrom"] = value; } }
            public DateTime ClientAvailableTo { get { return Get<DateTime>("ClientAvailableTo"); } set { this["ClientAvailableTo"] = value; } }
            public DateTime TimeReceived { get { return Get<DateTime>("TimeReceived"); } set { this["TimeReceived"] = value; } }
            public Guid FKCountryCode { get { return Get<Guid>("FKCountryCode"); } set { this["FKCountryCode"] = value; } }
            public Guid FKAreaCityCode { get { return Get<Guid>("FKAreaCityCode"); } set { this["FKAreaCityCode"] = value; } }
            public Guid FKQueueDestination { get { return Get<Guid>("FKQueueDestination"); } set { this["FKQueueDestination"] = value; } }
        }
    }
}
