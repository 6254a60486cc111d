namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {

        public partial class tblConfig_VWM_SubroutineRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_ConditionBranchesRow[] GettblConfig_VWM_ConditionBranchesRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_ConditionBranches_fk_constraint"] == null)) {
                    return new tblConfig_VWM_ConditionBranchesRow[0];
                }
                else {
                    return ((tblConfig_VWM_ConditionBranchesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_ConditionBranches_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackGlobalPropertiesRow[] GettblConfig_VWM_CallbackGlobalPropertiesRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"] == null)) {
                    return new tblConfig_VWM_CallbackGlobalPropertiesRow[0];
                }
                else {
                    return ((tblConfig_VWM_CallbackGlobalPropertiesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_VWM_PromptMembersRow : global::System.Data.DataRow {
            
            private tblConfig_VWM_PromptMembersDataTable tabletblConfig_VWM_PromptMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_PromptMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_PromptMembers = ((tblConfig_VWM_PromptMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_PromptMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPrompt {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_PromptMembers.FKPromptColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.FKPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_PromptMembers.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblConfig_VWM_PromptMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ValueMember {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_PromptMembers.ValueMemberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ValueMember\' in table \'tblConfig_VWM_PromptMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.ValueMemberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LanguageType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_PromptMembers.LanguageTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.LanguageTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PromptType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_PromptMembers.PromptTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.PromptTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_PromptMembers.PriorityColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.PriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_PromptMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_PromptMembers\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_PromptMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_PromptMembers\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_PromptMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_PromptMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_PromptMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_PromptMembers\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_PromptMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_PromptMembers\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnDisk {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_VWM_PromptMembers.ExistsOnDiskColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExistsOnDisk\' in table \'tblConfig_VWM_PromptMembers\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PromptMembers.ExistsOnDiskColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRow {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_PromptMembers.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_VWM_PromptMembers.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueMemberNull() {
                return this.IsNull(this.tabletblConfig_VWM_PromptMembers.ValueMemberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueMemberNull() {
                this[this.tabletblConfig_VWM_PromptMembers.ValueMemberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_PromptMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_PromptMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_PromptMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_PromptMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_PromptMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_PromptMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_PromptMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_PromptMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExistsOnDiskNull() {
                return this.IsNull(this.tabletblConfig_VWM_PromptMembers.ExistsOnDiskColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExistsOnDiskNull() {
                this[this.tabletblConfig_VWM_PromptMembers.ExistsOnDiskColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_VWM_PromptsRow : global::System.Data.DataRow {
            
            private tblConfig_VWM_PromptsDataTable tabletblConfig_VWM_Prompts;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_PromptsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_Prompts = ((tblConfig_VWM_PromptsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Prompts.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Prompts.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblConfig_VWM_Prompts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Prompts.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'tblConfig_VWM_Prompts\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.DescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Category {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Prompts.CategoryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Category\' in table \'tblConfig_VWM_Prompts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.CategoryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Delay {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Prompts.DelayColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.DelayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Prompts.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Prompts.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_Prompts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Prompts.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Prompts.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_Prompts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Prompts.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Prompts\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Prompts.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_Prompts\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSystem {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Prompts.IsSystemColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.IsSystemColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Prompts.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_VWM_Prompts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Prompts.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_Prompts.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_VWM_Prompts.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tabletblConfig_VWM_Prompts.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tabletblConfig_VWM_Prompts.DescriptionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCategoryNull() {
                return this.IsNull(this.tabletblConfig_VWM_Prompts.CategoryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCategoryNull() {
                this[this.tabletblConfig_VWM_Prompts.CategoryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Prompts.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_Prompts.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Prompts.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_Prompts.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Prompts.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_Prompts.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Prompts.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_Prompts.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_VWM_Prompts.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_VWM_Prompts.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListSongMembersRow[] GettblConfig_PlayListSongMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Prompts_tblConfig_PlayListSongMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListSongMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListSongMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Prompts_tblConfig_PlayListSongMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptMembersRow[] GettblConfig_VWM_PromptMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint"] == null)) {
                    return new tblConfig_VWM_PromptMembersRow[0];
                }
                else {
                    return ((tblConfig_VWM_PromptMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_Rules_RoutingRulesRow : global::System.Data.DataRow {
            
            private tblConfig_VWM_Rules_RoutingRulesDataTable tabletblConfig_VWM_Rules_RoutingRules;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_Rules_RoutingRulesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_Rules_RoutingRules = ((tblConfig_VWM_Rules_RoutingRulesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid PKey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_RoutingRules.PKeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.PKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRule {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_RoutingRules.FKRuleColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.FKRuleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_Rules_RoutingRules.ValueColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.ValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Type {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Rules_RoutingRules.TypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.TypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Rules_RoutingRules.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Rules_RoutingRules.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_Rules_RoutingRules\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_Rules_RoutingRules\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Operator {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Rules_RoutingRules.OperatorColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.OperatorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_RoutingRules.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Rules_RoutingRul" +
                                "es\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_Rules_RoutingR" +
                                "ules\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayValue {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Rules_RoutingRules.DisplayValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DisplayValue\' in table \'tblConfig_VWM_Rules_RoutingRules\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.DisplayValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SequenceNumber {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Rules_RoutingRules.SequenceNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Rules_RoutingRules.SequenceNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_RulesRow tblConfig_VWM_RulesRow {
                get {
                    return ((tblConfig_VWM_RulesRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Rules_RoutingRules.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_Rules_RoutingRules.CreatedByColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
