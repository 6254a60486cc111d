namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_Attributes_Exchange_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_Exchange_QueueDataTable tabletblConfig_Attributes_Exchange_Queue;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Exchange_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_Exchange_Queue = ((tblConfig_Attributes_Exchange_QueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicMailAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.PublicMailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.PublicMailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicFolderName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublicFolderName\' in table \'tblConfig_Attributes_Exchange" +
                                "_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.BackOfficeURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InterflowTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.InterflowTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.InterflowTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldRequeueTimeOut {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.HoldRequeueTimeOutColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.HoldRequeueTimeOutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonAvailableRequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.NonAvailableRequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.NonAvailableRequeueTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInterflowExternal {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Exchange_Queue.IsInterflowExternalColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.IsInterflowExternalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExternalInterflowPoint {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.ExternalInterflowPointColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.ExternalInterflowPointColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ResponseEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Exchange_Queue.ResponseEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.ResponseEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInterflowQueue {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_Queue.FKInterflowQueueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInterflowQueue\' in table \'tblConfig_Attributes_Exchange" +
                                "_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.FKInterflowQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_Queue.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DeviceIsOk {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceIsOkColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceIsOkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeviceLastTested {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceLastTestedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeviceLastTested\' in table \'tblConfig_Attributes_Exchange" +
                                "_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceLastTestedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxRouteToAgent {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.MaxRouteToAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.MaxRouteToAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModemCOMPort {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.ModemCOMPortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModemCOMPort\' in table \'tblConfig_Attributes_Exchange_" +
                                "Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.ModemCOMPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModemPhoneNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.ModemPhoneNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModemPhoneNumber\' in table \'tblConfig_Attributes_Excha" +
                                "nge_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.ModemPhoneNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMSQueue {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_Attributes_Exchange_Queue.IsSMSQueueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsSMSQueue\' in table \'tblConfig_Attributes_Exchange_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.IsSMSQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMSFinderServer {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.SMSFinderServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SMSFinderServer\' in table \'tblConfig_Attributes_Excha" +
                                "nge_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.SMSFinderServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMSUsername {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.SMSUsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SMSUsername\' in table \'tblConfig_Attributes_Exchange_" +
                                "Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.SMSUsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMSPassword {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.SMSPasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SMSPassword\' in table \'tblConfig_Attributes_Exchange_" +
                                "Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.SMSPasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMSRemotePort {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.SMSRemotePortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SMSRemotePort\' in table \'tblConfig_Attributes_Exchange" +
                                "_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.SMSRemotePortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_Exchange_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_Exchange_" +
                                "Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_Exch" +
                                "ange_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_Ex" +
                                "change_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmailSignEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Exchange_Queue.IsEmailSignEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.IsEmailSignEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmailSignFilePath {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.EmailSignFilePathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmailSignFilePath\' in table \'tblConfig_Attributes_Exc" +
                                "hange_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.EmailSignFilePathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RequeueOnLogout {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueOnLogoutColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueOnLogoutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllowPickFromAddress {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_Attributes_Exchange_Queue.AllowPickFromAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AllowPickFromAddress\' in table \'tblConfig_Attributes_" +
                                "Exchange_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.AllowPickFromAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseMailServerFromAddressWhenQueueAddressIsNotDefined {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Exchange_Queue.UseMailServerFromAddressWhenQueueAddressIsNotDefinedColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.UseMailServerFromAddressWhenQueueAddressIsNotDefinedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublicFolderNameNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublicFolderNameNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInterflowQueueNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.FKInterflowQueueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInterflowQueueNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.FKInterflowQueueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceLastTestedNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.DeviceLastTestedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceLastTestedNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceLastTestedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModemCOMPortNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ModemCOMPortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModemCOMPortNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.ModemCOMPortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModemPhoneNumberNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ModemPhoneNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModemPhoneNumberNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.ModemPhoneNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsSMSQueueNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.IsSMSQueueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsSMSQueueNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.IsSMSQueueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMSFinderServerNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.SMSFinderServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMSFinderServerNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.SMSFinderServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMSUsernameNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.SMSUsernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMSUsernameNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.SMSUsernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMSPasswordNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.SMSPasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMSPasswordNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.SMSPasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMSRemotePortNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.SMSRemotePortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMSRemotePortNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.SMSRemotePortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmailSignFilePathNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.EmailSignFilePathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmailSignFilePathNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.EmailSignFilePathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAllowPickFromAddressNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.AllowPickFromAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAllowPickFromAddressNull() {
                this[this.tabletblConfig_Attributes_Exchange_Queue.AllowPickFromAddressColumn] = global::System.Convert.DBNull;
            }
        }

        public partial class tblConfig_Attributes_Exchange_AgentGroupRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_OpenMedia_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_OpenMedia_QueueDataTable tabletblConfig_Attributes_OpenMedia_Queue;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_OpenMedia_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_OpenMedia_Queue = ((tblConfig_Attributes_OpenMedia_QueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicMailAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.PublicMailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.PublicMailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.BackOfficeURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InterflowTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.InterflowTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.InterflowTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.RequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.RequeueTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldRequeueTimeOut {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.HoldRequeueTimeOutColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.HoldRequeueTimeOutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonAvailableRequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.NonAvailableRequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.NonAvailableRequeueTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInterflowExternal {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.IsInterflowExternalColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.IsInterflowExternalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExternalInterflowPoint {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.ExternalInterflowPointColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.ExternalInterflowPointColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ResponseEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.ResponseEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.ResponseEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInterflowQueue {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKInterflowQueueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInterflowQueue\' in table \'tblConfig_Attributes_OpenMed" +
                                "ia_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKInterflowQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKResponse {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponse\' in table \'tblConfig_Attributes_OpenMedia_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKResponseOutsideHours {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseOutsideHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponseOutsideHours\' in table \'tblConfig_Attributes" +
                                "_OpenMedia_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseOutsideHoursColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
