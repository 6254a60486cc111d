namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblCCS_EmployeePayrollRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayTypeNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.PayTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayTypeNull() {
                this[this.tabletblCCS_EmployeePayroll.PayTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayPeriodNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.PayPeriodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayPeriodNull() {
                this[this.tabletblCCS_EmployeePayroll.PayPeriodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHourlySalaryNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.HourlySalaryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHourlySalaryNull() {
                this[this.tabletblCCS_EmployeePayroll.HourlySalaryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypicalWeeklyHoursNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.TypicalWeeklyHoursColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypicalWeeklyHoursNull() {
                this[this.tabletblCCS_EmployeePayroll.TypicalWeeklyHoursColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblCCS_EmployeePayroll.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblCCS_EmployeePayroll.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblCCS_EmployeePayroll.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblCCS_EmployeePayroll.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblCCS_ScheduleEmployeeRelationRow : global::System.Data.DataRow {
            
            private tblCCS_ScheduleEmployeeRelationDataTable tabletblCCS_ScheduleEmployeeRelation;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_ScheduleEmployeeRelationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_ScheduleEmployeeRelation = ((tblCCS_ScheduleEmployeeRelationDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ScheduleID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_ScheduleEmployeeRelation.ScheduleIDColumn]));
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.ScheduleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EmployeeID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_ScheduleEmployeeRelation.EmployeeIDColumn]));
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.EmployeeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblCCS_ScheduleEmployeeRelation\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblCCS_ScheduleEmployeeRelation\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_ScheduleEmployeeRelation" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_ScheduleEmployeeRe" +
                                "lation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_ScheduleRow tblCCS_ScheduleRow {
                get {
                    return ((tblCCS_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblCCS_ScheduleEmployeeRelation.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_ScheduleEmployeeRelation.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd = ((tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is24HourEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.Is24HourEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.Is24HourEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DoCreditNonAnsOutboundCalls {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.DoCreditNonAnsOutboundCallsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.DoCreditNonAnsOutboundCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FileAllACDStreamRedundantEvents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.FileAllACDStreamRedundantEventsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.FileAllACDStreamRedundantEventsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MkbDndStartOnlyAfterCallIsOver {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.MkbDndStartOnlyAfterCallIsOverColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.MkbDndStartOnlyAfterCallIsOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActiveDirectoryPath {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryPathColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActiveDirectoryOrganizationalUnit {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryOrganizationalUnitColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryOrganizationalUnitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActiveDirectoryUsername {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryUsernameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryUsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActiveDirectoryPassword {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryPasswordColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryPasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActiveDirectoryDomain {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryDomainColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ActiveDirectoryDomainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRUU {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.GRUUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRUU\' in table \'tblEnterpriseConfig_Node_Attributes_OCSFron" +
                                "tEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.GRUUColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Port {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Port\' in table \'tblEnterpriseConfig_Node_Attributes_OCSFrontE" +
                                "nd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Routable {
                get {
                    try {
                        return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RoutableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Routable\' in table \'tblEnterpriseConfig_Node_Attributes_OCS" +
                                "FrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.RoutableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrustedserviceDN {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.TrustedserviceDNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrustedserviceDN\' in table \'tblEnterpriseConfig_Node_Attr" +
                                "ibutes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.TrustedserviceDNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrustedServiceType {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.TrustedServiceTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrustedServiceType\' in table \'tblEnterpriseConfig_Node_At" +
                                "tributes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.TrustedServiceTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ServerVersion {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ServerVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ServerVersion\' in table \'tblEnterpriseConfig_Node_Attrib" +
                                "utes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ServerVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool OCSPresenceBusyEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceBusyEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceBusyEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid OCSPresenceBusyCode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceBusyCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OCSPresenceBusyCode\' in table \'tblEnterpriseConfig_Node" +
                                "_Attributes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceBusyCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool OCSPresenceDNDEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceDNDEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceDNDEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid OCSPresenceDNDCode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceDNDCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OCSPresenceDNDCode\' in table \'tblEnterpriseConfig_Node" +
                                "_Attributes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.OCSPresenceDNDCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CommunicatorClientPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CommunicatorClientPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CommunicatorClientPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallContextURL {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CallContextURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallContextURL\' in table \'tblEnterpriseConfig_Node_Attr" +
                                "ibutes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CallContextURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CalcRingState {
                get {
                    try {
                        return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CalcRingStateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalcRingState\' in table \'tblEnterpriseConfig_Node_Attri" +
                                "butes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CalcRingStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PoolDN {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolDNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PoolDN\' in table \'tblEnterpriseConfig_Node_Attributes_O" +
                                "CSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolDNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PoolFQDN {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolFQDNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PoolFQDN\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolFQDNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PoolType {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PoolType\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.PoolTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DomainFQDN {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.DomainFQDNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DomainFQDN\' in table \'tblEnterpriseConfig_Node_Attribut" +
                                "es_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.DomainFQDNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApplicationId {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationIdColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApplicationUri {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationUriColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationUriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ApplicationEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ApplicationMarkedCritical {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationMarkedCriticalColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ApplicationMarkedCriticalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_Attribut" +
                                "es_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_" +
                                "Attributes_OCSFrontEnd\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.CreatedByClientIdColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
