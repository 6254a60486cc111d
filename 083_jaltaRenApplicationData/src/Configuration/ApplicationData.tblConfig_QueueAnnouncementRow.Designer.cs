namespace jaltaRen.Application.Data.Configuration {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        public partial class tblCCS_RecurrenceRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDaysOfWeekNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.DaysOfWeekColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDaysOfWeekNull() {
                this[this.tabletblCCS_Recurrence.DaysOfWeekColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMonthlyChoiceNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.MonthlyChoiceColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMonthlyChoiceNull() {
                this[this.tabletblCCS_Recurrence.MonthlyChoiceColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMonthlyEveryNthMonthNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMonthlyEveryNthMonthNull() {
                this[this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMonthlyDayNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.MonthlyDayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMonthlyDayNull() {
                this[this.tabletblCCS_Recurrence.MonthlyDayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMonthlyNthOccurrenceNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMonthlyNthOccurrenceNull() {
                this[this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMonthlyDayOfWeekNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMonthlyDayOfWeekNull() {
                this[this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMonthlyDayOccurrenceNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMonthlyDayOccurrenceNull() {
                this[this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMonthlyWeekDayTypeNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMonthlyWeekDayTypeNull() {
                this[this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyChoiceNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyChoiceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyChoiceNull() {
                this[this.tabletblCCS_Recurrence.YearlyChoiceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyEveryNthYearNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyEveryNthYearNull() {
                this[this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyDayMonthNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyDayMonthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyDayMonthNull() {
                this[this.tabletblCCS_Recurrence.YearlyDayMonthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyDayNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyDayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyDayNull() {
                this[this.tabletblCCS_Recurrence.YearlyDayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyDayOfWeekMonthNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyDayOfWeekMonthNull() {
                this[this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyNthOccurrenceNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyNthOccurrenceNull() {
                this[this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyDayOfWeekNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyDayOfWeekNull() {
                this[this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyDayOccurrenceNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyDayOccurrenceNull() {
                this[this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyWeekDayMonthNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyWeekDayMonthNull() {
                this[this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearlyWeekDayTypeNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearlyWeekDayTypeNull() {
                this[this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblCCS_Recurrence.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblCCS_Recurrence.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblCCS_Recurrence.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedOnNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.CreatedOnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedOnNull() {
                this[this.tabletblCCS_Recurrence.CreatedOnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedOnNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.ModifiedOnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedOnNull() {
                this[this.tabletblCCS_Recurrence.ModifiedOnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblCCS_Recurrence.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_Recurrence.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblCCS_Recurrence.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_ChargeBandRow[] GettblConfig_CA_ChargeBandRows() {
                if ((this.Table.ChildRelations["tblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint"] == null)) {
                    return new tblConfig_CA_ChargeBandRow[0];
                }
                else {
                    return ((tblConfig_CA_ChargeBandRow[])(base.GetChildRows(this.Table.ChildRelations["tblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_SubscriberGroup_MembersRow : global::System.Data.DataRow {
            
            private tblConfig_CA_SubscriberGroup_MembersDataTable tabletblConfig_CA_SubscriberGroup_Members;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_SubscriberGroup_MembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_SubscriberGroup_Members = ((tblConfig_CA_SubscriberGroup_MembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKSubscriberGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberGroup_Members.FKSubscriberGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup_Members.FKSubscriberGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKSubscriber {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberGroup_Members.FKSubscriberColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup_Members.FKSubscriberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberGroup_Members.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup_Members.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberGroup_Members.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_SubscriberGroup_Members\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup_Members.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_SubscriberGroup_Members\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberGroup_Members.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_SubscriberGroup_Me" +
                                "mbers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup_Members.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_SubscriberGroup_M" +
                                "embers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberRow tblConfig_CA_SubscriberRow {
                get {
                    return ((tblConfig_CA_SubscriberRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_con" +
                                "straint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_con" +
                                "straint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberGroupRow tblConfig_CA_SubscriberGroupRow {
                get {
                    return ((tblConfig_CA_SubscriberGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk" +
                                "_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk" +
                                "_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberGroup_Members.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_SubscriberGroup_Members.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberGroup_Members.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberGroup_Members.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberGroup_Members.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueAnnouncementRow : global::System.Data.DataRow {
            
            private tblConfig_QueueAnnouncementDataTable tabletblConfig_QueueAnnouncement;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueAnnouncementRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueAnnouncement = ((tblConfig_QueueAnnouncementDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.PkeyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_QueueAnnouncement.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueAnnouncement.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'tblConfig_QueueAnnouncement\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.CommentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKWelcomeGreeting {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement.FKWelcomeGreetingColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.FKWelcomeGreetingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKEstimatedWaitTimeMessage {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement.FKEstimatedWaitTimeMessageColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.FKEstimatedWaitTimeMessageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueueClosedAnnouncement {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement.FKQueueClosedAnnouncementColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.FKQueueClosedAnnouncementColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKCallLoadAnnouncement {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement.FKCallLoadAnnouncementColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.FKCallLoadAnnouncementColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallLoad {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_QueueAnnouncement.CallLoadColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallLoad\' in table \'tblConfig_QueueAnnouncement\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.CallLoadColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeBeforeNextAnnouncement {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_QueueAnnouncement.TimeBeforeNextAnnouncementColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeBeforeNextAnnouncement\' in table \'tblConfig_QueueAnn" +
                                "ouncement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.TimeBeforeNextAnnouncementColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeBetweenCallLoadAnnouncements {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_QueueAnnouncement.TimeBetweenCallLoadAnnouncementsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeBetweenCallLoadAnnouncements\' in table \'tblConfig_Q" +
                                "ueueAnnouncement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.TimeBetweenCallLoadAnnouncementsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAnnouncement.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.CreatedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueAnnouncement.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueAnnouncement\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.CreatedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAnnouncement.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.ModifiedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueAnnouncement.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueAnnouncement\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueAnnouncemen" +
                                "t\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.CreatedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueAnnouncem" +
                                "ent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RepeatLastAnnouncementIndefinitely {
                get {
                    return ((bool)(this[this.tabletblConfig_QueueAnnouncement.RepeatLastAnnouncementIndefinitelyColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.RepeatLastAnnouncementIndefinitelyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKDialOutOfQueueAvailability {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement.FKDialOutOfQueueAvailabilityColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.FKDialOutOfQueueAvailabilityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKDialOutOfQueueConfiguration {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement.FKDialOutOfQueueConfigurationColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement.FKDialOutOfQueueConfigurationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tabletblConfig_QueueAnnouncement.CommentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallLoadNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement.CallLoadColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallLoadNull() {
                this[this.tabletblConfig_QueueAnnouncement.CallLoadColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeBeforeNextAnnouncementNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement.TimeBeforeNextAnnouncementColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeBeforeNextAnnouncementNull() {
                this[this.tabletblConfig_QueueAnnouncement.TimeBeforeNextAnnouncementColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeBetweenCallLoadAnnouncementsNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement.TimeBetweenCallLoadAnnouncementsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeBetweenCallLoadAnnouncementsNull() {
                this[this.tabletblConfig_QueueAnnouncement.TimeBetweenCallLoadAnnouncementsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueAnnouncement.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueAnnouncement.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueAnnouncement.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement.ModifiedByClientIdColumn);
            }
        }
    }
}

#pragma warning restore 1591
