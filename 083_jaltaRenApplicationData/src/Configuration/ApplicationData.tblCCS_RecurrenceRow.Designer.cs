namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class tblConfig_CA_RateRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow[] GettblConfig_CA_DigitPatterns_SubscriberRate_MembersRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"] == null)) {
                    return new tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow[0];
                }
                else {
                    return ((tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow[] GettblConfig_CA_DigitPatternsRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint"] == null)) {
                    return new tblConfig_CA_DigitPatternsRow[0];
                }
                else {
                    return ((tblConfig_CA_DigitPatternsRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_ChargeBandRow : global::System.Data.DataRow {
            
            private tblConfig_CA_ChargeBandDataTable tabletblConfig_CA_ChargeBand;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_ChargeBandRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_ChargeBand = ((tblConfig_CA_ChargeBandDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_ChargeBand.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKTimeSlot {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRate {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_ChargeBand.FKRateColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.FKRateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FirstCost {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FirstCostIntervalSeconds {
                get {
                    return ((int)(this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SubsequentCost {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SubsequentCostIntervalSeconds {
                get {
                    return ((int)(this[this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_ChargeBand.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_ChargeBand.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_ChargeBand\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_ChargeBand.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_ChargeBand\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_ChargeBand\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_ChargeBand\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_RateRow tblConfig_CA_RateRow {
                get {
                    return ((tblConfig_CA_RateRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_RecurrenceRow tblCCS_RecurrenceRow {
                get {
                    return ((tblCCS_RecurrenceRow)(this.GetParentRow(this.Table.ParentRelations["tblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_ChargeBand.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_ChargeBand.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_ChargeBand.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_ChargeBand.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblCCS_RecurrenceRow : global::System.Data.DataRow {
            
            private tblCCS_RecurrenceDataTable tabletblCCS_Recurrence;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_RecurrenceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_Recurrence = ((tblCCS_RecurrenceDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid RecurrenceID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_Recurrence.RecurrenceIDColumn]));
                }
                set {
                    this[this.tabletblCCS_Recurrence.RecurrenceIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime StartDate {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_Recurrence.StartDateColumn]));
                }
                set {
                    this[this.tabletblCCS_Recurrence.StartDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long StartTime {
                get {
                    return ((long)(this[this.tabletblCCS_Recurrence.StartTimeColumn]));
                }
                set {
                    this[this.tabletblCCS_Recurrence.StartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EndChoice {
                get {
                    return ((int)(this[this.tabletblCCS_Recurrence.EndChoiceColumn]));
                }
                set {
                    this[this.tabletblCCS_Recurrence.EndChoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxOccurrences {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.MaxOccurrencesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaxOccurrences\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.MaxOccurrencesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EndDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblCCS_Recurrence.EndDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EndDate\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.EndDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RecurrenceChoice {
                get {
                    return ((int)(this[this.tabletblCCS_Recurrence.RecurrenceChoiceColumn]));
                }
                set {
                    this[this.tabletblCCS_Recurrence.RecurrenceChoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DailyChoice {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.DailyChoiceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DailyChoice\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.DailyChoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DailyEveryNthDay {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.DailyEveryNthDayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DailyEveryNthDay\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.DailyEveryNthDayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WeeklyEveryNthWeek {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WeeklyEveryNthWeek\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte DaysOfWeek {
                get {
                    try {
                        return ((byte)(this[this.tabletblCCS_Recurrence.DaysOfWeekColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DaysOfWeek\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.DaysOfWeekColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MonthlyChoice {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.MonthlyChoiceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MonthlyChoice\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.MonthlyChoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MonthlyEveryNthMonth {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MonthlyEveryNthMonth\' in table \'tblCCS_Recurrence\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MonthlyDay {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.MonthlyDayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MonthlyDay\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.MonthlyDayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MonthlyNthOccurrence {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MonthlyNthOccurrence\' in table \'tblCCS_Recurrence\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MonthlyDayOfWeek {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MonthlyDayOfWeek\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MonthlyDayOccurrence {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MonthlyDayOccurrence\' in table \'tblCCS_Recurrence\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MonthlyWeekDayType {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MonthlyWeekDayType\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyChoice {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyChoiceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyChoice\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyChoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyEveryNthYear {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyEveryNthYear\' in table \'tblCCS_Recurrence\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyDayMonth {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyDayMonthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyDayMonth\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyDayMonthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyDay {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyDayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyDay\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyDayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyDayOfWeekMonth {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyDayOfWeekMonth\' in table \'tblCCS_Recurrence\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyNthOccurrence {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyNthOccurrence\' in table \'tblCCS_Recurrence\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyDayOfWeek {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyDayOfWeek\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyDayOccurrence {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyDayOccurrence\' in table \'tblCCS_Recurrence\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyWeekDayMonth {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyWeekDayMonth\' in table \'tblCCS_Recurrence\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int YearlyWeekDayType {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearlyWeekDayType\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Duration {
                get {
                    return ((long)(this[this.tabletblCCS_Recurrence.DurationColumn]));
                }
                set {
                    this[this.tabletblCCS_Recurrence.DurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_Recurrence.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_Recurrence.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_Recurrence.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblCCS_Recurrence.CreatedOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedOn\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblCCS_Recurrence.ModifiedOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedOn\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseAsDefault {
                get {
                    return ((bool)(this[this.tabletblCCS_Recurrence.UseAsDefaultColumn]));
                }
                set {
                    this[this.tabletblCCS_Recurrence.UseAsDefaultColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Recurrence.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_Recurrence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Recurrence.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_Recurrence\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Recurrence.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaxOccurrencesNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.MaxOccurrencesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaxOccurrencesNull() {
                this[this.tabletblCCS_Recurrence.MaxOccurrencesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEndDateNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.EndDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEndDateNull() {
                this[this.tabletblCCS_Recurrence.EndDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDailyChoiceNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.DailyChoiceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDailyChoiceNull() {
                this[this.tabletblCCS_Recurrence.DailyChoiceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDailyEveryNthDayNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.DailyEveryNthDayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDailyEveryNthDayNull() {
                this[this.tabletblCCS_Recurrence.DailyEveryNthDayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWeeklyEveryNthWeekNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWeeklyEveryNthWeekNull() {
                this[this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
