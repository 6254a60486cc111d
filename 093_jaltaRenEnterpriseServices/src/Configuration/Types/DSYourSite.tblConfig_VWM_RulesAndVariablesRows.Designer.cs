namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_VWM_RulesRow : global::System.Data.DataRow {
            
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
            public tblConfig_VWM_Rules_RoutingRulesRow[] GettblConfig_VWM_Rules_RoutingRulesRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint"] == null)) {
                    return new tblConfig_VWM_Rules_RoutingRulesRow[0];
                }
                else {
                    return ((tblConfig_VWM_Rules_RoutingRulesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint"])));
                }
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
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Rules_Variables\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_Rules_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_Variables.ModifiedByClientIdColumn] = value;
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
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_VWM_VariablesRow : global::System.Data.DataRow {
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
            public short VariableType {
                get {
                    return ((short)(this[this.tabletblConfig_VWM_Variables.VariableTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.VariableTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DeviceType {
                get {
                    return ((short)(this[this.tabletblConfig_VWM_Variables.DeviceTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.DeviceTypeColumn] = value;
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Variables\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_Variables\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCategoryNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.CategoryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCategoryNull() {
                this[this.tabletblConfig_VWM_Variables.CategoryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tabletblConfig_VWM_Variables.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_Variables.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_Variables.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_Variables.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_Variables.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_Rules_VariablesRow[] GettblConfig_VWM_Rules_VariablesRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint"] == null)) {
                    return new tblConfig_VWM_Rules_VariablesRow[0];
                }
                else {
                    return ((tblConfig_VWM_Rules_VariablesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_UPiQ_SettingsRow : global::System.Data.DataRow {
            private tblConfig_VWM_UPiQ_SettingsDataTable tabletblConfig_VWM_UPiQ_Settings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_UPiQ_SettingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_UPiQ_Settings = ((tblConfig_VWM_UPiQ_SettingsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_Settings.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_Settings.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_UPiQ_Settings.PriorityColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.PriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_UPiQ_Settings.IsEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.IsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdateCallerInQueuePosition {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_UPiQ_Settings.IsUpdateCallerInQueuePositionColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.IsUpdateCallerInQueuePositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long InitialDelay {
                get {
                    try {
                        return ((long)(this[this.tabletblConfig_VWM_UPiQ_Settings.InitialDelayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InitialDelay\' in table \'tblConfig_VWM_UPiQ_Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.InitialDelayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Frequency {
                get {
                    try {
                        return ((long)(this[this.tabletblConfig_VWM_UPiQ_Settings.FrequencyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Frequency\' in table \'tblConfig_VWM_UPiQ_Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.FrequencyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MinPositionToReport {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_UPiQ_Settings.MinPositionToReportColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.MinPositionToReportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxPositionToReport {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_UPiQ_Settings.MaxPositionToReportColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.MaxPositionToReportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRoundedToMinute {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_UPiQ_Settings.IsRoundedToMinuteColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.IsRoundedToMinuteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKDefaultPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_Settings.FKDefaultPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKDefaultPrompt\' in table \'tblConfig_VWM_UPiQ_Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.FKDefaultPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKComputer {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_Settings.FKComputerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKComputer\' in table \'tblConfig_VWM_UPiQ_Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.FKComputerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_Settings.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_UPiQ_Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_UPiQ_Settings.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_UPiQ_Settings.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_UPiQ_Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.CreatedByColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
