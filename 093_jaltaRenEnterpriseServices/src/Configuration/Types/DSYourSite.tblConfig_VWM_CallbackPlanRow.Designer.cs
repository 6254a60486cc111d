#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_CountryPrefixRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CountryPrefix\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CountryPrefix\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryRow tblConfig_CountryRow {
                get {
                    return ((tblConfig_CountryRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCountryNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.FKCountryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCountryNull() {
                this[this.tabletblConfig_CountryPrefix.FKCountryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CountryPrefix.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CountryPrefix.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_CallbackPlanRow : global::System.Data.DataRow {
            
            private tblConfig_VWM_CallbackPlanDataTable tabletblConfig_VWM_CallbackPlan;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_CallbackPlanRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_CallbackPlan = ((tblConfig_VWM_CallbackPlanDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_CallbackPlan.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MinNumberDigitExternalCallbacksCaller {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.MinNumberDigitExternalCallbacksCallerColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.MinNumberDigitExternalCallbacksCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MinNumberDigitInternalCallbacksCaller {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.MinNumberDigitInternalCallbacksCallerColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.MinNumberDigitInternalCallbacksCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DateFormatTypeCaller {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.DateFormatTypeCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateFormatTypeCaller\' in table \'tblConfig_VWM_CallbackPlan\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.DateFormatTypeCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeFormatTypeCaller {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.TimeFormatTypeCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeFormatTypeCaller\' in table \'tblConfig_VWM_CallbackPlan" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.TimeFormatTypeCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRequestPhoneNumberPromptCaller {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKRequestPhoneNumberPromptCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRequestPhoneNumberPromptCaller\' in table \'tblConfig_VWM_" +
                                "CallbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKRequestPhoneNumberPromptCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubmitNumberPromptCaller {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKSubmitNumberPromptCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSubmitNumberPromptCaller\' in table \'tblConfig_VWM_Callb" +
                                "ackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKSubmitNumberPromptCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInvalidNumberPromptCaller {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKInvalidNumberPromptCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInvalidNumberPromptCaller\' in table \'tblConfig_VWM_Cal" +
                                "lbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKInvalidNumberPromptCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKConfirmRecordPromptCaller {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKConfirmRecordPromptCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKConfirmRecordPromptCaller\' in table \'tblConfig_VWM_Ca" +
                                "llbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKConfirmRecordPromptCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRecordMessagePromptCaller {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKRecordMessagePromptCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRecordMessagePromptCaller\' in table \'tblConfig_VWM_Ca" +
                                "llbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKRecordMessagePromptCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long RecordingTimeoutCaller {
                get {
                    try {
                        return ((long)(this[this.tabletblConfig_VWM_CallbackPlan.RecordingTimeoutCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RecordingTimeoutCaller\' in table \'tblConfig_VWM_CallbackP" +
                                "lan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.RecordingTimeoutCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPreferredTimePromptCaller {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKPreferredTimePromptCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKPreferredTimePromptCaller\' in table \'tblConfig_VWM_Cal" +
                                "lbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKPreferredTimePromptCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubmittedConfirmationPromptCaller {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKSubmittedConfirmationPromptCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSubmittedConfirmationPromptCaller\' in table \'tblConfig_" +
                                "VWM_CallbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKSubmittedConfirmationPromptCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCancelConfirmationPromptCaller {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKCancelConfirmationPromptCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCancelConfirmationPromptCaller\' in table \'tblConfig_V" +
                                "WM_CallbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKCancelConfirmationPromptCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKScheduleRouting {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKScheduleRoutingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKScheduleRouting\' in table \'tblConfig_VWM_CallbackPlan\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKScheduleRoutingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKClientGreetingPromptAgent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKClientGreetingPromptAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKClientGreetingPromptAgent\' in table \'tblConfig_VWM_Cal" +
                                "lbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKClientGreetingPromptAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKClientFailurePromptAgent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKClientFailurePromptAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKClientFailurePromptAgent\' in table \'tblConfig_VWM_Call" +
                                "backPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKClientFailurePromptAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInstructionPromptAgent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKInstructionPromptAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInstructionPromptAgent\' in table \'tblConfig_VWM_Callb" +
                                "ackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKInstructionPromptAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKGreetingPromptAgent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKGreetingPromptAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKGreetingPromptAgent\' in table \'tblConfig_VWM_Callback" +
                                "Plan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKGreetingPromptAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPreConnectPromptAgent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKPreConnectPromptAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKPreConnectPromptAgent\' in table \'tblConfig_VWM_Callbac" +
                                "kPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKPreConnectPromptAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKConnectionPromptAgent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKConnectionPromptAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKConnectionPromptAgent\' in table \'tblConfig_VWM_Callba" +
                                "ckPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKConnectionPromptAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRequeuePromptAgent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKRequeuePromptAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRequeuePromptAgent\' in table \'tblConfig_VWM_CallbackP" +
                                "lan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKRequeuePromptAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRejectedPromptAgent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.FKRejectedPromptAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRejectedPromptAgent\' in table \'tblConfig_VWM_CallbackP" +
                                "lan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.FKRejectedPromptAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallersMessageDigitAgent {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.CallersMessageDigitAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.CallersMessageDigitAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ConnectPhoneNumberDigitAgent {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.ConnectPhoneNumberDigitAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.ConnectPhoneNumberDigitAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RequeueCallbackDigitAgent {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.RequeueCallbackDigitAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.RequeueCallbackDigitAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RejectCallbackDigitAgent {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.RejectCallbackDigitAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.RejectCallbackDigitAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ReplayInstructionDigitAgent {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.ReplayInstructionDigitAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.ReplayInstructionDigitAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TerminatingDigitCaller {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_CallbackPlan.TerminatingDigitCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TerminatingDigitCaller\' in table \'tblConfig_VWM_CallbackPl" +
                                "an\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.TerminatingDigitCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RetainCallersPositionInQueueRouting {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_CallbackPlan.RetainCallersPositionInQueueRoutingColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.RetainCallersPositionInQueueRoutingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool OnReqeueRetainDateStampRouting {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_CallbackPlan.OnReqeueRetainDateStampRoutingColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.OnReqeueRetainDateStampRoutingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumberAttemptToContactClientRouting {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.NumberAttemptToContactClientRoutingColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.NumberAttemptToContactClientRoutingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long RetryIntervalAttemptsInMinutesRouting {
                get {
                    try {
                        return ((long)(this[this.tabletblConfig_VWM_CallbackPlan.RetryIntervalAttemptsInMinutesRoutingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetryIntervalAttemptsInMinutesRouting\' in table \'tblConfig" +
                                "_VWM_CallbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.RetryIntervalAttemptsInMinutesRoutingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long NoAnswerTimeoutAgent {
                get {
                    try {
                        return ((long)(this[this.tabletblConfig_VWM_CallbackPlan.NoAnswerTimeoutAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoAnswerTimeoutAgent\' in table \'tblConfig_VWM_CallbackP" +
                                "lan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.NoAnswerTimeoutAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExclusionPhoneNumberListCaller {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_CallbackPlan.ExclusionPhoneNumberListCallerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExclusionPhoneNumberListCaller\' in table \'tblConfig_VWM" +
                                "_CallbackPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.ExclusionPhoneNumberListCallerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_CallbackPlan.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_CallbackPlan.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_CallbackPlan\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_CallbackPlan.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_CallbackPlan.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_CallbackPlan\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long NoAnswerTimeoutClient {
                get {
                    return ((long)(this[this.tabletblConfig_VWM_CallbackPlan.NoAnswerTimeoutClientColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.NoAnswerTimeoutClientColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallbackType {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_VWM_CallbackPlan.CallbackTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallbackType\' in table \'tblConfig_VWM_CallbackPlan\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.CallbackTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long CallbackTimeExpiryDuration {
                get {
                    return ((long)(this[this.tabletblConfig_VWM_CallbackPlan.CallbackTimeExpiryDurationColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.CallbackTimeExpiryDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_CallbackPlan" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackPlan.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_CallbackPla" +
                                "n\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackPlan.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan1_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan2_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan2_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan2_fk_constraint"]);
                }
            }
        }
    }
}

#pragma warning restore 1591
