namespace jaltaRen.Application.Data.Configuration {
    public partial class ApplicationData : global::System.Data.DataSet {
        //****************************************
        // tblConfig_DeleteTrackingRow
        //****************************************
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_DeleteTrackingRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid DeletedRecordId3 {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedRecordId3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordId3\' in table \'tblConfig_DeleteTracking\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordId3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeletedRecordIdTypeInt1 {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordIdTypeInt1\' in table \'tblConfig_DeleteTrackin" +
                                "g\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeletedRecordIdTypeInt2 {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordIdTypeInt2\' in table \'tblConfig_DeleteTrackin" +
                                "g\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeletedRecordIdTypeInt3 {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordIdTypeInt3\' in table \'tblConfig_DeleteTrackin" +
                                "g\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeletedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DeleteTracking.DeletedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid DeletedByClientId {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedByClientIdColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DeleteTracking.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DeleteTracking.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_DeleteTracking\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DeleteTracking.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DeleteTracking.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_DeleteTracking\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_DeleteTracking" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_DeleteTracking" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordId1Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordId1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordId1Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordId1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordId2Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordId2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordId2Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordId2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordId3Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordId3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordId3Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordId3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordIdTypeInt1Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordIdTypeInt1Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordIdTypeInt2Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordIdTypeInt2Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordIdTypeInt3Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordIdTypeInt3Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_DeleteTracking.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_DeleteTracking.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        //****************************************
        // tblCCS_ScheduleRow
        //****************************************
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblCCS_ScheduleRow : global::System.Data.DataRow {
            
            private tblCCS_ScheduleDataTable tabletblCCS_Schedule;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_ScheduleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_Schedule = ((tblCCS_ScheduleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ScheduleID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_Schedule.ScheduleIDColumn]));
                }
                set {
                    this[this.tabletblCCS_Schedule.ScheduleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayName {
                get {
                    return ((string)(this[this.tabletblCCS_Schedule.DisplayNameColumn]));
                }
                set {
                    this[this.tabletblCCS_Schedule.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid QueueID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Schedule.QueueIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QueueID\' in table \'tblCCS_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.QueueIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid QueueGroupID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Schedule.QueueGroupIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QueueGroupID\' in table \'tblCCS_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.QueueGroupIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte FirstDayOfScheduleWeek {
                get {
                    return ((byte)(this[this.tabletblCCS_Schedule.FirstDayOfScheduleWeekColumn]));
                }
                set {
                    this[this.tabletblCCS_Schedule.FirstDayOfScheduleWeekColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActive {
                get {
                    return ((bool)(this[this.tabletblCCS_Schedule.IsActiveColumn]));
                }
                set {
                    this[this.tabletblCCS_Schedule.IsActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_Schedule.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_Schedule.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_Schedule.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblCCS_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_Schedule.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_Schedule.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_Schedule.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblCCS_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Schedule.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_Schedule\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Schedule.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_Schedule\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime AnnualStartDate {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_Schedule.AnnualStartDateColumn]));
                }
                set {
                    this[this.tabletblCCS_Schedule.AnnualStartDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueGroupRow tblConfig_QueueGroupRow {
                get {
                    return ((tblConfig_QueueGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_QueueGroup_tblCCS_Schedule_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueueGroup_tblCCS_Schedule_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQueueIDNull() {
                return this.IsNull(this.tabletblCCS_Schedule.QueueIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQueueIDNull() {
                this[this.tabletblCCS_Schedule.QueueIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQueueGroupIDNull() {
                return this.IsNull(this.tabletblCCS_Schedule.QueueGroupIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQueueGroupIDNull() {
                this[this.tabletblCCS_Schedule.QueueGroupIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblCCS_Schedule.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblCCS_Schedule.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblCCS_Schedule.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblCCS_Schedule.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_Schedule.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblCCS_Schedule.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_Schedule.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblCCS_Schedule.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_ScheduleEmployeeRelationRow[] GettblCCS_ScheduleEmployeeRelationRows() {
                if ((this.Table.ChildRelations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_" +
                        "constraint"] == null)) {
                    return new tblCCS_ScheduleEmployeeRelationRow[0];
                }
                else {
                    return ((tblCCS_ScheduleEmployeeRelationRow[])(base.GetChildRows(this.Table.ChildRelations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"])));
                }
            }
        }
        
        //****************************************
        // tblCCS_EmployeeSchedulingProfileRow
        //****************************************
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblCCS_EmployeeSchedulingProfileRow : global::System.Data.DataRow {
            
            private tblCCS_EmployeeSchedulingProfileDataTable tabletblCCS_EmployeeSchedulingProfile;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_EmployeeSchedulingProfileRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_EmployeeSchedulingProfile = ((tblCCS_EmployeeSchedulingProfileDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid EmployeeID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_EmployeeSchedulingProfile.EmployeeIDColumn]));
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.EmployeeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime HiredDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblCCS_EmployeeSchedulingProfile.HiredDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HiredDate\' in table \'tblCCS_EmployeeSchedulingProfile\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.HiredDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SchedulingPriorityNumber {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_EmployeeSchedulingProfile.SchedulingPriorityNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SchedulingPriorityNumber\' in table \'tblCCS_EmployeeSched" +
                                "ulingProfile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.SchedulingPriorityNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFixedCarryOverDate {
                get {
                    return ((bool)(this[this.tabletblCCS_EmployeeSchedulingProfile.IsFixedCarryOverDateColumn]));
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.IsFixedCarryOverDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime FixedCarryOverDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblCCS_EmployeeSchedulingProfile.FixedCarryOverDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FixedCarryOverDate\' in table \'tblCCS_EmployeeScheduling" +
                                "Profile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.FixedCarryOverDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MinimumTimeBetweenShifts {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumTimeBetweenShiftsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumTimeBetweenShifts\' in table \'tblCCS_EmployeeSched" +
                                "ulingProfile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumTimeBetweenShiftsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MinimumDailyWorkTime {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumDailyWorkTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumDailyWorkTime\' in table \'tblCCS_EmployeeScheduli" +
                                "ngProfile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumDailyWorkTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MaximumDailyWorkTime {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumDailyWorkTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumDailyWorkTime\' in table \'tblCCS_EmployeeScheduli" +
                                "ngProfile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumDailyWorkTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MinimumWeeklyWorkTime {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumWeeklyWorkTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumWeeklyWorkTime\' in table \'tblCCS_EmployeeScheduli" +
                                "ngProfile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumWeeklyWorkTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MaximumWeeklyWorkTime {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumWeeklyWorkTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumWeeklyWorkTime\' in table \'tblCCS_EmployeeScheduli" +
                                "ngProfile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumWeeklyWorkTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MinimumMontlyWorkTime {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumMontlyWorkTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumMontlyWorkTime\' in table \'tblCCS_EmployeeScheduli" +
                                "ngProfile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumMontlyWorkTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MaximumMontlyWorkTime {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumMontlyWorkTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumMontlyWorkTime\' in table \'tblCCS_EmployeeScheduli" +
                                "ngProfile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumMontlyWorkTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblCCS_EmployeeSchedulingProfile\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblCCS_EmployeeSchedulingProfile" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_EmployeeScheduling" +
                                "Profile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_EmployeeScheduling" +
                                "Profile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MinimumYearlyWorkTime {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumYearlyWorkTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumYearlyWorkTime\' in table \'tblCCS_EmployeeSchedulin" +
                                "gProfile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumYearlyWorkTimeColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
