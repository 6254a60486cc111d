namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblLookup_CountryRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_Country.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_Country.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_Country.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblLookup_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_Country.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_Country.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblLookup_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_Country.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_Country.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblLookup_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_Country.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblLookup_Country.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblLookup_Country.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblLookup_Country.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblLookup_Country.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_Country.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblLookup_Country.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_Country.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblLookup_Country.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblLookup_NodeTypeRow : global::System.Data.DataRow {
            
            private tblLookup_NodeTypeDataTable tabletblLookup_NodeType;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblLookup_NodeTypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblLookup_NodeType = ((tblLookup_NodeTypeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PKey {
                get {
                    return ((int)(this[this.tabletblLookup_NodeType.PKeyColumn]));
                }
                set {
                    this[this.tabletblLookup_NodeType.PKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblLookup_NodeType.NameColumn]));
                }
                set {
                    this[this.tabletblLookup_NodeType.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKNodeFamily {
                get {
                    try {
                        return ((int)(this[this.tabletblLookup_NodeType.FKNodeFamilyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNodeFamily\' in table \'tblLookup_NodeType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_NodeType.FKNodeFamilyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_NodeType.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_NodeType.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_NodeType.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblLookup_NodeType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_NodeType.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_NodeType.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_NodeType.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_NodeType.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblLookup_NodeType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_NodeType.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_NodeType.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblLookup_NodeType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_NodeType.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_NodeType.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblLookup_NodeType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_NodeType.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeFamilyNull() {
                return this.IsNull(this.tabletblLookup_NodeType.FKNodeFamilyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeFamilyNull() {
                this[this.tabletblLookup_NodeType.FKNodeFamilyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblLookup_NodeType.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblLookup_NodeType.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblLookup_NodeType.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblLookup_NodeType.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_NodeType.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblLookup_NodeType.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_NodeType.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblLookup_NodeType.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                if ((this.Table.ChildRelations["tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblLookup_TimeIntervalRow : global::System.Data.DataRow {
            
            private tblLookup_TimeIntervalDataTable tabletblLookup_TimeInterval;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblLookup_TimeIntervalRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblLookup_TimeInterval = ((tblLookup_TimeIntervalDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PKey {
                get {
                    return ((int)(this[this.tabletblLookup_TimeInterval.PKeyColumn]));
                }
                set {
                    this[this.tabletblLookup_TimeInterval.PKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StartTime {
                get {
                    return ((string)(this[this.tabletblLookup_TimeInterval.StartTimeColumn]));
                }
                set {
                    this[this.tabletblLookup_TimeInterval.StartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EndTime {
                get {
                    return ((string)(this[this.tabletblLookup_TimeInterval.EndTimeColumn]));
                }
                set {
                    this[this.tabletblLookup_TimeInterval.EndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_TimeInterval.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_TimeInterval.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_TimeInterval.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblLookup_TimeInterval\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_TimeInterval.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_TimeInterval.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_TimeInterval.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_TimeInterval.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblLookup_TimeInterval\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_TimeInterval.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_TimeInterval.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblLookup_TimeInterval\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_TimeInterval.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_TimeInterval.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblLookup_TimeInterval\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_TimeInterval.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblLookup_TimeInterval.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblLookup_TimeInterval.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblLookup_TimeInterval.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblLookup_TimeInterval.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_TimeInterval.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblLookup_TimeInterval.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_TimeInterval.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblLookup_TimeInterval.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows() {
                if ((this.Table.ChildRelations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_con" +
                        "straint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[])(base.GetChildRows(this.Table.ChildRelations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_con" +
                                "straint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[] GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows() {
                if ((this.Table.ChildRelations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_cons" +
                        "traint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[])(base.GetChildRows(this.Table.ChildRelations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_cons" +
                                "traint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblSmtpServersRow : global::System.Data.DataRow {
            
            private tblSmtpServersDataTable tabletblSmtpServers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblSmtpServersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblSmtpServers = ((tblSmtpServersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblSmtpServers.PkeyColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SmtpServerName {
                get {
                    return ((string)(this[this.tabletblSmtpServers.SmtpServerNameColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.SmtpServerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SmtpPort {
                get {
                    return ((int)(this[this.tabletblSmtpServers.SmtpPortColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.SmtpPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableSSL {
                get {
                    return ((bool)(this[this.tabletblSmtpServers.EnableSSLColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.EnableSSLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Username {
                get {
                    try {
                        return ((string)(this[this.tabletblSmtpServers.UsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Username\' in table \'tblSmtpServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSmtpServers.UsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tabletblSmtpServers.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'tblSmtpServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSmtpServers.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FromEmailAddress {
                get {
                    return ((string)(this[this.tabletblSmtpServers.FromEmailAddressColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.FromEmailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefault {
                get {
                    return ((bool)(this[this.tabletblSmtpServers.IsDefaultColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.IsDefaultColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblSmtpServers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblSmtpServers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblSmtpServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSmtpServers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblSmtpServers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblSmtpServers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblSmtpServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSmtpServers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSmtpServers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblSmtpServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSmtpServers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSmtpServers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblSmtpServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSmtpServers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMTPAutheticationRequired {
                get {
                    return ((bool)(this[this.tabletblSmtpServers.IsSMTPAutheticationRequiredColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.IsSMTPAutheticationRequiredColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FromName {
                get {
                    return ((string)(this[this.tabletblSmtpServers.FromNameColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.FromNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Domain {
                get {
                    return ((string)(this[this.tabletblSmtpServers.DomainColumn]));
                }
                set {
                    this[this.tabletblSmtpServers.DomainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsernameNull() {
                return this.IsNull(this.tabletblSmtpServers.UsernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsernameNull() {
                this[this.tabletblSmtpServers.UsernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPasswordNull() {
                return this.IsNull(this.tabletblSmtpServers.PasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPasswordNull() {
                this[this.tabletblSmtpServers.PasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblSmtpServers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblSmtpServers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblSmtpServers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblSmtpServers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblSmtpServers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblSmtpServers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblSmtpServers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblSmtpServers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() {
                if ((this.Table.ChildRelations["tblSmtpServers_tblEnterpriseConfig_Site_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_SiteRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_SiteRow[])(base.GetChildRows(this.Table.ChildRelations["tblSmtpServers_tblEnterpriseConfig_Site_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AccountCodeGroupRow : global::System.Data.DataRow {
            
            private tblConfig_AccountCodeGroupDataTable tabletblConfig_AccountCodeGroup;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AccountCodeGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AccountCodeGroup = ((tblConfig_AccountCodeGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AccountCodeGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_AccountCodeGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_AccountCodeGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AccountCodeGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AccountCodeGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AccountCodeGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AccountCodeGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AccountCodeGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AccountCodeGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCodeGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AccountCodeGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroup.CreatedByClientIdColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
