#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AgentStateDataTable : global::System.Data.TypedTableBase<AgentStateRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnAvailableState = base.Columns["AvailableState"];
                this.columnEventState = base.Columns["EventState"];
                this.columnExtension = base.Columns["Extension"];
                this.columnPath = base.Columns["Path"];
                this.columnMakeBusyCode = base.Columns["MakeBusyCode"];
                this.columnEventStartedAt = base.Columns["EventStartedAt"];
                this.columnIsSecondary = base.Columns["IsSecondary"];
                this.columnIMState = base.Columns["IMState"];
                this.columnCallerName = base.Columns["CallerName"];
                this.columnCallerPhoneNumber = base.Columns["CallerPhoneNumber"];
                this.columnDNIS = base.Columns["DNIS"];
                this.columnCollectedDigits = base.Columns["CollectedDigits"];
                this.columnCallCost = base.Columns["CallCost"];
                this.columnCallEstablishedOn = base.Columns["CallEstablishedOn"];
                this.columnIsTollFraud = base.Columns["IsTollFraud"];
                this.columnOutOfService = base.Columns["OutOfService"];
                this.columnDNDCode = base.Columns["DNDCode"];
                this.columnDNDNotes = base.Columns["DNDNotes"];
                this.columnTollFraudThreshold = base.Columns["TollFraudThreshold"];
                this.columnClassificationCodeEntered = base.Columns["ClassificationCodeEntered"];
                this.columnIMStateText = base.Columns["IMStateText"];
                this.columnSilentMonitorState = base.Columns["SilentMonitorState"];
                this.columnSilentMonitorStateText = base.Columns["SilentMonitorStateText"];
                this.columnFirstName = base.Columns["FirstName"];
                this.columnLastName = base.Columns["LastName"];
                this.columnFullName = base.Columns["FullName"];
                this.columnReporting = base.Columns["Reporting"];
                this.columnFullNameReverse = base.Columns["FullNameReverse"];
                this.columnNickName = base.Columns["NickName"];
                this.columnLogOnTime = base.Columns["LogOnTime"];
                this.columnLogOffTime = base.Columns["LogOffTime"];
                this.columnShiftDuration = base.Columns["ShiftDuration"];
                this.columnDNDDuration = base.Columns["DNDDuration"];
                this.columnMakeBusyDuration = base.Columns["MakeBusyDuration"];
                this.columnWorkTimerDuration = base.Columns["WorkTimerDuration"];
                this.columnACDDuration = base.Columns["ACDDuration"];
                this.columnHoldACDDuration = base.Columns["HoldACDDuration"];
                this.columnNonACDDuration = base.Columns["NonACDDuration"];
                this.columnHoldNonACDDuration = base.Columns["HoldNonACDDuration"];
                this.columnOutDuration = base.Columns["OutDuration"];
                this.columnHoldOutDuration = base.Columns["HoldOutDuration"];
                this.columnDNDCount = base.Columns["DNDCount"];
                this.columnMKBCount = base.Columns["MKBCount"];
                this.columnACDCount = base.Columns["ACDCount"];
                this.columnShortACDCount = base.Columns["ShortACDCount"];
                this.columnHoldACDCount = base.Columns["HoldACDCount"];
                this.columnNonACDCount = base.Columns["NonACDCount"];
                this.columnHoldNonACDCount = base.Columns["HoldNonACDCount"];
                this.columnOutCount = base.Columns["OutCount"];
                this.columnHoldOutCount = base.Columns["HoldOutCount"];
                this.columnAvgHandle = base.Columns["AvgHandle"];
                this.columnCallsPerHour = base.Columns["CallsPerHour"];
                this.columnAgentUnavailablePercent = base.Columns["AgentUnavailablePercent"];
                this.columnOccupancy = base.Columns["Occupancy"];
                this.columnExternalHandleDuration = base.Columns["ExternalHandleDuration"];
                this.columnAgentStateTalkDuration = base.Columns["AgentStateTalkDuration"];
                this.columnAgentStateIdleDuration = base.Columns["AgentStateIdleDuration"];
                this.columnLoggedInNotPresentDuration = base.Columns["LoggedInNotPresentDuration"];
                this.columnExternalInboundCount = base.Columns["ExternalInboundCount"];
                this.columnExternalOutboundCount = base.Columns["ExternalOutboundCount"];
                this.columnPresentInGroups = base.Columns["PresentInGroups"];
                this.columnMediaServerId = base.Columns["MediaServerId"];
                this.columnMediaServerType = base.Columns["MediaServerType"];
                this.columnMaxAllowedConversations = base.Columns["MaxAllowedConversations"];
                this.columnAvailableToRouteTo = base.Columns["AvailableToRouteTo"];
                this.columnCurrentState = base.Columns["CurrentState"];
                this.columnWorkTimerCount = base.Columns["WorkTimerCount"];
                this.columnMakeBusyId = base.Columns["MakeBusyId"];
                this.columnDoNotDisturbId = base.Columns["DoNotDisturbId"];
                this.columnConversationIds = base.Columns["ConversationIds"];
                this.columnIsLoggedInExternally = base.Columns["IsLoggedInExternally"];
                this.columnInternalExtension = base.Columns["InternalExtension"];
                this.columnCoacherDN = base.Columns["CoacherDN"];
                this.columnIsSilentMonitored = base.Columns["IsSilentMonitored"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnAvailableState = new global::System.Data.DataColumn("AvailableState", typeof(sbyte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvailableState);
                this.columnEventState = new global::System.Data.DataColumn("EventState", typeof(sbyte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventState);
                this.columnExtension = new global::System.Data.DataColumn("Extension", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExtension);
                this.columnPath = new global::System.Data.DataColumn("Path", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPath);
                this.columnMakeBusyCode = new global::System.Data.DataColumn("MakeBusyCode", typeof(sbyte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMakeBusyCode);
                this.columnEventStartedAt = new global::System.Data.DataColumn("EventStartedAt", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventStartedAt);
                this.columnIsSecondary = new global::System.Data.DataColumn("IsSecondary", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSecondary);
                this.columnIMState = new global::System.Data.DataColumn("IMState", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIMState);
                this.columnCallerName = new global::System.Data.DataColumn("CallerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallerName);
                this.columnCallerPhoneNumber = new global::System.Data.DataColumn("CallerPhoneNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallerPhoneNumber);
                this.columnDNIS = new global::System.Data.DataColumn("DNIS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNIS);
                this.columnCollectedDigits = new global::System.Data.DataColumn("CollectedDigits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollectedDigits);
                this.columnCallCost = new global::System.Data.DataColumn("CallCost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallCost);
                this.columnCallEstablishedOn = new global::System.Data.DataColumn("CallEstablishedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallEstablishedOn);
                this.columnIsTollFraud = new global::System.Data.DataColumn("IsTollFraud", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsTollFraud);
                this.columnOutOfService = new global::System.Data.DataColumn("OutOfService", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutOfService);
                this.columnDNDCode = new global::System.Data.DataColumn("DNDCode", typeof(sbyte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNDCode);
                this.columnDNDNotes = new global::System.Data.DataColumn("DNDNotes", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNDNotes);
                this.columnTollFraudThreshold = new global::System.Data.DataColumn("TollFraudThreshold", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTollFraudThreshold);
                this.columnClassificationCodeEntered = new global::System.Data.DataColumn("ClassificationCodeEntered", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClassificationCodeEntered);
                this.columnIMStateText = new global::System.Data.DataColumn("IMStateText", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIMStateText);
                this.columnSilentMonitorState = new global::System.Data.DataColumn("SilentMonitorState", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSilentMonitorState);
                this.columnSilentMonitorStateText = new global::System.Data.DataColumn("SilentMonitorStateText", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSilentMonitorStateText);
                this.columnFirstName = new global::System.Data.DataColumn("FirstName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirstName);
                this.columnLastName = new global::System.Data.DataColumn("LastName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastName);
                this.columnFullName = new global::System.Data.DataColumn("FullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullName);
                this.columnReporting = new global::System.Data.DataColumn("Reporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnFullNameReverse = new global::System.Data.DataColumn("FullNameReverse", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullNameReverse);
                this.columnNickName = new global::System.Data.DataColumn("NickName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNickName);
                this.columnLogOnTime = new global::System.Data.DataColumn("LogOnTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLogOnTime);
                this.columnLogOffTime = new global::System.Data.DataColumn("LogOffTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLogOffTime);
                this.columnShiftDuration = new global::System.Data.DataColumn("ShiftDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShiftDuration);
                this.columnDNDDuration = new global::System.Data.DataColumn("DNDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNDDuration);
                this.columnMakeBusyDuration = new global::System.Data.DataColumn("MakeBusyDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMakeBusyDuration);
                this.columnWorkTimerDuration = new global::System.Data.DataColumn("WorkTimerDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkTimerDuration);
                this.columnACDDuration = new global::System.Data.DataColumn("ACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDDuration);
                this.columnHoldACDDuration = new global::System.Data.DataColumn("HoldACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldACDDuration);
                this.columnNonACDDuration = new global::System.Data.DataColumn("NonACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACDDuration);
                this.columnHoldNonACDDuration = new global::System.Data.DataColumn("HoldNonACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldNonACDDuration);
                this.columnOutDuration = new global::System.Data.DataColumn("OutDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutDuration);
                this.columnHoldOutDuration = new global::System.Data.DataColumn("HoldOutDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldOutDuration);
                this.columnDNDCount = new global::System.Data.DataColumn("DNDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNDCount);
                this.columnMKBCount = new global::System.Data.DataColumn("MKBCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMKBCount);
                this.columnACDCount = new global::System.Data.DataColumn("ACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDCount);
                this.columnShortACDCount = new global::System.Data.DataColumn("ShortACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortACDCount);
                this.columnHoldACDCount = new global::System.Data.DataColumn("HoldACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldACDCount);
                this.columnNonACDCount = new global::System.Data.DataColumn("NonACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACDCount);
                this.columnHoldNonACDCount = new global::System.Data.DataColumn("HoldNonACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldNonACDCount);
                this.columnOutCount = new global::System.Data.DataColumn("OutCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutCount);
                this.columnHoldOutCount = new global::System.Data.DataColumn("HoldOutCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldOutCount);
                this.columnAvgHandle = new global::System.Data.DataColumn("AvgHandle", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvgHandle);
                this.columnCallsPerHour = new global::System.Data.DataColumn("CallsPerHour", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallsPerHour);
                this.columnAgentUnavailablePercent = new global::System.Data.DataColumn("AgentUnavailablePercent", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentUnavailablePercent);
                this.columnOccupancy = new global::System.Data.DataColumn("Occupancy", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOccupancy);
                this.columnExternalHandleDuration = new global::System.Data.DataColumn("ExternalHandleDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalHandleDuration);
                this.columnAgentStateTalkDuration = new global::System.Data.DataColumn("AgentStateTalkDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentStateTalkDuration);
                this.columnAgentStateIdleDuration = new global::System.Data.DataColumn("AgentStateIdleDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentStateIdleDuration);
                this.columnLoggedInNotPresentDuration = new global::System.Data.DataColumn("LoggedInNotPresentDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoggedInNotPresentDuration);
                this.columnExternalInboundCount = new global::System.Data.DataColumn("ExternalInboundCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalInboundCount);
                this.columnExternalOutboundCount = new global::System.Data.DataColumn("ExternalOutboundCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalOutboundCount);
                this.columnPresentInGroups = new global::System.Data.DataColumn("PresentInGroups", typeof(object), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPresentInGroups);
                this.columnMediaServerId = new global::System.Data.DataColumn("MediaServerId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaServerId);
                this.columnMediaServerType = new global::System.Data.DataColumn("MediaServerType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaServerType);
                this.columnMaxAllowedConversations = new global::System.Data.DataColumn("MaxAllowedConversations", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxAllowedConversations);
                this.columnAvailableToRouteTo = new global::System.Data.DataColumn("AvailableToRouteTo", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvailableToRouteTo);
                this.columnCurrentState = new global::System.Data.DataColumn("CurrentState", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentState);
                this.columnWorkTimerCount = new global::System.Data.DataColumn("WorkTimerCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkTimerCount);
                this.columnMakeBusyId = new global::System.Data.DataColumn("MakeBusyId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMakeBusyId);
                this.columnDoNotDisturbId = new global::System.Data.DataColumn("DoNotDisturbId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDoNotDisturbId);
                this.columnConversationIds = new global::System.Data.DataColumn("ConversationIds", typeof(object), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConversationIds);
                this.columnIsLoggedInExternally = new global::System.Data.DataColumn("IsLoggedInExternally", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLoggedInExternally);
                this.columnInternalExtension = new global::System.Data.DataColumn("InternalExtension", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalExtension);
                this.columnCoacherDN = new global::System.Data.DataColumn("CoacherDN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCoacherDN);
                this.columnIsSilentMonitored = new global::System.Data.DataColumn("IsSilentMonitored", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSilentMonitored);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PK_AgentState", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnAvailableState.AllowDBNull = false;
                this.columnAvailableState.DefaultValue = ((sbyte)(1));
                this.columnEventState.AllowDBNull = false;
                this.columnEventState.DefaultValue = ((sbyte)(0));
                this.columnExtension.AllowDBNull = false;
                this.columnExtension.DefaultValue = "";
                this.columnMakeBusyCode.AllowDBNull = false;
                this.columnMakeBusyCode.DefaultValue = ((sbyte)(-1));
                this.columnEventStartedAt.AllowDBNull = false;
                this.columnEventStartedAt.DefaultValue = ((object)(columnEventStartedAt_defaultValue));
                this.columnIsSecondary.AllowDBNull = false;
                this.columnIsSecondary.DefaultValue = false;
                this.columnIMState.AllowDBNull = false;
                this.columnIMState.DefaultValue = -1;
                this.columnCallerName.AllowDBNull = false;
                this.columnCallerName.DefaultValue = "";
                this.columnCallerPhoneNumber.AllowDBNull = false;
                this.columnCallerPhoneNumber.DefaultValue = "";
                this.columnDNIS.AllowDBNull = false;
                this.columnDNIS.DefaultValue = "";
                this.columnCollectedDigits.AllowDBNull = false;
                this.columnCollectedDigits.DefaultValue = "";
                this.columnCallCost.AllowDBNull = false;
                this.columnCallCost.DefaultValue = 0M;
                this.columnCallEstablishedOn.AllowDBNull = false;
                this.columnCallEstablishedOn.DefaultValue = ((object)(columnCallEstablishedOn_defaultValue));
                this.columnIsTollFraud.AllowDBNull = false;
                this.columnIsTollFraud.DefaultValue = false;
                this.columnOutOfService.AllowDBNull = false;
                this.columnOutOfService.DefaultValue = false;
                this.columnDNDCode.AllowDBNull = false;
                this.columnDNDCode.DefaultValue = ((sbyte)(0));
                this.columnDNDNotes.AllowDBNull = false;
                this.columnDNDNotes.DefaultValue = "0";
                this.columnTollFraudThreshold.AllowDBNull = false;
                this.columnTollFraudThreshold.DefaultValue = 0.0M;
                this.columnClassificationCodeEntered.AllowDBNull = false;
                this.columnClassificationCodeEntered.DefaultValue = false;
                this.columnIMStateText.AllowDBNull = false;
                this.columnIMStateText.DefaultValue = "";
                this.columnSilentMonitorState.DefaultValue = ((short)(0));
                this.columnSilentMonitorStateText.DefaultValue = "";
                this.columnFirstName.AllowDBNull = false;
                this.columnLastName.AllowDBNull = false;
                this.columnFullName.AllowDBNull = false;
                this.columnFullName.ReadOnly = true;
                this.columnReporting.AllowDBNull = false;
                this.columnFullNameReverse.AllowDBNull = false;
                this.columnFullNameReverse.ReadOnly = true;
                this.columnLogOnTime.AllowDBNull = false;
                this.columnLogOnTime.DefaultValue = ((object)(columnLogOnTime_defaultValue));
                this.columnLogOffTime.AllowDBNull = false;
                this.columnLogOffTime.DefaultValue = ((object)(columnLogOffTime_defaultValue));
                this.columnDNDCount.AllowDBNull = false;
                this.columnDNDCount.DefaultValue = 0;
                this.columnMKBCount.AllowDBNull = false;
                this.columnMKBCount.DefaultValue = 0;
                this.columnACDCount.AllowDBNull = false;
                this.columnACDCount.DefaultValue = 0;
                this.columnShortACDCount.AllowDBNull = false;
                this.columnShortACDCount.DefaultValue = 0;
                this.columnHoldACDCount.AllowDBNull = false;
                this.columnHoldACDCount.DefaultValue = 0;
                this.columnNonACDCount.AllowDBNull = false;
                this.columnNonACDCount.DefaultValue = 0;
                this.columnHoldNonACDCount.AllowDBNull = false;
                this.columnHoldNonACDCount.DefaultValue = 0;
                this.columnOutCount.AllowDBNull = false;
                this.columnOutCount.DefaultValue = 0;
                this.columnHoldOutCount.AllowDBNull = false;
                this.columnHoldOutCount.DefaultValue = 0;
                this.columnAvgHandle.AllowDBNull = false;
                this.columnAvgHandle.DefaultValue = ((object)(columnAvgHandle_defaultValue));
                this.columnCallsPerHour.AllowDBNull = false;
                this.columnCallsPerHour.DefaultValue = 0F;
                this.columnAgentUnavailablePercent.AllowDBNull = false;
                this.columnAgentUnavailablePercent.DefaultValue = 0;
                this.columnExternalInboundCount.DefaultValue = 0;
                this.columnExternalOutboundCount.DefaultValue = 0;
                this.columnMediaServerId.AllowDBNull = false;
                this.columnMediaServerType.AllowDBNull = false;
                this.columnMediaServerType.DefaultValue = 0;
                this.columnMaxAllowedConversations.AllowDBNull = false;
                this.columnMaxAllowedConversations.DefaultValue = 0;
                this.columnAvailableToRouteTo.AllowDBNull = false;
                this.columnAvailableToRouteTo.DefaultValue = false;
                this.columnCurrentState.AllowDBNull = false;
                this.columnCurrentState.DefaultValue = ((int)(0));
                this.columnWorkTimerCount.AllowDBNull = false;
                this.columnWorkTimerCount.DefaultValue = 0;
                this.columnIsLoggedInExternally.AllowDBNull = false;
                this.columnIsLoggedInExternally.DefaultValue = false;
                this.columnInternalExtension.AllowDBNull = false;
                this.columnInternalExtension.DefaultValue = "";
                this.columnIsSilentMonitored.AllowDBNull = false;
                this.columnIsSilentMonitored.DefaultValue = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public AgentStateRow NewAgentStateRow() {
                return ((AgentStateRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AgentStateRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AgentStateRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            private void InitExpressions() {
                this.FullNameColumn.Expression = "FirstName + \' \' + LastName";
                this.FullNameReverseColumn.Expression = "LastName + \', \' + FirstName";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AgentStateRowChanged != null)) {
                    this.AgentStateRowChanged(this, new AgentStateRowChangeEvent(((AgentStateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AgentStateRowChanging != null)) {
                    this.AgentStateRowChanging(this, new AgentStateRowChangeEvent(((AgentStateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AgentStateRowDeleted != null)) {
                    this.AgentStateRowDeleted(this, new AgentStateRowChangeEvent(((AgentStateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AgentStateRowDeleting != null)) {
                    this.AgentStateRowDeleting(this, new AgentStateRowChangeEvent(((AgentStateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public void RemoveAgentStateRow(AgentStateRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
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
                attribute2.FixedValue = "AgentStateDataTable";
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
