// The typed tables, rows and row events of PbxConfig that none of its pieces holds, and the members the pieces'
// tables lack: the columns are those PbxConfig's methods, relations and unlinked rows name, and those the switch
// sync (152's Icp3300Media, the Active Directory sync) writes and 152/286/352 read. Devices are keyed by Id, the
// Active Directory users and groups by SecurityIdentifier; bool columns default to false.
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using jaltaRen.Framework.Common.Data;

    public partial class PbxConfig {
        // column types of the table definitions below
        static readonly Type G = typeof(Guid), S = typeof(string), B = typeof(bool), I = typeof(int), T = typeof(TimeSpan), DT = typeof(DateTime);

        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) => TypedDataSetSchema.For(new PbxConfig(), xs);

        private void SchemaChanged(object sender, CollectionChangeEventArgs e) {
            if (e.Action == CollectionChangeAction.Remove) this.InitVars();
        }

        static void DefineColumns(DataTable aTable, params object[] aColumns) {
            for (int i = 0; i < aColumns.Length; i += 2) {
                var column = aTable.Columns.Add((string)aColumns[i], (Type)aColumns[i + 1]);
                if (column.DataType == typeof(bool)) column.DefaultValue = false;
            }
            var key = aTable.Columns["Id"] ?? aTable.Columns["SecurityIdentifier"];
            if (key != null) aTable.PrimaryKey = new[] { key };
        }

        static void CopyTable(DataTable aTable, DataTable aSource) {
            aTable.TableName = aSource.TableName;
            aTable.CaseSensitive = aSource.CaseSensitive;
            aTable.Locale = aSource.Locale;
            aTable.Namespace = aSource.Namespace;
            aTable.Prefix = aSource.Prefix;
            aTable.MinimumCapacity = aSource.MinimumCapacity;
        }

        [Serializable]
        public abstract class PbxConfigTable<TRow> : TypedTableBase<TRow> where TRow : DataRow {
            protected PbxConfigTable(string name, params object[] columns) { this.TableName = name; this.BeginInit(); DefineColumns(this, columns); this.EndInit(); }
            protected PbxConfigTable(DataTable table) { CopyTable(this, table); }
            protected PbxConfigTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public int Count => this.Rows.Count;
            public TRow this[int index] => (TRow)this.Rows[index];
            public DataColumn IdColumn => this.Columns["Id"];
            public DataColumn DialableColumn => this.Columns["Dialable"];
            public DataColumn FkMediaServerColumn => this.Columns["FkMediaServer"];
            public DataColumn FkSecondaryMediaServerColumn => this.Columns["FkSecondaryMediaServer"];
            public TRow FindById(Guid Id) => (TRow)this.Rows.Find(Id);
            public TRow FindBy(string aDialable, string aMediaServerIp) => (TRow)((PbxConfig)this.DataSet).FindFrom(this.TableName, aDialable, aMediaServerIp);
            internal void InitVars() { }
            protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(this.GetType());
            protected override Type GetRowType() => typeof(TRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) =>
                (DataRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { builder }, null);
        }

        [Serializable]
        public partial class MediaServerDataTable : PbxConfigTable<MediaServerRow> {
            public MediaServerDataTable() : base("MediaServer", "Id", G, "IPAddress", S, "Name", S, "Version", S, "IsInGdmMode", B, "ClusterId", S, "ClusterIdDigits", S, "ClusterName", S, "PrimaryNodeId", S, "MaxWorkTimer", T, "LastSyncDuration", T) { }
            internal MediaServerDataTable(DataTable table) : base(table) { }
            protected MediaServerDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn IPAddressColumn => this.Columns["IPAddress"];
            public MediaServerRow FindByIpAddress(string aIpAddress) => this.Where(DataSetUtil.IsAccessible).FirstOrDefault(row => row["IPAddress"] as string == aIpAddress);
            public MediaServerRow CreateWith(string aIpAddress) {
                var row = (MediaServerRow)this.NewRow();
                row.Id = Guid.NewGuid();
                row.IPAddress = aIpAddress;
                this.Rows.Add(row);
                return row;
            }
        }
        public partial class MediaServerRow : DataRow {
            internal MediaServerRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string IPAddress { get => (string)this["IPAddress"]; set => this["IPAddress"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public string Version { get => (string)this["Version"]; set => this["Version"] = value; }
            public bool IsInGdmMode { get => (bool)this["IsInGdmMode"]; set => this["IsInGdmMode"] = value; }
            public string ClusterId { get => (string)this["ClusterId"]; set => this["ClusterId"] = value; }
            public string ClusterIdDigits { get => (string)this["ClusterIdDigits"]; set => this["ClusterIdDigits"] = value; }
            public string ClusterName { get => (string)this["ClusterName"]; set => this["ClusterName"] = value; }
            public string PrimaryNodeId { get => (string)this["PrimaryNodeId"]; set => this["PrimaryNodeId"] = value; }
            public TimeSpan MaxWorkTimer { get => (TimeSpan)this["MaxWorkTimer"]; set => this["MaxWorkTimer"] = value; }
            public TimeSpan LastSyncDuration { get => (TimeSpan)this["LastSyncDuration"]; set => this["LastSyncDuration"] = value; }
            public bool IsLastSyncDurationNull() => this.IsNull("LastSyncDuration");
            public QueueRow[] GetQueueRows() => (QueueRow[])this.GetChildRows("MediaServer_Id_Fk_Queue_FKMediaServer");
            public AgentGroupRow[] GetAgentGroupRows() => (AgentGroupRow[])this.GetChildRows("MediaServer_Id_Fk_AgentGroup_FKMediaServer");
            public AgentRow[] GetAgentRows() => (AgentRow[])this.GetChildRows("MediaServer_Id_Fk_Agent_FkMediaServer");
            public TrunkGroupRow[] GetTrunkGroupRows() => (TrunkGroupRow[])this.GetChildRows("MediaServer_Id_Fk_TrunkGroup_FkMediaServer");
            public TrunkRow[] GetTrunkRows() => (TrunkRow[])this.GetChildRows("MediaServer_Id_Fk_Trunk_FkTrunk");
            public ExtensionRow[] GetExtensionRows() => (ExtensionRow[])this.GetChildRows("MediaServer_Id_Fk_Extension_FkMediaServer");
            public HuntGroupRow[] GetHuntGroupRows() => (HuntGroupRow[])this.GetChildRows("FK_MediaServer_HuntGroup");
            public ClassOfServiceRow[] GetClassOfServiceRows() => (ClassOfServiceRow[])this.GetChildRows("MediaServer_Id_Fk_ClassOfService_FkMediaServer");
            public ClassOfRestrictionRow[] GetClassOfRestrictionRows() => (ClassOfRestrictionRow[])this.GetChildRows("MediaServer_Id_Fk_ClassOfRestriction_FkMediaServer");
            public SystemOptionsRow[] GetSystemOptionsRows() => (SystemOptionsRow[])this.GetChildRows("MediaServer_Id_Fk_SystemOptions_FkMediaServer");
            public SmdrOptionsRow[] GetSmdrOptionsRows() => (SmdrOptionsRow[])this.GetChildRows("MediaServer_Id_Fk_SmdrOptions_FkMediaServer");
            public FeatureAccessCodeRow[] GetFeatureAccessCodeRows() => (FeatureAccessCodeRow[])this.GetChildRows("MediaServer_Id_Fk_FeatureAccessCode_FkMediaServer");
            public DndCodeRow[] GetDndCodeRows() => (DndCodeRow[])this.GetChildRows("MediaServer_Id_Fk_DndCode_FkMediaServer");
            public RingGroupRow[] GetRingGroupRows() => (RingGroupRow[])this.GetChildRows("MediaServer_Id_Fk_RingGroup_FkMediaServer");
            // removes the media server with the devices and options read from it (its child rows, theirs first)
            public void Purge() => PbxConfig.Purge(this);
        }

        [Serializable]
        public partial class AgentGroupDataTable : PbxConfigTable<AgentGroupRow> {
            public AgentGroupDataTable() : base("AgentGroup", "Id", G, "Dialable", S, "FkMediaServer", G, "FkSecondaryMediaServer", G, "Name", S, "Reporting", S, "GroupUsesSkills", B, "QueueCallersToThisGroup", B, "RealTimeEventsEnabled", B, "ExcludeFromZENVAFEN", B) { }
            internal AgentGroupDataTable(DataTable table) : base(table) { }
            protected AgentGroupDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public AgentGroupRow FindBy(UnlinkedAgentGroupMemberRow aUnlinkedRow) => this.FindBy(aUnlinkedRow.AgentGroupDialable, aUnlinkedRow.AgentGroupMediaServerIp);
            public AgentGroupRow FindBy(UnlinkedQueueMemberRow aUnlinkedRow) => this.FindBy(aUnlinkedRow.AgentGroupDialable, aUnlinkedRow.AgentGroupMediaServerIp);
        }
        public partial class AgentGroupRow : DataRow {
            internal AgentGroupRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public Guid FkSecondaryMediaServer { get => (Guid)this["FkSecondaryMediaServer"]; set => this["FkSecondaryMediaServer"] = value; }
            public bool IsFkSecondaryMediaServerNull() => this.IsNull("FkSecondaryMediaServer");
            public void SetFkSecondaryMediaServerNull() => this["FkSecondaryMediaServer"] = DBNull.Value;
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool GroupUsesSkills { get => (bool)this["GroupUsesSkills"]; set => this["GroupUsesSkills"] = value; }
            public bool QueueCallersToThisGroup { get => (bool)this["QueueCallersToThisGroup"]; set => this["QueueCallersToThisGroup"] = value; }
            public bool RealTimeEventsEnabled { get => (bool)this["RealTimeEventsEnabled"]; set => this["RealTimeEventsEnabled"] = value; }
            public bool ExcludeFromZENVAFEN { get => (bool)this["ExcludeFromZENVAFEN"]; set => this["ExcludeFromZENVAFEN"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_AgentGroup_FKMediaServer");
            public MediaServerRow SecondaryMediaSever => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_AgentGroup_FkSecondaryMedia");
            public AgentGroupMemberRow[] GetAgentGroupMemberRows() => (AgentGroupMemberRow[])this.GetChildRows("AgentGroup_Id_Fk_AgentGroupMembers_FkAgentGroup");
            public QueueMemberRow[] GetQueueMemberRows() => (QueueMemberRow[])this.GetChildRows("AgentGroup_Id_Fk_QueueMembers_FkAgentGroup");
        }

        [Serializable]
        public partial class QueueMemberDataTable : PbxConfigTable<QueueMemberRow> {
            public QueueMemberDataTable() : base("QueueMember", "FkQueue", G, "FkAgentGroup", G, "AnswerByPosition", I, "OverflowTime", T) { }
            internal QueueMemberDataTable(DataTable table) : base(table) { }
            protected QueueMemberDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn FkQueueColumn => this.Columns["FkQueue"];
            public DataColumn FkAgentGroupColumn => this.Columns["FkAgentGroup"];

            /// <summary>
            /// Creates a <see cref="QueueMemberRow"/> from a <see cref="UnlinkedQueueMemberRow"/>
            /// </summary>
            internal void CreateRowFrom(UnlinkedQueueMemberRow aUnlinkedRow) {
                var linkedQueue = aUnlinkedRow.FindQueue();
                var linkedAgentGroup = aUnlinkedRow.FindAgentGroup();
                if (linkedQueue != null && linkedAgentGroup != null) {
                    var row = (QueueMemberRow)this.NewRow();
                    row.FkQueue = linkedQueue.Id;
                    row.FkAgentGroup = linkedAgentGroup.Id;
                    row.AnswerByPosition = aUnlinkedRow.AnswerByPosition;
                    row.OverflowTime = aUnlinkedRow.OverflowTime;
                    this.Rows.Add(row);
                }
            }
        }
        public partial class QueueMemberRow : DataRow {
            internal QueueMemberRow(DataRowBuilder rb) : base(rb) { }
            public Guid FkQueue { get => (Guid)this["FkQueue"]; set => this["FkQueue"] = value; }
            public Guid FkAgentGroup { get => (Guid)this["FkAgentGroup"]; set => this["FkAgentGroup"] = value; }
            public int AnswerByPosition { get => (int)this["AnswerByPosition"]; set => this["AnswerByPosition"] = value; }
            public TimeSpan OverflowTime { get => (TimeSpan)this["OverflowTime"]; set => this["OverflowTime"] = value; }
            public QueueRow QueueRow => (QueueRow)this.GetParentRow("Queue_Id_Fk_QueueMembers_FkQueue");
            public AgentGroupRow AgentGroupRow => (AgentGroupRow)this.GetParentRow("AgentGroup_Id_Fk_QueueMembers_FkAgentGroup");
        }

        [Serializable]
        public partial class TrunkGroupDataTable : PbxConfigTable<TrunkGroupRow> {
            public TrunkGroupDataTable() : base("TrunkGroup", "Id", G, "Dialable", S, "FkMediaServer", G, "Name", S, "ExcludeFromZENVAFEN", B) { }
            internal TrunkGroupDataTable(DataTable table) : base(table) { }
            protected TrunkGroupDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public TrunkGroupRow FindBy(UnlinkedTrunkGroupMemberRow aUnlinkedRow) => this.FindBy(aUnlinkedRow.TrunkGroupDialable, aUnlinkedRow.MediaServerRow?.IPAddress);
        }
        public partial class TrunkGroupRow : DataRow {
            internal TrunkGroupRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public bool ExcludeFromZENVAFEN { get => (bool)this["ExcludeFromZENVAFEN"]; set => this["ExcludeFromZENVAFEN"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_TrunkGroup_FkMediaServer");
            public TrunkGroupMemberRow[] GetTrunkGroupMemberRows() => (TrunkGroupMemberRow[])this.GetChildRows("TrunkGroup_Id_Fk_TrunkGroupMembers_FkTrunkGroup");
        }

        [Serializable]
        public partial class TrunkDataTable : PbxConfigTable<TrunkRow> {
            public TrunkDataTable() : base("Trunk", "Id", G, "Dialable", S, "FkMediaServer", G, "Name", S, "ExcludeFromZENVAFEN", B) { }
            internal TrunkDataTable(DataTable table) : base(table) { }
            protected TrunkDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public TrunkRow FindBy(UnlinkedTrunkGroupMemberRow aUnlinkedRow) => this.FindBy(aUnlinkedRow.TrunkDialable, aUnlinkedRow.MediaServerRow?.IPAddress);
        }
        public partial class TrunkRow : DataRow {
            internal TrunkRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public bool ExcludeFromZENVAFEN { get => (bool)this["ExcludeFromZENVAFEN"]; set => this["ExcludeFromZENVAFEN"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_Trunk_FkTrunk");
            public TrunkGroupMemberRow[] GetTrunkGroupMemberRows() => (TrunkGroupMemberRow[])this.GetChildRows("Trunk_Id_Fk_TrunkGroupMembers_FkTrunk");
        }

        [Serializable]
        public partial class TrunkGroupMemberDataTable : PbxConfigTable<TrunkGroupMemberRow> {
            public TrunkGroupMemberDataTable() : base("TrunkGroupMember", "FkTrunkGroup", G, "FkTrunk", G) { }
            internal TrunkGroupMemberDataTable(DataTable table) : base(table) { }
            protected TrunkGroupMemberDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn FkTrunkGroupColumn => this.Columns["FkTrunkGroup"];
            public DataColumn FkTrunkColumn => this.Columns["FkTrunk"];

            /// <summary>
            /// Creates a <see cref="TrunkGroupMemberRow"/> from a <see cref="UnlinkedTrunkGroupMemberRow"/>
            /// </summary>
            internal void CreateRowFrom(UnlinkedTrunkGroupMemberRow aUnlinkedRow) {
                var linkedTrunkGroup = aUnlinkedRow.FindTrunkGroup();
                var linkedTrunk = aUnlinkedRow.FindTrunk();
                if (linkedTrunkGroup != null && linkedTrunk != null) {
                    var row = (TrunkGroupMemberRow)this.NewRow();
                    row.FkTrunkGroup = linkedTrunkGroup.Id;
                    row.FkTrunk = linkedTrunk.Id;
                    this.Rows.Add(row);
                }
            }
        }
        public partial class TrunkGroupMemberRow : DataRow {
            internal TrunkGroupMemberRow(DataRowBuilder rb) : base(rb) { }
            public Guid FkTrunkGroup { get => (Guid)this["FkTrunkGroup"]; set => this["FkTrunkGroup"] = value; }
            public Guid FkTrunk { get => (Guid)this["FkTrunk"]; set => this["FkTrunk"] = value; }
            public TrunkGroupRow TrunkGroupRow => (TrunkGroupRow)this.GetParentRow("TrunkGroup_Id_Fk_TrunkGroupMembers_FkTrunkGroup");
            public TrunkRow TrunkRow => (TrunkRow)this.GetParentRow("Trunk_Id_Fk_TrunkGroupMembers_FkTrunk");
        }

        [Serializable]
        public partial class ExtensionDataTable : PbxConfigTable<ExtensionRow> {
            public ExtensionDataTable() : base("Extension", "Id", G, "Dialable", S, "FkMediaServer", G, "FkSecondaryMediaServer", G, "Name", S, "DeviceType", S, "ClassOfService", I, "IsGeneralBusinessHotdesking", B, "ExternalHotDeskLicense", B, "ExternalHotDeskNumber", S, "ExternalHotDeskDialingPrefix", S, "MacAddress", S, "ServiceLevel", I, "AcdEnabled", B, "ExcludeFromZENVAFEN", B) { }
            internal ExtensionDataTable(DataTable table) : base(table) { }
            protected ExtensionDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public ExtensionRow FindBy(UnlinkedHuntGroupMemberRow aUnlinkedRow) => this.FindBy(aUnlinkedRow.ExtensionDialable, aUnlinkedRow.ExtensionMediaServerIp);
        }
        public partial class ExtensionRow : DataRow {
            internal ExtensionRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public Guid FkSecondaryMediaServer { get => (Guid)this["FkSecondaryMediaServer"]; set => this["FkSecondaryMediaServer"] = value; }
            public bool IsFkSecondaryMediaServerNull() => this.IsNull("FkSecondaryMediaServer");
            public void SetFkSecondaryMediaServerNull() => this["FkSecondaryMediaServer"] = DBNull.Value;
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public string DeviceType { get => (string)this["DeviceType"]; set => this["DeviceType"] = value; }
            public int ClassOfService { get => (int)this["ClassOfService"]; set => this["ClassOfService"] = value; }
            public bool IsClassOfServiceNull() => this.IsNull("ClassOfService");
            public bool IsGeneralBusinessHotdesking { get => (bool)this["IsGeneralBusinessHotdesking"]; set => this["IsGeneralBusinessHotdesking"] = value; }
            public bool ExternalHotDeskLicense { get => (bool)this["ExternalHotDeskLicense"]; set => this["ExternalHotDeskLicense"] = value; }
            public string ExternalHotDeskNumber { get => (string)this["ExternalHotDeskNumber"]; set => this["ExternalHotDeskNumber"] = value; }
            public string ExternalHotDeskDialingPrefix { get => (string)this["ExternalHotDeskDialingPrefix"]; set => this["ExternalHotDeskDialingPrefix"] = value; }
            public string MacAddress { get => (string)this["MacAddress"]; set => this["MacAddress"] = value; }
            public int ServiceLevel { get => (int)this["ServiceLevel"]; set => this["ServiceLevel"] = value; }
            public bool AcdEnabled { get => (bool)this["AcdEnabled"]; set => this["AcdEnabled"] = value; }
            public bool ExcludeFromZENVAFEN { get => (bool)this["ExcludeFromZENVAFEN"]; set => this["ExcludeFromZENVAFEN"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_Extension_FkMediaServer");
            public MediaServerRow SecondaryMediaSever => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_Extension_FkSecondaryMediaServer");
            public HuntGroupMemberRow[] GetHuntGroupMemberRows() => (HuntGroupMemberRow[])this.GetChildRows("Extension_Id_HuntGroupMember_FkExtension");
        }

        [Serializable]
        public partial class UnlinkedQueueMemberDataTable : PbxConfigTable<UnlinkedQueueMemberRow> {
            public UnlinkedQueueMemberDataTable() : base("UnlinkedQueueMember", "QueueDialable", S, "QueueMediaServerIp", S, "AgentGroupDialable", S, "AgentGroupMediaServerIp", S, "AnswerByPosition", I, "OverflowTime", T) { }
            internal UnlinkedQueueMemberDataTable(DataTable table) : base(table) { }
            protected UnlinkedQueueMemberDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn QueueDialableColumn => this.Columns["QueueDialable"];
            public DataColumn QueueMediaServerIpColumn => this.Columns["QueueMediaServerIp"];
            public DataColumn AgentGroupDialableColumn => this.Columns["AgentGroupDialable"];
            public DataColumn AgentGroupMediaServerIpColumn => this.Columns["AgentGroupMediaServerIp"];
            public DataColumn AnswerByPositionColumn => this.Columns["AnswerByPosition"];
            public DataColumn OverflowTimeColumn => this.Columns["OverflowTime"];
        }

        [Serializable]
        public partial class UnlinkedTrunkGroupMemberDataTable : PbxConfigTable<UnlinkedTrunkGroupMemberRow> {
            public UnlinkedTrunkGroupMemberDataTable() : base("UnlinkedTrunkGroupMember", "TrunkGroupDialable", S, "TrunkDialable", S, "FkMediaServer", G) { }
            internal UnlinkedTrunkGroupMemberDataTable(DataTable table) : base(table) { }
            protected UnlinkedTrunkGroupMemberDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn TrunkGroupDialableColumn => this.Columns["TrunkGroupDialable"];
            public DataColumn TrunkDialableColumn => this.Columns["TrunkDialable"];
        }

        [Serializable]
        public partial class UnlinkedHuntGroupMemberDataTable : PbxConfigTable<UnlinkedHuntGroupMemberRow> {
            public UnlinkedHuntGroupMemberDataTable() : base("UnlinkedHuntGroupMember", "HuntGroupDialable", S, "HuntGroupMediaServerIp", S, "ExtensionDialable", S, "ExtensionMediaServerIp", S, "Priority", I) { }
            internal UnlinkedHuntGroupMemberDataTable(DataTable table) : base(table) { }
            protected UnlinkedHuntGroupMemberDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn HuntGroupDialableColumn => this.Columns["HuntGroupDialable"];
            public DataColumn HuntGroupMediaServerIpColumn => this.Columns["HuntGroupMediaServerIp"];
            public DataColumn ExtensionDialableColumn => this.Columns["ExtensionDialable"];
            public DataColumn ExtensionMediaServerIpColumn => this.Columns["ExtensionMediaServerIp"];
            public DataColumn PriorityColumn => this.Columns["Priority"];
        }

        [Serializable]
        public partial class ClassOfServiceDataTable : PbxConfigTable<ClassOfServiceRow> {
            public ClassOfServiceDataTable() : base("ClassOfService", "Id", G, "Dialable", S, "FkMediaServer", G, "Comment", S, "CallControlAllowed", B, "MonitorAllowed", B, "SmdrInternal", B, "SmdrExternal", B, "CallForwardDelaySeconds", I, "CallForwardNoAnswerTimerSeconds", I, "MessageWaiting", B, "MessageWaitingAudibleToneNotification", B, "DoNotDisturb", B, "DoNotDisturbPermanent", B, "PublicNetworkAccess", B, "SuppressSimulatedCallConnectMessage", B, "RecordedAnnouncementDevice", B, "AcceptHotDeskLogin", B, "VoiceMailPort", B, "MessageLengthTimer", T, "ExpectedOffHookTimer", T, "ExternalHotDeskUserAnswerConfirmation", B, "WorkTimer", T) { }
            internal ClassOfServiceDataTable(DataTable table) : base(table) { }
            protected ClassOfServiceDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }
        public partial class ClassOfServiceRow : DataRow {
            internal ClassOfServiceRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public string Comment { get => (string)this["Comment"]; set => this["Comment"] = value; }
            public bool CallControlAllowed { get => (bool)this["CallControlAllowed"]; set => this["CallControlAllowed"] = value; }
            public bool MonitorAllowed { get => (bool)this["MonitorAllowed"]; set => this["MonitorAllowed"] = value; }
            public bool SmdrInternal { get => (bool)this["SmdrInternal"]; set => this["SmdrInternal"] = value; }
            public bool SmdrExternal { get => (bool)this["SmdrExternal"]; set => this["SmdrExternal"] = value; }
            public int CallForwardDelaySeconds { get => (int)this["CallForwardDelaySeconds"]; set => this["CallForwardDelaySeconds"] = value; }
            public int CallForwardNoAnswerTimerSeconds { get => (int)this["CallForwardNoAnswerTimerSeconds"]; set => this["CallForwardNoAnswerTimerSeconds"] = value; }
            public bool MessageWaiting { get => (bool)this["MessageWaiting"]; set => this["MessageWaiting"] = value; }
            public bool MessageWaitingAudibleToneNotification { get => (bool)this["MessageWaitingAudibleToneNotification"]; set => this["MessageWaitingAudibleToneNotification"] = value; }
            public bool DoNotDisturb { get => (bool)this["DoNotDisturb"]; set => this["DoNotDisturb"] = value; }
            public bool DoNotDisturbPermanent { get => (bool)this["DoNotDisturbPermanent"]; set => this["DoNotDisturbPermanent"] = value; }
            public bool PublicNetworkAccess { get => (bool)this["PublicNetworkAccess"]; set => this["PublicNetworkAccess"] = value; }
            public bool SuppressSimulatedCallConnectMessage { get => (bool)this["SuppressSimulatedCallConnectMessage"]; set => this["SuppressSimulatedCallConnectMessage"] = value; }
            public bool RecordedAnnouncementDevice { get => (bool)this["RecordedAnnouncementDevice"]; set => this["RecordedAnnouncementDevice"] = value; }
            public bool AcceptHotDeskLogin { get => (bool)this["AcceptHotDeskLogin"]; set => this["AcceptHotDeskLogin"] = value; }
            public bool VoiceMailPort { get => (bool)this["VoiceMailPort"]; set => this["VoiceMailPort"] = value; }
            public TimeSpan MessageLengthTimer { get => (TimeSpan)this["MessageLengthTimer"]; set => this["MessageLengthTimer"] = value; }
            public TimeSpan ExpectedOffHookTimer { get => (TimeSpan)this["ExpectedOffHookTimer"]; set => this["ExpectedOffHookTimer"] = value; }
            public bool ExternalHotDeskUserAnswerConfirmation { get => (bool)this["ExternalHotDeskUserAnswerConfirmation"]; set => this["ExternalHotDeskUserAnswerConfirmation"] = value; }
            public TimeSpan WorkTimer { get => (TimeSpan)this["WorkTimer"]; set => this["WorkTimer"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_ClassOfService_FkMediaServer");
        }

        [Serializable]
        public partial class ClassOfRestrictionDataTable : PbxConfigTable<ClassOfRestrictionRow> {
            public ClassOfRestrictionDataTable() : base("ClassOfRestriction", "Id", G, "Dialable", S, "FkMediaServer", G, "CorForGroup", S) { }
            internal ClassOfRestrictionDataTable(DataTable table) : base(table) { }
            protected ClassOfRestrictionDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }
        public partial class ClassOfRestrictionRow : DataRow {
            internal ClassOfRestrictionRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public string CorForGroup { get => (string)this["CorForGroup"]; set => this["CorForGroup"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_ClassOfRestriction_FkMediaServer");
        }

        [Serializable]
        public partial class SystemOptionsDataTable : PbxConfigTable<SystemOptionsRow> {
            public SystemOptionsDataTable() : base("SystemOptions", "Id", G, "FkMediaServer", G, "AutoLogoutLastAgentOnNoAnswer", B, "AcdRealTimeEventsFeatureLevel", I, "AcdMakeBusyWalkAwayCodes", B, "SetRegistrationAccessCode", S, "SetReplacementAccessCode", S) { }
            internal SystemOptionsDataTable(DataTable table) : base(table) { }
            protected SystemOptionsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }
        public partial class SystemOptionsRow : DataRow {
            internal SystemOptionsRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public bool AutoLogoutLastAgentOnNoAnswer { get => (bool)this["AutoLogoutLastAgentOnNoAnswer"]; set => this["AutoLogoutLastAgentOnNoAnswer"] = value; }
            public int AcdRealTimeEventsFeatureLevel { get => (int)this["AcdRealTimeEventsFeatureLevel"]; set => this["AcdRealTimeEventsFeatureLevel"] = value; }
            public bool AcdMakeBusyWalkAwayCodes { get => (bool)this["AcdMakeBusyWalkAwayCodes"]; set => this["AcdMakeBusyWalkAwayCodes"] = value; }
            public string SetRegistrationAccessCode { get => (string)this["SetRegistrationAccessCode"]; set => this["SetRegistrationAccessCode"] = value; }
            public string SetReplacementAccessCode { get => (string)this["SetReplacementAccessCode"]; set => this["SetReplacementAccessCode"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_SystemOptions_FkMediaServer");
        }

        [Serializable]
        public partial class SmdrOptionsDataTable : PbxConfigTable<SmdrOptionsRow> {
            public SmdrOptionsDataTable() : base("SmdrOptions", "Id", G, "FkMediaServer", G, "AccountCodeReportingForInternalCalls", B, "ExtendedDigitLength", B, "ExtendedTimeToAnswer", B, "McdReportTransfers", I, "NetworkFormat", B, "NumberDeliveryReporting", B, "OliNodeIdFormatForIncomingTrunkCalls", B, "QueueReportingForInternalAcdCalls", B, "ReportAccountCodes", B, "ReportAttendantName", B, "ReportIncomingCalls", B, "ReportInternalCalls", B, "ReportInternalUnansweredCalls", B, "ReportMeterPulses", B, "ReportOutgoingCalls", B, "SmdrExtendedReportingLevel1", B, "SmdrExtendedReportingLevel2", B, "SmdrRecordTransfer", B, "StandardizedCallIdFormat", B, "StandardizedNetworkOli", B, "SuiteServicesReporting", B, "TimeChangeReporting", B, "TwentyFourHourTimeReporting", B, "SmdrMeterUnitPerStation", B, "ExternalHotDeskUserReporting", B, "LocationInformationReporting", B, "TwoBChannelTransferReporting", B, "SystemIdentification", I) { }
            internal SmdrOptionsDataTable(DataTable table) : base(table) { }
            protected SmdrOptionsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }
        public partial class SmdrOptionsRow : DataRow {
            internal SmdrOptionsRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public bool AccountCodeReportingForInternalCalls { get => (bool)this["AccountCodeReportingForInternalCalls"]; set => this["AccountCodeReportingForInternalCalls"] = value; }
            public bool ExtendedDigitLength { get => (bool)this["ExtendedDigitLength"]; set => this["ExtendedDigitLength"] = value; }
            public bool ExtendedTimeToAnswer { get => (bool)this["ExtendedTimeToAnswer"]; set => this["ExtendedTimeToAnswer"] = value; }
            public int McdReportTransfers { get => (int)this["McdReportTransfers"]; set => this["McdReportTransfers"] = value; }
            public bool NetworkFormat { get => (bool)this["NetworkFormat"]; set => this["NetworkFormat"] = value; }
            public bool NumberDeliveryReporting { get => (bool)this["NumberDeliveryReporting"]; set => this["NumberDeliveryReporting"] = value; }
            public bool OliNodeIdFormatForIncomingTrunkCalls { get => (bool)this["OliNodeIdFormatForIncomingTrunkCalls"]; set => this["OliNodeIdFormatForIncomingTrunkCalls"] = value; }
            public bool QueueReportingForInternalAcdCalls { get => (bool)this["QueueReportingForInternalAcdCalls"]; set => this["QueueReportingForInternalAcdCalls"] = value; }
            public bool ReportAccountCodes { get => (bool)this["ReportAccountCodes"]; set => this["ReportAccountCodes"] = value; }
            public bool ReportAttendantName { get => (bool)this["ReportAttendantName"]; set => this["ReportAttendantName"] = value; }
            public bool ReportIncomingCalls { get => (bool)this["ReportIncomingCalls"]; set => this["ReportIncomingCalls"] = value; }
            public bool ReportInternalCalls { get => (bool)this["ReportInternalCalls"]; set => this["ReportInternalCalls"] = value; }
            public bool ReportInternalUnansweredCalls { get => (bool)this["ReportInternalUnansweredCalls"]; set => this["ReportInternalUnansweredCalls"] = value; }
            public bool ReportMeterPulses { get => (bool)this["ReportMeterPulses"]; set => this["ReportMeterPulses"] = value; }
            public bool ReportOutgoingCalls { get => (bool)this["ReportOutgoingCalls"]; set => this["ReportOutgoingCalls"] = value; }
            public bool SmdrExtendedReportingLevel1 { get => (bool)this["SmdrExtendedReportingLevel1"]; set => this["SmdrExtendedReportingLevel1"] = value; }
            public bool SmdrExtendedReportingLevel2 { get => (bool)this["SmdrExtendedReportingLevel2"]; set => this["SmdrExtendedReportingLevel2"] = value; }
            public bool SmdrRecordTransfer { get => (bool)this["SmdrRecordTransfer"]; set => this["SmdrRecordTransfer"] = value; }
            public bool StandardizedCallIdFormat { get => (bool)this["StandardizedCallIdFormat"]; set => this["StandardizedCallIdFormat"] = value; }
            public bool StandardizedNetworkOli { get => (bool)this["StandardizedNetworkOli"]; set => this["StandardizedNetworkOli"] = value; }
            public bool SuiteServicesReporting { get => (bool)this["SuiteServicesReporting"]; set => this["SuiteServicesReporting"] = value; }
            public bool TimeChangeReporting { get => (bool)this["TimeChangeReporting"]; set => this["TimeChangeReporting"] = value; }
            public bool TwentyFourHourTimeReporting { get => (bool)this["TwentyFourHourTimeReporting"]; set => this["TwentyFourHourTimeReporting"] = value; }
            public bool SmdrMeterUnitPerStation { get => (bool)this["SmdrMeterUnitPerStation"]; set => this["SmdrMeterUnitPerStation"] = value; }
            public bool ExternalHotDeskUserReporting { get => (bool)this["ExternalHotDeskUserReporting"]; set => this["ExternalHotDeskUserReporting"] = value; }
            public bool LocationInformationReporting { get => (bool)this["LocationInformationReporting"]; set => this["LocationInformationReporting"] = value; }
            public bool TwoBChannelTransferReporting { get => (bool)this["TwoBChannelTransferReporting"]; set => this["TwoBChannelTransferReporting"] = value; }
            public int SystemIdentification { get => (int)this["SystemIdentification"]; set => this["SystemIdentification"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_SmdrOptions_FkMediaServer");
        }

        [Serializable]
        public partial class FeatureAccessCodeDataTable : PbxConfigTable<FeatureAccessCodeRow> {
            public FeatureAccessCodeDataTable() : base("FeatureAccessCode", "Id", G, "FkMediaServer", G, "Name", S, "PrimaryCode", S, "AlternateCode", S) { }
            internal FeatureAccessCodeDataTable(DataTable table) : base(table) { }
            protected FeatureAccessCodeDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }
        public partial class FeatureAccessCodeRow : DataRow {
            internal FeatureAccessCodeRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public string PrimaryCode { get => (string)this["PrimaryCode"]; set => this["PrimaryCode"] = value; }
            public string AlternateCode { get => (string)this["AlternateCode"]; set => this["AlternateCode"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_FeatureAccessCode_FkMediaServer");
        }

        [Serializable]
        public partial class DndCodeDataTable : PbxConfigTable<DndCodeRow> {
            public DndCodeDataTable() : base("DndCode", "Id", G, "Dialable", S, "FkMediaServer", G, "Name", S) { }
            internal DndCodeDataTable(DataTable table) : base(table) { }
            protected DndCodeDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }
        public partial class DndCodeRow : DataRow {
            internal DndCodeRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_DndCode_FkMediaServer");
        }

        /// <summary>
        /// The synchronization jobs: a job is in progress from StartNewJob until EndCurrentJob gives it an end time.
        /// </summary>
        [Serializable]
        public partial class JobHistoryDataTable : PbxConfigTable<JobHistoryRow> {
            public JobHistoryDataTable() : base("JobHistory", "Id", G, "StartTime", DT, "EndTime", DT, "JobMetadata", S) { }
            internal JobHistoryDataTable(DataTable table) : base(table) { }
            protected JobHistoryDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public JobHistoryRow GetCurrentJob() => this.Where(DataSetUtil.IsAccessible).LastOrDefault(row => row.IsEndTimeNull());
            public bool IsJobInProgress() => this.GetCurrentJob() != null;
            public JobHistoryRow StartNewJob(string aJobMetadata) {
                var row = (JobHistoryRow)this.NewRow();
                row.Id = Guid.NewGuid();
                row.StartTime = DateTime.Now;
                row.JobMetadata = aJobMetadata;
                this.Rows.Add(row);
                return row;
            }
            public void EndCurrentJob() {
                var job = this.GetCurrentJob();
                if (job != null) job.EndTime = DateTime.Now;
            }
        }
        public partial class JobHistoryRow : DataRow {
            internal JobHistoryRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public DateTime StartTime { get => (DateTime)this["StartTime"]; set => this["StartTime"] = value; }
            public DateTime EndTime { get => (DateTime)this["EndTime"]; set => this["EndTime"] = value; }
            public bool IsEndTimeNull() => this.IsNull("EndTime");
            public string JobMetadata { get => this["JobMetadata"] as string; set => this["JobMetadata"] = value; }
            /// <summary>How long the job ran; zero while it is still in progress.</summary>
            public TimeSpan Duration() => this.IsEndTimeNull() ? TimeSpan.Zero : this.EndTime - this.StartTime;
        }

        [Serializable]
        public partial class ActiveDirectoryUserDataTable : PbxConfigTable<ActiveDirectoryUserRow> {
            public ActiveDirectoryUserDataTable() : base("ActiveDirectoryUser", "SecurityIdentifier", S, "DistinguishedName", S, "EmailAddress", S, "FirstName", S, "LastName", S, "SipAddress", S, "UserName", S, "CommonName", S, "LineUri", S, "UserSipEnabled", B, "ParentDomain", S) { }
            internal ActiveDirectoryUserDataTable(DataTable table) : base(table) { }
            protected ActiveDirectoryUserDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn SecurityIdentifierColumn => this.Columns["SecurityIdentifier"];
            public DataColumn DistinguishedNameColumn => this.Columns["DistinguishedName"];
        }
        public partial class ActiveDirectoryUserRow : DataRow {
            internal ActiveDirectoryUserRow(DataRowBuilder rb) : base(rb) { }
            public string SecurityIdentifier { get => (string)this["SecurityIdentifier"]; set => this["SecurityIdentifier"] = value; }
            public string DistinguishedName { get => (string)this["DistinguishedName"]; set => this["DistinguishedName"] = value; }
            public string EmailAddress { get => (string)this["EmailAddress"]; set => this["EmailAddress"] = value; }
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public string LastName { get => (string)this["LastName"]; set => this["LastName"] = value; }
            public string SipAddress { get => (string)this["SipAddress"]; set => this["SipAddress"] = value; }
            public string UserName { get => (string)this["UserName"]; set => this["UserName"] = value; }
            public string CommonName { get => (string)this["CommonName"]; set => this["CommonName"] = value; }
            public string LineUri { get => (string)this["LineUri"]; set => this["LineUri"] = value; }
            public bool UserSipEnabled { get => (bool)this["UserSipEnabled"]; set => this["UserSipEnabled"] = value; }
            public string ParentDomain { get => (string)this["ParentDomain"]; set => this["ParentDomain"] = value; }
            public ActiveDirectoryGroupMemberRow[] GetActiveDirectoryGroupMemberRows() => (ActiveDirectoryGroupMemberRow[])this.GetChildRows("ActiveDirectoryUser_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkUserSid");
            // the directory's optional attributes: null when the directory gave none (152's DeviceSyncEngine)
            public bool IsSipAddressNull() => this.IsNull("SipAddress");
            public bool IsLineUriNull() => this.IsNull("LineUri");
            public string GetEmailAddress() => this["EmailAddress"] as string;
            public string GetSipAddress() => this["SipAddress"] as string;
            public string GetLineUri() => this["LineUri"] as string;
            public string GetFirstName() => this["FirstName"] as string;
            public string GetLastName() => this["LastName"] as string;
        }

        [Serializable]
        public partial class ActiveDirectoryGroupDataTable : PbxConfigTable<ActiveDirectoryGroupRow> {
            public ActiveDirectoryGroupDataTable() : base("ActiveDirectoryGroup", "SecurityIdentifier", S, "DistinguishedName", S, "CommonName", S, "MemberData", S) { }
            internal ActiveDirectoryGroupDataTable(DataTable table) : base(table) { }
            protected ActiveDirectoryGroupDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn SecurityIdentifierColumn => this.Columns["SecurityIdentifier"];
            public DataColumn DistinguishedNameColumn => this.Columns["DistinguishedName"];
        }
        public partial class ActiveDirectoryGroupRow : DataRow {
            internal ActiveDirectoryGroupRow(DataRowBuilder rb) : base(rb) { }
            public string SecurityIdentifier { get => (string)this["SecurityIdentifier"]; set => this["SecurityIdentifier"] = value; }
            public string DistinguishedName { get => (string)this["DistinguishedName"]; set => this["DistinguishedName"] = value; }
            public string CommonName { get => (string)this["CommonName"]; set => this["CommonName"] = value; }
            public string MemberData { get => (string)this["MemberData"]; set => this["MemberData"] = value; }
            public ActiveDirectoryGroupMemberRow[] GetActiveDirectoryGroupMemberRows() => (ActiveDirectoryGroupMemberRow[])this.GetChildRows("ActiveDirectoryGroup_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkGroupSid");
        }

        [Serializable]
        public partial class ActiveDirectoryGroupMemberDataTable : PbxConfigTable<ActiveDirectoryGroupMemberRow> {
            public ActiveDirectoryGroupMemberDataTable() : base("ActiveDirectoryGroupMember", "FkGroupSid", S, "FkUserSid", S) { }
            internal ActiveDirectoryGroupMemberDataTable(DataTable table) : base(table) { }
            protected ActiveDirectoryGroupMemberDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn FkGroupSidColumn => this.Columns["FkGroupSid"];
            public DataColumn FkUserSidColumn => this.Columns["FkUserSid"];
        }
        public partial class ActiveDirectoryGroupMemberRow : DataRow {
            internal ActiveDirectoryGroupMemberRow(DataRowBuilder rb) : base(rb) { }
            public string FkGroupSid { get => (string)this["FkGroupSid"]; set => this["FkGroupSid"] = value; }
            public string FkUserSid { get => (string)this["FkUserSid"]; set => this["FkUserSid"] = value; }
            public ActiveDirectoryGroupRow ActiveDirectoryGroupRow => (ActiveDirectoryGroupRow)this.GetParentRow("ActiveDirectoryGroup_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkGroupSid");
            public ActiveDirectoryUserRow ActiveDirectoryUserRow => (ActiveDirectoryUserRow)this.GetParentRow("ActiveDirectoryUser_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkUserSid");
        }

        [Serializable]
        public partial class HuntGroupDataTable : PbxConfigTable<HuntGroupRow> {
            public HuntGroupDataTable() : base("HuntGroup", "Id", G, "Dialable", S, "FkMediaServer", G, "FkSecondaryMediaServer", G, "Name", S, "Mode", I, "Type", I, "Priority", I, "FirstBusyRad", S, "SecondBusyRad", S, "NightRad", S, "PhaseTimerRing", I, "ClassOfService", I, "ExcludeFromZENVAFEN", B) { }
            internal HuntGroupDataTable(DataTable table) : base(table) { }
            protected HuntGroupDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public HuntGroupRow FindBy(UnlinkedHuntGroupMemberRow aUnlinkedRow) => this.FindBy(aUnlinkedRow.HuntGroupDialable, aUnlinkedRow.HuntGroupMediaServerIp);
        }
        public partial class HuntGroupRow : DataRow {
            internal HuntGroupRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public Guid FkSecondaryMediaServer { get => (Guid)this["FkSecondaryMediaServer"]; set => this["FkSecondaryMediaServer"] = value; }
            public bool IsFkSecondaryMediaServerNull() => this.IsNull("FkSecondaryMediaServer");
            public void SetFkSecondaryMediaServerNull() => this["FkSecondaryMediaServer"] = DBNull.Value;
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public int Mode { get => (int)this["Mode"]; set => this["Mode"] = value; }
            public int Type { get => (int)this["Type"]; set => this["Type"] = value; }
            public int Priority { get => (int)this["Priority"]; set => this["Priority"] = value; }
            public string FirstBusyRad { get => (string)this["FirstBusyRad"]; set => this["FirstBusyRad"] = value; }
            public string SecondBusyRad { get => (string)this["SecondBusyRad"]; set => this["SecondBusyRad"] = value; }
            public string NightRad { get => (string)this["NightRad"]; set => this["NightRad"] = value; }
            public int PhaseTimerRing { get => (int)this["PhaseTimerRing"]; set => this["PhaseTimerRing"] = value; }
            public int ClassOfService { get => (int)this["ClassOfService"]; set => this["ClassOfService"] = value; }
            public bool ExcludeFromZENVAFEN { get => (bool)this["ExcludeFromZENVAFEN"]; set => this["ExcludeFromZENVAFEN"] = value; }
            public MediaServerRow MediaServer => (MediaServerRow)this.GetParentRow("FK_MediaServer_HuntGroup");
            public MediaServerRow SecondaryMediaServer => (MediaServerRow)this.GetParentRow("MediaServerRowByMediaServer_Id_Fk_HuntGroup_FkSecondaryMedia");
            public HuntGroupMemberRow[] GetHuntGroupMemberRows() => (HuntGroupMemberRow[])this.GetChildRows("HuntGroup_Id_HuntGroupMember_FkHuntGroup");
        }

        [Serializable]
        public partial class HuntGroupMemberDataTable : PbxConfigTable<HuntGroupMemberRow> {
            public HuntGroupMemberDataTable() : base("HuntGroupMember", "FkHuntGroup", G, "FkExtension", G, "Priority", I) { }
            internal HuntGroupMemberDataTable(DataTable table) : base(table) { }
            protected HuntGroupMemberDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn FkHuntGroupColumn => this.Columns["FkHuntGroup"];
            public DataColumn FkExtensionColumn => this.Columns["FkExtension"];

            /// <summary>
            /// Creates a <see cref="HuntGroupMemberRow"/> from a <see cref="UnlinkedHuntGroupMemberRow"/>
            /// </summary>
            internal void CreateRowFrom(UnlinkedHuntGroupMemberRow aUnlinkedRow) {
                var linkedHuntGroup = aUnlinkedRow.FindHuntGroup();
                var linkedExtension = aUnlinkedRow.FindExtension();
                if (linkedHuntGroup != null && linkedExtension != null) {
                    var row = (HuntGroupMemberRow)this.NewRow();
                    row.FkHuntGroup = linkedHuntGroup.Id;
                    row.FkExtension = linkedExtension.Id;
                    row.Priority = aUnlinkedRow.Priority;
                    this.Rows.Add(row);
                }
            }
        }
        public partial class HuntGroupMemberRow : DataRow {
            internal HuntGroupMemberRow(DataRowBuilder rb) : base(rb) { }
            public Guid FkHuntGroup { get => (Guid)this["FkHuntGroup"]; set => this["FkHuntGroup"] = value; }
            public Guid FkExtension { get => (Guid)this["FkExtension"]; set => this["FkExtension"] = value; }
            public int Priority { get => (int)this["Priority"]; set => this["Priority"] = value; }
            public HuntGroupRow HuntGroupRow => (HuntGroupRow)this.GetParentRow("HuntGroup_Id_HuntGroupMember_FkHuntGroup");
            public ExtensionRow ExtensionRow => (ExtensionRow)this.GetParentRow("Extension_Id_HuntGroupMember_FkExtension");
        }

        // The tables whose pieces declare them as TypedTableBase: the members the pieces lack.
        [Serializable]
        public partial class AgentDataTable {
            public AgentDataTable() { this.TableName = "Agent"; this.BeginInit(); DefineColumns(this, "Id", G, "Dialable", S, "FkMediaServer", G, "FkSecondaryMediaServer", G, "Name", S, "ClassOfService", I, "ClassOfRestriction", I, "IsHotdesking", B, "ExternalHotDeskLicense", B, "ExternalHotDeskNumber", S, "ExternalHotDeskDialingPrefix", S, "UserPin", S, "ExcludeFromZENVAFEN", B); this.EndInit(); }
            internal AgentDataTable(DataTable table) { CopyTable(this, table); }
            protected AgentDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public int Count => this.Rows.Count;
            public AgentRow this[int index] => (AgentRow)this.Rows[index];
            public DataColumn IdColumn => this.Columns["Id"];
            public DataColumn FkMediaServerColumn => this.Columns["FkMediaServer"];
            public DataColumn FkSecondaryMediaServerColumn => this.Columns["FkSecondaryMediaServer"];
            public AgentRow FindById(Guid Id) => (AgentRow)this.Rows.Find(Id);
            public AgentRow FindBy(UnlinkedAgentGroupMemberRow aUnlinkedRow) => this.FindBy(aUnlinkedRow.AgentDialable, aUnlinkedRow.AgentMediaServerIp);
            public AgentRow FindBy(string aDialable, string aMediaServerIp) => (AgentRow)((PbxConfig)this.DataSet).FindFrom(this.TableName, aDialable, aMediaServerIp);
            internal void InitVars() { }
            protected override DataTable CreateInstance() => new AgentDataTable();
            protected override Type GetRowType() => typeof(AgentRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AgentRow(builder);
        }
        public partial class AgentRow : DataRow {
            internal AgentRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public Guid FkSecondaryMediaServer { get => (Guid)this["FkSecondaryMediaServer"]; set => this["FkSecondaryMediaServer"] = value; }
            public bool IsFkSecondaryMediaServerNull() => this.IsNull("FkSecondaryMediaServer");
            public void SetFkSecondaryMediaServerNull() => this["FkSecondaryMediaServer"] = DBNull.Value;
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public int ClassOfService { get => (int)this["ClassOfService"]; set => this["ClassOfService"] = value; }
            public int ClassOfRestriction { get => (int)this["ClassOfRestriction"]; set => this["ClassOfRestriction"] = value; }
            public bool IsHotdesking { get => (bool)this["IsHotdesking"]; set => this["IsHotdesking"] = value; }
            public bool ExternalHotDeskLicense { get => (bool)this["ExternalHotDeskLicense"]; set => this["ExternalHotDeskLicense"] = value; }
            public string ExternalHotDeskNumber { get => (string)this["ExternalHotDeskNumber"]; set => this["ExternalHotDeskNumber"] = value; }
            public string ExternalHotDeskDialingPrefix { get => (string)this["ExternalHotDeskDialingPrefix"]; set => this["ExternalHotDeskDialingPrefix"] = value; }
            public string UserPin { get => (string)this["UserPin"]; set => this["UserPin"] = value; }
            public bool ExcludeFromZENVAFEN { get => (bool)this["ExcludeFromZENVAFEN"]; set => this["ExcludeFromZENVAFEN"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_Agent_FkMediaServer");
            public MediaServerRow SecondaryMediaSever => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_Agent_FkSecondaryMedia");
            public AgentGroupMemberRow[] GetAgentGroupMemberRows() => (AgentGroupMemberRow[])this.GetChildRows("Agent_Id_Fk_AgentGroupMembers_FkAgent");
        }

        public partial class AgentGroupMemberDataTable {
            public DataColumn FkAgentColumn => this.columnFkAgent;
            public DataColumn SkillColumn => this.columnSkill;
            public int Count => this.Rows.Count;
            public AgentGroupMemberRow this[int index] => (AgentGroupMemberRow)this.Rows[index];
            public AgentGroupMemberRow NewAgentGroupMemberRow() => (AgentGroupMemberRow)this.NewRow();
            public void AddAgentGroupMemberRow(AgentGroupMemberRow row) => this.Rows.Add(row);
            private void InitClass() { DefineColumns(this, "FkAgentGroup", G, "FkAgent", G, "Skill", I); this.InitVars(); }
            internal void InitVars() { this.columnFkAgentGroup = this.Columns["FkAgentGroup"]; this.columnFkAgent = this.Columns["FkAgent"]; this.columnSkill = this.Columns["Skill"]; }
            protected override DataTable CreateInstance() => new AgentGroupMemberDataTable();
            protected override Type GetRowType() => typeof(AgentGroupMemberRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AgentGroupMemberRow(builder);
        }
        public partial class AgentGroupMemberRow : DataRow {
            internal AgentGroupMemberRow(DataRowBuilder rb) : base(rb) { }
            public Guid FkAgentGroup { get => (Guid)this["FkAgentGroup"]; set => this["FkAgentGroup"] = value; }
            public Guid FkAgent { get => (Guid)this["FkAgent"]; set => this["FkAgent"] = value; }
            public int Skill { get => (int)this["Skill"]; set => this["Skill"] = value; }
            public AgentRow AgentRow => (AgentRow)this.GetParentRow("Agent_Id_Fk_AgentGroupMembers_FkAgent");
            public AgentGroupRow AgentGroupRow => (AgentGroupRow)this.GetParentRow("AgentGroup_Id_Fk_AgentGroupMembers_FkAgentGroup");
        }
        public class AgentGroupMemberRowChangeEvent : EventArgs {
            public AgentGroupMemberRowChangeEvent(AgentGroupMemberRow row, DataRowAction action) { Row = row; Action = action; }
            public AgentGroupMemberRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void AgentGroupMemberRowChangeEventHandler(object sender, AgentGroupMemberRowChangeEvent e);

        [Serializable]
        public partial class UnlinkedAgentGroupMemberDataTable {
            private DataColumn columnAgentGroupDialable;
            private DataColumn columnAgentGroupMediaServerIp;
            private DataColumn columnAgentDialable;
            private DataColumn columnAgentMediaServerIp;
            private DataColumn columnSkill;
            private DataColumn columnIsPresent;
            public UnlinkedAgentGroupMemberDataTable() { this.TableName = "UnlinkedAgentGroupMember"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal UnlinkedAgentGroupMemberDataTable(DataTable table) { CopyTable(this, table); }
            protected UnlinkedAgentGroupMemberDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { this.InitVars(); }
        }
        public class UnlinkedAgentGroupMemberRowChangeEvent : EventArgs {
            public UnlinkedAgentGroupMemberRowChangeEvent(UnlinkedAgentGroupMemberRow row, DataRowAction action) { Row = row; Action = action; }
            public UnlinkedAgentGroupMemberRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void UnlinkedAgentGroupMemberRowChangeEventHandler(object sender, UnlinkedAgentGroupMemberRowChangeEvent e);

        public partial class QueueDataTable {
            private void InitClass() {
                DefineColumns(this, "Id", G, "Dialable", S, "FkMediaServer", G, "Reporting", S, "Name", S, "Priority", I, "RealTimeEventsEnabled", B, "InterflowEnabled", B, "InterflowTime", T, "InterflowNumber", S,
                    "AllowOverflowToInterflowBeforeTimeOut", B, "InterflowToThisQueueUsesThisQueuePriority", B, "UnavailableAnswerPointNumber", S, "ExcludeFromZENVAFEN", B, "RepeatRecordingEnabled", B, "RepeatRecordingInterval", T,
                    "DtmfReceiverUnavailableAction", I, "DtmfReceiverUnavailableAnswerPointDialable", S,
                    "Recording1AlternativeDialable", S, "Recording1DelayStartTime", T, "Recording1DialableNumber", S, "Recording1EmbeddedMusicSource", I, "Recording1InterflowDialingList", I,
                    "Recording2AlternativeDialable", S, "Recording2DelayStartTime", T, "Recording2DialableNumber", S, "Recording2EmbeddedMusicSource", I, "Recording2InterflowDialingList", I,
                    "Recording3AlternativeDialable", S, "Recording3DelayStartTime", T, "Recording3DialableNumber", S, "Recording3EmbeddedMusicSource", I, "Recording3InterflowDialingList", I,
                    "Recording4AlternativeDialable", S, "Recording4DelayStartTime", T, "Recording4DialableNumber", S, "Recording4EmbeddedMusicSource", I, "Recording4InterflowDialingList", I,
                    "Recording4ReleaseDigitReceiverAfterRecording", B, "Recording3ReleaseDigitReceiverAfterRecording", B, "Recording2ReleaseDigitReceiverAfterRecording", B, "Recording1ReleaseDigitReceiverAfterRecording", B);
                this.InitVars();
            }
            public QueueRow NewQueueRow() => (QueueRow)this.NewRow();
            public void RemoveQueueRow(QueueRow row) => this.Rows.Remove(row);
            protected override Type GetRowType() => typeof(QueueRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new QueueRow(builder);
        }
        public partial class QueueRow : DataRow {
            internal QueueRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public Guid FkMediaServer { get => (Guid)this["FkMediaServer"]; set => this["FkMediaServer"] = value; }
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public int Priority { get => (int)this["Priority"]; set => this["Priority"] = value; }
            public bool RealTimeEventsEnabled { get => (bool)this["RealTimeEventsEnabled"]; set => this["RealTimeEventsEnabled"] = value; }
            public bool InterflowEnabled { get => (bool)this["InterflowEnabled"]; set => this["InterflowEnabled"] = value; }
            public TimeSpan InterflowTime { get => (TimeSpan)this["InterflowTime"]; set => this["InterflowTime"] = value; }
            public string InterflowNumber { get => (string)this["InterflowNumber"]; set => this["InterflowNumber"] = value; }
            public bool AllowOverflowToInterflowBeforeTimeOut { get => (bool)this["AllowOverflowToInterflowBeforeTimeOut"]; set => this["AllowOverflowToInterflowBeforeTimeOut"] = value; }
            public bool InterflowToThisQueueUsesThisQueuePriority { get => (bool)this["InterflowToThisQueueUsesThisQueuePriority"]; set => this["InterflowToThisQueueUsesThisQueuePriority"] = value; }
            public string UnavailableAnswerPointNumber { get => (string)this["UnavailableAnswerPointNumber"]; set => this["UnavailableAnswerPointNumber"] = value; }
            public bool ExcludeFromZENVAFEN { get => (bool)this["ExcludeFromZENVAFEN"]; set => this["ExcludeFromZENVAFEN"] = value; }
            public bool RepeatRecordingEnabled { get => (bool)this["RepeatRecordingEnabled"]; set => this["RepeatRecordingEnabled"] = value; }
            public TimeSpan RepeatRecordingInterval { get => (TimeSpan)this["RepeatRecordingInterval"]; set => this["RepeatRecordingInterval"] = value; }
            public int DtmfReceiverUnavailableAction { get => (int)this["DtmfReceiverUnavailableAction"]; set => this["DtmfReceiverUnavailableAction"] = value; }
            public string DtmfReceiverUnavailableAnswerPointDialable { get => (string)this["DtmfReceiverUnavailableAnswerPointDialable"]; set => this["DtmfReceiverUnavailableAnswerPointDialable"] = value; }
            public string Recording1AlternativeDialable { get => (string)this["Recording1AlternativeDialable"]; set => this["Recording1AlternativeDialable"] = value; }
            public TimeSpan Recording1DelayStartTime { get => (TimeSpan)this["Recording1DelayStartTime"]; set => this["Recording1DelayStartTime"] = value; }
            public string Recording1DialableNumber { get => (string)this["Recording1DialableNumber"]; set => this["Recording1DialableNumber"] = value; }
            public int Recording1EmbeddedMusicSource { get => (int)this["Recording1EmbeddedMusicSource"]; set => this["Recording1EmbeddedMusicSource"] = value; }
            public int Recording1InterflowDialingList { get => (int)this["Recording1InterflowDialingList"]; set => this["Recording1InterflowDialingList"] = value; }
            public bool Recording1ReleaseDigitReceiverAfterRecording { get => (bool)this["Recording1ReleaseDigitReceiverAfterRecording"]; set => this["Recording1ReleaseDigitReceiverAfterRecording"] = value; }
            public string Recording2AlternativeDialable { get => (string)this["Recording2AlternativeDialable"]; set => this["Recording2AlternativeDialable"] = value; }
            public TimeSpan Recording2DelayStartTime { get => (TimeSpan)this["Recording2DelayStartTime"]; set => this["Recording2DelayStartTime"] = value; }
            public string Recording2DialableNumber { get => (string)this["Recording2DialableNumber"]; set => this["Recording2DialableNumber"] = value; }
            public int Recording2EmbeddedMusicSource { get => (int)this["Recording2EmbeddedMusicSource"]; set => this["Recording2EmbeddedMusicSource"] = value; }
            public int Recording2InterflowDialingList { get => (int)this["Recording2InterflowDialingList"]; set => this["Recording2InterflowDialingList"] = value; }
            public bool Recording2ReleaseDigitReceiverAfterRecording { get => (bool)this["Recording2ReleaseDigitReceiverAfterRecording"]; set => this["Recording2ReleaseDigitReceiverAfterRecording"] = value; }
            public string Recording3AlternativeDialable { get => (string)this["Recording3AlternativeDialable"]; set => this["Recording3AlternativeDialable"] = value; }
            public TimeSpan Recording3DelayStartTime { get => (TimeSpan)this["Recording3DelayStartTime"]; set => this["Recording3DelayStartTime"] = value; }
            public string Recording3DialableNumber { get => (string)this["Recording3DialableNumber"]; set => this["Recording3DialableNumber"] = value; }
            public int Recording3EmbeddedMusicSource { get => (int)this["Recording3EmbeddedMusicSource"]; set => this["Recording3EmbeddedMusicSource"] = value; }
            public int Recording3InterflowDialingList { get => (int)this["Recording3InterflowDialingList"]; set => this["Recording3InterflowDialingList"] = value; }
            public bool Recording3ReleaseDigitReceiverAfterRecording { get => (bool)this["Recording3ReleaseDigitReceiverAfterRecording"]; set => this["Recording3ReleaseDigitReceiverAfterRecording"] = value; }
            public string Recording4AlternativeDialable { get => (string)this["Recording4AlternativeDialable"]; set => this["Recording4AlternativeDialable"] = value; }
            public TimeSpan Recording4DelayStartTime { get => (TimeSpan)this["Recording4DelayStartTime"]; set => this["Recording4DelayStartTime"] = value; }
            public string Recording4DialableNumber { get => (string)this["Recording4DialableNumber"]; set => this["Recording4DialableNumber"] = value; }
            public int Recording4EmbeddedMusicSource { get => (int)this["Recording4EmbeddedMusicSource"]; set => this["Recording4EmbeddedMusicSource"] = value; }
            public int Recording4InterflowDialingList { get => (int)this["Recording4InterflowDialingList"]; set => this["Recording4InterflowDialingList"] = value; }
            public bool Recording4ReleaseDigitReceiverAfterRecording { get => (bool)this["Recording4ReleaseDigitReceiverAfterRecording"]; set => this["Recording4ReleaseDigitReceiverAfterRecording"] = value; }
            public MediaServerRow MediaServerRow => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_Queue_FKMediaServer");
            public QueueMemberRow[] GetQueueMemberRows() => (QueueMemberRow[])this.GetChildRows("Queue_Id_Fk_QueueMembers_FkQueue");
        }
        public class QueueRowChangeEvent : EventArgs {
            public QueueRowChangeEvent(QueueRow row, DataRowAction action) { Row = row; Action = action; }
            public QueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void QueueRowChangeEventHandler(object sender, QueueRowChangeEvent e);

        // The switch sync's (152 Icp3300Media) ring groups and the find-or-create and prune of the unlinked member
        // tables: a member row's first two columns hold its group (dialable, home media server IP or id), the
        // next the member as the switch lists it.
        [Serializable]
        public partial class RingGroupDataTable : PbxConfigTable<RingGroupRow> {
            public RingGroupDataTable() : base("RingGroup", "Id", G, "Dialable", S, "FkMediaServer", G, "FkSecondaryMediaServer", G, "Name", S, "RingGroupMode", I, "Type", I, "CallCoverageServiceNumber", I, "CallRingingTimer", T, "CascadeRingingTimer", T, "CallQueueTimer", T, "OverflowPoint", S, "PredictiveOverflowAverageCallDuration", T, "ClassOfService", I, "ExcludeFromZENVAFEN", B) { }
            internal RingGroupDataTable(DataTable table) : base(table) { }
            protected RingGroupDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }
        public partial class RingGroupRow : DataRow {
            internal RingGroupRow(DataRowBuilder rb) : base(rb) { }
            public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
            public string Dialable { get => (string)this["Dialable"]; set => this["Dialable"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm RingGroupMode { get => (jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm)(int)this["RingGroupMode"]; set => this["RingGroupMode"] = (int)value; }
            public int Type { get => (int)this["Type"]; set => this["Type"] = value; }
            public int CallCoverageServiceNumber { get => (int)this["CallCoverageServiceNumber"]; set => this["CallCoverageServiceNumber"] = value; }
            public TimeSpan CallRingingTimer { get => (TimeSpan)this["CallRingingTimer"]; set => this["CallRingingTimer"] = value; }
            public TimeSpan CascadeRingingTimer { get => (TimeSpan)this["CascadeRingingTimer"]; set => this["CascadeRingingTimer"] = value; }
            public TimeSpan CallQueueTimer { get => (TimeSpan)this["CallQueueTimer"]; set => this["CallQueueTimer"] = value; }
            public string OverflowPoint { get => (string)this["OverflowPoint"]; set => this["OverflowPoint"] = value; }
            public TimeSpan PredictiveOverflowAverageCallDuration { get => (TimeSpan)this["PredictiveOverflowAverageCallDuration"]; set => this["PredictiveOverflowAverageCallDuration"] = value; }
            public int ClassOfService { get => (int)this["ClassOfService"]; set => this["ClassOfService"] = value; }
            public bool ExcludeFromZENVAFEN { get => (bool)this["ExcludeFromZENVAFEN"]; set => this["ExcludeFromZENVAFEN"] = value; }
            public void SetFkSecondaryMediaServerNull() => this["FkSecondaryMediaServer"] = Convert.DBNull;
            public bool IsFkSecondaryMediaServerNull() => this.IsNull("FkSecondaryMediaServer");
            public int Mode { get => (int)this["RingGroupMode"]; set => this["RingGroupMode"] = value; }
            public MediaServerRow MediaServer => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_RingGroup_FkMediaServer");
            public MediaServerRow SecondaryMediaServer => (MediaServerRow)this.GetParentRow("MediaServer_Id_Fk_RingGroup_FkSecondaryMediaServer");
        }

        [Serializable]
        public partial class UnlinkedRingGroupMemberDataTable : PbxConfigTable<UnlinkedRingGroupMemberRow> {
            public UnlinkedRingGroupMemberDataTable() : base("UnlinkedRingGroupMember", "RingGroupDialable", S, "RingGroupMediaServerIp", S, "ExtensionDialable", S, "ExtensionMediaServerIp", S, "Index", I, "Present", B) { }
            internal UnlinkedRingGroupMemberDataTable(DataTable table) : base(table) { }
            protected UnlinkedRingGroupMemberDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public DataColumn RingGroupDialableColumn => this.Columns["RingGroupDialable"];
            public DataColumn RingGroupMediaServerIpColumn => this.Columns["RingGroupMediaServerIp"];
            public UnlinkedRingGroupMemberRow FindCreateDeviceIn(string aGroup, string aGroupIp, string aMember, string aMemberIp) => (UnlinkedRingGroupMemberRow)FindCreateMember(this, aGroup, aGroupIp, aMember, aMemberIp);
            public void RemoveMembersNotIn(string aGroup, string aGroupIp, IEnumerable<string> aMembers) => PbxConfig.RemoveMembersNotIn(this, aGroup, 1, aGroupIp, 2, aMembers);
        }
        public partial class UnlinkedRingGroupMemberRow : DataRow {
            internal UnlinkedRingGroupMemberRow(DataRowBuilder rb) : base(rb) { }
            public int Index { get => (int)this["Index"]; set => this["Index"] = value; }
            public bool Present { get => (bool)this["Present"]; set => this["Present"] = value; }
            public string ExtensionDialable { get => (string)this["ExtensionDialable"]; set => this["ExtensionDialable"] = value; }
            public MediaServerRow ExtensionMediaServer => ((PbxConfig)this.Table.DataSet).MediaServer.FindByIpAddress(this["ExtensionMediaServerIp"] as string);
        }

        // the Active Directory sync's users and groups, keyed by their security identifier
        public partial class ActiveDirectoryUserDataTable {
            public ActiveDirectoryUserRow FindCreateRow(string aSecurityIdentifier) => (ActiveDirectoryUserRow)FindCreateMember(this, aSecurityIdentifier);
        }
        public partial class ActiveDirectoryGroupDataTable {
            public ActiveDirectoryGroupRow FindCreateRow(string aSecurityIdentifier) => (ActiveDirectoryGroupRow)FindCreateMember(this, aSecurityIdentifier);
        }
        public partial class UnlinkedAgentGroupMemberDataTable {
            public UnlinkedAgentGroupMemberRow FindCreateDeviceIn(string aGroup, string aGroupIp, string aMember, string aMemberIp) => (UnlinkedAgentGroupMemberRow)FindCreateMember(this, aGroup, aGroupIp, aMember, aMemberIp);
            public void RemoveMembersNotIn(string aGroup, string aGroupIp, IEnumerable<string> aMembers) => PbxConfig.RemoveMembersNotIn(this, aGroup, 1, aGroupIp, 2, aMembers);
        }
        public partial class UnlinkedQueueMemberDataTable {
            public UnlinkedQueueMemberRow FindCreateDeviceIn(string aQueue, string aQueueIp, string aGroup, string aGroupIp) => (UnlinkedQueueMemberRow)FindCreateMember(this, aQueue, aQueueIp, aGroup, aGroupIp);
            public void RemoveMembersNotIn(string aQueue, string aQueueIp, IEnumerable<string> aMembers) => PbxConfig.RemoveMembersNotIn(this, aQueue, 1, aQueueIp, 2, aMembers);
        }
        public partial class UnlinkedHuntGroupMemberDataTable {
            public UnlinkedHuntGroupMemberRow FindCreateDeviceIn(string aGroup, string aGroupIp, string aMember, string aMemberIp) => (UnlinkedHuntGroupMemberRow)FindCreateMember(this, aGroup, aGroupIp, aMember, aMemberIp);
            public void RemoveMembersNotIn(string aGroup, string aGroupIp, IEnumerable<string> aMembers) => PbxConfig.RemoveMembersNotIn(this, aGroup, 1, aGroupIp, 2, aMembers);
        }
        public partial class UnlinkedTrunkGroupMemberDataTable {
            // a trunk group member is kept by its group, its trunk and its media server's id
            public UnlinkedTrunkGroupMemberRow FindCreateDeviceIn(string aGroup, string aTrunk, string aMediaServerIp) => (UnlinkedTrunkGroupMemberRow)FindCreateMember(this, aGroup, aTrunk, ((PbxConfig)this.DataSet).FindMediaServerIdFor(aMediaServerIp));
            public void RemoveMembersNotIn(string aGroup, Guid aMediaServerId, IEnumerable<string> aTrunks) => PbxConfig.RemoveMembersNotIn(this, aGroup, 2, aMediaServerId, 1, aTrunks);
        }
        public partial class FeatureAccessCodeDataTable {
            public FeatureAccessCodeRow FindCreateRow(string aName, string aMediaServerIp) {
                var mediaServerId = ((PbxConfig)this.DataSet).FindMediaServerIdFor(aMediaServerIp);
                var row = this.Where(DataSetUtil.IsAccessible).FirstOrDefault(r => r.FkMediaServer == mediaServerId && r.Name == aName);
                if (row == null) {
                    row = (FeatureAccessCodeRow)this.NewRow();
                    row.Id = Guid.NewGuid();
                    row.FkMediaServer = mediaServerId;
                    row.Name = aName;
                    this.Rows.Add(row);
                }
                return row;
            }
        }

        static void Purge(DataRow aRow) {
            foreach (DataRelation relation in aRow.Table.ChildRelations)
                foreach (var child in aRow.GetChildRows(relation)) Purge(child);
            if (aRow.RowState != DataRowState.Deleted && aRow.RowState != DataRowState.Detached) aRow.Delete();
        }

        static DataRow FindCreateMember(DataTable aTable, params object[] aValues) {
            var values = aValues.Select(v => v ?? DBNull.Value).ToArray();
            var row = aTable.Rows.Cast<DataRow>().Where(DataSetUtil.IsAccessible).FirstOrDefault(r => values.Select((v, i) => Equals(r[i], v)).All(same => same));
            if (row == null) {
                row = aTable.NewRow();
                for (int i = 0; i < values.Length; i++) row[i] = values[i];
                aTable.Rows.Add(row);
            }
            return row;
        }

        static void RemoveMembersNotIn(DataTable aTable, object aGroup, int aMediaColumn, object aMedia, int aMemberColumn, IEnumerable<string> aMembers) {
            var members = new HashSet<string>(aMembers);
            aTable.Rows.Cast<DataRow>().Where(DataSetUtil.IsAccessible)
                .Where(r => Equals(r[0], aGroup ?? (object)DBNull.Value) && Equals(r[aMediaColumn], aMedia ?? DBNull.Value) && !members.Contains(r[aMemberColumn] as string))
                .ToList().ForEach(r => r.Delete());
        }
    }
}
