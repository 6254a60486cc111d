namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_QueueGroupRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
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
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public bool IsVirtual {
                get {
                    return ((bool)(this[this.tabletblConfig_QueueGroup.IsVirtualColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.IsVirtualColumn] = value;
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
            public tblConfig_QueueGroupMembersRow[] GettblConfig_QueueGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_QueueGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_QueueGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_QueueGroupMembersRow : global::System.Data.DataRow {
            private tblConfig_QueueGroupMembersDataTable tabletblConfig_QueueGroupMembers;


            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueGroupMembers = ((tblConfig_QueueGroupMembersDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueGroupMembers.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroupMembers.FKQueueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueGroupMembers.FKQueueGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroupMembers.FKQueueGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueGroupRow tblConfig_QueueGroupRow {
                get {
                    return ((tblConfig_QueueGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_QueueSpectrumsRow : global::System.Data.DataRow {
            
            private tblConfig_QueueSpectrumsDataTable tabletblConfig_QueueSpectrums;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueSpectrumsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueSpectrums = ((tblConfig_QueueSpectrumsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKSpectrumType {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.FKSpectrumTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.FKSpectrumTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueSpectrums.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int ThreshHold1 {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.ThreshHold1Column]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ThreshHold1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int ThreshHold2 {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.ThreshHold2Column]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ThreshHold2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int ThreshHold3 {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.ThreshHold3Column]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ThreshHold3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int ThreshHold4 {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.ThreshHold4Column]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ThreshHold4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int ThreshHold5 {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.ThreshHold5Column]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ThreshHold5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int ThreshHold6 {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.ThreshHold6Column]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ThreshHold6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int ThreshHold7 {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.ThreshHold7Column]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ThreshHold7Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int ThreshHold8 {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.ThreshHold8Column]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ThreshHold8Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int ThreshHold9 {
                get {
                    return ((int)(this[this.tabletblConfig_QueueSpectrums.ThreshHold9Column]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ThreshHold9Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueSpectrums.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueSpectrums.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueSpectrums\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueSpectrums.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueSpectrums.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueSpectrums\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueSpectrums.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueSpectrums\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueSpectrums.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueSpectrums\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueSpectrums.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueSpectrums.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueSpectrums.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueSpectrums.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueSpectrums.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueSpectrums.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueSpectrums.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueSpectrums.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueSpectrums.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_ScheduleRow : global::System.Data.DataRow {
            
            private tblConfig_ScheduleDataTable tabletblConfig_Schedule;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ScheduleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Schedule = ((tblConfig_ScheduleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Schedule.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    return ((string)(this[this.tabletblConfig_Schedule.DescriptionColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.DateTime LastModified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Schedule.LastModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.LastModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKMonStartTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKMonStartTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKMonStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKMonEndTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKMonEndTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKMonEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKTuesStartTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKTuesStartTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKTuesStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKTuesEndTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKTuesEndTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKTuesEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKWedStartTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKWedStartTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKWedStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKWedEndTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKWedEndTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKWedEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKThursStartTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKThursStartTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKThursStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKThursEndTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKThursEndTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKThursEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKFriStartTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKFriStartTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKFriStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKFriEndTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKFriEndTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKFriEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKSatStartTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKSatStartTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKSatStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKSatEndTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKSatEndTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKSatEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKSunStartTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKSunStartTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKSunStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public int FKSunEndTime {
                get {
                    return ((int)(this[this.tabletblConfig_Schedule.FKSunEndTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.FKSunEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public bool IsMonEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Schedule.IsMonEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.IsMonEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public bool IsTueEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Schedule.IsTueEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.IsTueEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public bool IsWedEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Schedule.IsWedEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.IsWedEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public bool IsThuEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Schedule.IsThuEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.IsThuEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public bool IsFriEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Schedule.IsFriEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.IsFriEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public bool IsSatEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Schedule.IsSatEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.IsSatEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public bool IsSunEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Schedule.IsSunEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.IsSunEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.Guid FKExclusionDaysList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Schedule.FKExclusionDaysListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKExclusionDaysList\' in table \'tblConfig_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule.FKExclusionDaysListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Schedule.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Schedule.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Schedule.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Schedule.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Schedule.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes")]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Schedule.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Schedule.CreatedByClientIdColumn] = value;
                }
            }
        }
    }
}
