namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_Attribu" +
                                "tes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UCMAPort {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.UCMAPortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UCMAPort\' in table \'tblEnterpriseConfig_Node_Attributes_OCSFro" +
                                "ntEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.UCMAPortColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApplicationSipAddress {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationSipAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ApplicationSipAddress\' in table \'tblEnterpriseConfig_Node_A" +
                                "ttributes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationSipAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RouterIpAddress {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RouterIpAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RouterIpAddress\' in table \'tblEnterpriseConfig_Node_Attribut" +
                                "es_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RouterIpAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RecordUnknownDNIS {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RecordUnknownDNISColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RecordUnknownDNISColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DNDReasonCodeRow tblConfig_DNDReasonCodeRow {
                get {
                    return ((tblConfig_DNDReasonCodeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_DNDReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_" +
                                "constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_DNDReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_" +
                            "constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_MakeBusyReasonCodeRow tblConfig_MakeBusyReasonCodeRow {
                get {
                    return ((tblConfig_MakeBusyReasonCodeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_MakeBusyReasonCode_tblEnterpriseConfig_Node_Attributes_OCS" +
                                "FrontEnd_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_MakeBusyReasonCode_tblEnterpriseConfig_Node_Attributes_OCS" +
                            "FrontEnd_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk" +
                                "_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk" +
                            "_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRUUNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.GRUUColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRUUNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.GRUUColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPortNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPortNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRoutableNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RoutableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRoutableNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RoutableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrustedserviceDNNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.TrustedserviceDNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrustedserviceDNNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.TrustedserviceDNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrustedServiceTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.TrustedServiceTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrustedServiceTypeNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.TrustedServiceTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServerVersionNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ServerVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetServerVersionNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ServerVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOCSPresenceBusyCodeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceBusyCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOCSPresenceBusyCodeNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceBusyCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOCSPresenceDNDCodeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceDNDCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOCSPresenceDNDCodeNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceDNDCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallContextURLNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CallContextURLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallContextURLNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CallContextURLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalcRingStateNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CalcRingStateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalcRingStateNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CalcRingStateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPoolDNNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolDNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPoolDNNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolDNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPoolFQDNNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolFQDNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPoolFQDNNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolFQDNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPoolTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPoolTypeNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDomainFQDNNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.DomainFQDNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDomainFQDNNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.DomainFQDNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUCMAPortNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.UCMAPortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUCMAPortNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.UCMAPortColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApplicationSipAddressNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationSipAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApplicationSipAddressNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationSipAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRouterIpAddressNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RouterIpAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRouterIpAddressNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RouterIpAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_OCSMediationRow[] GettblEnterpriseConfig_Node_Attributes_OCSMediationRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblEnterpriseConfig_Node" +
                        "_Attributes_OCSMediation_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_OCSMediationRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_OCSMediationRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblEnterpriseConfig_Node" +
                                "_Attributes_OCSMediation_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_MusicOnHoldRow[] GettblConfig_MusicOnHoldRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblConfig_MusicOnHold_" +
                        "fk_constraint"] == null)) {
                    return new tblConfig_MusicOnHoldRow[0];
                }
                else {
                    return ((tblConfig_MusicOnHoldRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblConfig_MusicOnHold_" +
                                "fk_constraint"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_OCSMediationRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Node_Attributes_OCSMediationDataTable tabletblEnterpriseConfig_Node_Attributes_OCSMediation;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_OCSMediationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation = ((tblEnterpriseConfig_Node_Attributes_OCSMediationDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.NameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKFrontEnd {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.FKFrontEndColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.FKFrontEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FQDNFullyQualifiedDomainName {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.FQDNFullyQualifiedDomainNameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.FQDNFullyQualifiedDomainNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GatewayListeningAddress {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.GatewayListeningAddressColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.GatewayListeningAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GatewayListeningPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.GatewayListeningPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.GatewayListeningPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GatewayNextHopAddress {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.GatewayNextHopAddressColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.GatewayNextHopAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GatewayNextHopPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.GatewayNextHopPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.GatewayNextHopPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MediaPortRangeFrom {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.MediaPortRangeFromColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.MediaPortRangeFromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MediaPortRangeTo {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.MediaPortRangeToColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.MediaPortRangeToColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProxyListeningAddress {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ProxyListeningAddressColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ProxyListeningAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ProxyListeningPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ProxyListeningPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ProxyListeningPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProxyNextHopAddress {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ProxyNextHopAddressColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ProxyNextHopAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ProxyNextHopPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ProxyNextHopPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ProxyNextHopPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FQDN {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.FQDNColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.FQDNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MediationServerDN {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.MediationServerDNColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.MediationServerDNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstanceID {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.InstanceIDColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.InstanceIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_Attributes_OCS" +
                                "Mediation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_Attributes_O" +
                                "CSMediation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_Attri" +
                                "butes_OCSMediation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_Att" +
                                "ributes_OCSMediation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow {
                get {
                    return ((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblEnterpriseConfig_Node" +
                                "_Attributes_OCSMediation_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblEnterpriseConfig_Node" +
                            "_Attributes_OCSMediation_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_OCS_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_OCS_QueueDataTable tabletblConfig_Attributes_OCS_Queue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_OCS_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_OCS_Queue = ((tblConfig_Attributes_OCS_QueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OCS_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.PkeyColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
