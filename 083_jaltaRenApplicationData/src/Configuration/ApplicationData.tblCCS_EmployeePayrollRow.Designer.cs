namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblCCS_EmployeeSchedulingProfileRow : global::System.Data.DataRow {
            

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long MaximumYearlyWorkTime {
                get {
                    try {
                        return ((long)(this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumYearlyWorkTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumYearlyWorkTime\' in table \'tblCCS_EmployeeSchedulingProfile" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumYearlyWorkTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_const" +
                            "raint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_const" +
                            "raint"]);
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumYearlyWorkTimeNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.MinimumYearlyWorkTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumYearlyWorkTimeNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.MinimumYearlyWorkTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumYearlyWorkTimeNull() {
                return this.IsNull(this.tabletblCCS_EmployeeSchedulingProfile.MaximumYearlyWorkTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumYearlyWorkTimeNull() {
                this[this.tabletblCCS_EmployeeSchedulingProfile.MaximumYearlyWorkTimeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblCCS_EmployeePayrollRow : global::System.Data.DataRow {
            
            private tblCCS_EmployeePayrollDataTable tabletblCCS_EmployeePayroll;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_EmployeePayrollRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_EmployeePayroll = ((tblCCS_EmployeePayrollDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid EmployeeID {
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
                        throw new global::System.Data.StrongTypingException("The value for column \'TypicalWeeklyHours\' in table \'tblCCS_EmployeePayroll\' is DBNull" +
                                ".", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_EmployeePayroll\' is DBNull" +
                                ".", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_EmployeePayroll\' is DBNull" +
                                ".", e);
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayTypeNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.PayTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayTypeNull() {
                this[this.tabletblCCS_EmployeePayroll.PayTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayPeriodNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.PayPeriodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayPeriodNull() {
                this[this.tabletblCCS_EmployeePayroll.PayPeriodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHourlySalaryNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.HourlySalaryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHourlySalaryNull() {
                this[this.tabletblCCS_EmployeePayroll.HourlySalaryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypicalWeeklyHoursNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.TypicalWeeklyHoursColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypicalWeeklyHoursNull() {
                this[this.tabletblCCS_EmployeePayroll.TypicalWeeklyHoursColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblCCS_EmployeePayroll.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblCCS_EmployeePayroll.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblCCS_EmployeePayroll.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_EmployeePayroll.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblCCS_EmployeePayroll.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblCCS_ScheduleEmployeeRelationRow : global::System.Data.DataRow {
            
            private tblCCS_ScheduleEmployeeRelationDataTable tabletblCCS_ScheduleEmployeeRelation;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_ScheduleEmployeeRelationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_ScheduleEmployeeRelation = ((tblCCS_ScheduleEmployeeRelationDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ScheduleID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_ScheduleEmployeeRelation.ScheduleIDColumn]));
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.ScheduleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid EmployeeID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_ScheduleEmployeeRelation.EmployeeIDColumn]));
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.EmployeeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblCCS_ScheduleEmployeeRelation\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblCCS_ScheduleEmployeeRelation\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_ScheduleEmployeeRelati" +
                                "on\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_ScheduleEmployeeRelat" +
                                "ion\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_ScheduleRow tblCCS_ScheduleRow {
                get {
                    return ((tblCCS_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblCCS_ScheduleEmployeeRelation.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_ScheduleEmployeeRelation.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblCCS_ScheduleEmployeeRelation.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblCCS_ScheduleEmployeeRelation.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblSecurity_RoleRow : global::System.Data.DataRow {
            
            private tblSecurity_RoleDataTable tabletblSecurity_Role;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblSecurity_RoleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblSecurity_Role = ((tblSecurity_RoleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblSecurity_Role.PkeyColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RoleName {
                get {
                    return ((string)(this[this.tabletblSecurity_Role.RoleNameColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.RoleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RoleDescription {
                get {
                    return ((string)(this[this.tabletblSecurity_Role.RoleDescriptionColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.RoleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Created {
                get {
                    return ((global::System.DateTime)(this[this.tabletblSecurity_Role.CreatedColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.CreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastModified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblSecurity_Role.LastModifiedColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.LastModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long AccessMask {
                get {
                    return ((long)(this[this.tabletblSecurity_Role.AccessMaskColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.AccessMaskColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AccessMask2 {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.AccessMask2Column]));
                }
                set {
                    this[this.tabletblSecurity_Role.AccessMask2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKReportList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKReportListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKReportList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKReportListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKReportDeviceList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKReportDeviceListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKReportDeviceList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKReportDeviceListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeGlobalProfileList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeGlobalProfileListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeGlobalProfileList\' in table \'tblSecurity_Role\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeGlobalProfileListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeMonitorList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeMonitorListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeMonitorList\' in table \'tblSecurity_Role\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeMonitorListColumn] = value;
                }
            }
        }
    }
}
