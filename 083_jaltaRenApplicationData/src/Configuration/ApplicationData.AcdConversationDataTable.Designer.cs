#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AcdConversationDataTable : global::System.Data.TypedTableBase<AcdConversationRow> {
            private global::System.Data.DataColumn columnConversationId;

            private global::System.Data.DataColumn columnFromName;

            private global::System.Data.DataColumn columnFromAddress;

            private global::System.Data.DataColumn columnToName;

            private global::System.Data.DataColumn columnToAddress;

            private global::System.Data.DataColumn columnSubject;

            private global::System.Data.DataColumn columnCollectedInfo;

            private global::System.Data.DataColumn columnAgentId;

            private global::System.Data.DataColumn columnAgentReporting;

            private global::System.Data.DataColumn columnAgentLastName;

            private global::System.Data.DataColumn columnAgentFirstName;

            private global::System.Data.DataColumn columnAgentMediaServerId;

            private global::System.Data.DataColumn columnAgentMediaServerType;

            private global::System.Data.DataColumn columnCurrentState;

            private global::System.Data.DataColumn columnTimeOfLastAgentResponse;

            private global::System.Data.DataColumn columnTimeOfferedToAgent;

            private global::System.Data.DataColumn columnQueueId;

            private global::System.Data.DataColumn columnQueueName;

            private global::System.Data.DataColumn columnQueueDialable;

            private global::System.Data.DataColumn columnQueueReporting;

            private global::System.Data.DataColumn columnDurationInQueue;

            private global::System.Data.DataColumn columnTimeOfferedToQueue;

            private global::System.Data.DataColumn columnTimeOfferedToSystem;

            private global::System.Data.DataColumn columnTransferCount;

            private global::System.Data.DataColumn columnTargetDurationForServiceLevel;

            private global::System.Data.DataColumn columnTimeOfLastCustomerResponse;

            private global::System.Data.DataColumn columnSupplementalDetails;

            private global::System.Data.DataColumn columnMediaSpecificInfo;

            private global::System.Data.DataColumn columnClassificationCodeRequired;

            private global::System.Data.DataColumn columnDirection;

            private global::System.Data.DataColumn columnType;

            private global::System.Data.DataColumn columnNative;

            private global::System.Data.DataColumn columnUiState;

            private global::System.Data.DataColumn columnTimeOfLastTransition;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AcdConversationDataTable() {
                this.TableName = "AcdConversation";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AcdConversationDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected AcdConversationDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConversationIdColumn {
                get {
                    return this.columnConversationId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FromNameColumn {
                get {
                    return this.columnFromName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FromAddressColumn {
                get {
                    return this.columnFromAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ToNameColumn {
                get {
                    return this.columnToName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ToAddressColumn {
                get {
                    return this.columnToAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubjectColumn {
                get {
                    return this.columnSubject;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CollectedInfoColumn {
                get {
                    return this.columnCollectedInfo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentIdColumn {
                get {
                    return this.columnAgentId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentReportingColumn {
                get {
                    return this.columnAgentReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentLastNameColumn {
                get {
                    return this.columnAgentLastName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentFirstNameColumn {
                get {
                    return this.columnAgentFirstName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentMediaServerIdColumn {
                get {
                    return this.columnAgentMediaServerId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentMediaServerTypeColumn {
                get {
                    return this.columnAgentMediaServerType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurrentStateColumn {
                get {
                    return this.columnCurrentState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeOfLastAgentResponseColumn {
                get {
                    return this.columnTimeOfLastAgentResponse;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeOfferedToAgentColumn {
                get {
                    return this.columnTimeOfferedToAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QueueIdColumn {
                get {
                    return this.columnQueueId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QueueNameColumn {
                get {
                    return this.columnQueueName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QueueDialableColumn {
                get {
                    return this.columnQueueDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QueueReportingColumn {
                get {
                    return this.columnQueueReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DurationInQueueColumn {
                get {
                    return this.columnDurationInQueue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeOfferedToQueueColumn {
                get {
                    return this.columnTimeOfferedToQueue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeOfferedToSystemColumn {
                get {
                    return this.columnTimeOfferedToSystem;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TransferCountColumn {
                get {
                    return this.columnTransferCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TargetDurationForServiceLevelColumn {
                get {
                    return this.columnTargetDurationForServiceLevel;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeOfLastCustomerResponseColumn {
                get {
                    return this.columnTimeOfLastCustomerResponse;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SupplementalDetailsColumn {
                get {
                    return this.columnSupplementalDetails;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MediaSpecificInfoColumn {
                get {
                    return this.columnMediaSpecificInfo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClassificationCodeRequiredColumn {
                get {
                    return this.columnClassificationCodeRequired;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DirectionColumn {
                get {
                    return this.columnDirection;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TypeColumn {
                get {
                    return this.columnType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NativeColumn {
                get {
                    return this.columnNative;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UiStateColumn {
                get {
                    return this.columnUiState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeOfLastTransitionColumn {
                get {
                    return this.columnTimeOfLastTransition;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AcdConversationRow this[int index] {
                get {
                    return ((AcdConversationRow)(this.Rows[index]));
                }
            }
            
            public event AcdConversationRowChangeEventHandler AcdConversationRowChanging;
            
            public event AcdConversationRowChangeEventHandler AcdConversationRowChanged;
            
            public event AcdConversationRowChangeEventHandler AcdConversationRowDeleting;
            
            public event AcdConversationRowChangeEventHandler AcdConversationRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAcdConversationRow(AcdConversationRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AcdConversationRow AddAcdConversationRow(string ConversationId, string FromName, string FromAddress, string ToName, string ToAddress, string Subject, string CollectedInfo, AgentStateRow parentAgentStateRowByFK_AgentState_AcdConversation, string AgentReporting, string AgentLastName, string AgentFirstName, System.Guid AgentMediaServerId, int AgentMediaServerType, int CurrentState, System.DateTime TimeOfLastAgentResponse, System.DateTime TimeOfferedToAgent, QueueNowRow parentQueueNowRowByFK_QueueNow_AcdConversation, string QueueName, string QueueDialable, string QueueReporting, System.TimeSpan DurationInQueue, System.DateTime TimeOfferedToQueue, System.DateTime TimeOfferedToSystem, int TransferCount, System.TimeSpan TargetDurationForServiceLevel, System.DateTime TimeOfLastCustomerResponse, object SupplementalDetails, string MediaSpecificInfo, bool ClassificationCodeRequired, int Direction, int Type, bool Native, object UiState, System.DateTime TimeOfLastTransition) {
                AcdConversationRow rowAcdConversationRow = ((AcdConversationRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ConversationId,
                        FromName,
                        FromAddress,
                        ToName,
                        ToAddress,
                        Subject,
                        CollectedInfo,
                        null,
                        AgentReporting,
                        AgentLastName,
                        AgentFirstName,
                        AgentMediaServerId,
                        AgentMediaServerType,
                        CurrentState,
                        TimeOfLastAgentResponse,
                        TimeOfferedToAgent,
                        null,
                        QueueName,
                        QueueDialable,
                        QueueReporting,
                        DurationInQueue,
                        TimeOfferedToQueue,
                        TimeOfferedToSystem,
                        TransferCount,
                        TargetDurationForServiceLevel,
                        TimeOfLastCustomerResponse,
                        SupplementalDetails,
                        MediaSpecificInfo,
                        ClassificationCodeRequired,
                        Direction,
                        Type,
                        Native,
                        UiState,
                        TimeOfLastTransition};
                if ((parentAgentStateRowByFK_AgentState_AcdConversation != null)) {
                    columnValuesArray[7] = parentAgentStateRowByFK_AgentState_AcdConversation[0];
                }
                if ((parentQueueNowRowByFK_QueueNow_AcdConversation != null)) {
                    columnValuesArray[16] = parentQueueNowRowByFK_QueueNow_AcdConversation[0];
                }
                rowAcdConversationRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAcdConversationRow);
                return rowAcdConversationRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AcdConversationRow FindByConversationIdAgentId(string ConversationId, System.Guid AgentId) {
                return ((AcdConversationRow)(this.Rows.Find(new object[] {
                            ConversationId,
                            AgentId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                AcdConversationDataTable cln = ((AcdConversationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AcdConversationDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnConversationId = base.Columns["ConversationId"];
                this.columnFromName = base.Columns["FromName"];
                this.columnFromAddress = base.Columns["FromAddress"];
                this.columnToName = base.Columns["ToName"];
                this.columnToAddress = base.Columns["ToAddress"];
                this.columnSubject = base.Columns["Subject"];
                this.columnCollectedInfo = base.Columns["CollectedInfo"];
                this.columnAgentId = base.Columns["AgentId"];
                this.columnAgentReporting = base.Columns["AgentReporting"];
                this.columnAgentLastName = base.Columns["AgentLastName"];
                this.columnAgentFirstName = base.Columns["AgentFirstName"];
                this.columnAgentMediaServerId = base.Columns["AgentMediaServerId"];
                this.columnAgentMediaServerType = base.Columns["AgentMediaServerType"];
                this.columnCurrentState = base.Columns["CurrentState"];
                this.columnTimeOfLastAgentResponse = base.Columns["TimeOfLastAgentResponse"];
                this.columnTimeOfferedToAgent = base.Columns["TimeOfferedToAgent"];
                this.columnQueueId = base.Columns["QueueId"];
                this.columnQueueName = base.Columns["QueueName"];
                this.columnQueueDialable = base.Columns["QueueDialable"];
                this.columnQueueReporting = base.Columns["QueueReporting"];
                this.columnDurationInQueue = base.Columns["DurationInQueue"];
                this.columnTimeOfferedToQueue = base.Columns["TimeOfferedToQueue"];
                this.columnTimeOfferedToSystem = base.Columns["TimeOfferedToSystem"];
                this.columnTransferCount = base.Columns["TransferCount"];
                this.columnTargetDurationForServiceLevel = base.Columns["TargetDurationForServiceLevel"];
                this.columnTimeOfLastCustomerResponse = base.Columns["TimeOfLastCustomerResponse"];
                this.columnSupplementalDetails = base.Columns["SupplementalDetails"];
                this.columnMediaSpecificInfo = base.Columns["MediaSpecificInfo"];
                this.columnClassificationCodeRequired = base.Columns["ClassificationCodeRequired"];
                this.columnDirection = base.Columns["Direction"];
                this.columnType = base.Columns["Type"];
                this.columnNative = base.Columns["Native"];
                this.columnUiState = base.Columns["UiState"];
                this.columnTimeOfLastTransition = base.Columns["TimeOfLastTransition"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnConversationId = new global::System.Data.DataColumn("ConversationId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConversationId);
                this.columnFromName = new global::System.Data.DataColumn("FromName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFromName);
                this.columnFromAddress = new global::System.Data.DataColumn("FromAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFromAddress);
                this.columnToName = new global::System.Data.DataColumn("ToName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnToName);
                this.columnToAddress = new global::System.Data.DataColumn("ToAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnToAddress);
                this.columnSubject = new global::System.Data.DataColumn("Subject", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubject);
                this.columnCollectedInfo = new global::System.Data.DataColumn("CollectedInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollectedInfo);
                this.columnAgentId = new global::System.Data.DataColumn("AgentId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentId);
                this.columnAgentReporting = new global::System.Data.DataColumn("AgentReporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentReporting);
                this.columnAgentLastName = new global::System.Data.DataColumn("AgentLastName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentLastName);
                this.columnAgentFirstName = new global::System.Data.DataColumn("AgentFirstName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentFirstName);
                this.columnAgentMediaServerId = new global::System.Data.DataColumn("AgentMediaServerId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentMediaServerId);
                this.columnAgentMediaServerType = new global::System.Data.DataColumn("AgentMediaServerType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentMediaServerType);
                this.columnCurrentState = new global::System.Data.DataColumn("CurrentState", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentState);
                this.columnTimeOfLastAgentResponse = new global::System.Data.DataColumn("TimeOfLastAgentResponse", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeOfLastAgentResponse);
                this.columnTimeOfferedToAgent = new global::System.Data.DataColumn("TimeOfferedToAgent", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeOfferedToAgent);
                this.columnQueueId = new global::System.Data.DataColumn("QueueId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQueueId);
                this.columnQueueName = new global::System.Data.DataColumn("QueueName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQueueName);
                this.columnQueueDialable = new global::System.Data.DataColumn("QueueDialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQueueDialable);
                this.columnQueueReporting = new global::System.Data.DataColumn("QueueReporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQueueReporting);
                this.columnDurationInQueue = new global::System.Data.DataColumn("DurationInQueue", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDurationInQueue);
                this.columnTimeOfferedToQueue = new global::System.Data.DataColumn("TimeOfferedToQueue", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeOfferedToQueue);
                this.columnTimeOfferedToSystem = new global::System.Data.DataColumn("TimeOfferedToSystem", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeOfferedToSystem);
                this.columnTransferCount = new global::System.Data.DataColumn("TransferCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransferCount);
                this.columnTargetDurationForServiceLevel = new global::System.Data.DataColumn("TargetDurationForServiceLevel", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTargetDurationForServiceLevel);
                this.columnTimeOfLastCustomerResponse = new global::System.Data.DataColumn("TimeOfLastCustomerResponse", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeOfLastCustomerResponse);
                this.columnSupplementalDetails = new global::System.Data.DataColumn("SupplementalDetails", typeof(object), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplementalDetails);
                this.columnMediaSpecificInfo = new global::System.Data.DataColumn("MediaSpecificInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaSpecificInfo);
                this.columnClassificationCodeRequired = new global::System.Data.DataColumn("ClassificationCodeRequired", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClassificationCodeRequired);
                this.columnDirection = new global::System.Data.DataColumn("Direction", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDirection);
                this.columnType = new global::System.Data.DataColumn("Type", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnType);
                this.columnNative = new global::System.Data.DataColumn("Native", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNative);
                this.columnUiState = new global::System.Data.DataColumn("UiState", typeof(object), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUiState);
                this.columnTimeOfLastTransition = new global::System.Data.DataColumn("TimeOfLastTransition", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeOfLastTransition);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnConversationId,
                                this.columnAgentId}, true));
                this.columnConversationId.AllowDBNull = false;
                this.columnFromName.AllowDBNull = false;
                this.columnFromName.DefaultValue = "";
                this.columnFromAddress.AllowDBNull = false;
                this.columnToName.AllowDBNull = false;
                this.columnToAddress.AllowDBNull = false;
                this.columnSubject.AllowDBNull = false;
                this.columnCollectedInfo.AllowDBNull = false;
                this.columnAgentId.AllowDBNull = false;
                this.columnAgentReporting.AllowDBNull = false;
                this.columnAgentLastName.AllowDBNull = false;
                this.columnAgentLastName.Caption = "AgentFirstName";
                this.columnAgentFirstName.AllowDBNull = false;
                this.columnAgentMediaServerId.AllowDBNull = false;
                this.columnAgentMediaServerType.AllowDBNull = false;
                this.columnCurrentState.AllowDBNull = false;
                this.columnTimeOfLastAgentResponse.AllowDBNull = false;
                this.columnTimeOfLastAgentResponse.Caption = "TimeOfferedToAgent";
                this.columnTimeOfLastAgentResponse.DefaultValue = columnTimeOfLastAgentResponse_defaultValue;
                this.columnTimeOfferedToAgent.AllowDBNull = false;
                this.columnTimeOfferedToAgent.DefaultValue = columnTimeOfferedToAgent_defaultValue;
                this.columnQueueId.AllowDBNull = false;
                this.columnQueueName.AllowDBNull = false;
                this.columnQueueName.Caption = "QueueReporting";
                this.columnQueueDialable.AllowDBNull = false;
                this.columnQueueDialable.Caption = "QueueReporting";
                this.columnQueueReporting.AllowDBNull = false;
                this.columnDurationInQueue.AllowDBNull = false;
                this.columnDurationInQueue.DefaultValue = columnDurationInQueue_defaultValue;
                this.columnTimeOfferedToQueue.AllowDBNull = false;
                this.columnTimeOfferedToQueue.Caption = "TimeOfferedToSystem";
                this.columnTimeOfferedToQueue.DefaultValue = columnTimeOfferedToQueue_defaultValue;
                this.columnTimeOfferedToSystem.AllowDBNull = false;
                this.columnTimeOfferedToSystem.DefaultValue = columnTimeOfferedToSystem_defaultValue;
                this.columnTransferCount.AllowDBNull = false;
                this.columnTargetDurationForServiceLevel.AllowDBNull = false;
                this.columnTargetDurationForServiceLevel.DefaultValue = columnTargetDurationForServiceLevel_defaultValue;
                this.columnTimeOfLastCustomerResponse.AllowDBNull = false;
                this.columnTimeOfLastCustomerResponse.DefaultValue = columnTimeOfLastCustomerResponse_defaultValue;
                this.columnMediaSpecificInfo.AllowDBNull = false;
                this.columnMediaSpecificInfo.DefaultValue = "";
                this.columnClassificationCodeRequired.AllowDBNull = false;
                this.columnClassificationCodeRequired.DefaultValue = false;
                this.columnDirection.AllowDBNull = false;
                this.columnDirection.DefaultValue = 0;
                this.columnType.AllowDBNull = false;
                this.columnType.DefaultValue = 0;
                this.columnNative.AllowDBNull = false;
                this.columnNative.DefaultValue = false;
                this.columnTimeOfLastTransition.AllowDBNull = false;
                this.columnTimeOfLastTransition.DefaultValue = columnTimeOfLastTransition_defaultValue;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AcdConversationRow NewAcdConversationRow() {
                return ((AcdConversationRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AcdConversationRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(AcdConversationRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AcdConversationRowChanged != null)) {
                    this.AcdConversationRowChanged(this, new AcdConversationRowChangeEvent(((AcdConversationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AcdConversationRowChanging != null)) {
                    this.AcdConversationRowChanging(this, new AcdConversationRowChangeEvent(((AcdConversationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AcdConversationRowDeleted != null)) {
                    this.AcdConversationRowDeleted(this, new AcdConversationRowChangeEvent(((AcdConversationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AcdConversationRowDeleting != null)) {
                    this.AcdConversationRowDeleting(this, new AcdConversationRowChangeEvent(((AcdConversationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveAcdConversationRow(AcdConversationRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                ApplicationData ds = new ApplicationData();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "AcdConversationDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}

#pragma warning restore 1591
