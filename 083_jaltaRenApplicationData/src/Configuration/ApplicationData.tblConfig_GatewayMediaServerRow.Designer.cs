namespace jaltaRen.Application.Data.Configuration {
    
    
    public partial class ApplicationData : global::System.Data.DataSet {
        
        public partial class tblConfig_ExtensionGroupRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_ExtensionGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKExtensionType {
                get {
                    return ((int)(this[this.tabletblConfig_ExtensionGroup.FKExtensionTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.FKExtensionTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ExtensionGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_ExtensionGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ExtensionGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_ExtensionGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_ExtensionGroup\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_ExtensionGroup\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroup.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_ExtensionGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_ExtensionGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_ExtensionGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroup.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_ExtensionGroup.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupMembersRow[] GettblConfig_ExtensionGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_ExtensionGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_ExtensionGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_ExtensionGroupMembersDataTable tabletblConfig_ExtensionGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ExtensionGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_ExtensionGroupMembers = ((tblConfig_ExtensionGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtension {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtensionGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_ExtensionGroupMembers\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_ExtensionGroupMembers\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_ExtensionGroupMembe" +
                                "rs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_ExtensionGroupMemb" +
                                "ers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupRow tblConfig_ExtensionGroupRow {
                get {
                    return ((tblConfig_ExtensionGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constrain" +
                            "t"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constrain" +
                            "t"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow tblConfig_ExtensionRow {
                get {
                    return ((tblConfig_ExtensionRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_GatewayMediaServerRow : global::System.Data.DataRow {
            
            private tblConfig_GatewayMediaServerDataTable tabletblConfig_GatewayMediaServer;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_GatewayMediaServerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_GatewayMediaServer = ((tblConfig_GatewayMediaServerDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_GatewayMediaServer.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_GatewayMediaServer.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_GatewayMediaServer.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_GatewayMediaServer.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_GatewayMediaServer\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_GatewayMediaServer.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_GatewayMediaServer.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_GatewayMediaServer\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_GatewayMediaServer.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_GatewayMediaServer" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_GatewayMediaServer.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_GatewayMediaSer" +
                                "ver\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServerType {
                get {
                    return ((int)(this[this.tabletblConfig_GatewayMediaServer.ServerTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.ServerTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ServerDomain {
                get {
                    return ((string)(this[this.tabletblConfig_GatewayMediaServer.ServerDomainColumn]));
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.ServerDomainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServerPort {
                get {
                    return ((int)(this[this.tabletblConfig_GatewayMediaServer.ServerPortColumn]));
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.ServerPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConsumerId {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_GatewayMediaServer.ConsumerIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConsumerId\' in table \'tblConfig_GatewayMediaServer\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.ConsumerIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SharedSecret {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_GatewayMediaServer.SharedSecretColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SharedSecret\' in table \'tblConfig_GatewayMediaServer\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.SharedSecretColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AdminUsername {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_GatewayMediaServer.AdminUsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AdminUsername\' in table \'tblConfig_GatewayMediaServer\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.AdminUsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AdminPassword {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_GatewayMediaServer.AdminPasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AdminPassword\' in table \'tblConfig_GatewayMediaServer\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.AdminPasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OauthToken {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_GatewayMediaServer.OauthTokenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OauthToken\' in table \'tblConfig_GatewayMediaServer\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.OauthTokenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OauthTokenSecret {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_GatewayMediaServer.OauthTokenSecretColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OauthTokenSecret\' in table \'tblConfig_GatewayMediaServer" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.OauthTokenSecretColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JwtIssuer {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_GatewayMediaServer.JwtIssuerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JwtIssuer\' in table \'tblConfig_GatewayMediaServer\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.JwtIssuerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool WriteBack {
                get {
                    return ((bool)(this[this.tabletblConfig_GatewayMediaServer.WriteBackColumn]));
                }
                set {
                    this[this.tabletblConfig_GatewayMediaServer.WriteBackColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_GatewayMediaServer.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_GatewayMediaServer.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_GatewayMediaServer.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_GatewayMediaServer.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConsumerIdNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.ConsumerIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConsumerIdNull() {
                this[this.tabletblConfig_GatewayMediaServer.ConsumerIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSharedSecretNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.SharedSecretColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSharedSecretNull() {
                this[this.tabletblConfig_GatewayMediaServer.SharedSecretColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAdminUsernameNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.AdminUsernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAdminUsernameNull() {
                this[this.tabletblConfig_GatewayMediaServer.AdminUsernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAdminPasswordNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.AdminPasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAdminPasswordNull() {
                this[this.tabletblConfig_GatewayMediaServer.AdminPasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOauthTokenNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.OauthTokenColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOauthTokenNull() {
                this[this.tabletblConfig_GatewayMediaServer.OauthTokenColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOauthTokenSecretNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.OauthTokenSecretColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOauthTokenSecretNull() {
                this[this.tabletblConfig_GatewayMediaServer.OauthTokenSecretColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJwtIssuerNull() {
                return this.IsNull(this.tabletblConfig_GatewayMediaServer.JwtIssuerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJwtIssuerNull() {
                this[this.tabletblConfig_GatewayMediaServer.JwtIssuerColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_IQueueActionRow : global::System.Data.DataRow {
            
            private tblConfig_IQueueActionDataTable tabletblConfig_IQueueAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueActionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueAction = ((tblConfig_IQueueActionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueAction.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueAction.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueAction.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueAction.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.AutoProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMediaServerID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueAction.FKMediaServerIDColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.FKMediaServerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueAction.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueAction.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueAction\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueAction.CreatedByColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
