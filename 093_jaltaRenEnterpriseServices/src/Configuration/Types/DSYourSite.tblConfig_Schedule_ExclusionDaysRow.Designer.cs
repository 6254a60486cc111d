namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_ScheduleRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Schedule.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Schedule\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Schedule_ExclusionDaysListRow tblConfig_Schedule_ExclusionDaysListRow {
                get {
                    return ((tblConfig_Schedule_ExclusionDaysListRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKExclusionDaysListNull() {
                return this.IsNull(this.tabletblConfig_Schedule.FKExclusionDaysListColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKExclusionDaysListNull() {
                this[this.tabletblConfig_Schedule.FKExclusionDaysListColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Schedule.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Schedule.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Schedule.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Schedule.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Schedule.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Schedule.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Schedule.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Schedule.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow[] GettblConfig_Attributes_Mitai_QueueRowsBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Mitai_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Mitai_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow[] GettblConfig_Attributes_Mitai_QueueRowsBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Mitai_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Mitai_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow[] GettblEnterpriseConfig_EnterpriseRows() {
                if ((this.Table.ChildRelations["tblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_EnterpriseRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_EnterpriseRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_AlarmRulesRow[] GettblEnterpriseConfig_Node_AlarmRulesRows() {
                if ((this.Table.ChildRelations["tblConfig_Schedule_tblEnterpriseConfig_Node_AlarmRules_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_AlarmRulesRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_AlarmRulesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Schedule_tblEnterpriseConfig_Node_AlarmRules_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackPlanRow[] GettblConfig_VWM_CallbackPlanRows() {
                if ((this.Table.ChildRelations["tblConfig_Schedule_tblConfig_VWM_CallbackPlan_fk_constraint"] == null)) {
                    return new tblConfig_VWM_CallbackPlanRow[0];
                }
                else {
                    return ((tblConfig_VWM_CallbackPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Schedule_tblConfig_VWM_CallbackPlan_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Schedule_ExclusionDaysRow : global::System.Data.DataRow {
            private tblConfig_Schedule_ExclusionDaysDataTable tabletblConfig_Schedule_ExclusionDays;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Schedule_ExclusionDaysRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Schedule_ExclusionDays = ((tblConfig_Schedule_ExclusionDaysDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Uid {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Schedule_ExclusionDays.UidColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDays.UidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExclusionDaysList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Schedule_ExclusionDays.FKExclusionDaysListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKExclusionDaysList\' in table \'tblConfig_Schedule_ExclusionDa" +
                                "ys\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDays.FKExclusionDaysListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExcludeDay {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_Schedule_ExclusionDays.ExcludeDayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExcludeDay\' in table \'tblConfig_Schedule_ExclusionDays\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDays.ExcludeDayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Schedule_ExclusionDays.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDays.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Schedule_ExclusionDays.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Schedule_ExclusionDays\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDays.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Schedule_ExclusionDays.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDays.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Schedule_ExclusionDays.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Schedule_ExclusionDays\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDays.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Schedule_ExclusionDays.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Schedule_ExclusionDa" +
                                "ys\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDays.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Schedule_ExclusionDays.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Schedule_ExclusionD" +
                                "ays\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDays.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Schedule_ExclusionDaysListRow tblConfig_Schedule_ExclusionDaysListRow {
                get {
                    return ((tblConfig_Schedule_ExclusionDaysListRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKExclusionDaysListNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDays.FKExclusionDaysListColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKExclusionDaysListNull() {
                this[this.tabletblConfig_Schedule_ExclusionDays.FKExclusionDaysListColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExcludeDayNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDays.ExcludeDayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExcludeDayNull() {
                this[this.tabletblConfig_Schedule_ExclusionDays.ExcludeDayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDays.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Schedule_ExclusionDays.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDays.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Schedule_ExclusionDays.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDays.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Schedule_ExclusionDays.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDays.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Schedule_ExclusionDays.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Schedule_ExclusionDaysListRow : global::System.Data.DataRow {
            private tblConfig_Schedule_ExclusionDaysListDataTable tabletblConfig_Schedule_ExclusionDaysList;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Schedule_ExclusionDaysListRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Schedule_ExclusionDaysList = ((tblConfig_Schedule_ExclusionDaysListDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid PKey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Schedule_ExclusionDaysList.PKeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDaysList.PKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Schedule_ExclusionDaysList.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblConfig_Schedule_ExclusionDaysList\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDaysList.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Schedule_ExclusionDaysList.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDaysList.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Schedule_ExclusionDaysList.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Schedule_ExclusionDaysList" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDaysList.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Schedule_ExclusionDaysLis" +
                                "t\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Schedule_ExclusionDaysList.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Schedule_Exclusion" +
                                "DaysList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDaysList.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Schedule_Exclusio" +
                                "nDaysList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDaysList.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_Schedule_ExclusionDaysList.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDaysList.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Schedule_ExclusionDaysList.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDaysList.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Schedule_ExclusionDaysList.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Schedule_ExclusionDaysList.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow[] GettblConfig_ScheduleRows() {
                if ((this.Table.ChildRelations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint"] == null)) {
                    return new tblConfig_ScheduleRow[0];
                }
                else {
                    return ((tblConfig_ScheduleRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Schedule_ExclusionDaysRow[] GettblConfig_Schedule_ExclusionDaysRows() {
                if ((this.Table.ChildRelations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint"] == null)) {
                    return new tblConfig_Schedule_ExclusionDaysRow[0];
                }
                else {
                    return ((tblConfig_Schedule_ExclusionDaysRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_TeamRow : global::System.Data.DataRow {
            private tblConfig_TeamDataTable tabletblConfig_Team;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_TeamRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Team = ((tblConfig_TeamDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Team.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Team.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_Team.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_Team.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_Team.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Team.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Team.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Team.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Team.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Team.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Team.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Team.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Team.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Team\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Team.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Team.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Team.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Team.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Team\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Team.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Team.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Team\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Team.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Team.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Team\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Team.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Team.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Team.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Team.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Team.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Team.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Team.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Team.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Team.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TeamAgentGroupMembersRow[] GettblConfig_TeamAgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_TeamAgentGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_TeamAgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_TeamAgentGroupMembersRow : global::System.Data.DataRow {
            private tblConfig_TeamAgentGroupMembersDataTable tabletblConfig_TeamAgentGroupMembers;
        }
    }
}
#pragma warning restore 1591
