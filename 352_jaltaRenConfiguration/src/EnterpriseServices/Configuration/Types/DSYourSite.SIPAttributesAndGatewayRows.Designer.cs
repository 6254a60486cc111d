namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_AgentPreannounceRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AgentPreannounce.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AgentPreannounce.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AgentPreannounce.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentPreannounce.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AgentPreannounce.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentPreannounce.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AgentPreannounce.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_SIPRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Node_Attributes_SIPDataTable tabletblEnterpriseConfig_Node_Attributes_SIP;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_SIPRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_SIP = ((tblEnterpriseConfig_Node_Attributes_SIPDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProtocolUDP {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.IsProtocolUDPColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.IsProtocolUDPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTLS_Supported {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.IsTLS_SupportedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.IsTLS_SupportedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SRTP_Cert_Pass {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.SRTP_Cert_PassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SRTP_Cert_Pass\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.SRTP_Cert_PassColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Use_SIP_Port_Range {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.Use_SIP_Port_RangeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.Use_SIP_Port_RangeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SIP_Port_Range_Min {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.SIP_Port_Range_MinColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.SIP_Port_Range_MinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SIP_Port_Range_Max {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.SIP_Port_Range_MaxColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.SIP_Port_Range_MaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Use_RTP_Port_Ranges {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.Use_RTP_Port_RangesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.Use_RTP_Port_RangesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RTP_Audio_Port_Range_Min {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.RTP_Audio_Port_Range_MinColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.RTP_Audio_Port_Range_MinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RTP_Audio_Port_Range_Max {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.RTP_Audio_Port_Range_MaxColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.RTP_Audio_Port_Range_MaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDirectMediaEnabled {
                get {
                    try {
                        return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.IsDirectMediaEnabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsDirectMediaEnabled\' in table \'tblEnterpriseConfig_Node_At" +
                                "tributes_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.IsDirectMediaEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_Attributes_SI" +
                                "P\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_Att" +
                                "ributes_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_At" +
                                "tributes_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKGateway {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.FKGatewayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKGateway\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.FKGatewayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AudioCodecsSupported {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.AudioCodecsSupportedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AudioCodecsSupported\' in table \'tblEnterpriseConfig_Node" +
                                "_Attributes_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.AudioCodecsSupportedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServerType {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ServerTypeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.ServerTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CTIServer {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.CTIServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CTIServer\' in table \'tblEnterpriseConfig_Node_Attributes_" +
                                "SIP\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'PresenceServer\' in table \'tblEnterpriseConfig_Node_Att" +
                                "ributes_SIP\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ConferenceDN\' in table \'tblEnterpriseConfig_Node_Attribu" +
                                "tes_SIP\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'LocalOfficeNumber\' in table \'tblEnterpriseConfig_Node_A" +
                                "ttributes_SIP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SIP.LocalOfficeNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constrain" +
                            "t"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constrain" +
                            "t"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_GatewayRow tblEnterprise_GatewayRow {
                get {
                    return ((tblEnterprise_GatewayRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_const" +
                            "raint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_const" +
                            "raint"]);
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
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterprise_Gateway\' is DB" +
                                "Null.", e);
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
                if ((this.Table.ChildRelations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_con" +
                        "straint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SIPRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SIPRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_con" +
                                "straint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_WarningReasonRow : global::System.Data.DataRow {
            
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
        }
    }
}

#pragma warning restore 1591
