namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        public partial class tblConfig_Attributes_6150_EmployeeRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_6150_Employee\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_6150_Employee.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_6150_Employee\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_6150_Empl" +
                                "oyee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_6150_Em" +
                                "ployee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceLastTestedNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceLastTestedNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_Attributes_Chat_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_Chat_QueueDataTable tabletblConfig_Attributes_Chat_Queue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Chat_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_Chat_Queue = ((tblConfig_Attributes_Chat_QueueDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InterflowTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.InterflowTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.InterflowTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.RequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.RequeueTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldRequeueTimeOut {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.HoldRequeueTimeOutColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.HoldRequeueTimeOutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonAvailableRequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.NonAvailableRequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.NonAvailableRequeueTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TranscriptEmailAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.TranscriptEmailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.TranscriptEmailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ProvideTranscript {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Chat_Queue.ProvideTranscriptColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ProvideTranscriptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKResponseInsideBusinessHours {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponseInsideBusinessHours\' in table \'tblConfig_Attribut" +
                                "es_Chat_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKResponseOutsideBusinessHours {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponseOutsideBusinessHours\' in table \'tblConfig_Attribu" +
                                "tes_Chat_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInterflowQueue {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInterflowQueue\' in table \'tblConfig_Attributes_Chat_Queu" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueue\' in table \'tblConfig_Attributes_Chat_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ResponseEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Chat_Queue.ResponseEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ResponseEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicMailAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.PublicMailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.PublicMailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicFolderName {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.PublicFolderNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.PublicFolderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.BackOfficeURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DeviceIsOk {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Chat_Queue.DeviceIsOkColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.DeviceIsOkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeviceLastTested {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeviceLastTested\' in table \'tblConfig_Attributes_Chat_Queu" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxRouteToAgent {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.MaxRouteToAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.MaxRouteToAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Chat_Queue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_Chat_Queue\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_Chat_Queue\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_Chat_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_Chat_" +
                                "Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Exchange_ResponseRow tblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint {
                get {
                    return ((tblConfig_Exchange_ResponseRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Exchange_ResponseRow tblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint {
                get {
                    return ((tblConfig_Exchange_ResponseRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseInsideBusinessHoursNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseInsideBusinessHoursNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseOutsideBusinessHoursNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseOutsideBusinessHoursNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInterflowQueueNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInterflowQueueNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceLastTestedNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceLastTestedNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_Exchange_AgentGroupRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_Exchange_AgentGroupDataTable tabletblConfig_Attributes_Exchange_AgentGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Exchange_AgentGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_Exchange_AgentGroup = ((tblConfig_Attributes_Exchange_AgentGroupDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicFolderName {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.PublicFolderNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.PublicFolderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.BackOfficeURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.FKAgentGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.FKAgentGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DeviceIsOk {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceIsOkColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceIsOkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeviceLastTested {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceLastTestedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeviceLastTested\' in table \'tblConfig_Attributes_Exchange_Ag" +
                                "entGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceLastTestedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_Exchange_AgentGro" +
                                "up\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_Exchange_AgentG" +
                                "roup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_Exchange" +
                                "_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_Exchang" +
                                "e_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow {
                get {
                    return ((tblConfig_AgentGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceLastTestedNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceLastTestedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceLastTestedNull() {
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceLastTestedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByClientIdColumn);
            }

        }
    }
}

#pragma warning restore 1591
