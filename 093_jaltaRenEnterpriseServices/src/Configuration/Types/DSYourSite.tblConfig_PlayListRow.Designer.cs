namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_VWM_UPiQ_SettingsRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_Settings.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_UPiQ_Settings" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_UPiQ_Settings.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_UPiQ_Settings\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_UPiQ_Settings.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_Settings.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_VWM_UPiQ_Settings_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_VWM_UPiQ_Settings_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRow {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_UPiQ_Settings_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_UPiQ_Settings_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ComputerRow tblEnterprise_ComputerRow {
                get {
                    return ((tblEnterprise_ComputerRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_VWM_UPiQ_Settings_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_VWM_UPiQ_Settings_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInitialDelayNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_Settings.InitialDelayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInitialDelayNull() {
                this[this.tabletblConfig_VWM_UPiQ_Settings.InitialDelayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrequencyNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_Settings.FrequencyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrequencyNull() {
                this[this.tabletblConfig_VWM_UPiQ_Settings.FrequencyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKDefaultPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_Settings.FKDefaultPromptColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKDefaultPromptNull() {
                this[this.tabletblConfig_VWM_UPiQ_Settings.FKDefaultPromptColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKComputerNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_Settings.FKComputerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKComputerNull() {
                this[this.tabletblConfig_VWM_UPiQ_Settings.FKComputerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_Settings.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_UPiQ_Settings.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_Settings.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_UPiQ_Settings.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_Settings.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_UPiQ_Settings.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_Settings.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_UPiQ_Settings.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_UPiQ_PositionPromptMappingRow[] GettblConfig_VWM_UPiQ_PositionPromptMappingRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_UPiQ_Settings_tblConfig_VWM_UPiQ_PositionPromptMappin" +
                        "g_fk_constraint"] == null)) {
                    return new tblConfig_VWM_UPiQ_PositionPromptMappingRow[0];
                }
                else {
                    return ((tblConfig_VWM_UPiQ_PositionPromptMappingRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_UPiQ_Settings_tblConfig_VWM_UPiQ_PositionPromptMappin" +
                                "g_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_UPiQ_PositionPromptMappingRow : global::System.Data.DataRow {
            
            private tblConfig_VWM_UPiQ_PositionPromptMappingDataTable tabletblConfig_VWM_UPiQ_PositionPromptMapping;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_UPiQ_PositionPromptMappingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_UPiQ_PositionPromptMapping = ((tblConfig_VWM_UPiQ_PositionPromptMappingDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKUPiQSettings {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.FKUPiQSettingsColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.FKUPiQSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PositionTo {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.PositionToColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.PositionToColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPrompt {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.FKPromptColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.FKPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PositionFrom {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.PositionFromColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.PositionFromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_UPiQ_PositionP" +
                                "romptMapping\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_UPiQ_PositionPromptMappi" +
                                "ng\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_UPiQ_PositionP" +
                                "romptMapping\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_UPiQ_PositionPromptMa" +
                                "pping\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_UPiQ_SettingsRow tblConfig_VWM_UPiQ_SettingsRow {
                get {
                    return ((tblConfig_VWM_UPiQ_SettingsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_UPiQ_Settings_tblConfig_VWM_UPiQ_PositionPromptMappin" +
                                "g_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_UPiQ_Settings_tblConfig_VWM_UPiQ_PositionPromptMappin" +
                            "g_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.ModifiedByColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_PlayListRow : global::System.Data.DataRow {
            
            private tblConfig_PlayListDataTable tabletblConfig_PlayList;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_PlayListRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_PlayList = ((tblConfig_PlayListDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayList.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayList.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_PlayList.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayList.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayList.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayList.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayList.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayList.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayList.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayList.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayList.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayList.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_PlayList\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayList.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_PlayList\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tabletblConfig_PlayList.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tabletblConfig_PlayList.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_PlayList.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_PlayList.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_PlayList.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_PlayList.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_PlayList.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_PlayList.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_PlayList.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_PlayList.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListComputerMembersRow[] GettblConfig_PlayListComputerMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListComputerMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListComputerMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListQueueMembersRow[] GettblConfig_PlayListQueueMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListQueueMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListQueueMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListSongMembersRow[] GettblConfig_PlayListSongMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListSongMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListSongMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_PlayListComputerMembersRow : global::System.Data.DataRow {
            
            private tblConfig_PlayListComputerMembersDataTable tabletblConfig_PlayListComputerMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_PlayListComputerMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_PlayListComputerMembers = ((tblConfig_PlayListComputerMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPlayList {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.FKPlayListColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.FKPlayListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKComputer {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.FKComputerColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.FKComputerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayListComputerMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayListComputerMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_PlayListComputerMembers\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayListComputerMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayListComputerMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_PlayListComputerMembers\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_PlayListComputerMe" +
                                "mbers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_PlayListComputer" +
                                "Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ComputerRow tblEnterprise_ComputerRow {
                get {
                    return ((tblEnterprise_ComputerRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListRow tblConfig_PlayListRow {
                get {
                    return ((tblConfig_PlayListRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_PlayListComputerMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_PlayListComputerMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_PlayListComputerMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_PlayListComputerMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_PlayListComputerMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_PlayListComputerMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
