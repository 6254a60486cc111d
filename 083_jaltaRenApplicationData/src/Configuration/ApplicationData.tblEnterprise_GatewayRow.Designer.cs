namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
    
        
        public partial class tblEnterpriseConfig_Node_Attributes_SIPRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CTIServer {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CTIServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CTIServer\' in table \'tblEnterpriseConfig_Node_Attributes_SIP\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CTIServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PresenceServer {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.PresenceServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PresenceServer\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.PresenceServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConferenceDN {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ConferenceDNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConferenceDN\' in table \'tblEnterpriseConfig_Node_Attributes_" +
                                "SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ConferenceDNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LocalOfficeNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.LocalOfficeNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LocalOfficeNumber\' in table \'tblEnterpriseConfig_Node_Attrib" +
                                "utes_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.LocalOfficeNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_GatewayRow tblEnterprise_GatewayRow {
                get {
                    return ((tblEnterprise_GatewayRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constrain" +
                            "t"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constrain" +
                            "t"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_co" +
                            "nstraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_co" +
                            "nstraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSRTP_Cert_PassNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.SRTP_Cert_PassColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSRTP_Cert_PassNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.SRTP_Cert_PassColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsDirectMediaEnabledNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.IsDirectMediaEnabledColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsDirectMediaEnabledNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.IsDirectMediaEnabledColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKGatewayNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.FKGatewayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKGatewayNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.FKGatewayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAudioCodecsSupportedNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.AudioCodecsSupportedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAudioCodecsSupportedNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.AudioCodecsSupportedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCTIServerNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.CTIServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCTIServerNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CTIServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPresenceServerNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.PresenceServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPresenceServerNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.PresenceServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConferenceDNNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.ConferenceDNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConferenceDNNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ConferenceDNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLocalOfficeNumberNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SIP.LocalOfficeNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLocalOfficeNumberNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.LocalOfficeNumberColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterprise_GatewayRow : global::System.Data.DataRow {
            
            private tblEnterprise_GatewayDataTable tabletblEnterprise_Gateway;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterprise_GatewayRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterprise_Gateway = ((tblEnterprise_GatewayDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterprise_Gateway.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Gateway.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterprise_Gateway.NameColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Gateway.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Proxy {
                get {
                    return ((string)(this[this.tabletblEnterprise_Gateway.ProxyColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Gateway.ProxyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProtocolUDP {
                get {
                    return ((bool)(this[this.tabletblEnterprise_Gateway.IsProtocolUDPColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Gateway.IsProtocolUDPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Username {
                get {
                    return ((string)(this[this.tabletblEnterprise_Gateway.UsernameColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Gateway.UsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    return ((string)(this[this.tabletblEnterprise_Gateway.PasswordColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Gateway.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_Gateway.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Gateway.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_Gateway.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterprise_Gateway\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Gateway.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_Gateway.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Gateway.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_Gateway.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterprise_Gateway\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Gateway.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterprise_Gateway.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterprise_Gateway\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Gateway.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterprise_Gateway.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterprise_Gateway\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Gateway.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterprise_Gateway.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterprise_Gateway.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterprise_Gateway.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterprise_Gateway.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterprise_Gateway.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterprise_Gateway.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterprise_Gateway.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterprise_Gateway.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SIPRow[] GettblEnterpriseConfig_Node_Attributes_SIPRows() {
                if ((this.Table.ChildRelations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_c" +
                        "onstraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SIPRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SIPRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_c" +
                            "onstraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_WarningReasonRow : global::System.Data.DataRow {
            
            private tblConfig_WarningReasonDataTable tabletblConfig_WarningReason;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_WarningReasonRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_WarningReason = ((tblConfig_WarningReasonDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_WarningReason.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_WarningReason.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_WarningReason.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_WarningReason.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_WarningReason.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_WarningReason.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_WarningReason.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_WarningReason\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WarningReason.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_WarningReason.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_WarningReason.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_WarningReason.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_WarningReason\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WarningReason.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_WarningReason.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_WarningReason\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WarningReason.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_WarningReason.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_WarningReason\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WarningReason.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_WarningReason.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_WarningReason.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_WarningReason.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_WarningReason.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_WarningReason.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_WarningReason.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_WarningReason.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_WarningReason.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_ScoringStopTermRow : global::System.Data.DataRow {
            
            private tblConfig_ScoringStopTermDataTable tabletblConfig_ScoringStopTerm;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ScoringStopTermRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_ScoringStopTerm = ((tblConfig_ScoringStopTermDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ScoringStopTerm.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Term {
                get {
                    return ((string)(this[this.tabletblConfig_ScoringStopTerm.TermColumn]));
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.TermColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ScoringStopTerm.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ScoringStopTerm.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_ScoringStopTerm\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ScoringStopTerm.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ScoringStopTerm.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_ScoringStopTerm\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ScoringStopTerm.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_ScoringStopTerm\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ScoringStopTerm.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_ScoringStopTerm\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_ScoringStopTerm.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_ScoringStopTerm.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_ScoringStopTerm.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_ScoringStopTerm.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ScoringStopTerm.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_ScoringStopTerm.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ScoringStopTerm.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_ScoringStopTerm.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AlarmConfigRow : global::System.Data.DataRow {
            
            private tblConfig_AlarmConfigDataTable tabletblConfig_AlarmConfig;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AlarmConfigRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AlarmConfig = ((tblConfig_AlarmConfigDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfig.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployeeID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfig.FKEmployeeIDColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.FKEmployeeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Expression {
                get {
                    return ((string)(this[this.tabletblConfig_AlarmConfig.ExpressionColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.ExpressionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSoundEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AlarmConfig.IsSoundEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.IsSoundEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsToasterEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AlarmConfig.IsToasterEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.IsToasterEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NotifyHttpURL {
                get {
                    return ((string)(this[this.tabletblConfig_AlarmConfig.NotifyHttpURLColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.NotifyHttpURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_AlarmConfig.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AlarmConfig.IsEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.IsEnabledColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
