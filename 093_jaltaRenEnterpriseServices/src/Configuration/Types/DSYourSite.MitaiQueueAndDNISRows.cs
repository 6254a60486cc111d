/*
 * Typed row accessors for two tables of the DSYourSite data set: queue attribute rows and DNIS
 * rows. Each property reads or writes one cell of the underlying DataRow through column objects
 * held by the row's typed table, and casts the boxed cell value to the property's type. String
 * getters, and some Guid getters, catch the cast failure that a DBNull cell causes and rethrow it
 * as StrongTypingException; the other getters let the InvalidCastException escape. Paired
 * Is...Null and Set...Null methods let callers test for DBNull, or store it, before reading a
 * column. Parent-row properties follow named relations on the owning table to reach the queue,
 * schedule and control-plan rows this attribute row refers to.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_Attributes_Mitai_QueueRow : global::System.Data.DataRow {

            /// <summary>
            /// Reads the cell in the row's current version and casts it to string. Call
            /// IsRecording2DialableNumberNull first when the cell may be empty, because a DBNull
            /// cell makes this getter throw instead of returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording2DialableNumber {
                get {
                    // A DBNull cell is a System.DBNull object and not a string, so the cast below
                    // fails with InvalidCastException. The catch turns that failure into a
                    // StrongTypingException that names the column and table.
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original InvalidCastException is passed as the inner exception, so
                        // the failed cast stays visible to a debugger or a log.
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording2DialableNumber\' in table \'tblConfig_Attributes_Mitai_Queue\' is" +
                                " DBNull.", e);
                    }
                }
                // Writing through the indexer lets the column enforce its own type and
                // constraints, and it raises the table's column-change events. The value is stored
                // as the current version until AcceptChanges or RejectChanges runs.
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes the cell straight to int. There is no try block here, so a DBNull cell
            /// surfaces to the caller as a raw InvalidCastException and not as a
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording2InterflowDialingList {
                get {
                    // Unboxing needs the stored object to be exactly an int. The column's declared
                    // type converts values when they are set, so a value of 5 assigned through the
                    // setter comes back here as 5.
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2InterflowDialingListColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2InterflowDialingListColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes the cell to bool. A DBNull cell throws InvalidCastException, because this
            /// getter has no catch.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Recording2ReleaseDigitReceiverAfterRecording {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2ReleaseDigitReceiverAfterRecordingColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2ReleaseDigitReceiverAfterRecordingColumn] = value;
                }
            }
            
            /// <summary>
            /// Same pattern as the other int recording properties: the cell is unboxed with no
            /// DBNull guard, and any int written by the setter is returned unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording2EmbeddedMusicSource {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2EmbeddedMusicSourceColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2EmbeddedMusicSourceColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. Pair it with IsRecording2AlternativeDialableNull, because
            /// reading an empty cell raises StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording2AlternativeDialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording2AlternativeDialable\' in table \'tblConfig_Attributes_Mitai" +
                                "_Queue\' is DBNull.", e);
                    }
                }
                // Assigning a string replaces whatever the cell held, including DBNull. Use
                // SetRecording2AlternativeDialableNull to empty the cell instead.
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn] = value;
                }
            }
            
            /// <summary>
            /// The delay start time is kept as a string, so this getter does no parsing. A caller
            /// that needs a time value must parse the returned text, and an empty cell throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording3DelayStartTime {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording3DelayStartTime\' in table \'tblConfig_Attributes_Mitai_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read of the third recording's dialable number. It follows the same
            /// DBNull rule as the second recording's number.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording3DialableNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording3DialableNumber\' in table \'tblConfig_Attributes_Mitai_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded int read for the third recording. A DBNull cell throws
            /// InvalidCastException straight from the unboxing cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording3InterflowDialingList {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3InterflowDialingListColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3InterflowDialingListColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded bool read for the third recording. The setter stores the boxed bool, which
            /// this getter unboxes back to the same value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Recording3ReleaseDigitReceiverAfterRecording {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3ReleaseDigitReceiverAfterRecordingColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3ReleaseDigitReceiverAfterRecordingColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded int read. The value is returned as stored, with no range check in this
            /// accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording3EmbeddedMusicSource {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3EmbeddedMusicSourceColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3EmbeddedMusicSourceColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. Test IsRecording3AlternativeDialableNull before calling it,
            /// since an empty cell turns into a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording3AlternativeDialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording3AlternativeDialable\' in table \'tblConfig_Attributes_Mitai" +
                                "_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn] = value;
                }
            }
            
            /// <summary>
            /// String-typed delay time for the fourth recording. It is read without conversion, and
            /// an empty cell throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording4DelayStartTime {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording4DelayStartTime\' in table \'tblConfig_Attributes_Mitai_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read of the fourth recording's dialable number.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording4DialableNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording4DialableNumber\' in table \'tblConfig_Attributes_Mitai_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded int read for the fourth recording. A DBNull cell throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording4InterflowDialingList {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4InterflowDialingListColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4InterflowDialingListColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded bool read for the fourth recording.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Recording4ReleaseDigitReceiverAfterRecording {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4ReleaseDigitReceiverAfterRecordingColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4ReleaseDigitReceiverAfterRecordingColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded int read for the fourth recording's music source value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Recording4EmbeddedMusicSource {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4EmbeddedMusicSourceColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4EmbeddedMusicSourceColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. Pair it with IsRecording4AlternativeDialableNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Recording4AlternativeDialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Recording4AlternativeDialable\' in table \'tblConfig_Attributes_Mitai" +
                                "_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded bool read. A DBNull cell throws InvalidCastException here, not
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RepeatRecordingEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingEnabledColumn] = value;
                }
            }
            
            /// <summary>
            /// The interval is held as a string and returned without parsing. An empty cell throws
            /// StrongTypingException, so check IsRepeatRecordingIntervalNull when the value may be
            /// absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RepeatRecordingInterval {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RepeatRecordingInterval\' in table \'tblConfig_Attributes_Mitai_" +
                                "Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded int read of the action code. The accessor only moves the number in and out
            /// of the cell and gives it no meaning.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DtmfReceiverUnavailableAction {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableActionColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableActionColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. Pair it with IsDtmfReceiverUnavailableAnswerPointDialableNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DtmfReceiverUnavailableAnswerPointDialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DtmfReceiverUnavailableAnswerPointDialable\' in table \'tblConfi" +
                                "g_Attributes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn] = value;
                }
            }
            
            /// <summary>
            /// Resolves the parent queue row through the relation whose name is looked up below.
            /// GetParentRow returns null when the foreign-key cells are DBNull or when no row in
            /// the parent table has matching key values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    // The relation is found by its string name on every access. Renaming the
                    // relation in the data set schema therefore breaks this lookup at run time,
                    // not at compile time.
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
                set {
                    // SetParentRow copies the parent row's key values into this row's foreign-key
                    // columns, so assigning a queue row here changes those columns. The parent
                    // must belong to the parent table of this relation.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// One of two schedule relations on this table. The relation name picks which
            /// foreign-key columns are followed, so this property and the one with the "Queue1"
            /// relation name can return different schedule rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow tblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint {
                get {
                    // The result is cast to tblConfig_ScheduleRow. A null result from GetParentRow
                    // passes through the cast as null.
                    return ((tblConfig_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
                set {
                    // Writes the schedule row's key into the foreign-key columns of this specific
                    // relation only. The other schedule relation's columns are left untouched.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Reaches the control-plan parent row. The result is null when FKQueueControlPlan is
            /// DBNull, which IsFKQueueControlPlanNull reports.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow tblConfig_QueueControlPlanRow {
                get {
                    return ((tblConfig_QueueControlPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
                set {
                    // Assigning a control-plan row stores its key in this row's foreign-key column
                    // for that relation.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Second schedule relation, named with "Queue1". It is looked up and written
            /// independently of the first schedule relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow tblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint {
                get {
                    return ((tblConfig_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint"])));
                }
                set {
                    // Changes only the columns bound to the "Queue1" schedule relation.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// True when the schedule foreign-key cell holds DBNull. In that case a relation using
            /// this column finds no parent row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKScheduleNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKScheduleNull() {
                // Stores DBNull in the schedule foreign key, which detaches this row from its
                // schedule parent. The column must allow nulls, or the assignment throws.
                this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlPlanNull() {
                // Checks the control-plan foreign key for DBNull. When it returns true, the
                // tblConfig_QueueControlPlanRow property yields null.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlPlanNull() {
                // Clears the control-plan link by writing DBNull into its foreign-key cell.
                this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlScheduleNull() {
                // Checks the queue-control schedule foreign key for DBNull.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlScheduleNull() {
                // Clears the queue-control schedule foreign key by writing DBNull.
                this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                // IsNull reads the current version of the cell. On a row that has been deleted but
                // not yet accepted, that version is gone and the call throws.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                // Writes DBNull to the creator column. The getter for that column, not shown in
                // this part of the class, would then find no value.
                this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                // True when the modifier column holds DBNull.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                // Empties the modifier column.
                this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                // True when the creating client id cell holds DBNull.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                // Empties the creating client id cell.
                this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                // True when the modifying client id cell holds DBNull.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                // Empties the modifying client id cell.
                this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRedirectDestinationNull() {
                // Reports whether the redirect destination cell holds DBNull.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRedirectDestinationNull() {
                // Clears the redirect destination by writing DBNull.
                this[this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording1DelayStartTimeNull() {
                // Check this before reading the first recording's delay start time, which throws
                // on DBNull.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording1DelayStartTimeNull() {
                // Clears the first recording's delay start time.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording1DialableNumberNull() {
                // Reports whether the first recording's dialable number is empty.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording1DialableNumberNull() {
                // Clears the first recording's dialable number.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording1AlternativeDialableNull() {
                // Reports whether the first recording's alternative dialable is empty.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording1AlternativeDialableNull() {
                // Clears the first recording's alternative dialable.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording2DelayStartTimeNull() {
                // Reports whether the second recording's delay start time is empty.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording2DelayStartTimeNull() {
                // Clears the second recording's delay start time.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording2DialableNumberNull() {
                // When this returns true, reading Recording2DialableNumber raises
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording2DialableNumberNull() {
                // Clears the cell that Recording2DialableNumber reads. After this call, that
                // getter throws until a new string is assigned.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording2AlternativeDialableNull() {
                // When this returns true, reading Recording2AlternativeDialable raises
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording2AlternativeDialableNull() {
                // Clears the second recording's alternative dialable.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording3DelayStartTimeNull() {
                // When this returns true, reading Recording3DelayStartTime raises
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording3DelayStartTimeNull() {
                // Clears the third recording's delay start time.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording3DialableNumberNull() {
                // When this returns true, reading Recording3DialableNumber raises
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording3DialableNumberNull() {
                // Clears the third recording's dialable number.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording3AlternativeDialableNull() {
                // When this returns true, reading Recording3AlternativeDialable raises
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording3AlternativeDialableNull() {
                // Clears the third recording's alternative dialable.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording4DelayStartTimeNull() {
                // When this returns true, reading Recording4DelayStartTime raises
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording4DelayStartTimeNull() {
                // Clears the fourth recording's delay start time.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording4DialableNumberNull() {
                // When this returns true, reading Recording4DialableNumber raises
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording4DialableNumberNull() {
                // Clears the fourth recording's dialable number.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecording4AlternativeDialableNull() {
                // When this returns true, reading Recording4AlternativeDialable raises
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecording4AlternativeDialableNull() {
                // Clears the fourth recording's alternative dialable.
                this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRepeatRecordingIntervalNull() {
                // When this returns true, reading RepeatRecordingInterval raises
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRepeatRecordingIntervalNull() {
                // Clears the repeat interval. RepeatRecordingEnabled is a separate column and is
                // not changed by this call.
                this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDtmfReceiverUnavailableAnswerPointDialableNull() {
                // When this returns true, reading DtmfReceiverUnavailableAnswerPointDialable
                // raises StrongTypingException.
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDtmfReceiverUnavailableAnswerPointDialableNull() {
                // Clears the answer-point dialable. The separate action column read by
                // DtmfReceiverUnavailableAction is left unchanged.
                this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_DNISRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed view of this row's own table, set once in the constructor. Every accessor in
            /// the class uses it to reach its DataColumn objects without a name lookup.
            /// </summary>
            private tblConfig_DNISDataTable tabletblConfig_DNIS;
            
            /// <summary>
            /// DataRowBuilder objects come only from the DataTable's row-creation path. Rows of
            /// this type are therefore made through the table, for example with NewRow, and not
            /// constructed directly by callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_DNISRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast assumes the builder belongs to a tblConfig_DNISDataTable. A row built
                // for any other table type would fail here with InvalidCastException.
                this.tabletblConfig_DNIS = ((tblConfig_DNISDataTable)(this.Table));
            }
            
            /// <summary>
            /// Primary key as a Guid. The getter unboxes directly, so a DBNull cell throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DNIS.PkeyColumn]));
                }
                set {
                    // Changing the key of a row already in the table runs the table's constraint
                    // checks, so a duplicate value can be rejected at this assignment.
                    this[this.tabletblConfig_DNIS.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded string read. Unlike CreatedBy, a DBNull cell here surfaces as
            /// InvalidCastException, and there is no IsNameNull companion in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_DNIS.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_DNIS.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes to int with no DBNull guard. For example, a stored 80 comes back as 80.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Service_Level {
                get {
                    return ((int)(this[this.tabletblConfig_DNIS.Service_LevelColumn]));
                }
                set {
                    this[this.tabletblConfig_DNIS.Service_LevelColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded int read. The value is returned as stored, with no range check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Short_Abd {
                get {
                    return ((int)(this[this.tabletblConfig_DNIS.Short_AbdColumn]));
                }
                set {
                    this[this.tabletblConfig_DNIS.Short_AbdColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded string read. A DBNull cell surfaces as InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_DNIS.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_DNIS.ReportingColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded bool read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_DNIS.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_DNIS.Auto_ProgrammedColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes a DateTime exactly as stored. The accessor does no time-zone conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNIS.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_DNIS.Last_ModifiedColumn] = value;
                }
            }
            
            /// <summary>
            /// Foreign key to a node, held as a Guid. It is read without a DBNull guard, and no
            /// parent-row property for it appears in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DNIS.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_DNIS.FKNodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Creation timestamp, unboxed without a DBNull guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNIS.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DNIS.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded read. Check IsCreatedByNull first, because a DBNull cell raises
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    // The catch below exists only for the DBNull case: any other value in a
                    // string-typed column already passes the string cast.
                    try {
                        return ((string)(this[this.tabletblConfig_DNIS.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_DNIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNIS.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Modification timestamp, unboxed without a DBNull guard. A DBNull cell throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNIS.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DNIS.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. Pair it with IsModifiedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DNIS.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_DNIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNIS.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Guid is a value type and cannot hold null. A DBNull cell therefore raises
            /// StrongTypingException here, and IsCreatedByClientIdNull is the only way to detect an
            /// absent value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        // Unboxing DBNull to Guid throws InvalidCastException, which the catch
                        // below turns into a StrongTypingException.
                        return ((global::System.Guid)(this[this.tabletblConfig_DNIS.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_DNIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNIS.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Same rule as CreatedByClientId: check IsModifiedByClientIdNull before reading,
            /// because Guid has no null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DNIS.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_DNIS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNIS.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// IsNull checks the current version of the cell, so it reflects edits that have not
            /// yet been accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_DNIS.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                // Stores DBNull. The column must allow nulls, or the assignment throws.
                this[this.tabletblConfig_DNIS.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                // True when the ModifiedBy cell holds DBNull.
                return this.IsNull(this.tabletblConfig_DNIS.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                // Empties the ModifiedBy cell. After this, reading ModifiedBy throws
                // StrongTypingException.
                this[this.tabletblConfig_DNIS.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                // True when the creating client id is absent. This is the check to use, because
                // the Guid getter cannot return null.
                return this.IsNull(this.tabletblConfig_DNIS.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                // Clears the creating client id. The Guid getter throws StrongTypingException
                // until a new Guid is assigned.
                this[this.tabletblConfig_DNIS.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                // True when the modifying client id is absent.
                return this.IsNull(this.tabletblConfig_DNIS.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                // Clears the modifying client id by writing DBNull.
                this[this.tabletblConfig_DNIS.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
#pragma warning restore 1591
