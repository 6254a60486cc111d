namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_Attributes_Mitai_QueueRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording4EmbeddedMusicSource {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4EmbeddedMusicSourceColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4EmbeddedMusicSourceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording4AlternativeDialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording4AlternativeDialable\' in table \'tblConfig_Attributes_Mi" +
                                "tai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RepeatRecordingEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RepeatRecordingInterval {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RepeatRecordingInterval\' in table \'tblConfig_Attributes_Mitai_Q" +
                                "ueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DtmfReceiverUnavailableAction {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableActionColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableActionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DtmfReceiverUnavailableAnswerPointDialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DtmfReceiverUnavailableAnswerPointDialable\' in table \'tblCon" +
                                "fig_Attributes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow tblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint {
                get {
                    return ((tblConfig_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow tblConfig_QueueControlPlanRow {
                get {
                    return ((tblConfig_QueueControlPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow tblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint {
                get {
                    return ((tblConfig_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKScheduleNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKScheduleNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlPlanNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlPlanNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlScheduleNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlScheduleNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRedirectDestinationNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRedirectDestinationNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording1DelayStartTimeNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording1DelayStartTimeNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording1DialableNumberNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording1DialableNumberNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording1AlternativeDialableNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording1AlternativeDialableNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording2DelayStartTimeNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording2DelayStartTimeNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording2DialableNumberNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording2DialableNumberNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording2AlternativeDialableNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording2AlternativeDialableNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording3DelayStartTimeNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording3DelayStartTimeNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording3DialableNumberNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording3DialableNumberNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording3AlternativeDialableNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording3AlternativeDialableNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording4DelayStartTimeNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording4DelayStartTimeNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording4DialableNumberNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording4DialableNumberNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording4AlternativeDialableNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording4AlternativeDialableNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRepeatRecordingIntervalNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRepeatRecordingIntervalNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDtmfReceiverUnavailableAnswerPointDialableNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDtmfReceiverUnavailableAnswerPointDialableNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_User_EmployeeRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_User_EmployeeDataTable tabletblConfig_Attributes_User_Employee;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_User_EmployeeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_User_Employee = ((tblConfig_Attributes_User_EmployeeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LoginUserName {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_User_Employee.LoginUserNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.LoginUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Employee.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'tblConfig_Attributes_User_Employee\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Created {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Employee.CreatedColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.CreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastLogin {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Employee.LastLoginColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.LastLoginColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealtimeSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealtimeSite\' in table \'tblConfig_Attributes_User_Employee\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSecurityRole {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSecurityRole\' in table \'tblConfig_Attributes_User_Employee" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployee {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MailServer {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Employee.MailServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MailServer\' in table \'tblConfig_Attributes_User_Employee\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.MailServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PreferredPrinter {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PreferredPrinter\' in table \'tblConfig_Attributes_User_Employe" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PrintLocally {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_User_Employee.PrintLocallyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.PrintLocallyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UseEmpEmailForReportDistribution {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Employee.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Employee.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_User_Employee\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Employee.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_User_Employee\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_User_Emp" +
                                "loyee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_User_Em" +
                                "ployee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TemporaryPasswordCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Employee.TemporaryPasswordCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TemporaryPasswordCreated\' in table \'tblConfig_Attributes" +
                                "_User_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.TemporaryPasswordCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ForceChangePassword {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_Attributes_User_Employee.ForceChangePasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ForceChangePassword\' in table \'tblConfig_Attributes_User" +
                                "_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.ForceChangePasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FailedLoginAttemptCount {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_Attributes_User_Employee.FailedLoginAttemptCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FailedLoginAttemptCount\' in table \'tblConfig_Attributes_" +
                                "User_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.FailedLoginAttemptCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblSecurity_RoleRow tblSecurity_RoleRow {
                get {
                    return ((tblSecurity_RoleRow)(this.GetParentRow(this.Table.ParentRelations["tblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPasswordNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.PasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPasswordNull() {
                this[this.tabletblConfig_Attributes_User_Employee.PasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRealtimeSiteNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRealtimeSiteNull() {
                this[this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSecurityRoleNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSecurityRoleNull() {
                this[this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMailServerNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.MailServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMailServerNull() {
                this[this.tabletblConfig_Attributes_User_Employee.MailServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPreferredPrinterNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPreferredPrinterNull() {
                this[this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_User_Employee.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn);
            }
        }
    }
}

#pragma warning restore 1591
