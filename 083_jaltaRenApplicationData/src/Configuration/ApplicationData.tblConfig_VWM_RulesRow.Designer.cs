namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        public partial class tblConfig_VWM_Rules_RoutingRulesRow : global::System.Data.DataRow {
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_RoutingRules.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_Rules_RoutingRules.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisplayValueNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_RoutingRules.DisplayValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisplayValueNull() {
                this[this.tabletblConfig_VWM_Rules_RoutingRules.DisplayValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_VWM_RulesRow : global::System.Data.DataRow {
            
            private tblConfig_VWM_RulesDataTable tabletblConfig_VWM_Rules;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_RulesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_Rules = ((tblConfig_VWM_RulesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_Rules.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Rules.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Rules.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_Rules\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Rules.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Rules.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_Rules\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Rules\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_Rules\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Type {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Rules.TypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.TypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Groupings {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Rules.GroupingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Groupings\' in table \'tblConfig_VWM_Rules\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.GroupingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_VWM_Rules\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_Rules.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_Rules.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_Rules.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_Rules.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupingsNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules.GroupingsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupingsNull() {
                this[this.tabletblConfig_VWM_Rules.GroupingsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_VWM_Rules.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_Rules_VariablesRow[] GettblConfig_VWM_Rules_VariablesRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint"] == null)) {
                    return new tblConfig_VWM_Rules_VariablesRow[0];
                }
                else {
                    return ((tblConfig_VWM_Rules_VariablesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_Rules_RoutingRulesRow[] GettblConfig_VWM_Rules_RoutingRulesRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint"] == null)) {
                    return new tblConfig_VWM_Rules_RoutingRulesRow[0];
                }
                else {
                    return ((tblConfig_VWM_Rules_RoutingRulesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_VWM_Rules_VariablesRow : global::System.Data.DataRow {
            
            private tblConfig_VWM_Rules_VariablesDataTable tabletblConfig_VWM_Rules_Variables;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_Rules_VariablesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_Rules_Variables = ((tblConfig_VWM_Rules_VariablesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid PKey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_Variables.PKeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.PKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRule {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_Variables.FKRuleColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.FKRuleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallVariable {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_Variables.FKCallVariableColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.FKCallVariableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Action {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Rules_Variables.ActionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Action\' in table \'tblConfig_VWM_Rules_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.ActionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Rules_Variables.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Rules_Variables.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_Rules_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Rules_Variables.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Rules_Variables.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_Rules_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_Variables.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Rules_Variables\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_Variables.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_Rules_Variables\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_Variables.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_VWM_Rules_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_VariablesRow tblConfig_VWM_VariablesRow {
                get {
                    return ((tblConfig_VWM_VariablesRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_RulesRow tblConfig_VWM_RulesRow {
                get {
                    return ((tblConfig_VWM_RulesRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActionNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_Variables.ActionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActionNull() {
                this[this.tabletblConfig_VWM_Rules_Variables.ActionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_Variables.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_Rules_Variables.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_Variables.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_Rules_Variables.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_Variables.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_Rules_Variables.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_Variables.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_Rules_Variables.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_Variables.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_VWM_Rules_Variables.FKSiteColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_VariablesRow : global::System.Data.DataRow {
            
            private tblConfig_VWM_VariablesDataTable tabletblConfig_VWM_Variables;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_VariablesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_Variables = ((tblConfig_VWM_VariablesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Variables.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_Variables.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Category {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Variables.CategoryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Category\' in table \'tblConfig_VWM_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.CategoryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Variables.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'tblConfig_VWM_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CategoryType {
                get {
                    return ((short)(this[this.tabletblConfig_VWM_Variables.CategoryTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.CategoryTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short VariableType {
                get {
                    return ((short)(this[this.tabletblConfig_VWM_Variables.VariableTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.VariableTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReadOnly {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Variables.IsReadOnlyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.IsReadOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Variables.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Variables.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Variables.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Variables.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Variables.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Variables\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Variables.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_Variables\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SendToScreenPop {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Variables.SendToScreenPopColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.SendToScreenPopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ScreenPopDisplayName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Variables.ScreenPopDisplayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScreenPopDisplayName\' in table \'tblConfig_VWM_Variables\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.ScreenPopDisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FormatDateType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Variables.FormatDateTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.FormatDateTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FormatTimeType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Variables.FormatTimeTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.FormatTimeTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FormatCurrencyType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Variables.FormatCurrencyTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.FormatCurrencyTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaskType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Variables.MaskTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.MaskTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumberofCharactersToShow {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Variables.NumberofCharactersToShowColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.NumberofCharactersToShowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVisible {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Variables.IsVisibleColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.IsVisibleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Variables.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_VWM_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSticky {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Variables.IsStickyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.IsStickyColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
