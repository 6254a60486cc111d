using System;
using System.Data;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The softphone's settings of one profile: speed calls, toolbar buttons, the devices the user
    /// may pick, forward destinations, the lines of the last device, shortcut keys, sounds and the
    /// per-extension settings. Plain typed DataSet, with the tables, columns and Find/Add members
    /// that the softphone's forms use; SoftPhoneState keeps it with the profile.
    /// </summary>
    public class SoftPhoneConfigData : DataSet
    {
        public SoftPhoneConfigData()
        {
            DataSetName = "SoftPhoneConfigData";
            Tables.Add(new tblSpeedCallDataTable());
            Tables.Add(new tblMainToolbarButtonsDataTable());
            Tables.Add(new tblSelectableDevicesDataTable());
            Tables.Add(new tblCallForwardDestinationDataTable());
            Tables.Add(new tblDNLinesDataTable());
            Tables.Add(new tblShortcutKeysDataTable());
            Tables.Add(new tblSoundConfigDataTable());
            Tables.Add(new tblExtensionSettingsDataTable());
        }

        public tblSpeedCallDataTable tblSpeedCall { get { return (tblSpeedCallDataTable)Tables["tblSpeedCall"]; } }
        public tblMainToolbarButtonsDataTable tblMainToolbarButtons { get { return (tblMainToolbarButtonsDataTable)Tables["tblMainToolbarButtons"]; } }
        public tblSelectableDevicesDataTable tblSelectableDevices { get { return (tblSelectableDevicesDataTable)Tables["tblSelectableDevices"]; } }
        public tblCallForwardDestinationDataTable tblCallForwardDestination { get { return (tblCallForwardDestinationDataTable)Tables["tblCallForwardDestination"]; } }
        public tblDNLinesDataTable tblDNLines { get { return (tblDNLinesDataTable)Tables["tblDNLines"]; } }
        public tblShortcutKeysDataTable tblShortcutKeys { get { return (tblShortcutKeysDataTable)Tables["tblShortcutKeys"]; } }
        public tblSoundConfigDataTable tblSoundConfig { get { return (tblSoundConfigDataTable)Tables["tblSoundConfig"]; } }
        public tblExtensionSettingsDataTable tblExtensionSettings { get { return (tblExtensionSettingsDataTable)Tables["tblExtensionSettings"]; } }

        /// <summary>A table whose rows are of type TRow, keyed on the columns named last.</summary>
        public abstract class Table<TRow> : DataTable, System.Collections.IEnumerable where TRow : DataRow
        {
            protected Table(string name) : base(name) { }

            protected DataColumn Add(string name, Type type)
            {
                return Columns.Add(name, type);
            }

            protected void Key(params DataColumn[] columns)
            {
                PrimaryKey = columns;
            }

            protected override Type GetRowType() { return typeof(TRow); }

            protected TRow Find(params object[] key) { return (TRow)Rows.Find(key); }

            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            public int Count { get { return Rows.Count; } }

            public System.Collections.IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }

            protected TRow AddNew(params object[] values)
            {
                TRow row = (TRow)NewRow();
                row.ItemArray = values;
                Rows.Add(row);
                return row;
            }
        }

        public class tblSpeedCallDataTable : Table<tblSpeedCallRow>
        {
            public tblSpeedCallDataTable() : base("tblSpeedCall")
            {
                DataColumn pkey = Add("PKey", typeof(int));
                pkey.AutoIncrement = true;
                pkey.AutoIncrementSeed = 1;
                Add("Name", typeof(string));
                Add("Number", typeof(string));
                Key(pkey);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblSpeedCallRow(builder); }
            public tblSpeedCallRow FindByPKey(int pkey) { return Find(pkey); }
        }

        public class tblSpeedCallRow : DataRow
        {
            internal tblSpeedCallRow(DataRowBuilder builder) : base(builder) { }
            public int PKey { get { return (int)this["PKey"]; } set { this["PKey"] = value; } }
            public string Name { get { return this["Name"] as string; } set { this["Name"] = value; } }
            public string Number { get { return this["Number"] as string; } set { this["Number"] = value; } }
        }

        public class tblMainToolbarButtonsDataTable : Table<tblMainToolbarButtonsRow>
        {
            public tblMainToolbarButtonsDataTable() : base("tblMainToolbarButtons")
            {
                DataColumn key = Add("Key", typeof(string));
                Add("Type", typeof(string));
                Add("Data", typeof(string));
                Add("ImageIndex", typeof(int));
                Add("AlwaysVisible", typeof(bool));
                Key(key);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblMainToolbarButtonsRow(builder); }
            public tblMainToolbarButtonsRow NewtblMainToolbarButtonsRow() { return (tblMainToolbarButtonsRow)NewRow(); }
            public tblMainToolbarButtonsRow FindByKey(string key) { return Find(key); }
        }

        public class tblMainToolbarButtonsRow : DataRow
        {
            internal tblMainToolbarButtonsRow(DataRowBuilder builder) : base(builder) { }
            public string Key { get { return this["Key"] as string; } set { this["Key"] = value; } }
            public string Type { get { return this["Type"] as string; } set { this["Type"] = value; } }
            public string Data { get { return this["Data"] as string; } set { this["Data"] = value; } }
            public int ImageIndex { get { return (int)this["ImageIndex"]; } set { this["ImageIndex"] = value; } }
            public bool AlwaysVisible { get { return !IsNull("AlwaysVisible") && (bool)this["AlwaysVisible"]; } set { this["AlwaysVisible"] = value; } }
        }

        public class tblSelectableDevicesDataTable : Table<tblSelectableDevicesRow>
        {
            public tblSelectableDevicesDataTable() : base("tblSelectableDevices")
            {
                Key(Add("ID", typeof(Guid)));
                Add("Name", typeof(string));
                Add("Reporting", typeof(string));
                Add("Dialable", typeof(string));
                Add("MediaServerName", typeof(string));
                Add("FKNode", typeof(Guid));
                Add("IsRealTime", typeof(bool));
                Add("ExternalHotDeskingType", typeof(byte));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblSelectableDevicesRow(builder); }
            public DataColumn IDColumn { get { return Columns["ID"]; } }
            public DataColumn ReportingColumn { get { return Columns["Reporting"]; } }
            public DataColumn FKNodeColumn { get { return Columns["FKNode"]; } }
            public DataColumn IsRealTimeColumn { get { return Columns["IsRealTime"]; } }
            public DataColumn ExternalHotDeskingTypeColumn { get { return Columns["ExternalHotDeskingType"]; } }
            public tblSelectableDevicesRow NewtblSelectableDevicesRow() { return (tblSelectableDevicesRow)NewRow(); }
            public void AddtblSelectableDevicesRow(tblSelectableDevicesRow row) { Rows.Add(row); }
        }

        public class tblSelectableDevicesRow : DataRow
        {
            internal tblSelectableDevicesRow(DataRowBuilder builder) : base(builder) { }
            public Guid ID { get { return (Guid)this["ID"]; } set { this["ID"] = value; } }
            public string Name { get { return this["Name"] as string; } set { this["Name"] = value; } }
            public string Reporting { get { return this["Reporting"] as string; } set { this["Reporting"] = value; } }
            public string Dialable { get { return this["Dialable"] as string; } set { this["Dialable"] = value; } }
            public string MediaServerName { get { return this["MediaServerName"] as string; } set { this["MediaServerName"] = value; } }
            public Guid FKNode { get { return (Guid)this["FKNode"]; } set { this["FKNode"] = value; } }
            public bool IsRealTime { get { return (bool)this["IsRealTime"]; } set { this["IsRealTime"] = value; } }
            public byte ExternalHotDeskingType { get { return (byte)this["ExternalHotDeskingType"]; } set { this["ExternalHotDeskingType"] = value; } }
        }

        public class tblCallForwardDestinationDataTable : Table<tblCallForwardDestinationRow>
        {
            public tblCallForwardDestinationDataTable() : base("tblCallForwardDestination")
            {
                Add("Name", typeof(string));
                Add("Number", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblCallForwardDestinationRow(builder); }
        }

        public class tblCallForwardDestinationRow : DataRow
        {
            internal tblCallForwardDestinationRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get { return this["Name"] as string; } set { this["Name"] = value; } }
            public string Number { get { return this["Number"] as string; } set { this["Number"] = value; } }
        }

        public class tblDNLinesDataTable : Table<tblDNLinesRow>
        {
            public tblDNLinesDataTable() : base("tblDNLines")
            {
                Add("DeviceID", typeof(Guid));
                Add("extList", typeof(string));
                Key(Add("IsHotDesking", typeof(bool)));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblDNLinesRow(builder); }
            public tblDNLinesRow FindByIsHotDesking(bool isHotDesking) { return Find(isHotDesking); }
            public tblDNLinesRow AddtblDNLinesRow(Guid deviceId, string extList, bool isHotDesking) { return AddNew(deviceId, extList, isHotDesking); }
        }

        public class tblDNLinesRow : DataRow
        {
            internal tblDNLinesRow(DataRowBuilder builder) : base(builder) { }
            public Guid DeviceID { get { return (Guid)this["DeviceID"]; } set { this["DeviceID"] = value; } }
            public string extList { get { return this["extList"] as string; } set { this["extList"] = value; } }
            public bool IsHotDesking { get { return (bool)this["IsHotDesking"]; } set { this["IsHotDesking"] = value; } }
        }

        public class tblShortcutKeysDataTable : Table<tblShortcutKeysRow>
        {
            public tblShortcutKeysDataTable() : base("tblShortcutKeys")
            {
                Key(Add("PKey", typeof(string)));
                Add("ShortcutKey", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblShortcutKeysRow(builder); }
            public tblShortcutKeysRow FindByPKey(string pkey) { return Find(pkey); }
            public tblShortcutKeysRow AddtblShortcutKeysRow(string pkey, int shortcutKey) { return AddNew(pkey, shortcutKey); }
        }

        public class tblShortcutKeysRow : DataRow
        {
            internal tblShortcutKeysRow(DataRowBuilder builder) : base(builder) { }
            public string PKey { get { return this["PKey"] as string; } set { this["PKey"] = value; } }
            public int ShortcutKey { get { return (int)this["ShortcutKey"]; } set { this["ShortcutKey"] = value; } }
        }

        public class tblSoundConfigDataTable : Table<tblSoundConfigRow>
        {
            public tblSoundConfigDataTable() : base("tblSoundConfig")
            {
                Key(Add("PKey", typeof(string)));
                Add("SoundLocation", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblSoundConfigRow(builder); }
            public tblSoundConfigRow FindByPKey(string pkey) { return Find(pkey); }
            public tblSoundConfigRow AddtblSoundConfigRow(string pkey, string soundLocation) { return AddNew(pkey, soundLocation); }
        }

        public class tblSoundConfigRow : DataRow
        {
            internal tblSoundConfigRow(DataRowBuilder builder) : base(builder) { }
            public string PKey { get { return this["PKey"] as string; } set { this["PKey"] = value; } }
            public string SoundLocation { get { return this["SoundLocation"] as string; } set { this["SoundLocation"] = value; } }
        }

        public class tblExtensionSettingsDataTable : Table<tblExtensionSettingsRow>
        {
            public tblExtensionSettingsDataTable() : base("tblExtensionSettings")
            {
                Key(Add("Extension", typeof(string)), Add("Property", typeof(string)));
                Add("Value", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblExtensionSettingsRow(builder); }
            public tblExtensionSettingsRow FindByExtensionProperty(string extension, string property) { return Find(extension, property); }
            public tblExtensionSettingsRow AddtblExtensionSettingsRow(string extension, string property, string value) { return AddNew(extension, property, value); }
        }

        public class tblExtensionSettingsRow : DataRow
        {
            internal tblExtensionSettingsRow(DataRowBuilder builder) : base(builder) { }
            public string Extension { get { return this["Extension"] as string; } set { this["Extension"] = value; } }
            public string Property { get { return this["Property"] as string; } set { this["Property"] = value; } }
            public string Value { get { return this["Value"] as string; } set { this["Value"] = value; } }
        }
    }
}
