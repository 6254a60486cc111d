namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_VWM_ManagementPlanRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan1_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan1_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan2_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan2_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan2_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan3_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan3_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan3_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan4_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan4_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan4_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan5_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan5_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan5_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan6_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan6_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan6_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan7_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan7_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan7_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan8_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan8_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan8_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan9_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan9_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan9_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan10_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan10_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan10_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan11_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan11_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan11_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan12_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan12_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan12_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan13_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan13_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan13_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan14_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan14_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan14_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan15_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan15_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan15_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan16_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan16_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan16_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan17_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan17_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan17_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan18_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan18_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan18_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan19_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan19_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan19_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow tblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan20_fk_constraint {
                get {
                    return ((tblConfig_VWM_PromptsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan20_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan20_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInstructionsPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKInstructionsPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInstructionsPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKInstructionsPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInvalidPasswordPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKInvalidPasswordPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInvalidPasswordPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKInvalidPasswordPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKMainMenuPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKMainMenuPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKMainMenuPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKMainMenuPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRecordingInstructionsPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKRecordingInstructionsPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRecordingInstructionsPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingInstructionsPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRecordingPlaybackInstructionsPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKRecordingPlaybackInstructionsPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRecordingPlaybackInstructionsPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingPlaybackInstructionsPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRecordingPlaybackPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKRecordingPlaybackPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRecordingPlaybackPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingPlaybackPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRecordingSavedPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKRecordingSavedPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRecordingSavedPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingSavedPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRecordingDeletedPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKRecordingDeletedPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRecordingDeletedPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKRecordingDeletedPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKEmergencyInstructionsPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKEmergencyInstructionsPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKEmergencyInstructionsPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKEmergencyInstructionsPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSetSystemEmergencyInstructionsPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKSetSystemEmergencyInstructionsPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSetSystemEmergencyInstructionsPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKSetSystemEmergencyInstructionsPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKPortGroupEmergencyInstructionsPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKPortGroupEmergencyInstructionsPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKPortGroupEmergencyInstructionsPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKPortGroupEmergencyInstructionsPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSystemEmergencyModeSetPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKSystemEmergencyModeSetPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSystemEmergencyModeSetPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKSystemEmergencyModeSetPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSystemNormalModeSetPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKSystemNormalModeSetPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSystemNormalModeSetPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKSystemNormalModeSetPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInvalidPortGroupPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKInvalidPortGroupPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInvalidPortGroupPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKInvalidPortGroupPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKExitManagementActivityPromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKExitManagementActivityPromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKExitManagementActivityPromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKExitManagementActivityPromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNormalModePromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKNormalModePromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNormalModePromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKNormalModePromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKEmergencyModePromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKEmergencyModePromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKEmergencyModePromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKEmergencyModePromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKPortGroupNormalModePromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKPortGroupNormalModePromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKPortGroupNormalModePromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKPortGroupNormalModePromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKPortGroupEmergencyModePromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKPortGroupEmergencyModePromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKPortGroupEmergencyModePromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKPortGroupEmergencyModePromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKConfirmPortGroupEmergencyModePromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKConfirmPortGroupEmergencyModePromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKConfirmPortGroupEmergencyModePromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKConfirmPortGroupEmergencyModePromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKConfirmPortGroupNormalModePromptNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.FKConfirmPortGroupNormalModePromptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKConfirmPortGroupNormalModePromptNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.FKConfirmPortGroupNormalModePromptColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.CreatedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.CreatedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.ModifiedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.CreatedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_ManagementPlan.ModifiedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_ManagementPlan.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_SubroutineRow : global::System.Data.DataRow {
            private tblConfig_VWM_SubroutineDataTable tabletblConfig_VWM_Subroutine;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_SubroutineRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_Subroutine = ((tblConfig_VWM_SubroutineDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_VWM_Subroutine.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.PkeyColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_Subroutine.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.NameColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_VWM_Subroutine.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.CreatedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Subroutine.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_Subroutine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.CreatedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_VWM_Subroutine.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.ModifiedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Subroutine.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_Subroutine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.ModifiedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Visible {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_VWM_Subroutine.VisibleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Visible\' in table \'tblConfig_VWM_Subroutine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.VisibleColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_VWM_Subroutine.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Subroutine\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.CreatedByClientIdColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
