using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    [Serializable]
    [HelpKeyword("vs.data.DataSet")]
    [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [XmlSchemaProvider("GetTypedDataSetSchema")]
    [XmlRoot("PbxConfig")]
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    public partial class PbxConfig : DataSet
    {
        private const string cFkMediaServerColumn = "FkMediaServer";
        private const string cFkSecondaryMediaServerColumn = "FkSecondaryMediaServer";
        private const string cDialableColumn = "Dialable";
        private const string cIdColumn = "Id";

        private MediaServerDataTable tableMediaServer;
        private QueueDataTable tableQueue;
        private AgentGroupDataTable tableAgentGroup;
        private QueueMemberDataTable tableQueueMember;
        private AgentDataTable tableAgent;
        private AgentGroupMemberDataTable tableAgentGroupMember;
        private TrunkGroupDataTable tableTrunkGroup;
        private TrunkDataTable tableTrunk;
        private TrunkGroupMemberDataTable tableTrunkGroupMember;
        private ExtensionDataTable tableExtension;
        private UnlinkedQueueMemberDataTable tableUnlinkedQueueMember;
        private UnlinkedAgentGroupMemberDataTable tableUnlinkedAgentGroupMember;
        private UnlinkedTrunkGroupMemberDataTable tableUnlinkedTrunkGroupMember;
        private ClassOfServiceDataTable tableClassOfService;
        private ClassOfRestrictionDataTable tableClassOfRestriction;
        private SystemOptionsDataTable tableSystemOptions;
        private SmdrOptionsDataTable tableSmdrOptions;
        private FeatureAccessCodeDataTable tableFeatureAccessCode;
        private DndCodeDataTable tableDndCode;
        private JobHistoryDataTable tableJobHistory;
        private ActiveDirectoryUserDataTable tableActiveDirectoryUser;
        private HuntGroupDataTable tableHuntGroup;
        private HuntGroupMemberDataTable tableHuntGroupMember;
        private UnlinkedHuntGroupMemberDataTable tableUnlinkedHuntGroupMember;
        private RingGroupDataTable tableRingGroup;
        private UnlinkedRingGroupMemberDataTable tableUnlinkedRingGroupMember;
        private ActiveDirectoryGroupMemberDataTable tableActiveDirectoryGroupMember;
        private ActiveDirectoryGroupDataTable tableActiveDirectoryGroup;

        private DataRelation relationMediaServer_Id_Fk_Queue_FKMediaServer;
        private DataRelation relationMediaServer_Id_Fk_AgentGroup_FKMediaServer;
        private DataRelation relationMediaServer_Id_Fk_AgentGroup_FkSecondaryMedia;
        private DataRelation relationQueue_Id_Fk_QueueMembers_FkQueue;
        private DataRelation relationAgentGroup_Id_Fk_QueueMembers_FkAgentGroup;
        private DataRelation relationMediaServer_Id_Fk_Agent_FkMediaServer;
        private DataRelation relationMediaServer_Id_Fk_Agent_FkSecondaryMedia;
        private DataRelation relationAgent_Id_Fk_AgentGroupMembers_FkAgent;
        private DataRelation relationAgentGroup_Id_Fk_AgentGroupMembers_FkAgentGroup;
        private DataRelation relationMediaServer_Id_Fk_TrunkGroup_FkMediaServer;
        private DataRelation relationMediaServer_Id_Fk_Trunk_FkTrunk;
        private DataRelation relationTrunkGroup_Id_Fk_TrunkGroupMembers_FkTrunkGroup;
        private DataRelation relationTrunk_Id_Fk_TrunkGroupMembers_FkTrunk;
        private DataRelation relationMediaServer_Id_Fk_Extension_FkMediaServer;
        private DataRelation relationMediaServer_Id_Fk_Extension_FkSecondaryMediaServer;
        private DataRelation relationMediaServer_Id_Fk_UnlinkedTrunkGroupMembers_FkMediaServer;
        private DataRelation relationMediaServer_Id_Fk_ClassOfService_FkMediaServer;
        private DataRelation relationMediaServer_Id_Fk_ClassOfRestriction_FkMediaServer;
        private DataRelation relationMediaServer_Id_Fk_SystemOptions_FkMediaServer;
        private DataRelation relationMediaServer_Id_Fk_SmdrOptions_FkMediaServer;
        private DataRelation relationMediaServer_Id_Fk_FeatureAccessCode_FkMediaServer;
        private DataRelation relationMediaServer_Id_Fk_DndCode_FkMediaServer;
        private DataRelation relationMediaServerRowByMediaServer_Id_Fk_HuntGroup_FkSecondaryMedia;
        private DataRelation relationFK_MediaServer_HuntGroup;
        private DataRelation relationExtension_Id_HuntGroupMember_FkExtension;
        private DataRelation relationHuntGroup_Id_HuntGroupMember_FkHuntGroup;
        private DataRelation relationActiveDirectoryGroup_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkGroupSid;
        private DataRelation relationActiveDirectoryUser_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkUserSid;

        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        [DebuggerNonUserCode]
        public PbxConfig()
        {
            this.BeginInit();
            this.InitClass();
            var schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }

        [DebuggerNonUserCode]
        protected PbxConfig(SerializationInfo info, StreamingContext context)
            : base(info, context, false)
        {
            if (this.IsBinarySerialized(info, context))
            {
                this.InitVars(false);
                var binaryChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += binaryChangedHandler;
                this.Relations.CollectionChanged += binaryChangedHandler;
                return;
            }

            var schema = (string)info.GetValue("XmlSchema", typeof(string));
            if (this.DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)
            {
                var dataSet = new DataSet();
                dataSet.ReadXmlSchema(new XmlTextReader(new StringReader(schema)) { DtdProcessing = DtdProcessing.Prohibit });
                if (dataSet.Tables["MediaServer"] != null)
                    base.Tables.Add(new MediaServerDataTable(dataSet.Tables["MediaServer"]));
                if (dataSet.Tables["Queue"] != null)
                    base.Tables.Add(new QueueDataTable(dataSet.Tables["Queue"]));
                if (dataSet.Tables["AgentGroup"] != null)
                    base.Tables.Add(new AgentGroupDataTable(dataSet.Tables["AgentGroup"]));
                if (dataSet.Tables["QueueMember"] != null)
                    base.Tables.Add(new QueueMemberDataTable(dataSet.Tables["QueueMember"]));
                if (dataSet.Tables["Agent"] != null)
                    base.Tables.Add(new AgentDataTable(dataSet.Tables["Agent"]));
                if (dataSet.Tables["AgentGroupMember"] != null)
                    base.Tables.Add(new AgentGroupMemberDataTable(dataSet.Tables["AgentGroupMember"]));
                if (dataSet.Tables["TrunkGroup"] != null)
                    base.Tables.Add(new TrunkGroupDataTable(dataSet.Tables["TrunkGroup"]));
                if (dataSet.Tables["Trunk"] != null)
                    base.Tables.Add(new TrunkDataTable(dataSet.Tables["Trunk"]));
                if (dataSet.Tables["TrunkGroupMember"] != null)
                    base.Tables.Add(new TrunkGroupMemberDataTable(dataSet.Tables["TrunkGroupMember"]));
                if (dataSet.Tables["Extension"] != null)
                    base.Tables.Add(new ExtensionDataTable(dataSet.Tables["Extension"]));
                if (dataSet.Tables["UnlinkedQueueMember"] != null)
                    base.Tables.Add(new UnlinkedQueueMemberDataTable(dataSet.Tables["UnlinkedQueueMember"]));
                if (dataSet.Tables["UnlinkedAgentGroupMember"] != null)
                    base.Tables.Add(new UnlinkedAgentGroupMemberDataTable(dataSet.Tables["UnlinkedAgentGroupMember"]));
                if (dataSet.Tables["UnlinkedTrunkGroupMember"] != null)
                    base.Tables.Add(new UnlinkedTrunkGroupMemberDataTable(dataSet.Tables["UnlinkedTrunkGroupMember"]));
                if (dataSet.Tables["ClassOfService"] != null)
                    base.Tables.Add(new ClassOfServiceDataTable(dataSet.Tables["ClassOfService"]));
                if (dataSet.Tables["ClassOfRestriction"] != null)
                    base.Tables.Add(new ClassOfRestrictionDataTable(dataSet.Tables["ClassOfRestriction"]));
                if (dataSet.Tables["SystemOptions"] != null)
                    base.Tables.Add(new SystemOptionsDataTable(dataSet.Tables["SystemOptions"]));
                if (dataSet.Tables["SmdrOptions"] != null)
                    base.Tables.Add(new SmdrOptionsDataTable(dataSet.Tables["SmdrOptions"]));
                if (dataSet.Tables["FeatureAccessCode"] != null)
                    base.Tables.Add(new FeatureAccessCodeDataTable(dataSet.Tables["FeatureAccessCode"]));
                if (dataSet.Tables["DndCode"] != null)
                    base.Tables.Add(new DndCodeDataTable(dataSet.Tables["DndCode"]));
                if (dataSet.Tables["JobHistory"] != null)
                    base.Tables.Add(new JobHistoryDataTable(dataSet.Tables["JobHistory"]));
                if (dataSet.Tables["ActiveDirectoryUser"] != null)
                    base.Tables.Add(new ActiveDirectoryUserDataTable(dataSet.Tables["ActiveDirectoryUser"]));
                if (dataSet.Tables["HuntGroup"] != null)
                    base.Tables.Add(new HuntGroupDataTable(dataSet.Tables["HuntGroup"]));
                if (dataSet.Tables["HuntGroupMember"] != null)
                    base.Tables.Add(new HuntGroupMemberDataTable(dataSet.Tables["HuntGroupMember"]));
                if (dataSet.Tables["UnlinkedHuntGroupMember"] != null)
                    base.Tables.Add(new UnlinkedHuntGroupMemberDataTable(dataSet.Tables["UnlinkedHuntGroupMember"]));
                if (dataSet.Tables["RingGroup"] != null)
                    base.Tables.Add(new RingGroupDataTable(dataSet.Tables["RingGroup"]));
                if (dataSet.Tables["UnlinkedRingGroupMember"] != null)
                    base.Tables.Add(new UnlinkedRingGroupMemberDataTable(dataSet.Tables["UnlinkedRingGroupMember"]));
                if (dataSet.Tables["ActiveDirectoryGroupMember"] != null)
                    base.Tables.Add(new ActiveDirectoryGroupMemberDataTable(dataSet.Tables["ActiveDirectoryGroupMember"]));
                if (dataSet.Tables["ActiveDirectoryGroup"] != null)
                    base.Tables.Add(new ActiveDirectoryGroupDataTable(dataSet.Tables["ActiveDirectoryGroup"]));

                this.DataSetName = dataSet.DataSetName;
                this.Prefix = dataSet.Prefix;
                this.Namespace = dataSet.Namespace;
                this.Locale = dataSet.Locale;
                this.CaseSensitive = dataSet.CaseSensitive;
                this.EnforceConstraints = dataSet.EnforceConstraints;
                this.Merge(dataSet, false, MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                this.ReadXmlSchema(new XmlTextReader(new StringReader(schema)) { DtdProcessing = DtdProcessing.Prohibit });
            }

            this.GetSerializationData(info, context);
            var schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MediaServerDataTable MediaServer
        {
            get { return this.tableMediaServer; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public QueueDataTable Queue
        {
            get { return this.tableQueue; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AgentGroupDataTable AgentGroup
        {
            get { return this.tableAgentGroup; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public QueueMemberDataTable QueueMember
        {
            get { return this.tableQueueMember; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AgentDataTable Agent
        {
            get { return this.tableAgent; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AgentGroupMemberDataTable AgentGroupMember
        {
            get { return this.tableAgentGroupMember; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TrunkGroupDataTable TrunkGroup
        {
            get { return this.tableTrunkGroup; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TrunkDataTable Trunk
        {
            get { return this.tableTrunk; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TrunkGroupMemberDataTable TrunkGroupMember
        {
            get { return this.tableTrunkGroupMember; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ExtensionDataTable Extension
        {
            get { return this.tableExtension; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UnlinkedQueueMemberDataTable UnlinkedQueueMember
        {
            get { return this.tableUnlinkedQueueMember; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UnlinkedAgentGroupMemberDataTable UnlinkedAgentGroupMember
        {
            get { return this.tableUnlinkedAgentGroupMember; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UnlinkedTrunkGroupMemberDataTable UnlinkedTrunkGroupMember
        {
            get { return this.tableUnlinkedTrunkGroupMember; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ClassOfServiceDataTable ClassOfService
        {
            get { return this.tableClassOfService; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ClassOfRestrictionDataTable ClassOfRestriction
        {
            get { return this.tableClassOfRestriction; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SystemOptionsDataTable SystemOptions
        {
            get { return this.tableSystemOptions; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SmdrOptionsDataTable SmdrOptions
        {
            get { return this.tableSmdrOptions; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FeatureAccessCodeDataTable FeatureAccessCode
        {
            get { return this.tableFeatureAccessCode; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DndCodeDataTable DndCode
        {
            get { return this.tableDndCode; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public JobHistoryDataTable JobHistory
        {
            get { return this.tableJobHistory; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ActiveDirectoryUserDataTable ActiveDirectoryUser
        {
            get { return this.tableActiveDirectoryUser; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HuntGroupDataTable HuntGroup
        {
            get { return this.tableHuntGroup; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HuntGroupMemberDataTable HuntGroupMember
        {
            get { return this.tableHuntGroupMember; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UnlinkedHuntGroupMemberDataTable UnlinkedHuntGroupMember
        {
            get { return this.tableUnlinkedHuntGroupMember; }
        }

        public RingGroupDataTable RingGroup
        {
            get { return this.tableRingGroup; }
        }

        public UnlinkedRingGroupMemberDataTable UnlinkedRingGroupMember
        {
            get { return this.tableUnlinkedRingGroupMember; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ActiveDirectoryGroupMemberDataTable ActiveDirectoryGroupMember
        {
            get { return this.tableActiveDirectoryGroupMember; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ActiveDirectoryGroupDataTable ActiveDirectoryGroup
        {
            get { return this.tableActiveDirectoryGroup; }
        }

        [DebuggerNonUserCode]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode
        {
            get { return this._schemaSerializationMode; }
            set { this._schemaSerializationMode = value; }
        }

        [DebuggerNonUserCode]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataTableCollection Tables
        {
            get { return base.Tables; }
        }

        [DebuggerNonUserCode]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations
        {
            get { return base.Relations; }
        }

        [DebuggerNonUserCode]
        protected override void InitializeDerivedDataSet()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [DebuggerNonUserCode]
        public override DataSet Clone()
        {
            var clone = (PbxConfig)base.Clone();
            clone.InitVars();
            clone.SchemaSerializationMode = this.SchemaSerializationMode;
            return clone;
        }

        [DebuggerNonUserCode]
        protected override bool ShouldSerializeTables()
        {
            return false;
        }

        [DebuggerNonUserCode]
        protected override bool ShouldSerializeRelations()
        {
            return false;
        }
        
        /// <summary>
        /// Loads an instance of this class from the cached dataset.
        /// </summary>
        public static PbxConfig Load()
        {
            var instance = new PbxConfig();

            // Load cache into memory first
            var cachedDataSet = DataSetCache.GetInstance()
                              .GetDataSetFromKey(instance.DataSetName);

            if (cachedDataSet != null)
            {
                instance.MergeEx(cachedDataSet);
                instance.AcceptChanges();
            }
            return instance;
        }

        /// <summary>
        /// Cache the instance.
        /// </summary>
        public void Save()
        {
            ClearLinkedMembers();
            DataSetCache.GetInstance().CacheDataSet(this, this.DataSetName);
        }

        public IEnumerable<MediaServerRow> GetMediaServers()
        {
            return MediaServer.AsEnumerable().Where(DataSetUtil.IsAccessible);
        }

        /// <summary>
        /// Links up all members
        /// </summary>
        public void LinkMembers()
        {
            ClearLinkedMembers();
            UnlinkedAgentGroupMember.ForEach(AgentGroupMember.CreateRowFrom);
            UnlinkedQueueMember.ForEach(QueueMember.CreateRowFrom);
            UnlinkedTrunkGroupMember.ForEach(TrunkGroupMember.CreateRowFrom);
            UnlinkedHuntGroupMember.ForEach(HuntGroupMember.CreateRowFrom);
        }

        /// <summary>
        /// Clears the linked member tables.
        /// </summary>
        public void ClearLinkedMembers()
        {
            AgentGroupMember.Clear();
            QueueMember.Clear();
            TrunkGroupMember.Clear();
            HuntGroupMember.Clear();
        }

        /// <summary>
        /// Attempts to find or create a device in the specified table. If created, the media server IP address link is made.
        /// </summary>
        /// <param name="aIpAddress">The media server IP address.</param>
        /// <returns>A new or existing row or null if errors occured or the table name did not exist or the table did not contain the necessary columns.</returns>
        public DataRow FindCreateDeviceIn(string aTableName, string aDialable, string aIpAddress)
        {
            return FindFrom(aTableName, aDialable, aIpAddress) ??
                CreateDeviceRowIn(aTableName, aDialable, aIpAddress);
        }

        /// <summary>
        /// Attempts to create a row for the media server in the specified table.
        /// </summary>
        /// <returns>A new or existing row or null if errors occured or the table name did not exist or the table did not contain the necessary columns.</returns>
        public DataRow FindCreateRowIn(string aTableName, string aIpAddress)
        {
            return FindFrom(aTableName, aIpAddress) ?? CreateRowIn(aTableName, aIpAddress);
        }

        /// <summary>
        /// Finds an existing media server matching the IP address, returning its primary key value, or <c>Guid.Empty</c> if not found.
        /// </summary>
        public Guid FindMediaServerIdFor(string aIpAddress)
        {
            return MediaServer.FindByIpAddress(aIpAddress)?.Id ?? Guid.Empty;
        }

        /// <summary>
        /// Finds a media server for the provided IP address and assoicated it with the specified row, if possible.
        /// </summary>
        public void SetSecondaryMediaTo(DataRow aRow, string aSecondaryMediaIpAddress)
        {
            if (AssertContainsColumns(aRow.Table, cFkSecondaryMediaServerColumn))
            {
                var primaryKeyValue = FindMediaServerIdFor(aSecondaryMediaIpAddress);
                aRow[cFkSecondaryMediaServerColumn] = primaryKeyValue == Guid.Empty ? (object)DBNull.Value : primaryKeyValue; 
            }
        }

        private static bool AssertContainsColumns(DataTable aTable, params string[] aColumnNames)
        {
            foreach (var columnName in aColumnNames)
            {
                if (!aTable.Columns.Contains(columnName)) throw CreateTableColumnException(aTable, columnName);
            }

            return true;
        }

        private static ArgumentException CreateTableColumnException(DataTable aTable, string aColumnName)
        {
            return new ArgumentException(string.Format("Table {0} does not contain column {1}", aTable.TableName, aColumnName));
        }

        private DataRow FindFrom(string aTableName, string aIpAddress)
        {
            var primaryKeyValue = FindMediaServerIdFor(aIpAddress);
            var dataTable = this.Tables[aTableName];

            return AssertContainsColumns(dataTable, cFkMediaServerColumn)
                       ? dataTable.SelectSingle(cFkMediaServerColumn, primaryKeyValue)
                       : null;
        }

        private DataRow FindFrom(string aTableName, string aDialable, string aIpAddress)
        {
            var primaryKeyValue = FindMediaServerIdFor(aIpAddress);
            var dataTable = this.Tables[aTableName];
            var escapedDialable = (aDialable ?? string.Empty).Replace("'", "''");

            return AssertContainsColumns(dataTable, cDialableColumn, cFkMediaServerColumn)
                       ? dataTable.SelectSingle(string.Format("[{0}] = '{1}' AND [{2}] = '{3}'", cDialableColumn, escapedDialable, cFkMediaServerColumn, primaryKeyValue))
                       : null;
        }

        private DataRow CreateDeviceRowIn(string aTableName, string aDialable, string aIpAddress)
        {
            var dataTable = this.Tables[aTableName];
            // Check for necessary columns
            if (!AssertContainsColumns(dataTable, cIdColumn, cDialableColumn, cFkMediaServerColumn)) return null;

            var row = CreateRowIn(aTableName, aIpAddress);
            row[cDialableColumn] = aDialable;

            return row;
        }

        private DataRow CreateRowIn(string aTableName, string aIpAddress)
        {
            var dataTable = this.Tables[aTableName];
            // Check for necessary columns
            if (!AssertContainsColumns(dataTable, cIdColumn, cFkMediaServerColumn)) return null;

            var row = dataTable.NewRow();
            row[cIdColumn] = Guid.NewGuid();
            row[cFkMediaServerColumn] = FindMediaServerIdFor(aIpAddress);
            dataTable.Rows.Add(row);

            return row;
        }
    }
}
