namespace jaltaRen.Application.Data.Configuration {
    
    
    public partial class ApplicationData : global::System.Data.DataSet {
        
        public partial class tblConfig_VWM_CallflowRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ContinuouslyExecute {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Callflow.ContinuouslyExecuteColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.ContinuouslyExecuteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ThrottleOutBoundPortDelay {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_VWM_Callflow.ThrottleOutBoundPortDelayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ThrottleOutBoundPortDelay\' in table \'tblConfig_VWM_Callflow\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.ThrottleOutBoundPortDelayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LatestFileName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Callflow.LatestFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LatestFileName\' in table \'tblConfig_VWM_Callflow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.LatestFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SimultaneousCalls {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Callflow.SimultaneousCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.SimultaneousCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Callflow.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_VWM_Callflow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_VWM_Callflow.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_Callflow.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.ModifiedByColumn);
            }
            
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
            public bool IsThrottleOutBoundPortDelayNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.ThrottleOutBoundPortDelayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetThrottleOutBoundPortDelayNull() {
                this[this.tabletblConfig_VWM_Callflow.ThrottleOutBoundPortDelayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLatestFileNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.LatestFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLatestFileNameNull() {
                this[this.tabletblConfig_VWM_Callflow.LatestFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_VWM_Callflow.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_VWM_Callflow.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallflowSubroutineMembersRow[] GettblConfig_VWM_CallflowSubroutineMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"] == null)) {
                    return new tblConfig_VWM_CallflowSubroutineMembersRow[0];
                }
                else {
                    return ((tblConfig_VWM_CallflowSubroutineMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_ConditionBranchesRow[] GettblConfig_VWM_ConditionBranchesRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_VWM_ConditionBranches_fk_constraint"] == null)) {
                    return new tblConfig_VWM_ConditionBranchesRow[0];
                }
                else {
                    return ((tblConfig_VWM_ConditionBranchesRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_VWM_ConditionBranches_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_HuntGroupRow[] GettblConfig_HuntGroupRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupRow[0];
                }
                else {
                    return ((tblConfig_HuntGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PortGroupsRow[] GettblConfig_VWM_PortGroupsRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint"] == null)) {
                    return new tblConfig_VWM_PortGroupsRow[0];
                }
                else {
                    return ((tblConfig_VWM_PortGroupsRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRowsBytblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRowsBytblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionRow[0];
                }
                else {
                    return ((tblConfig_ExtensionRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_VWM_PortGroupsRow : global::System.Data.DataRow {
            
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_PortGroups\' is DBNull." +
                                "", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_PortGroups\' is DBNull" +
                                ".", e);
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
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Subroutine.PkeyColumn]));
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
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Subroutine.CreatedOnColumn]));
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
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Subroutine.ModifiedOnColumn]));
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
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Subroutine.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Subroutine\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Subroutine.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_Subroutine\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnDisk {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_VWM_Subroutine.ExistsOnDiskColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExistsOnDisk\' in table \'tblConfig_VWM_Subroutine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.ExistsOnDiskColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Type {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Subroutine.TypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.TypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableValidationRule {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Subroutine.EnableValidationRuleColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.EnableValidationRuleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReadOnly {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Subroutine.ReadOnlyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.ReadOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LatestFileName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Subroutine.LatestFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LatestFileName\' in table \'tblConfig_VWM_Subroutine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.LatestFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ContinuouslyExecute {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Subroutine.ContinuouslyExecuteColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.ContinuouslyExecuteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SimultaneousCalls {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Subroutine.SimultaneousCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.SimultaneousCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Subroutine.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_VWM_Subroutine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Subroutine.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Subroutine.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_Subroutine.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Subroutine.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_Subroutine.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVisibleNull() {
                return this.IsNull(this.tabletblConfig_VWM_Subroutine.VisibleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVisibleNull() {
                this[this.tabletblConfig_VWM_Subroutine.VisibleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Subroutine.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_Subroutine.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Subroutine.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_Subroutine.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExistsOnDiskNull() {
                return this.IsNull(this.tabletblConfig_VWM_Subroutine.ExistsOnDiskColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExistsOnDiskNull() {
                this[this.tabletblConfig_VWM_Subroutine.ExistsOnDiskColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLatestFileNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_Subroutine.LatestFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLatestFileNameNull() {
                this[this.tabletblConfig_VWM_Subroutine.LatestFileNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_VWM_Subroutine.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_VWM_Subroutine.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallflowSubroutineMembersRow[] GettblConfig_VWM_CallflowSubroutineMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"] == null)) {
                    return new tblConfig_VWM_CallflowSubroutineMembersRow[0];
                }
                else {
                    return ((tblConfig_VWM_CallflowSubroutineMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"])));
                }
            }
        }
    }
}
