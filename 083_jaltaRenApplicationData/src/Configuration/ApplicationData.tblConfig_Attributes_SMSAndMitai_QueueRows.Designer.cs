namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_Attributes_SMS_QueueRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_SMS_Queue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_SMS_Queue\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_SMS_Queue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Attributes_SMS_Queue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_SMS_Queue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_SMS_Queue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_SMS_Queue\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_SMS_Queue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_SMS_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_SMS_Queue" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_SMS_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_SMS_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_SMS_Que" +
                                "ue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_SMS_Queue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Exchange_ResponseRow tblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint {
                get {
                    return ((tblConfig_Exchange_ResponseRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Exchange_ResponseRow tblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint {
                get {
                    return ((tblConfig_Exchange_ResponseRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublicFolderNameNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.PublicFolderNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublicFolderNameNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.PublicFolderNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInterflowQueueNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.FKInterflowQueueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInterflowQueueNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.FKInterflowQueueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.FKResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.FKResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseOutsideHoursNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.FKResponseOutsideHoursColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseOutsideHoursNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.FKResponseOutsideHoursColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceLastTestedNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.DeviceLastTestedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceLastTestedNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.DeviceLastTestedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModemCOMPortNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.ModemCOMPortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModemCOMPortNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.ModemCOMPortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModemPhoneNumberNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.ModemPhoneNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModemPhoneNumberNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.ModemPhoneNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMSFinderServerNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.SMSFinderServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMSFinderServerNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.SMSFinderServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMSUsernameNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.SMSUsernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMSUsernameNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.SMSUsernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMSPasswordNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.SMSPasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMSPasswordNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.SMSPasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMSRemotePortNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.SMSRemotePortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMSRemotePortNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.SMSRemotePortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_SMS_Queue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_SMS_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_Mitai_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_Mitai_QueueDataTable tabletblConfig_Attributes_Mitai_Queue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Mitai_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_Mitai_Queue = ((tblConfig_Attributes_Mitai_QueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QueueUnavailableOutsideScheduleHours {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableQueueSyncronization {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSchedule {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSchedule\' in table \'tblConfig_Attributes_Mitai_Queue\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RealTimeStatsDuringBusinessHoursOnly {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableQueueControl {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueControlColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueControlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueControlPlan {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueControlPlan\' in table \'tblConfig_Attributes_Mitai_" +
                                "Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueControlSchedule {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueControlSchedule\' in table \'tblConfig_Attributes_Mit" +
                                "ai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_Mitai_Queue\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_Mitai_Queue\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_Mitai_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_Mitai_" +
                                "Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RedirectDestination {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RedirectDestination\' in table \'tblConfig_Attributes_Mita" +
                                "i_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording1DelayStartTime {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording1DelayStartTime\' in table \'tblConfig_Attributes" +
                                "_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording1DialableNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording1DialableNumber\' in table \'tblConfig_Attribut" +
                                "es_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording1InterflowDialingList {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1InterflowDialingListColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1InterflowDialingListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Recording1ReleaseDigitReceiverAfterRecording {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1ReleaseDigitReceiverAfterRecordingColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1ReleaseDigitReceiverAfterRecordingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording1EmbeddedMusicSource {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1EmbeddedMusicSourceColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1EmbeddedMusicSourceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording1AlternativeDialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording1AlternativeDialable\' in table \'tblConfig_Attr" +
                                "ibutes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording2DelayStartTime {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording2DelayStartTime\' in table \'tblConfig_Attributes" +
                                "_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording2DialableNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording2DialableNumber\' in table \'tblConfig_Attribut" +
                                "es_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording2InterflowDialingList {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2InterflowDialingListColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2InterflowDialingListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Recording2ReleaseDigitReceiverAfterRecording {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2ReleaseDigitReceiverAfterRecordingColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2ReleaseDigitReceiverAfterRecordingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording2EmbeddedMusicSource {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2EmbeddedMusicSourceColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2EmbeddedMusicSourceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording2AlternativeDialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording2AlternativeDialable\' in table \'tblConfig_Attr" +
                                "ibutes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording3DelayStartTime {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording3DelayStartTime\' in table \'tblConfig_Attributes" +
                                "_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording3DialableNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording3DialableNumber\' in table \'tblConfig_Attribut" +
                                "es_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording3InterflowDialingList {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3InterflowDialingListColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3InterflowDialingListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Recording3ReleaseDigitReceiverAfterRecording {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3ReleaseDigitReceiverAfterRecordingColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3ReleaseDigitReceiverAfterRecordingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording3EmbeddedMusicSource {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3EmbeddedMusicSourceColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3EmbeddedMusicSourceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording3AlternativeDialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording3AlternativeDialable\' in table \'tblConfig_Attr" +
                                "ibutes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording4DelayStartTime {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording4DelayStartTime\' in table \'tblConfig_Attributes" +
                                "_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording4DialableNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording4DialableNumber\' in table \'tblConfig_Attribut" +
                                "es_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording4InterflowDialingList {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4InterflowDialingListColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4InterflowDialingListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Recording4ReleaseDigitReceiverAfterRecording {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4ReleaseDigitReceiverAfterRecordingColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4ReleaseDigitReceiverAfterRecordingColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
