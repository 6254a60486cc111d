namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableDeleteAgentSent {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.EnableDeleteAgentSentColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.EnableDeleteAgentSentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_Attributes_" +
                                "Exchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_Attributes_" +
                                "Exchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_Attr" +
                                "ibutes_Exchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_Attr" +
                                "ibutes_Exchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInboundRoutingWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKInboundRoutingWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInboundRoutingWorkflow\' in table \'tblEnterpriseConfig_N" +
                                "ode_Attributes_Exchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKInboundRoutingWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKOutboundRoutingWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKOutboundRoutingWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKOutboundRoutingWorkflow\' in table \'tblEnterpriseConfig_" +
                                "Node_Attributes_Exchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKOutboundRoutingWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKResponseRoutingWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKResponseRoutingWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponseRoutingWorkflow\' in table \'tblEnterpriseConfig_" +
                                "Node_Attributes_Exchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKResponseRoutingWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QueueStatsInterval {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.QueueStatsIntervalColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.QueueStatsIntervalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool TrnsfrMakeBusyAgents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.TrnsfrMakeBusyAgentsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.TrnsfrMakeBusyAgentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MediaHandledServiceLevel {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.MediaHandledServiceLevelColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.MediaHandledServiceLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MediaHandlingStartTime {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.MediaHandlingStartTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.MediaHandlingStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoCaseTicketNumberGeneration {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.AutoCaseTicketNumberGenerationColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.AutoCaseTicketNumberGenerationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CaseNumberPrefix {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CaseNumberPrefixColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CaseNumberPrefix\' in table \'tblEnterpriseConfig_Node_Att" +
                                "ributes_Exchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CaseNumberPrefixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TicketNumberPrefix {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.TicketNumberPrefixColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TicketNumberPrefix\' in table \'tblEnterpriseConfig_Node" +
                                "_Attributes_Exchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.TicketNumberPrefixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_con" +
                            "straint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_con" +
                            "straint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInboundRoutingWorkflowNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKInboundRoutingWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInboundRoutingWorkflowNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKInboundRoutingWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKOutboundRoutingWorkflowNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKOutboundRoutingWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKOutboundRoutingWorkflowNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKOutboundRoutingWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseRoutingWorkflowNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKResponseRoutingWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseRoutingWorkflowNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKResponseRoutingWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaseNumberPrefixNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CaseNumberPrefixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCaseNumberPrefixNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.CaseNumberPrefixColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTicketNumberPrefixNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.TicketNumberPrefixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTicketNumberPrefixNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.TicketNumberPrefixColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer = ((tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActiveMailServers {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ActiveMailServersColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ActiveMailServersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PreferredMakeBusyAgents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.PreferredMakeBusyAgentsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.PreferredMakeBusyAgentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_MCCMediaSer" +
                                "ver_MailMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_MCCMediaSe" +
                                "rver_MailMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_M" +
                                "CCMediaServer_MailMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_" +
                                "MCCMediaServer_MailMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMedi" +
                            "aServer_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMedi" +
                            "aServer_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer = ((tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_MCCMediaSe" +
                                "rver_SMSMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_MCCMediaSe" +
                                "rver_SMSMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_M" +
                                "CCMediaServer_SMSMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_" +
                                "MCCMediaServer_SMSMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SessionIdleTimer {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.SessionIdleTimerColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.SessionIdleTimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SmsProvider {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.SmsProviderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SmsProvider\' in table \'tblEnterpriseConfig_Node_MCCMedi" +
                                "aServer_SMSMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.SmsProviderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMedi" +
                            "aServer_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMedi" +
                            "aServer_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedByClientIdColumn);
            }
        }
    }
}

#pragma warning restore 1591
