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
        public partial class AgentStateDataTable : global::System.Data.TypedTableBase<AgentStateRow> {
#pragma warning disable 1591

            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnAvailableState;
            
            private global::System.Data.DataColumn columnEventState;
            
            private global::System.Data.DataColumn columnExtension;
            
            private global::System.Data.DataColumn columnPath;
            
            private global::System.Data.DataColumn columnMakeBusyCode;
            
            private global::System.Data.DataColumn columnEventStartedAt;
            
            private global::System.Data.DataColumn columnIsSecondary;
            
            private global::System.Data.DataColumn columnIMState;
            
            private global::System.Data.DataColumn columnCallerName;
            
            private global::System.Data.DataColumn columnCallerPhoneNumber;
            
            private global::System.Data.DataColumn columnDNIS;
            
            private global::System.Data.DataColumn columnCollectedDigits;
            
            private global::System.Data.DataColumn columnCallCost;
            
            private global::System.Data.DataColumn columnCallEstablishedOn;
            
            private global::System.Data.DataColumn columnIsTollFraud;
            
            private global::System.Data.DataColumn columnOutOfService;
            
            private global::System.Data.DataColumn columnDNDCode;
            
            private global::System.Data.DataColumn columnDNDNotes;
            
            private global::System.Data.DataColumn columnTollFraudThreshold;
            
            private global::System.Data.DataColumn columnClassificationCodeEntered;
            
            private global::System.Data.DataColumn columnIMStateText;
            
            private global::System.Data.DataColumn columnSilentMonitorState;
            
            private global::System.Data.DataColumn columnSilentMonitorStateText;
            
            private global::System.Data.DataColumn columnFirstName;
            
            private global::System.Data.DataColumn columnLastName;
            
            private global::System.Data.DataColumn columnFullName;
            
            private global::System.Data.DataColumn columnReporting;
            
            private global::System.Data.DataColumn columnFullNameReverse;
            
            private global::System.Data.DataColumn columnNickName;
            
            private global::System.Data.DataColumn columnLogOnTime;
            
            private global::System.Data.DataColumn columnLogOffTime;
            
            private global::System.Data.DataColumn columnShiftDuration;
            
            private global::System.Data.DataColumn columnDNDDuration;
            
            private global::System.Data.DataColumn columnMakeBusyDuration;
            
            private global::System.Data.DataColumn columnWorkTimerDuration;
            
            private global::System.Data.DataColumn columnACDDuration;
            
            private global::System.Data.DataColumn columnHoldACDDuration;
            
            private global::System.Data.DataColumn columnNonACDDuration;
            
            private global::System.Data.DataColumn columnHoldNonACDDuration;
            
            private global::System.Data.DataColumn columnOutDuration;
            
            private global::System.Data.DataColumn columnHoldOutDuration;
            
            private global::System.Data.DataColumn columnDNDCount;
            
            private global::System.Data.DataColumn columnMKBCount;
            
            private global::System.Data.DataColumn columnACDCount;
            
            private global::System.Data.DataColumn columnShortACDCount;
            
            private global::System.Data.DataColumn columnHoldACDCount;
            
            private global::System.Data.DataColumn columnNonACDCount;
            
            private global::System.Data.DataColumn columnHoldNonACDCount;
            
            private global::System.Data.DataColumn columnOutCount;
            
            private global::System.Data.DataColumn columnHoldOutCount;
            
            private global::System.Data.DataColumn columnAvgHandle;
            
            private global::System.Data.DataColumn columnCallsPerHour;
            
            private global::System.Data.DataColumn columnAgentUnavailablePercent;
            
            private global::System.Data.DataColumn columnOccupancy;
            
            private global::System.Data.DataColumn columnExternalHandleDuration;
            
            private global::System.Data.DataColumn columnAgentStateTalkDuration;
            
            private global::System.Data.DataColumn columnAgentStateIdleDuration;
            
            private global::System.Data.DataColumn columnLoggedInNotPresentDuration;
            
            private global::System.Data.DataColumn columnExternalInboundCount;
            
            private global::System.Data.DataColumn columnExternalOutboundCount;
            
            private global::System.Data.DataColumn columnPresentInGroups;
            
            private global::System.Data.DataColumn columnMediaServerId;
            
            private global::System.Data.DataColumn columnMediaServerType;
            
            private global::System.Data.DataColumn columnMaxAllowedConversations;
            
            private global::System.Data.DataColumn columnAvailableToRouteTo;
            
            private global::System.Data.DataColumn columnCurrentState;
            
            private global::System.Data.DataColumn columnWorkTimerCount;
            
            private global::System.Data.DataColumn columnMakeBusyId;
            
            private global::System.Data.DataColumn columnDoNotDisturbId;
            
            private global::System.Data.DataColumn columnConversationIds;
            
            private global::System.Data.DataColumn columnIsLoggedInExternally;
            
            private global::System.Data.DataColumn columnInternalExtension;
            
            private global::System.Data.DataColumn columnCoacherDN;
            
            private global::System.Data.DataColumn columnIsSilentMonitored;

            /// <summary>
            ///Initializes a new instance of AgentStateDataTable class.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AgentStateDataTable() : 
                    this(false) {
            }

            /// <summary>
            ///Initializes a new instance of AgentStateDataTable class.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AgentStateDataTable(bool initExpressions) {
                this.TableName = "AgentState";
                this.BeginInit();
                this.InitClass();
                if ((initExpressions == true)) {
                    this.InitExpressions();
                }
                this.EndInit();
            }

            /// <summary>
            ///Initializes a new instance of AgentStateDataTable class with
            ///the specified table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal AgentStateDataTable(global::System.Data.DataTable table) {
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

            /// <summary>
            ///Initializes a new instance of AgentStateDataTable class with
            ///the specified SerializationInfo and StreamingContext.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected AgentStateDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            /// <summary>
            ///Gets the PkeyColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            /// <summary>
            ///Gets the AvailableStateColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn AvailableStateColumn {
                get {
                    return this.columnAvailableState;
                }
            }
            
            /// <summary>
            ///Gets the EventStateColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn EventStateColumn {
                get {
                    return this.columnEventState;
                }
            }
            
            /// <summary>
            ///Gets the ExtensionColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ExtensionColumn {
                get {
                    return this.columnExtension;
                }
            }
            
            /// <summary>
            ///Gets the PathColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PathColumn {
                get {
                    return this.columnPath;
                }
            }
            
            /// <summary>
            ///Gets the MakeBusyCodeColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn MakeBusyCodeColumn {
                get {
                    return this.columnMakeBusyCode;
                }
            }
            
            /// <summary>
            ///Gets the EventStartedAtColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn EventStartedAtColumn {
                get {
                    return this.columnEventStartedAt;
                }
            }
            
            /// <summary>
            ///Gets the IsSecondaryColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IsSecondaryColumn {
                get {
                    return this.columnIsSecondary;
                }
            }
            
            /// <summary>
            ///Gets the IMStateColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IMStateColumn {
                get {
                    return this.columnIMState;
                }
            }
            
            /// <summary>
            ///Gets the CallerNameColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CallerNameColumn {
                get {
                    return this.columnCallerName;
                }
            }
            
            /// <summary>
            ///Gets the CallerPhoneNumberColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CallerPhoneNumberColumn {
                get {
                    return this.columnCallerPhoneNumber;
                }
            }
            
            /// <summary>
            ///Gets the DNISColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DNISColumn {
                get {
                    return this.columnDNIS;
                }
            }
            
            /// <summary>
            ///Gets the CollectedDigitsColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CollectedDigitsColumn {
                get {
                    return this.columnCollectedDigits;
                }
            }
            
            /// <summary>
            ///Gets the CallCostColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CallCostColumn {
                get {
                    return this.columnCallCost;
                }
            }
            
            /// <summary>
            ///Gets the CallEstablishedOnColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CallEstablishedOnColumn {
                get {
                    return this.columnCallEstablishedOn;
                }
            }
            
            /// <summary>
            ///Gets the IsTollFraudColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IsTollFraudColumn {
                get {
                    return this.columnIsTollFraud;
                }
            }
            
            /// <summary>
            ///Gets the OutOfServiceColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn OutOfServiceColumn {
                get {
                    return this.columnOutOfService;
                }
            }
            
            /// <summary>
            ///Gets the DNDCodeColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DNDCodeColumn {
                get {
                    return this.columnDNDCode;
                }
            }
            
            /// <summary>
            ///Gets the DNDNotesColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DNDNotesColumn {
                get {
                    return this.columnDNDNotes;
                }
            }
            
            /// <summary>
            ///Gets the TollFraudThresholdColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn TollFraudThresholdColumn {
                get {
                    return this.columnTollFraudThreshold;
                }
            }
            
            /// <summary>
            ///Gets the ClassificationCodeEnteredColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ClassificationCodeEnteredColumn {
                get {
                    return this.columnClassificationCodeEntered;
                }
            }
            
            /// <summary>
            ///Gets the IMStateTextColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IMStateTextColumn {
                get {
                    return this.columnIMStateText;
                }
            }
            
            /// <summary>
            ///Gets the SilentMonitorStateColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SilentMonitorStateColumn {
                get {
                    return this.columnSilentMonitorState;
                }
            }
            
            /// <summary>
            ///Gets the SilentMonitorStateTextColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SilentMonitorStateTextColumn {
                get {
                    return this.columnSilentMonitorStateText;
                }
            }
            
            /// <summary>
            ///Gets the FirstNameColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FirstNameColumn {
                get {
                    return this.columnFirstName;
                }
            }
            
            /// <summary>
            ///Gets the LastNameColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn LastNameColumn {
                get {
                    return this.columnLastName;
                }
            }
            
            /// <summary>
            ///Gets the FullNameColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FullNameColumn {
                get {
                    return this.columnFullName;
                }
            }
            
            /// <summary>
            ///Gets the ReportingColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ReportingColumn {
                get {
                    return this.columnReporting;
                }
            }
            
            /// <summary>
            ///Gets the FullNameReverseColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FullNameReverseColumn {
                get {
                    return this.columnFullNameReverse;
                }
            }
            
            /// <summary>
            ///Gets the NickNameColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn NickNameColumn {
                get {
                    return this.columnNickName;
                }
            }
            
            /// <summary>
            ///Gets the LogOnTimeColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn LogOnTimeColumn {
                get {
                    return this.columnLogOnTime;
                }
            }
            
            /// <summary>
            ///Gets the LogOffTimeColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn LogOffTimeColumn {
                get {
                    return this.columnLogOffTime;
                }
            }
            
            /// <summary>
            ///Gets the ShiftDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ShiftDurationColumn {
                get {
                    return this.columnShiftDuration;
                }
            }
            
            /// <summary>
            ///Gets the DNDDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DNDDurationColumn {
                get {
                    return this.columnDNDDuration;
                }
            }
            
            /// <summary>
            ///Gets the MakeBusyDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn MakeBusyDurationColumn {
                get {
                    return this.columnMakeBusyDuration;
                }
            }
            
            /// <summary>
            ///Gets the WorkTimerDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn WorkTimerDurationColumn {
                get {
                    return this.columnWorkTimerDuration;
                }
            }
            
            /// <summary>
            ///Gets the ACDDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ACDDurationColumn {
                get {
                    return this.columnACDDuration;
                }
            }
            
            /// <summary>
            ///Gets the HoldACDDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn HoldACDDurationColumn {
                get {
                    return this.columnHoldACDDuration;
                }
            }
            
            /// <summary>
            ///Gets the NonACDDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn NonACDDurationColumn {
                get {
                    return this.columnNonACDDuration;
                }
            }
            
            /// <summary>
            ///Gets the HoldNonACDDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn HoldNonACDDurationColumn {
                get {
                    return this.columnHoldNonACDDuration;
                }
            }
            
            /// <summary>
            ///Gets the OutDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn OutDurationColumn {
                get {
                    return this.columnOutDuration;
                }
            }
            
            /// <summary>
            ///Gets the HoldOutDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn HoldOutDurationColumn {
                get {
                    return this.columnHoldOutDuration;
                }
            }
            
            /// <summary>
            ///Gets the DNDCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DNDCountColumn {
                get {
                    return this.columnDNDCount;
                }
            }
            
            /// <summary>
            ///Gets the MKBCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn MKBCountColumn {
                get {
                    return this.columnMKBCount;
                }
            }
            
            /// <summary>
            ///Gets the ACDCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ACDCountColumn {
                get {
                    return this.columnACDCount;
                }
            }
            
            /// <summary>
            ///Gets the ShortACDCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ShortACDCountColumn {
                get {
                    return this.columnShortACDCount;
                }
            }
            
            /// <summary>
            ///Gets the HoldACDCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn HoldACDCountColumn {
                get {
                    return this.columnHoldACDCount;
                }
            }
            
            /// <summary>
            ///Gets the NonACDCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn NonACDCountColumn {
                get {
                    return this.columnNonACDCount;
                }
            }
            
            /// <summary>
            ///Gets the HoldNonACDCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn HoldNonACDCountColumn {
                get {
                    return this.columnHoldNonACDCount;
                }
            }
            
            /// <summary>
            ///Gets the OutCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn OutCountColumn {
                get {
                    return this.columnOutCount;
                }
            }
            
            /// <summary>
            ///Gets the HoldOutCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn HoldOutCountColumn {
                get {
                    return this.columnHoldOutCount;
                }
            }
            
            /// <summary>
            ///Gets the AvgHandleColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn AvgHandleColumn {
                get {
                    return this.columnAvgHandle;
                }
            }
            
            /// <summary>
            ///Gets the CallsPerHourColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CallsPerHourColumn {
                get {
                    return this.columnCallsPerHour;
                }
            }
            
            /// <summary>
            ///Gets the AgentUnavailablePercentColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn AgentUnavailablePercentColumn {
                get {
                    return this.columnAgentUnavailablePercent;
                }
            }
            
            /// <summary>
            ///Gets the OccupancyColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn OccupancyColumn {
                get {
                    return this.columnOccupancy;
                }
            }
            
            /// <summary>
            ///Gets the ExternalHandleDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ExternalHandleDurationColumn {
                get {
                    return this.columnExternalHandleDuration;
                }
            }
            
            /// <summary>
            ///Gets the AgentStateTalkDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn AgentStateTalkDurationColumn {
                get {
                    return this.columnAgentStateTalkDuration;
                }
            }
            
            /// <summary>
            ///Gets the AgentStateIdleDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn AgentStateIdleDurationColumn {
                get {
                    return this.columnAgentStateIdleDuration;
                }
            }
            
            /// <summary>
            ///Gets the LoggedInNotPresentDurationColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn LoggedInNotPresentDurationColumn {
                get {
                    return this.columnLoggedInNotPresentDuration;
                }
            }
            
            /// <summary>
            ///Gets the ExternalInboundCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ExternalInboundCountColumn {
                get {
                    return this.columnExternalInboundCount;
                }
            }
            
            /// <summary>
            ///Gets the ExternalOutboundCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ExternalOutboundCountColumn {
                get {
                    return this.columnExternalOutboundCount;
                }
            }
            
            /// <summary>
            ///Gets the PresentInGroupsColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PresentInGroupsColumn {
                get {
                    return this.columnPresentInGroups;
                }
            }
            
            /// <summary>
            ///Gets the MediaServerIdColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn MediaServerIdColumn {
                get {
                    return this.columnMediaServerId;
                }
            }
            
            /// <summary>
            ///Gets the MediaServerTypeColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn MediaServerTypeColumn {
                get {
                    return this.columnMediaServerType;
                }
            }
            
            /// <summary>
            ///Gets the MaxAllowedConversationsColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn MaxAllowedConversationsColumn {
                get {
                    return this.columnMaxAllowedConversations;
                }
            }
            
            /// <summary>
            ///Gets the AvailableToRouteToColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn AvailableToRouteToColumn {
                get {
                    return this.columnAvailableToRouteTo;
                }
            }
            
            /// <summary>
            ///Gets the CurrentStateColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CurrentStateColumn {
                get {
                    return this.columnCurrentState;
                }
            }
            
            /// <summary>
            ///Gets the WorkTimerCountColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn WorkTimerCountColumn {
                get {
                    return this.columnWorkTimerCount;
                }
            }
            
            /// <summary>
            ///Gets the MakeBusyIdColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn MakeBusyIdColumn {
                get {
                    return this.columnMakeBusyId;
                }
            }
            
            /// <summary>
            ///Gets the DoNotDisturbIdColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DoNotDisturbIdColumn {
                get {
                    return this.columnDoNotDisturbId;
                }
            }
            
            /// <summary>
            ///Gets the ConversationIdsColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ConversationIdsColumn {
                get {
                    return this.columnConversationIds;
                }
            }
            
            /// <summary>
            ///Gets the IsLoggedInExternallyColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IsLoggedInExternallyColumn {
                get {
                    return this.columnIsLoggedInExternally;
                }
            }
            
            /// <summary>
            ///Gets the InternalExtensionColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn InternalExtensionColumn {
                get {
                    return this.columnInternalExtension;
                }
            }
            
            /// <summary>
            ///Gets the CoacherDNColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CoacherDNColumn {
                get {
                    return this.columnCoacherDN;
                }
            }
            
            /// <summary>
            ///Gets the IsSilentMonitoredColumn property.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IsSilentMonitoredColumn {
                get {
                    return this.columnIsSilentMonitored;
                }
            }
            
            /// <summary>
            ///Gets the number of rows in the table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            ///Gets the row at the specified index.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AgentStateRow this[int index] {
                get {
                    return ((AgentStateRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            ///Occurs when an AgentState row is changing.
            ///</summary>
            public event AgentStateRowChangeEventHandler AgentStateRowChanging;
            
            /// <summary>
            ///Occurs after an AgentState row has changed.
            ///</summary>
            public event AgentStateRowChangeEventHandler AgentStateRowChanged;
            
            /// <summary>
            ///Occurs when an AgentState row is about to be deleted.
            ///</summary>
            public event AgentStateRowChangeEventHandler AgentStateRowDeleting;
            
            /// <summary>
            ///Occurs after an AgentState row has been deleted.
            ///</summary>
            public event AgentStateRowChangeEventHandler AgentStateRowDeleted;
            
            /// <summary>
            ///Adds a AgentState row to the AgentState DataTable.
            ///</summary>
            /// <param name="row">The row to be inserted.</param>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddAgentStateRow(AgentStateRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            ///Adds a new AgentState row to the AgentState DataTable.
            ///</summary>
            /// <param name="Pkey">The value for the new row's Pkey column.</param>
            /// <param name="AvailableState">The value for the new row's AvailableState column.</param>
            /// <param name="EventState">The value for the new row's EventState column.</param>
            /// <param name="Extension">The value for the new row's Extension column.</param>
            /// <param name="Path">The value for the new row's Path column.</param>
            /// <param name="MakeBusyCode">The value for the new row's MakeBusyCode column.</param>
            /// <param name="EventStartedAt">The value for the new row's EventStartedAt column.</param>
            /// <param name="IsSecondary">The value for the new row's IsSecondary column.</param>
            /// <param name="IMState">The value for the new row's IMState column.</param>
            /// <param name="CallerName">The value for the new row's CallerName column.</param>
            /// <param name="CallerPhoneNumber">The value for the new row's CallerPhoneNumber column.</param>
            /// <param name="DNIS">The value for the new row's DNIS column.</param>
            /// <param name="CollectedDigits">The value for the new row's CollectedDigits column.</param>
            /// <param name="CallCost">The value for the new row's CallCost column.</param>
            /// <param name="CallEstablishedOn">The value for the new row's CallEstablishedOn column.</param>
            /// <param name="IsTollFraud">The value for the new row's IsTollFraud column.</param>
            /// <param name="OutOfService">The value for the new row's OutOfService column.</param>
            /// <param name="DNDCode">The value for the new row's DNDCode column.</param>
            /// <param name="DNDNotes">The value for the new row's DNDNotes column.</param>
            /// <param name="TollFraudThreshold">The value for the new row's TollFraudThreshold column.</param>
            /// <param name="ClassificationCodeEntered">The value for the new row's ClassificationCodeEntered column.</param>
            /// <param name="IMStateText">The value for the new row's IMStateText column.</param>
            /// <param name="SilentMonitorState">The value for the new row's SilentMonitorState column.</param>
            /// <param name="SilentMonitorStateText">The value for the new row's SilentMonitorStateText column.</param>
            /// <param name="FirstName">The value for the new row's FirstName column.</param>
            /// <param name="LastName">The value for the new row's LastName column.</param>
            /// <param name="FullName">The value for the new row's FullName column, if it is not null.</param>
            /// <param name="Reporting">The value for the new row's Reporting column.</param>
            /// <param name="FullNameReverse">The value for the new row's FullNameReverse column, if it is not null.</param>
            /// <param name="NickName">The value for the new row's NickName column.</param>
            /// <param name="LogOnTime">The value for the new row's LogOnTime column.</param>
            /// <param name="LogOffTime">The value for the new row's LogOffTime column.</param>
            /// <param name="ShiftDuration">The value for the new row's ShiftDuration column.</param>
            /// <param name="DNDDuration">The value for the new row's DNDDuration column.</param>
            /// <param name="MakeBusyDuration">The value for the new row's MakeBusyDuration column.</param>
            /// <param name="WorkTimerDuration">The value for the new row's WorkTimerDuration column.</param>
            /// <param name="ACDDuration">The value for the new row's ACDDuration column.</param>
            /// <param name="HoldACDDuration">The value for the new row's HoldACDDuration column.</param>
            /// <param name="NonACDDuration">The value for the new row's NonACDDuration column.</param>
            /// <param name="HoldNonACDDuration">The value for the new row's HoldNonACDDuration column.</param>
            /// <param name="OutDuration">The value for the new row's OutDuration column.</param>
            /// <param name="HoldOutDuration">The value for the new row's HoldOutDuration column.</param>
            /// <param name="DNDCount">The value for the new row's DNDCount column.</param>
            /// <param name="MKBCount">The value for the new row's MKBCount column.</param>
            /// <param name="ACDCount">The value for the new row's ACDCount column.</param>
            /// <param name="ShortACDCount">The value for the new row's ShortACDCount column.</param>
            /// <param name="HoldACDCount">The value for the new row's HoldACDCount column.</param>
            /// <param name="NonACDCount">The value for the new row's NonACDCount column.</param>
            /// <param name="HoldNonACDCount">The value for the new row's HoldNonACDCount column.</param>
            /// <param name="OutCount">The value for the new row's OutCount column.</param>
            /// <param name="HoldOutCount">The value for the new row's HoldOutCount column.</param>
            /// <param name="AvgHandle">The value for the new row's AvgHandle column.</param>
            /// <param name="CallsPerHour">The value for the new row's CallsPerHour column.</param>
            /// <param name="AgentUnavailablePercent">The value for the new row's AgentUnavailablePercent column.</param>
            /// <param name="Occupancy">The value for the new row's Occupancy column.</param>
            /// <param name="ExternalHandleDuration">The value for the new row's ExternalHandleDuration column.</param>
            /// <param name="AgentStateTalkDuration">The value for the new row's AgentStateTalkDuration column.</param>
            /// <param name="AgentStateIdleDuration">The value for the new row's AgentStateIdleDuration column.</param>
            /// <param name="LoggedInNotPresentDuration">The value for the new row's LoggedInNotPresentDuration column.</param>
            /// <param name="ExternalInboundCount">The value for the new row's ExternalInboundCount column.</param>
            /// <param name="ExternalOutboundCount">The value for the new row's ExternalOutboundCount column.</param>
            /// <param name="PresentInGroups">The value for the new row's PresentInGroups column.</param>
            /// <param name="MediaServerId">The value for the new row's MediaServerId column.</param>
            /// <param name="MediaServerType">The value for the new row's MediaServerType column.</param>
            /// <param name="MaxAllowedConversations">The value for the new row's MaxAllowedConversations column.</param>
            /// <param name="AvailableToRouteTo">The value for the new row's AvailableToRouteTo column.</param>
            /// <param name="CurrentState">The value for the new row's CurrentState column.</param>
            /// <param name="WorkTimerCount">The value for the new row's WorkTimerCount column.</param>
            /// <param name="MakeBusyId">The value for the new row's MakeBusyId column.</param>
            /// <param name="DoNotDisturbId">The value for the new row's DoNotDisturbId column.</param>
            /// <param name="ConversationIds">The value for the new row's ConversationIds column.</param>
            /// <param name="IsLoggedInExternally">The value for the new row's IsLoggedInExternally column.</param>
            /// <param name="InternalExtension">The value for the new row's InternalExtension column.</param>
            /// <param name="CoacherDN">The value for the new row's CoacherDN column.</param>
            /// <param name="IsSilentMonitored">The value for the new row's IsSilentMonitored column.</param>
            /// <returns>The added AgentState row.</returns>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AgentStateRow AddAgentStateRow(System.Guid Pkey, sbyte AvailableState, sbyte EventState, string Extension, System.Guid Path, sbyte MakeBusyCode, System.DateTime EventStartedAt, bool IsSecondary, int IMState, string CallerName, string CallerPhoneNumber, string DNIS, string CollectedDigits, decimal CallCost, System.DateTime CallEstablishedOn, bool IsTollFraud, bool OutOfService, sbyte DNDCode, string DNDNotes, decimal TollFraudThreshold, bool ClassificationCodeEntered, string IMStateText, short SilentMonitorState, string SilentMonitorStateText, string FirstName, string LastName, string FullName, string Reporting, string FullNameReverse, string NickName, System.DateTime LogOnTime, System.DateTime LogOffTime, System.TimeSpan ShiftDuration, System.TimeSpan DNDDuration, System.TimeSpan MakeBusyDuration, System.TimeSpan WorkTimerDuration, System.TimeSpan ACDDuration, System.TimeSpan HoldACDDuration, System.TimeSpan NonACDDuration, System.TimeSpan HoldNonACDDuration, System.TimeSpan OutDuration, System.TimeSpan HoldOutDuration, int DNDCount, int MKBCount, int ACDCount, int ShortACDCount, int HoldACDCount, int NonACDCount, int HoldNonACDCount, int OutCount, int HoldOutCount, System.TimeSpan AvgHandle, float CallsPerHour, int AgentUnavailablePercent, System.TimeSpan Occupancy, System.TimeSpan ExternalHandleDuration, System.TimeSpan AgentStateTalkDuration, System.TimeSpan AgentStateIdleDuration, System.TimeSpan LoggedInNotPresentDuration, int ExternalInboundCount, int ExternalOutboundCount, object PresentInGroups, System.Guid MediaServerId, int MediaServerType, int MaxAllowedConversations, bool AvailableToRouteTo, int CurrentState, int WorkTimerCount, System.Guid MakeBusyId, System.Guid DoNotDisturbId, object ConversationIds, bool IsLoggedInExternally, string InternalExtension, string CoacherDN, bool IsSilentMonitored) {
                AgentStateRow rowAgentStateRow = ((AgentStateRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        AvailableState,
                        EventState,
                        Extension,
                        Path,
                        MakeBusyCode,
                        EventStartedAt,
                        IsSecondary,
                        IMState,
                        CallerName,
                        CallerPhoneNumber,
                        DNIS,
                        CollectedDigits,
                        CallCost,
                        CallEstablishedOn,
                        IsTollFraud,
                        OutOfService,
                        DNDCode,
                        DNDNotes,
                        TollFraudThreshold,
                        ClassificationCodeEntered,
                        IMStateText,
                        SilentMonitorState,
                        SilentMonitorStateText,
                        FirstName,
                        LastName,
                        FullName,
                        Reporting,
                        FullNameReverse,
                        NickName,
                        LogOnTime,
                        LogOffTime,
                        ShiftDuration,
                        DNDDuration,
                        MakeBusyDuration,
                        WorkTimerDuration,
                        ACDDuration,
                        HoldACDDuration,
                        NonACDDuration,
                        HoldNonACDDuration,
                        OutDuration,
                        HoldOutDuration,
                        DNDCount,
                        MKBCount,
                        ACDCount,
                        ShortACDCount,
                        HoldACDCount,
                        NonACDCount,
                        HoldNonACDCount,
                        OutCount,
                        HoldOutCount,
                        AvgHandle,
                        CallsPerHour,
                        AgentUnavailablePercent,
                        Occupancy,
                        ExternalHandleDuration,
                        AgentStateTalkDuration,
                        AgentStateIdleDuration,
                        LoggedInNotPresentDuration,
                        ExternalInboundCount,
                        ExternalOutboundCount,
                        PresentInGroups,
                        MediaServerId,
                        MediaServerType,
                        MaxAllowedConversations,
                        AvailableToRouteTo,
                        CurrentState,
                        WorkTimerCount,
                        MakeBusyId,
                        DoNotDisturbId,
                        ConversationIds,
                        IsLoggedInExternally,
                        InternalExtension,
                        CoacherDN,
                        IsSilentMonitored};
                rowAgentStateRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAgentStateRow);
                return rowAgentStateRow;
            }
            
            /// <summary>
            ///Adds a new AgentState row to the AgentState DataTable.
            ///</summary>
            /// <param name="Pkey">The value for the new row's Pkey column.</param>
            /// <param name="AvailableState">The value for the new row's AvailableState column.</param>
            /// <param name="EventState">The value for the new row's EventState column.</param>
            /// <param name="Extension">The value for the new row's Extension column.</param>
            /// <param name="Path">The value for the new row's Path column.</param>
            /// <param name="MakeBusyCode">The value for the new row's MakeBusyCode column.</param>
            /// <param name="EventStartedAt">The value for the new row's EventStartedAt column.</param>
            /// <param name="IsSecondary">The value for the new row's IsSecondary column.</param>
            /// <param name="IMState">The value for the new row's IMState column.</param>
            /// <param name="CallerName">The value for the new row's CallerName column.</param>
            /// <param name="CallerPhoneNumber">The value for the new row's CallerPhoneNumber column.</param>
            /// <param name="DNIS">The value for the new row's DNIS column.</param>
            /// <param name="CollectedDigits">The value for the new row's CollectedDigits column.</param>
            /// <param name="CallCost">The value for the new row's CallCost column.</param>
            /// <param name="CallEstablishedOn">The value for the new row's CallEstablishedOn column.</param>
            /// <param name="IsTollFraud">The value for the new row's IsTollFraud column.</param>
            /// <param name="OutOfService">The value for the new row's OutOfService column.</param>
            /// <param name="DNDCode">The value for the new row's DNDCode column.</param>
            /// <param name="DNDNotes">The value for the new row's DNDNotes column.</param>
            /// <param name="TollFraudThreshold">The value for the new row's TollFraudThreshold column.</param>
            /// <param name="ClassificationCodeEntered">The value for the new row's ClassificationCodeEntered column.</param>
            /// <param name="IMStateText">The value for the new row's IMStateText column.</param>
            /// <param name="SilentMonitorState">The value for the new row's SilentMonitorState column.</param>
            /// <param name="SilentMonitorStateText">The value for the new row's SilentMonitorStateText column.</param>
            /// <param name="FirstName">The value for the new row's FirstName column.</param>
            /// <param name="LastName">The value for the new row's LastName column.</param>
            /// <param name="Reporting">The value for the new row's Reporting column.</param>
            /// <param name="NickName">The value for the new row's NickName column.</param>
            /// <param name="LogOnTime">The value for the new row's LogOnTime column.</param>
            /// <param name="LogOffTime">The value for the new row's LogOffTime column.</param>
            /// <param name="ShiftDuration">The value for the new row's ShiftDuration column.</param>
            /// <param name="DNDDuration">The value for the new row's DNDDuration column.</param>
            /// <param name="MakeBusyDuration">The value for the new row's MakeBusyDuration column.</param>
            /// <param name="WorkTimerDuration">The value for the new row's WorkTimerDuration column.</param>
            /// <param name="ACDDuration">The value for the new row's ACDDuration column.</param>
            /// <param name="HoldACDDuration">The value for the new row's HoldACDDuration column.</param>
            /// <param name="NonACDDuration">The value for the new row's NonACDDuration column.</param>
            /// <param name="HoldNonACDDuration">The value for the new row's HoldNonACDDuration column.</param>
            /// <param name="OutDuration">The value for the new row's OutDuration column.</param>
            /// <param name="HoldOutDuration">The value for the new row's HoldOutDuration column.</param>
            /// <param name="DNDCount">The value for the new row's DNDCount column.</param>
            /// <param name="MKBCount">The value for the new row's MKBCount column.</param>
            /// <param name="ACDCount">The value for the new row's ACDCount column.</param>
            /// <param name="ShortACDCount">The value for the new row's ShortACDCount column.</param>
            /// <param name="HoldACDCount">The value for the new row's HoldACDCount column.</param>
            /// <param name="NonACDCount">The value for the new row's NonACDCount column.</param>
            /// <param name="HoldNonACDCount">The value for the new row's HoldNonACDCount column.</param>
            /// <param name="OutCount">The value for the new row's OutCount column.</param>
            /// <param name="HoldOutCount">The value for the new row's HoldOutCount column.</param>
            /// <param name="AvgHandle">The value for the new row's AvgHandle column.</param>
            /// <param name="CallsPerHour">The value for the new row's CallsPerHour column.</param>
            /// <param name="AgentUnavailablePercent">The value for the new row's AgentUnavailablePercent column.</param>
            /// <param name="Occupancy">The value for the new row's Occupancy column.</param>
            /// <param name="ExternalHandleDuration">The value for the new row's ExternalHandleDuration column.</param>
            /// <param name="AgentStateTalkDuration">The value for the new row's AgentStateTalkDuration column.</param>
            /// <param name="AgentStateIdleDuration">The value for the new row's AgentStateIdleDuration column.</param>
            /// <param name="LoggedInNotPresentDuration">The value for the new row's LoggedInNotPresentDuration column.</param>
            /// <param name="ExternalInboundCount">The value for the new row's ExternalInboundCount column.</param>
            /// <param name="ExternalOutboundCount">The value for the new row's ExternalOutboundCount column.</param>
            /// <param name="PresentInGroups">The value for the new row's PresentInGroups column.</param>
            /// <param name="MediaServerId">The value for the new row's MediaServerId column.</param>
            /// <param name="MediaServerType">The value for the new row's MediaServerType column.</param>
            /// <param name="MaxAllowedConversations">The value for the new row's MaxAllowedConversations column.</param>
            /// <param name="AvailableToRouteTo">The value for the new row's AvailableToRouteTo column.</param>
            /// <param name="CurrentState">The value for the new row's CurrentState column.</param>
            /// <param name="WorkTimerCount">The value for the new row's WorkTimerCount column.</param>
            /// <param name="MakeBusyId">The value for the new row's MakeBusyId column.</param>
            /// <param name="DoNotDisturbId">The value for the new row's DoNotDisturbId column.</param>
            /// <param name="ConversationIds">The value for the new row's ConversationIds column.</param>
            /// <param name="IsLoggedInExternally">The value for the new row's IsLoggedInExternally column.</param>
            /// <param name="InternalExtension">The value for the new row's InternalExtension column.</param>
            /// <param name="CoacherDN">The value for the new row's CoacherDN column.</param>
            /// <param name="IsSilentMonitored">The value for the new row's IsSilentMonitored column.</param>
            /// <returns>The added AgentState row.</returns>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AgentStateRow AddAgentStateRow(System.Guid Pkey, sbyte AvailableState, sbyte EventState, string Extension, System.Guid Path, sbyte MakeBusyCode, System.DateTime EventStartedAt, bool IsSecondary, int IMState, string CallerName, string CallerPhoneNumber, string DNIS, string CollectedDigits, decimal CallCost, System.DateTime CallEstablishedOn, bool IsTollFraud, bool OutOfService, sbyte DNDCode, string DNDNotes, decimal TollFraudThreshold, bool ClassificationCodeEntered, string IMStateText, short SilentMonitorState, string SilentMonitorStateText, string FirstName, string LastName, string Reporting, string NickName, System.DateTime LogOnTime, System.DateTime LogOffTime, System.TimeSpan ShiftDuration, System.TimeSpan DNDDuration, System.TimeSpan MakeBusyDuration, System.TimeSpan WorkTimerDuration, System.TimeSpan ACDDuration, System.TimeSpan HoldACDDuration, System.TimeSpan NonACDDuration, System.TimeSpan HoldNonACDDuration, System.TimeSpan OutDuration, System.TimeSpan HoldOutDuration, int DNDCount, int MKBCount, int ACDCount, int ShortACDCount, int HoldACDCount, int NonACDCount, int HoldNonACDCount, int OutCount, int HoldOutCount, System.TimeSpan AvgHandle, float CallsPerHour, int AgentUnavailablePercent, System.TimeSpan Occupancy, System.TimeSpan ExternalHandleDuration, System.TimeSpan AgentStateTalkDuration, System.TimeSpan AgentStateIdleDuration, System.TimeSpan LoggedInNotPresentDuration, int ExternalInboundCount, int ExternalOutboundCount, object PresentInGroups, System.Guid MediaServerId, int MediaServerType, int MaxAllowedConversations, bool AvailableToRouteTo, int CurrentState, int WorkTimerCount, System.Guid MakeBusyId, System.Guid DoNotDisturbId, object ConversationIds, bool IsLoggedInExternally, string InternalExtension, string CoacherDN, bool IsSilentMonitored) {
                AgentStateRow rowAgentStateRow = ((AgentStateRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        AvailableState,
                        EventState,
                        Extension,
                        Path,
                        MakeBusyCode,
                        EventStartedAt,
                        IsSecondary,
                        IMState,
                        CallerName,
                        CallerPhoneNumber,
                        DNIS,
                        CollectedDigits,
                        CallCost,
                        CallEstablishedOn,
                        IsTollFraud,
                        OutOfService,
                        DNDCode,
                        DNDNotes,
                        TollFraudThreshold,
                        ClassificationCodeEntered,
                        IMStateText,
                        SilentMonitorState,
                        SilentMonitorStateText,
                        FirstName,
                        LastName,
                        null,
                        Reporting,
                        null,
                        NickName,
                        LogOnTime,
                        LogOffTime,
                        ShiftDuration,
                        DNDDuration,
                        MakeBusyDuration,
                        WorkTimerDuration,
                        ACDDuration,
                        HoldACDDuration,
                        NonACDDuration,
                        HoldNonACDDuration,
                        OutDuration,
                        HoldOutDuration,
                        DNDCount,
                        MKBCount,
                        ACDCount,
                        ShortACDCount,
                        HoldACDCount,
                        NonACDCount,
                        HoldNonACDCount,
                        OutCount,
                        HoldOutCount,
                        AvgHandle,
                        CallsPerHour,
                        AgentUnavailablePercent,
                        Occupancy,
                        ExternalHandleDuration,
                        AgentStateTalkDuration,
                        AgentStateIdleDuration,
                        LoggedInNotPresentDuration,
                        ExternalInboundCount,
                        ExternalOutboundCount,
                        PresentInGroups,
                        MediaServerId,
                        MediaServerType,
                        MaxAllowedConversations,
                        AvailableToRouteTo,
                        CurrentState,
                        WorkTimerCount,
                        MakeBusyId,
                        DoNotDisturbId,
                        ConversationIds,
                        IsLoggedInExternally,
                        InternalExtension,
                        CoacherDN,
                        IsSilentMonitored};
                rowAgentStateRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAgentStateRow);
                return rowAgentStateRow;
            }
            
            /// <summary>
            ///Finds a row by its key elements.
            ///</summary>
            /// <param name="Pkey">The value of the row's Pkey column.</param>
            /// <returns>The located row. Returns null if the row is not found.</returns>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AgentStateRow FindByPkey(System.Guid Pkey) {
                return ((AgentStateRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            /// <summary>
            ///Creates a copy of this table's structure.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                AgentStateDataTable cln = ((AgentStateDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            ///Creates a new DataTable instance.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AgentStateDataTable();
            }
#pragma warning restore 1591
        }
    }
}

#pragma warning restore 1591
