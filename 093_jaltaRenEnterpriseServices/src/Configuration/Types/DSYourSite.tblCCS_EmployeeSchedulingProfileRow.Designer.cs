namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblCCS_ScheduleRow : global::System.Data.DataRow {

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
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Schedule.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Schedule.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.ModifiedByClientIdColumn] = value;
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
                if ((this.Table.ChildRelations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"] == null)) {
                    return new tblCCS_ScheduleEmployeeRelationRow[0];
                }
                else {
                    return ((tblCCS_ScheduleEmployeeRelationRow[])(base.GetChildRows(this.Table.ChildRelations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblCCS_EmployeeSchedulingProfileRow : global::System.Data.DataRow {
            
            private tblCCS_EmployeeSchedulingProfileDataTable tabletblCCS_EmployeeSchedulingProfile;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_EmployeeSchedulingProfileRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_EmployeeSchedulingProfile = ((tblCCS_EmployeeSchedulingProfileDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EmployeeID {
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
                        throw new global::System.Data.StrongTypingException("The value for column \'HiredDate\' in table \'tblCCS_EmployeeSchedulingProfile\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'SchedulingPriorityNumber\' in table \'tblCCS_EmployeeSchedulingP" +
                                "rofile\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FixedCarryOverDate\' in table \'tblCCS_EmployeeSchedulingProfile" +
                                "\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumTimeBetweenShifts\' in table \'tblCCS_EmployeeScheduling" +
                                "Profile\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumDailyWorkTime\' in table \'tblCCS_EmployeeSchedulingPro" +
                                "file\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumDailyWorkTime\' in table \'tblCCS_EmployeeSchedulingPro" +
                                "file\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumWeeklyWorkTime\' in table \'tblCCS_EmployeeSchedulingPr" +
                                "ofile\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumWeeklyWorkTime\' in table \'tblCCS_EmployeeSchedulingPr" +
                                "ofile\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumMontlyWorkTime\' in table \'tblCCS_EmployeeSchedulingPr" +
                                "ofile\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumMontlyWorkTime\' in table \'tblCCS_EmployeeSchedulingPr" +
                                "ofile\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblCCS_EmployeeSchedulingProfile\' is " +
                                "DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblCCS_EmployeeSchedulingProfile\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_EmployeeSchedulingProf" +
                                "ile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_EmployeeSchedulingP" +
                                "rofile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHiredDateNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.HiredDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHiredDateNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.HiredDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSchedulingPriorityNumberNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.SchedulingPriorityNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSchedulingPriorityNumberNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.SchedulingPriorityNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFixedCarryOverDateNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.FixedCarryOverDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFixedCarryOverDateNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.FixedCarryOverDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumTimeBetweenShiftsNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.MinimumTimeBetweenShiftsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumTimeBetweenShiftsNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumTimeBetweenShiftsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumDailyWorkTimeNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.MinimumDailyWorkTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumDailyWorkTimeNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumDailyWorkTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumDailyWorkTimeNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.MaximumDailyWorkTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumDailyWorkTimeNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumDailyWorkTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumWeeklyWorkTimeNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.MinimumWeeklyWorkTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumWeeklyWorkTimeNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumWeeklyWorkTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumWeeklyWorkTimeNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.MaximumWeeklyWorkTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumWeeklyWorkTimeNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumWeeklyWorkTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumMontlyWorkTimeNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.MinimumMontlyWorkTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumMontlyWorkTimeNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumMontlyWorkTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumMontlyWorkTimeNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.MaximumMontlyWorkTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumMontlyWorkTimeNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumMontlyWorkTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblCCS_EmployeePayrollRow : global::System.Data.DataRow {
            
            private tblCCS_EmployeePayrollDataTable tabletblCCS_EmployeePayroll;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_EmployeePayrollRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_EmployeePayroll = ((tblCCS_EmployeePayrollDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EmployeeID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_EmployeePayroll.EmployeeIDColumn]));
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.EmployeeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullTime {
                get {
                    return ((bool)(this[this.tabletblCCS_EmployeePayroll.IsFullTimeColumn]));
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.IsFullTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PayType {
                get {
                    try {
                        return ((byte)(this[this.tabletblCCS_EmployeePayroll.PayTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayType\' in table \'tblCCS_EmployeePayroll\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.PayTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PayPeriod {
                get {
                    try {
                        return ((byte)(this[this.tabletblCCS_EmployeePayroll.PayPeriodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayPeriod\' in table \'tblCCS_EmployeePayroll\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.PayPeriodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double HourlySalary {
                get {
                    try {
                        return ((double)(this[this.tabletblCCS_EmployeePayroll.HourlySalaryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HourlySalary\' in table \'tblCCS_EmployeePayroll\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.HourlySalaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long TypicalWeeklyHours {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeePayroll.TypicalWeeklyHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TypicalWeeklyHours\' in table \'tblCCS_EmployeePayroll\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.TypicalWeeklyHoursColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_EmployeePayroll.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_EmployeePayroll.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblCCS_EmployeePayroll\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_EmployeePayroll.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_EmployeePayroll.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblCCS_EmployeePayroll\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_EmployeePayroll.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_EmployeePayroll\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_EmployeePayroll.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_EmployeePayroll\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeePayroll.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"]);
                }
            }
        }
    }
}

#pragma warning restore 1591
