#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_VWM_CallflowRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_Callflow.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVisibleNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.VisibleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVisibleNull() {
                this[this.tabletblConfig_VWM_Callflow.VisibleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_Callflow.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_Callflow.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExistsOnDiskNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.ExistsOnDiskColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExistsOnDiskNull() {
                this[this.tabletblConfig_VWM_Callflow.ExistsOnDiskColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionRow[0];
                }
                else {
                    return ((tblConfig_ExtensionRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PortGroupsRow[] GettblConfig_VWM_PortGroupsRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint"] == null)) {
                    return new tblConfig_VWM_PortGroupsRow[0];
                }
                else {
                    return ((tblConfig_VWM_PortGroupsRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_HuntGroupRow[] GettblConfig_HuntGroupRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupRow[0];
                }
                else {
                    return ((tblConfig_HuntGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_PortGroupsRow : global::System.Data.DataRow {
            private tblConfig_VWM_PortGroupsDataTable tabletblConfig_VWM_PortGroups;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_PortGroupsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_PortGroups = ((tblConfig_VWM_PortGroupsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_PortGroups.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_PortGroups.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PortGroupType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_PortGroups.PortGroupTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.PortGroupTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallFlow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_PortGroups.FKCallFlowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallFlow\' in table \'tblConfig_VWM_PortGroups\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.FKCallFlowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_PortGroups.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_PortGroups.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_PortGroups\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_PortGroups.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_PortGroups.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_PortGroups\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PortGroupState {
                get {
                    return ((byte)(this[this.tabletblConfig_VWM_PortGroups.PortGroupStateColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.PortGroupStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_PortGroups.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_PortGroups.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_PortGroups\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_PortGroups.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_PortGroups\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_PortGroups.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallflowRow tblConfig_VWM_CallflowRow {
                get {
                    return ((tblConfig_VWM_CallflowRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallFlowNull() {
                return this.IsNull(this.tabletblConfig_VWM_PortGroups.FKCallFlowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallFlowNull() {
                this[this.tabletblConfig_VWM_PortGroups.FKCallFlowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_PortGroups.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_PortGroups.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_PortGroups.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_PortGroups.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_PortGroups.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_PortGroups.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_PortGroups.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_PortGroups.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_ManagementPlanRow : global::System.Data.DataRow {
            private tblConfig_VWM_ManagementPlanDataTable tabletblConfig_VWM_ManagementPlan;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_ManagementPlanRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_ManagementPlan = ((tblConfig_VWM_ManagementPlanDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_ManagementPlan.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_ManagementPlan.PasswordColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumberOfAttempts {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_ManagementPlan.NumberOfAttemptsColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.NumberOfAttemptsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInstructionsPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKInstructionsPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInstructionsPrompt\' in table \'tblConfig_VWM_ManagementPlan" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKInstructionsPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInvalidPasswordPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKInvalidPasswordPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInvalidPasswordPrompt\' in table \'tblConfig_VWM_Management" +
                                "Plan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKInvalidPasswordPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMainMenuPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKMainMenuPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKMainMenuPrompt\' in table \'tblConfig_VWM_ManagementPlan\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKMainMenuPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRecordingInstructionsPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingInstructionsPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRecordingInstructionsPrompt\' in table \'tblConfig_VWM_Manage" +
                                "mentPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingInstructionsPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRecordingPlaybackInstructionsPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingPlaybackInstructionsPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRecordingPlaybackInstructionsPrompt\' in table \'tblConfi" +
                                "g_VWM_ManagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingPlaybackInstructionsPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRecordingPlaybackPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingPlaybackPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRecordingPlaybackPrompt\' in table \'tblConfig_VWM_Managem" +
                                "entPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingPlaybackPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRecordingSavedPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingSavedPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRecordingSavedPrompt\' in table \'tblConfig_VWM_Management" +
                                "Plan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingSavedPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRecordingDeletedPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingDeletedPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRecordingDeletedPrompt\' in table \'tblConfig_VWM_Manageme" +
                                "ntPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingDeletedPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmergencyInstructionsPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKEmergencyInstructionsPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKEmergencyInstructionsPrompt\' in table \'tblConfig_VWM_Ma" +
                                "nagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKEmergencyInstructionsPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSetSystemEmergencyInstructionsPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKSetSystemEmergencyInstructionsPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSetSystemEmergencyInstructionsPrompt\' in table \'tblCo" +
                                "nfig_VWM_ManagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKSetSystemEmergencyInstructionsPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPortGroupEmergencyInstructionsPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKPortGroupEmergencyInstructionsPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKPortGroupEmergencyInstructionsPrompt\' in table \'tblC" +
                                "onfig_VWM_ManagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKPortGroupEmergencyInstructionsPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSystemEmergencyModeSetPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKSystemEmergencyModeSetPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSystemEmergencyModeSetPrompt\' in table \'tblConfig_VW" +
                                "M_ManagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKSystemEmergencyModeSetPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSystemNormalModeSetPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKSystemNormalModeSetPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSystemNormalModeSetPrompt\' in table \'tblConfig_VWM_M" +
                                "anagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKSystemNormalModeSetPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInvalidPortGroupPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKInvalidPortGroupPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInvalidPortGroupPrompt\' in table \'tblConfig_VWM_Mana" +
                                "gementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKInvalidPortGroupPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExitManagementActivityPrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKExitManagementActivityPromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKExitManagementActivityPrompt\' in table \'tblConfig_VW" +
                                "M_ManagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKExitManagementActivityPromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNormalModePrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKNormalModePromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNormalModePrompt\' in table \'tblConfig_VWM_ManagementP" +
                                "lan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKNormalModePromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmergencyModePrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKEmergencyModePromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKEmergencyModePrompt\' in table \'tblConfig_VWM_Managem" +
                                "entPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKEmergencyModePromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPortGroupNormalModePrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKPortGroupNormalModePromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKPortGroupNormalModePrompt\' in table \'tblConfig_VWM_Ma" +
                                "nagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKPortGroupNormalModePromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPortGroupEmergencyModePrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKPortGroupEmergencyModePromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKPortGroupEmergencyModePrompt\' in table \'tblConfig_VWM" +
                                "_ManagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKPortGroupEmergencyModePromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKConfirmPortGroupEmergencyModePrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKConfirmPortGroupEmergencyModePromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKConfirmPortGroupEmergencyModePrompt\' in table \'tblC" +
                                "onfig_VWM_ManagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKConfirmPortGroupEmergencyModePromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKConfirmPortGroupNormalModePrompt {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.FKConfirmPortGroupNormalModePromptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKConfirmPortGroupNormalModePrompt\' in table \'tblConfi" +
                                "g_VWM_ManagementPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.FKConfirmPortGroupNormalModePromptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_ManagementPlan.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_ManagementPlan.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_ManagementPlan\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_ManagementPlan.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_ManagementPlan.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_ManagementPlan\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Timeout {
                get {
                    return ((double)(this[this.tabletblConfig_VWM_ManagementPlan.TimeoutColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.TimeoutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_ManagementPlan" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ManagementPlan.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_ManagementPla" +
                                "n\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ManagementPlan.ModifiedByClientIdColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
