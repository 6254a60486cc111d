#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSVA : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_EnterpriseRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValidationRunNightly {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAdminEmailAddressNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAdminEmailAddressNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCorporateLogoURLNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCorporateLogoURLNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMTPServerAssociatedNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMTPServerAssociatedNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmailNotificationIntervalNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmailNotificationIntervalNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeePkeyNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmployeePkeyNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScreenPopTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScreenPopTypeNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommandLineValueNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommandLineValueNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() {
                return ((tblEnterpriseConfig_SiteRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_NodeRow : global::System.Data.DataRow {
            private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_NodeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node = ((tblEnterpriseConfig_NodeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NodeID {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.NodeIDColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.NodeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node.NameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastModified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPAddress {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node.IPAddressColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IPAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IPPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.IPPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IPPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKAuditHoldingCallsAfterXXSecs {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAuditHoldingCallsAfterXXSecs\' in table \'tblEnterpriseConfig_Node" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKAuditPrimeLineCallsAfterXXSecs {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAuditPrimeLineCallsAfterXXSecs\' in table \'tblEnterpriseConfig" +
                                "_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKAuditSecondaryLineCallsAfterXXSecs {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAuditSecondaryLineCallsAfterXXSecs\' in table \'tblEnterpri" +
                                "seConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IgnoreAllAgentSecondaryLines {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKNodeType {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKSiteColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAlarmRule {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKAlarmRuleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAlarmRule\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKAlarmRuleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKComputerName {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKComputerName\' in table \'tblEnterpriseConfig_Node\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateAssigned {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateAssigned\' in table \'tblEnterpriseConfig_Node\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallCostingNPA {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.CallCostingNPAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCostingNPA\' in table \'tblEnterpriseConfig_Node\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.CallCostingNPAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallCostingNXX {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.CallCostingNXXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCostingNXX\' in table \'tblEnterpriseConfig_Node\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.CallCostingNXXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CallCosting_DefaultCarrierPlanID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCosting_DefaultCarrierPlanID\' in table \'tblEnterpriseCon" +
                                "fig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool BindToThisIPOnly {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKClusterName {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKClusterName\' in table \'tblEnterpriseConfig_Node\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKFailOver {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MediaServerController {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserName {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.UserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserName\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.UserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ClusterNameRow tblEnterprise_ClusterNameRow {
                get {
                    return ((tblEnterprise_ClusterNameRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowParent {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAuditHoldingCallsAfterXXSecsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAuditHoldingCallsAfterXXSecsNull() {
                this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAuditPrimeLineCallsAfterXXSecsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAuditPrimeLineCallsAfterXXSecsNull() {
                this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAuditSecondaryLineCallsAfterXXSecsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAuditSecondaryLineCallsAfterXXSecsNull() {
                this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAlarmRuleNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKAlarmRuleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAlarmRuleNull() {
                this[this.tabletblEnterpriseConfig_Node.FKAlarmRuleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKComputerNameNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKComputerNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKComputerNameNull() {
                this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateAssignedNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.DateAssignedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateAssignedNull() {
                this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallCostingNPANull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CallCostingNPAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallCostingNPANull() {
                this[this.tabletblEnterpriseConfig_Node.CallCostingNPAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallCostingNXXNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CallCostingNXXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallCostingNXXNull() {
                this[this.tabletblEnterpriseConfig_Node.CallCostingNXXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallCosting_DefaultCarrierPlanIDNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallCosting_DefaultCarrierPlanIDNull() {
                this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKClusterNameNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKClusterNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKClusterNameNull() {
                this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKFailOverNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKFailOverColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKFailOverNull() {
                this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserNameNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.UserNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserNameNull() {
                this[this.tabletblEnterpriseConfig_Node.UserNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPasswordNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.PasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPasswordNull() {
                this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupRow[] GettblConfig_TrunkGroupRows() {
                return ((tblConfig_TrunkGroupRow[])(this.GetChildRows(this.Table.ChildRelations["FK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkRow[] GettblConfig_TrunkRows() {
                return ((tblConfig_TrunkRow[])(this.GetChildRows(this.Table.ChildRelations["FK_tblEnterpriseConfig_Node_tblConfig_Trunk"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRows() {
                return ((tblConfig_ExtensionRow[])(this.GetChildRows(this.Table.ChildRelations["FK_tblEnterpriseConfig_Node_tblConfig_Extension"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() {
                return ((tblEnterpriseConfig_SiteRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[] GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows() {
                return ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[] GettblEnterpriseConfig_Node_Attributes_SX2000ACDRows() {
                return ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_ICP3300Row[] GettblEnterpriseConfig_Node_Attributes_ICP3300Rows() {
                return ((tblEnterpriseConfig_Node_Attributes_ICP3300Row[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows() {
                return ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                return ((tblEnterpriseConfig_NodeRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRows() {
                return ((tblConfig_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint() {
                return ((tblConfig_AgentGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint() {
                return ((tblConfig_AgentGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint() {
                return ((tblConfig_AgentRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint() {
                return ((tblConfig_AgentRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"])));
            }
        }


        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMDRTraceEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsSMDRTraceEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsSMDRTraceEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is24HourEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Is24HourEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Is24HourEnabledColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
