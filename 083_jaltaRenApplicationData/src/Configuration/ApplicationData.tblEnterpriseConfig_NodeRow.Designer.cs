#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        
    
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExtensionNowRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOccupancyNull() {
                return this.IsNull(this.tableExtensionNow.OccupancyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOccupancyNull() {
                this[this.tableExtensionNow.OccupancyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUnavailablePercentNull() {
                return this.IsNull(this.tableExtensionNow.UnavailablePercentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUnavailablePercentNull() {
                this[this.tableExtensionNow.UnavailablePercentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOnFailoverNull() {
                return this.IsNull(this.tableExtensionNow.OnFailoverColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOnFailoverNull() {
                this[this.tableExtensionNow.OnFailoverColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaseExtensionNull() {
                return this.IsNull(this.tableExtensionNow.BaseExtensionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaseExtensionNull() {
                this[this.tableExtensionNow.BaseExtensionColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_NodeRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;

            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRows() {
                return this.GettblConfig_ExtensionRowsBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint();
            }

            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                return this.GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint();
            }

            public jaltaRen.Lookup.NodeTypes NodeType {
                get {
                    return this.IsNull(this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn) ? 0 : (jaltaRen.Lookup.NodeTypes)this.FKNodeType;
                }
            }


            public bool IsMultimedia()
            {
                return this.NodeType == jaltaRen.Lookup.NodeTypes.MediaServer ||
                        this.NodeType == jaltaRen.Lookup.NodeTypes.WorkstationServer ||
                        this.NodeType == jaltaRen.Lookup.NodeTypes.Alliance ||
                        this.NodeType == jaltaRen.Lookup.NodeTypes.Eventus;
            }

            public bool IsCallator()
            {
                return this.NodeType == jaltaRen.Lookup.NodeTypes.Callator;
            }


            public MediaServerStateRow GetStateRow()
            {
                return ((ApplicationData)this.Table.DataSet).MediaServerState.FindByPkey(Pkey);
            }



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
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.IPAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPAddress\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAuditHoldingCallsAfterXXSecs\' in table \'tblEnterpriseConfig" +
                                "_Node\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAuditPrimeLineCallsAfterXXSecs\' in table \'tblEnterpriseConfi" +
                                "g_Node\' is DBNull.", e);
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
            public System.Guid FKComputerName {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKComputerName\' in table \'tblEnterpriseConfig_Node\' is DBNu" +
                                "ll.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'DateAssigned\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CallCosting_DefaultCarrierPlanID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCosting_DefaultCarrierPlanID\' in table \'tblEnterpriseC" +
                                "onfig_Node\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FKClusterName\' in table \'tblEnterpriseConfig_Node\' is DBN" +
                                "ull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblEnterpriseConfig_Node\' is DBNul" +
                                "l.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultCOR {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DefaultCOR\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'PrefixDigits\' in table \'tblEnterpriseConfig_Node\' is DBNul" +
                                "l.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'PostfixDigits\' in table \'tblEnterpriseConfig_Node\' is DBN" +
                                "ull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FkCountry\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FkAreaCode\' in table \'tblEnterpriseConfig_Node\' is DBNul" +
                                "l.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumDigits\' in table \'tblEnterpriseConfig_Node\' is DBN" +
                                "ull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumDigits\' in table \'tblEnterpriseConfig_Node\' is DBN" +
                                "ull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'IsLicensedForVoice\' in table \'tblEnterpriseConfig_Node\' i" +
                                "s DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'IsLicensedForCallAccounting\' in table \'tblEnterpriseCon" +
                                "fig_Node\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node\' i" +
                                "s DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node" +
                                "\' is DBNull.", e);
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
            public bool EnabledForAlarms {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllowAgentPreview {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReplyTemplateLocation {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReplyTemplateLocation\' in table \'tblEnterpriseConfig_Node" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DataAlarmTimeOutMinutes {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSchedule {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSchedule\' in table \'tblEnterpriseConfig_Node\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTraceReportingEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is24HourEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MkbDndStartOnlyAfterCallIsOver {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DoCreditNonAnsOutboundCalls {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RingtoneAudioFile {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RingtoneAudioFile\' in table \'tblEnterpriseConfig_Node\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInboundRoutingWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInboundRoutingWorkflow\' in table \'tblEnterpriseConfi" +
                                "g_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKOutboundRoutingWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKOutboundRoutingWorkflow\' in table \'tblEnterpriseCon" +
                                "fig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SubnetMask {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.SubnetMaskColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubnetMask\' in table \'tblEnterpriseConfig_Node\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.SubnetMaskColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
