namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_Attributes_Fax_QueueRow : global::System.Data.DataRow {
            private tblConfig_Attributes_Fax_QueueDataTable tabletblConfig_Attributes_Fax_Queue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Fax_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicMailAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Fax_Queue.PublicMailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.PublicMailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicFolderName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Fax_Queue.PublicFolderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublicFolderName\' in table \'tblConfig_Attributes_Fax_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.PublicFolderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Fax_Queue.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.BackOfficeURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InterflowTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Fax_Queue.InterflowTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.InterflowTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Fax_Queue.RequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.RequeueTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Fax_Queue.PriorityColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.PriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldRequeueTimeOut {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Fax_Queue.HoldRequeueTimeOutColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.HoldRequeueTimeOutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonAvailableRequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Fax_Queue.NonAvailableRequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.NonAvailableRequeueTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInterflowExternal {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Fax_Queue.IsInterflowExternalColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.IsInterflowExternalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExternalInterflowPoint {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Fax_Queue.ExternalInterflowPointColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.ExternalInterflowPointColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ResponseEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Fax_Queue.ResponseEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.ResponseEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKInterflowQueue {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Fax_Queue.FKInterflowQueueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInterflowQueue\' in table \'tblConfig_Attributes_Fax_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.FKInterflowQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKResponse {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Fax_Queue.FKResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponse\' in table \'tblConfig_Attributes_Fax_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.FKResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKResponseOutsideHours {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Fax_Queue.FKResponseOutsideHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponseOutsideHours\' in table \'tblConfig_Attributes_Fax_Queue\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.FKResponseOutsideHoursColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Fax_Queue.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DeviceIsOk {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Fax_Queue.DeviceIsOkColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.DeviceIsOkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeviceLastTested {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Fax_Queue.DeviceLastTestedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeviceLastTested\' in table \'tblConfig_Attributes_Fax_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.DeviceLastTestedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmailAddressForEmailReplies {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Fax_Queue.EmailAddressForEmailRepliesColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.EmailAddressForEmailRepliesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmailAddressForFaxReplies {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Fax_Queue.EmailAddressForFaxRepliesColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.EmailAddressForFaxRepliesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GFIReplyCommands {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Fax_Queue.GFIReplyCommandsColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.GFIReplyCommandsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxRouteToAgent {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Fax_Queue.MaxRouteToAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.MaxRouteToAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Fax_Queue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Fax_Queue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_Fax_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Fax_Queue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Fax_Queue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_Fax_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Fax_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_Fax_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Fax_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_Fax_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Fax_Queue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Exchange_ResponseRow tblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue_fk_constraint {
                get {
                    return ((tblConfig_Exchange_ResponseRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_Fax_Queue_fk_constraint {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_Fax_Queue1_fk_constraint {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Exchange_ResponseRow tblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue1_fk_constraint {
                get {
                    return ((tblConfig_Exchange_ResponseRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublicFolderNameNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Fax_Queue.PublicFolderNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublicFolderNameNull() {
                this[this.tabletblConfig_Attributes_Fax_Queue.PublicFolderNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInterflowQueueNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Fax_Queue.FKInterflowQueueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInterflowQueueNull() {
                this[this.tabletblConfig_Attributes_Fax_Queue.FKInterflowQueueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Fax_Queue.FKResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseNull() {
                this[this.tabletblConfig_Attributes_Fax_Queue.FKResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseOutsideHoursNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Fax_Queue.FKResponseOutsideHoursColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseOutsideHoursNull() {
                this[this.tabletblConfig_Attributes_Fax_Queue.FKResponseOutsideHoursColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceLastTestedNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Fax_Queue.DeviceLastTestedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceLastTestedNull() {
                this[this.tabletblConfig_Attributes_Fax_Queue.DeviceLastTestedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Fax_Queue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_Fax_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Fax_Queue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_Fax_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Fax_Queue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Fax_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Fax_Queue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Fax_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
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
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn]));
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
            public global::System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKSchedule {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSchedule\' in table \'tblConfig_Attributes_Mitai_Queue\' is DBNull.", e);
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
            public global::System.Guid FKQueueControlPlan {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueControlPlan\' in table \'tblConfig_Attributes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueueControlSchedule {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueControlSchedule\' in table \'tblConfig_Attributes_Mitai_Queue\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedOnColumn]));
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedOnColumn]));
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_Mitai_Queue\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_Mitai_Queue\' is" +
                                " DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'RedirectDestination\' in table \'tblConfig_Attributes_Mitai_Queue\'" +
                                " is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording1DelayStartTime\' in table \'tblConfig_Attributes_Mitai_Qu" +
                                "eue\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording1DialableNumber\' in table \'tblConfig_Attributes_Mitai_Qu" +
                                "eue\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording1AlternativeDialable\' in table \'tblConfig_Attributes_" +
                                "Mitai_Queue\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording2DelayStartTime\' in table \'tblConfig_Attributes_Mitai_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
