namespace jaltaRen.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {

        public partial class tblEnterpriseConfig_NodeRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CallCosting_DefaultCarrierPlanID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCosting_DefaultCarrierPlanID\' in table \'tblEnterpriseConfig" +
                                "_Node\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FKClusterName\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'UserName\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultCOS {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.DefaultCOSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DefaultCOS\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.DefaultCOSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultCOR {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DefaultCOR\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PrefixDigits {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrefixDigits\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PostfixDigits {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PostfixDigits\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FkCountry {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FkCountryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FkCountry\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FkCountryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FkAreaCode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FkAreaCode\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MinimumDigits {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumDigits\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaximumDigits {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumDigits\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLicensedForVoice {
                get {
                    try {
                        return ((bool)(this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsLicensedForVoice\' in table \'tblEnterpriseConfig_Node\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLicensedForCallAccounting {
                get {
                    try {
                        return ((bool)(this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsLicensedForCallAccounting\' in table \'tblEnterpriseConfi" +
                                "g_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallRecorderType {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallRecorderType\' in table \'tblEnterpriseConfig_Node\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AgentRingingStateTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutboundDialingPrefix {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutboundDialingPrefix\' in table \'tblEnterpriseConfig_Node" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallRecorderConnectionInfo {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallRecorderConnectionInfo\' in table \'tblEnterpriseConfig" +
                                "_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SilentMonitor {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SilentMonitor\' in table \'tblEnterpriseConfig_Node\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ArsDigit {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.ArsDigitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ArsDigit\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.ArsDigitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHistorical {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.IsHistoricalColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IsHistoricalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MisyncSkipSync {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime MisyncLastSyncTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MisyncLastSyncTime\' in table \'tblEnterpriseConfig_Node\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblLookup_AuditCallsRow tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint {
                get {
                    return ((tblLookup_AuditCallsRow)(this.GetParentRow(this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblLookup_AuditCallsRow tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint {
                get {
                    return ((tblLookup_AuditCallsRow)(this.GetParentRow(this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblLookup_AuditCallsRow tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint {
                get {
                    return ((tblLookup_AuditCallsRow)(this.GetParentRow(this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblLookup_NodeTypeRow tblLookup_NodeTypeRow {
                get {
                    return ((tblLookup_NodeTypeRow)(this.GetParentRow(this.Table.ParentRelations["tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint"]);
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
            public tblEnterpriseConfig_Node_AlarmRulesRow tblEnterpriseConfig_Node_AlarmRulesRow {
                get {
                    return ((tblEnterpriseConfig_Node_AlarmRulesRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_AlarmRules_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_AlarmRules_tblEnterpriseConfig_Node_fk_constraint"]);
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
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultCOSNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.DefaultCOSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultCOSNull() {
                this[this.tabletblEnterpriseConfig_Node.DefaultCOSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultCORNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.DefaultCORColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultCORNull() {
                this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrefixDigitsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrefixDigitsNull() {
                this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPostfixDigitsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPostfixDigitsNull() {
                this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFkCountryNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FkCountryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFkCountryNull() {
                this[this.tabletblEnterpriseConfig_Node.FkCountryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFkAreaCodeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFkAreaCodeNull() {
                this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumDigitsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumDigitsNull() {
                this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumDigitsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumDigitsNull() {
                this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsLicensedForVoiceNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsLicensedForVoiceNull() {
                this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsLicensedForCallAccountingNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsLicensedForCallAccountingNull() {
                this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
