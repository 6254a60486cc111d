namespace jaltaRen.Application.Data.Configuration {
    
    
    public partial class ApplicationData : global::System.Data.DataSet {
        
        public partial class tblConfig_QueueControlPlanRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueueToMonitor {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueToMonitor\' in table \'tblConfig_QueueControlPlan\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueueToAffect {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueToAffect\' in table \'tblConfig_QueueControlPlan\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNToAffect {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueControlPlan.DNToAffectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DNToAffect\' in table \'tblConfig_QueueControlPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.DNToAffectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int XXSecToDelayOpen {
                get {
                    return ((int)(this[this.tabletblConfig_QueueControlPlan.XXSecToDelayOpenColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.XXSecToDelayOpenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string XXSecToDelayClose {
                get {
                    return ((string)(this[this.tabletblConfig_QueueControlPlan.XXSecToDelayCloseColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.XXSecToDelayCloseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_QueueControlPlan.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueControlPlan.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueControlPlan.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueControlPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueControlPlan.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueControlPlan.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueControlPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueControlPlan\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueControlPlan\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_QueueControlPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.FKSiteColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRowBytblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRowBytblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueToMonitorNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueToMonitorNull() {
                this[this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueToAffectNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueToAffectNull() {
                this[this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDNToAffectNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan.DNToAffectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDNToAffectNull() {
                this[this.tabletblConfig_QueueControlPlan.DNToAffectColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueControlPlan.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueControlPlan.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_QueueControlPlan.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlan_DecisionTreeRow[] GettblConfig_QueueControlPlan_DecisionTreeRows() {
                if ((this.Table.ChildRelations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint"] == null)) {
                    return new tblConfig_QueueControlPlan_DecisionTreeRow[0];
                }
                else {
                    return ((tblConfig_QueueControlPlan_DecisionTreeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow[] GettblConfig_Attributes_Mitai_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Mitai_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Mitai_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_QueueControlPlan_DecisionTreeRow : global::System.Data.DataRow {
            
            private tblConfig_QueueControlPlan_DecisionTreeDataTable tabletblConfig_QueueControlPlan_DecisionTree;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueControlPlan_DecisionTreeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueControlPlan_DecisionTree = ((tblConfig_QueueControlPlan_DecisionTreeDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKPlan {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKVariableToEvaluate {
                get {
                    return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKVariableToEvaluateColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKVariableToEvaluateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKOperator {
                get {
                    return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKOperatorColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKOperatorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ValueToEvaluate {
                get {
                    return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ValueToEvaluateColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ValueToEvaluateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DecisionTreeLogical {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DecisionTreeLogical\' in table \'tblConfig_QueueControlPlan_Decisio" +
                                "nTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ConditionNumber {
                get {
                    return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ConditionNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ConditionNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueControlPlan_DecisionTree\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueControlPlan_DecisionTree\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueControlPlan_Decisio" +
                                "nTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueControlPlan_Deci" +
                                "sionTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow tblConfig_QueueControlPlanRow {
                get {
                    return ((tblConfig_QueueControlPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_con" +
                            "straint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_con" +
                            "straint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDecisionTreeLogicalNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDecisionTreeLogicalNull() {
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueGroupRow : global::System.Data.DataRow {
            
            private tblConfig_QueueGroupDataTable tabletblConfig_QueueGroup;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueGroup = ((tblConfig_QueueGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.PkeyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_QueueGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_QueueGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.ReportingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_QueueGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroup.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueGroup\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueGroup\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVirtual {
                get {
                    return ((bool)(this[this.tabletblConfig_QueueGroup.IsVirtualColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.IsVirtualColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUnified {
                get {
                    return ((bool)(this[this.tabletblConfig_QueueGroup.IsUnifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.IsUnifiedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueGroup.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_QueueGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroup.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_QueueGroup.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_QueueGroup.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_ScheduleRow[] GettblCCS_ScheduleRows() {
                if ((this.Table.ChildRelations["tblConfig_QueueGroup_tblCCS_Schedule_fk_constraint"] == null)) {
                    return new tblCCS_ScheduleRow[0];
                }
                else {
                    return ((tblCCS_ScheduleRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_QueueGroup_tblCCS_Schedule_fk_constraint"])));
                }
            }
        }
    }
}
#pragma warning restore 1591
