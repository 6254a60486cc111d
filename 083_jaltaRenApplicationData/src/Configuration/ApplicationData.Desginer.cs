/*
 * Defines three strongly typed row classes for the ApplicationData DataSet. QueueNowRow exposes
 * one wide record of Guid, string, int, TimeSpan and DateTime columns. EmbeddedAdherenceRow and
 * EmbeddedOutOfAdherenceEventRow carry adherence data linked through named DataRelations. Each
 * class keeps its owning typed table in a field and reads every column through the DataRow
 * indexer, casting to the column's CLR type; setters write back through the same indexer. Nullable
 * columns get IsXNull and SetXNull pairs. Some getters turn the InvalidCastException raised by a
 * DBNull cell into a StrongTypingException. Navigation goes both ways: an event row reaches its
 * adherence row as parent, and an adherence row lists its events as children and reaches its shift
 * adherence row as parent.
 */
namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class QueueNowRow : global::System.Data.DataRow {
            /// <summary>
            /// The typed table this row belongs to, set once in the constructor and read by every
            /// accessor below. Each property can then reach its DataColumn object, such as
            /// PkeyColumn, directly instead of looking the column up by name on each call.
            /// </summary>
            private QueueNowDataTable tableQueueNow;

            /// <summary>
            /// Rows are created only from a DataRowBuilder, which the owning DataTable supplies
            /// when it builds a new row. Because the constructor is internal, code outside this
            /// assembly cannot call it and must obtain rows from the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueNowRow(global::System.Data.DataRowBuilder rb) : base(rb) {
                // This cast succeeds only when the row's table is a QueueNowDataTable. A row built
                // by any other table type would fail here with an InvalidCastException before any
                // property could be used.
                this.tableQueueNow = ((QueueNowDataTable)(this.Table));
            }

            /// <summary>
            /// The getter unboxes the stored object straight to Guid, with no null handling. A
            /// DBNull cell therefore raises a plain InvalidCastException rather than the
            /// StrongTypingException that LWStartedTime produces. The same holds for every other
            /// getter in this class except LWStartedTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableQueueNow.PkeyColumn]));
                }
                set {
                    // Writing through the DataRow indexer, not a field, lets the column's type
                    // conversion and the table's change events see the write. A row that was
                    // Unchanged becomes Modified after this assignment.
                    this[this.tableQueueNow.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// A string cast of DBNull.Value also throws InvalidCastException, because DBNull is
            /// not a string. Even this reference-typed column cannot report a missing value as null
            /// through the property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MitaiQueueStatus {
                get {
                    return ((string)(this[this.tableQueueNow.MitaiQueueStatusColumn]));
                }
                set {
                    this[this.tableQueueNow.MitaiQueueStatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableQueueNow.NameColumn]));
                }
                set {
                    this[this.tableQueueNow.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// This Guid is read and written as a bare value. Unlike the adherence rows below, this
            /// class offers no relation-based accessor for it, so any lookup of a related row by
            /// this key is done by the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tableQueueNow.FKNodeColumn]));
                }
                set {
                    this[this.tableQueueNow.FKNodeColumn] = value;
                }
            }
            
            /// <summary>
            /// The unboxing cast needs a boxed Int32, which the column storage supplies when the
            /// column's DataType is Int32. The same applies to every int property in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallsWaiting {
                get {
                    return ((int)(this[this.tableQueueNow.CallsWaitingColumn]));
                }
                set {
                    this[this.tableQueueNow.CallsWaitingColumn] = value;
                }
            }
            
            /// <summary>
            /// LastLongestWaiting and LongestWaiting are two independent TimeSpan columns, and the
            /// row performs no comparison between them. LastLongestWaitingUpdate is a third,
            /// separate DateTime column, so a caller that refreshes one of these must also update
            /// the others to keep them in step.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan LastLongestWaiting {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.LastLongestWaitingColumn]));
                }
                set {
                    this[this.tableQueueNow.LastLongestWaitingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan LongestWaiting {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.LongestWaitingColumn]));
                }
                set {
                    this[this.tableQueueNow.LongestWaitingColumn] = value;
                }
            }
            
            /// <summary>
            /// AgentsAvailable, ACD, Idle, NonACD, Out and Unavailable are independent int columns.
            /// The row computes no totals across them, so any sum shown to users must be formed by
            /// the code that reads the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AgentsAvailable {
                get {
                    return ((int)(this[this.tableQueueNow.AgentsAvailableColumn]));
                }
                set {
                    this[this.tableQueueNow.AgentsAvailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACD {
                get {
                    return ((int)(this[this.tableQueueNow.ACDColumn]));
                }
                set {
                    this[this.tableQueueNow.ACDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Idle {
                get {
                    return ((int)(this[this.tableQueueNow.IdleColumn]));
                }
                set {
                    this[this.tableQueueNow.IdleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonACD {
                get {
                    return ((int)(this[this.tableQueueNow.NonACDColumn]));
                }
                set {
                    this[this.tableQueueNow.NonACDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Out {
                get {
                    return ((int)(this[this.tableQueueNow.OutColumn]));
                }
                set {
                    this[this.tableQueueNow.OutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Unavailable {
                get {
                    return ((int)(this[this.tableQueueNow.UnavailableColumn]));
                }
                set {
                    this[this.tableQueueNow.UnavailableColumn] = value;
                }
            }
            
            /// <summary>
            /// Offered, Handled, Abandoned, Interflow and Requeue are stored counts. Assigning one
            /// of them does not change any other column, including the percentage columns below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Offered {
                get {
                    return ((int)(this[this.tableQueueNow.OfferedColumn]));
                }
                set {
                    this[this.tableQueueNow.OfferedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Handled {
                get {
                    return ((int)(this[this.tableQueueNow.HandledColumn]));
                }
                set {
                    this[this.tableQueueNow.HandledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Abandoned {
                get {
                    return ((int)(this[this.tableQueueNow.AbandonedColumn]));
                }
                set {
                    this[this.tableQueueNow.AbandonedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Interflow {
                get {
                    return ((int)(this[this.tableQueueNow.InterflowColumn]));
                }
                set {
                    this[this.tableQueueNow.InterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Requeue {
                get {
                    return ((int)(this[this.tableQueueNow.RequeueColumn]));
                }
                set {
                    this[this.tableQueueNow.RequeueColumn] = value;
                }
            }
            
            /// <summary>
            /// The average TimeSpan columns hold whatever value was last assigned. Nothing here
            /// divides a total by a count to produce them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan AverageTTHandle {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.AverageTTHandleColumn]));
                }
                set {
                    this[this.tableQueueNow.AverageTTHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan AverageTTAbandon {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.AverageTTAbandonColumn]));
                }
                set {
                    this[this.tableQueueNow.AverageTTAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan AverageTalk {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.AverageTalkColumn]));
                }
                set {
                    this[this.tableQueueNow.AverageTalkColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored as an int, not calculated. Writing Offered or Handled leaves this value
            /// untouched until a caller assigns a new one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServiceLevelPercentage {
                get {
                    return ((int)(this[this.tableQueueNow.ServiceLevelPercentageColumn]));
                }
                set {
                    this[this.tableQueueNow.ServiceLevelPercentageColumn] = value;
                }
            }
            
            /// <summary>
            /// Not derived from Handled and Offered. For example, with Offered 40 and Handled 30,
            /// this column stays at its previous value until a caller writes 75, which is 30
            /// divided by 40 as a whole percentage.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandledPercentage {
                get {
                    return ((int)(this[this.tableQueueNow.HandledPercentageColumn]));
                }
                set {
                    this[this.tableQueueNow.HandledPercentageColumn] = value;
                }
            }
            
            /// <summary>
            /// HandleBy1 to HandleBy4 are four separate int columns, distinct from HandleBy1Count
            /// to HandleBy4Count further down. Neither set is derived from the other in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy1 {
                get {
                    return ((int)(this[this.tableQueueNow.HandleBy1Column]));
                }
                set {
                    this[this.tableQueueNow.HandleBy1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy2 {
                get {
                    return ((int)(this[this.tableQueueNow.HandleBy2Column]));
                }
                set {
                    this[this.tableQueueNow.HandleBy2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy3 {
                get {
                    return ((int)(this[this.tableQueueNow.HandleBy3Column]));
                }
                set {
                    this[this.tableQueueNow.HandleBy3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy4 {
                get {
                    return ((int)(this[this.tableQueueNow.HandleBy4Column]));
                }
                set {
                    this[this.tableQueueNow.HandleBy4Column] = value;
                }
            }
            
            /// <summary>
            /// TotalTalk sits beside AverageTalk, but neither is computed from the other here.
            /// Refreshing AverageTalk from TotalTalk and a count is left to the code that fills the
            /// row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan TotalTalk {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.TotalTalkColumn]));
                }
                set {
                    this[this.tableQueueNow.TotalTalkColumn] = value;
                }
            }
            
            /// <summary>
            /// TotalQUnavailable and CurrentQUnavailable are written independently. Raising one
            /// does not adjust the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalQUnavailable {
                get {
                    return ((int)(this[this.tableQueueNow.TotalQUnavailableColumn]));
                }
                set {
                    this[this.tableQueueNow.TotalQUnavailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CurrentQUnavailable {
                get {
                    return ((int)(this[this.tableQueueNow.CurrentQUnavailableColumn]));
                }
                set {
                    this[this.tableQueueNow.CurrentQUnavailableColumn] = value;
                }
            }
            
            /// <summary>
            /// The LastHour columns parallel the running totals above but are stored separately.
            /// Resetting or rolling them at the end of an hour is done outside this row by
            /// assigning each property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourOffered {
                get {
                    return ((int)(this[this.tableQueueNow.LastHourOfferedColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourOfferedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan LastHourTTHandle {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.LastHourTTHandleColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourTTHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourHandlePerc {
                get {
                    return ((int)(this[this.tableQueueNow.LastHourHandlePercColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourHandlePercColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourTSF {
                get {
                    return ((int)(this[this.tableQueueNow.LastHourTSFColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourTSFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourHandle {
                get {
                    return ((int)(this[this.tableQueueNow.LastHourHandleColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourAbdn {
                get {
                    return ((int)(this[this.tableQueueNow.LastHourAbdnColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourAbdnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourInterflow {
                get {
                    return ((int)(this[this.tableQueueNow.LastHourInterflowColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourInterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourUnavailable {
                get {
                    return ((int)(this[this.tableQueueNow.LastHourUnavailableColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourUnavailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan LastHourAvgHandle {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.LastHourAvgHandleColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourAvgHandleColumn] = value;
                }
            }
            
            /// <summary>
            /// The Last15 columns mirror the LastHour set for a shorter window, and each is its own
            /// cell. Writing Last15Offered does not touch LastHourOffered, Offered or any
            /// percentage.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Offered {
                get {
                    return ((int)(this[this.tableQueueNow.Last15OfferedColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15OfferedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan Last15TT {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.Last15TTColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15TTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15HandlePerc {
                get {
                    return ((int)(this[this.tableQueueNow.Last15HandlePercColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15HandlePercColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15TSF {
                get {
                    return ((int)(this[this.tableQueueNow.Last15TSFColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15TSFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Handle {
                get {
                    return ((int)(this[this.tableQueueNow.Last15HandleColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15HandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Abdn {
                get {
                    return ((int)(this[this.tableQueueNow.Last15AbdnColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15AbdnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Interflow {
                get {
                    return ((int)(this[this.tableQueueNow.Last15InterflowColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15InterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Unavailable {
                get {
                    return ((int)(this[this.tableQueueNow.Last15UnavailableColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15UnavailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan Last15HandleAvg {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.Last15HandleAvgColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15HandleAvgColumn] = value;
                }
            }
            
            /// <summary>
            /// A stored int, not computed. For example, with Abandoned 5 and Offered 50, a caller
            /// must write 10 here to keep it consistent; the row itself never recalculates it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AbdnPerc {
                get {
                    return ((int)(this[this.tableQueueNow.AbdnPercColumn]));
                }
                set {
                    this[this.tableQueueNow.AbdnPercColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourAbdnPerc {
                get {
                    return ((int)(this[this.tableQueueNow.LastHourAbdnPercColumn]));
                }
                set {
                    this[this.tableQueueNow.LastHourAbdnPercColumn] = value;
                }
            }
            
            /// <summary>
            /// Like AbdnPerc and LastHourAbdnPerc, this value is written by callers. It does not
            /// follow Last15Abdn or Last15Offered automatically.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15AbdnPerc {
                get {
                    return ((int)(this[this.tableQueueNow.Last15AbdnPercColumn]));
                }
                set {
                    this[this.tableQueueNow.Last15AbdnPercColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LoggedOut {
                get {
                    return ((int)(this[this.tableQueueNow.LoggedOutColumn]));
                }
                set {
                    this[this.tableQueueNow.LoggedOutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LoggedInNotPresent {
                get {
                    return ((int)(this[this.tableQueueNow.LoggedInNotPresentColumn]));
                }
                set {
                    this[this.tableQueueNow.LoggedInNotPresentColumn] = value;
                }
            }
            
            /// <summary>
            /// TotalWorktimer, TotalMakeBusy and TotalOccupancy are independent TimeSpan totals. No
            /// relationship among them is enforced by this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan TotalWorktimer {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.TotalWorktimerColumn]));
                }
                set {
                    this[this.tableQueueNow.TotalWorktimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan TotalMakeBusy {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.TotalMakeBusyColumn]));
                }
                set {
                    this[this.tableQueueNow.TotalMakeBusyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan TotalOccupancy {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.TotalOccupancyColumn]));
                }
                set {
                    this[this.tableQueueNow.TotalOccupancyColumn] = value;
                }
            }
            
            /// <summary>
            /// HandleBy1Count to HandleBy4Count are plain int cells, assigned separately from
            /// HandleBy1 to HandleBy4 above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy1Count {
                get {
                    return ((int)(this[this.tableQueueNow.HandleBy1CountColumn]));
                }
                set {
                    this[this.tableQueueNow.HandleBy1CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy2Count {
                get {
                    return ((int)(this[this.tableQueueNow.HandleBy2CountColumn]));
                }
                set {
                    this[this.tableQueueNow.HandleBy2CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy3Count {
                get {
                    return ((int)(this[this.tableQueueNow.HandleBy3CountColumn]));
                }
                set {
                    this[this.tableQueueNow.HandleBy3CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy4Count {
                get {
                    return ((int)(this[this.tableQueueNow.HandleBy4CountColumn]));
                }
                set {
                    this[this.tableQueueNow.HandleBy4CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DialOutOfQueue {
                get {
                    return ((int)(this[this.tableQueueNow.DialOutOfQueueColumn]));
                }
                set {
                    this[this.tableQueueNow.DialOutOfQueueColumn] = value;
                }
            }
            
            /// <summary>
            /// A string column read with a direct cast, so a DBNull cell throws
            /// InvalidCastException instead of returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tableQueueNow.ReportingColumn]));
                }
                set {
                    this[this.tableQueueNow.ReportingColumn] = value;
                }
            }
            
            /// <summary>
            /// A stored TimeSpan. No estimate is calculated here from the waiting or handling
            /// columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan EstimatedWaitTimeForNewConversations {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueNow.EstimatedWaitTimeForNewConversationsColumn]));
                }
                set {
                    this[this.tableQueueNow.EstimatedWaitTimeForNewConversationsColumn] = value;
                }
            }
            
            /// <summary>
            /// This DateTime is not updated when LastLongestWaiting is written. A caller that
            /// changes LastLongestWaiting must set this timestamp itself if the two are to match.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastLongestWaitingUpdate {
                get {
                    return ((global::System.DateTime)(this[this.tableQueueNow.LastLongestWaitingUpdateColumn]));
                }
                set {
                    this[this.tableQueueNow.LastLongestWaitingUpdateColumn] = value;
                }
            }
            
            /// <summary>
            /// A plain stored DateTime, which the row does not refresh on any write. Code that
            /// measures how old the data is must assign it whenever it updates the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeOfLastReceivedUpdate {
                get {
                    return ((global::System.DateTime)(this[this.tableQueueNow.TimeOfLastReceivedUpdateColumn]));
                }
                set {
                    this[this.tableQueueNow.TimeOfLastReceivedUpdateColumn] = value;
                }
            }
            
            /// <summary>
            /// The only getter in this class that catches the cast failure. When the cell holds
            /// DBNull, the unboxing fails and the catch rethrows it as a StrongTypingException
            /// naming the column and table. Call IsLWStartedTimeNull first to read this safely.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime LWStartedTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableQueueNow.LWStartedTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original InvalidCastException is kept as the inner exception, so the
                        // underlying cast failure remains available to handlers.
                        throw new global::System.Data.StrongTypingException("The value for column \'LWStartedTime\' in table \'QueueNow\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning any DateTime replaces a DBNull in the cell, after which
                    // IsLWStartedTimeNull returns false and the getter no longer throws.
                    this[this.tableQueueNow.LWStartedTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// DataRow.IsNull checks the column's current value and returns true for DBNull. It
            /// lets callers branch before reading LWStartedTime and so avoid the
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLWStartedTimeNull() {
                return this.IsNull(this.tableQueueNow.LWStartedTimeColumn);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class EmbeddedAdherenceRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Every accessor and Is/Set null method in this class resolves its column through this
            /// field. It must therefore hold the owning EmbeddedAdherenceDataTable before any of
            /// them runs.
            /// </summary>
            private EmbeddedAdherenceDataTable tableEmbeddedAdherence;
            
            /// <summary>
            /// Wrapped like LWStartedTime: a DBNull cell turns the cast failure into a
            /// StrongTypingException. For example, after SetActualEndNull, IsActualEndNull returns
            /// true and reading this property throws until a DateTime is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ActualEnd {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableEmbeddedAdherence.ActualEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActualEnd\' in table \'EmbeddedAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedAdherence.ActualEndColumn] = value;
                }
            }
            
            /// <summary>
            /// This TimeSpan is stored, not summed. The TimeOutOfAdherence values of this row's
            /// event rows are not added up here, so a caller must write the total whenever events
            /// change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan TotalOutOfAdherence {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableEmbeddedAdherence.TotalOutOfAdherenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOutOfAdherence\' in table \'EmbeddedAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedAdherence.TotalOutOfAdherenceColumn] = value;
                }
            }
            
            /// <summary>
            /// The parent is resolved through the relation named
            /// FK_ShiftAdherence_EmbeddedAdherence. GetParentRow returns null when no shift
            /// adherence row has key values matching this row's foreign key columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.ShiftAdherenceRow ShiftAdherenceRow {
                get {
                    // The relation is found by name on every access. The string must match the
                    // name the DataSet gave the relation, or the lookup yields nothing usable.
                    return ((ApplicationData.ShiftAdherenceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ShiftAdherence_EmbeddedAdherence"])));
                }
                set {
                    // SetParentRow copies the parent's key values into this row's foreign key
                    // columns. The link exists only through those column values, so later changes
                    // to the keys on either side move or break it.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_ShiftAdherence_EmbeddedAdherence"]);
                }
            }
            
            /// <summary>
            /// ShiftID, ExpectedStates, ScheduledStart, ActualStart and ScheduledEnd are handled in
            /// this class only through these Is/Set null pairs. Each Is method is a DataRow.IsNull
            /// check on its column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShiftIDNull() {
                return this.IsNull(this.tableEmbeddedAdherence.ShiftIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShiftIDNull() {
                // Convert.DBNull is DBNull.Value. Writing it goes through the same indexer as
                // ordinary values, so the write is subject to the column's rules and marks the row
                // modified like any other change.
                this[this.tableEmbeddedAdherence.ShiftIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedStatesNull() {
                return this.IsNull(this.tableEmbeddedAdherence.ExpectedStatesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedStatesNull() {
                this[this.tableEmbeddedAdherence.ExpectedStatesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScheduledStartNull() {
                return this.IsNull(this.tableEmbeddedAdherence.ScheduledStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScheduledStartNull() {
                this[this.tableEmbeddedAdherence.ScheduledStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActualStartNull() {
                return this.IsNull(this.tableEmbeddedAdherence.ActualStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActualStartNull() {
                this[this.tableEmbeddedAdherence.ActualStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScheduledEndNull() {
                return this.IsNull(this.tableEmbeddedAdherence.ScheduledEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScheduledEndNull() {
                this[this.tableEmbeddedAdherence.ScheduledEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActualEndNull() {
                return this.IsNull(this.tableEmbeddedAdherence.ActualEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActualEndNull() {
                this[this.tableEmbeddedAdherence.ActualEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalOutOfAdherenceNull() {
                return this.IsNull(this.tableEmbeddedAdherence.TotalOutOfAdherenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalOutOfAdherenceNull() {
                this[this.tableEmbeddedAdherence.TotalOutOfAdherenceColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// A missing child relation is treated as having no children. The method returns a new
            /// empty array instead of passing a null relation to GetChildRows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.EmbeddedOutOfAdherenceEventRow[] GetEmbeddedOutOfAdherenceEventRows() {
                if ((this.Table.ChildRelations["FK_EmbeddedAdherence_EmbeddedOutOfAdherenceEvent"] == null)) {
                    return new EmbeddedOutOfAdherenceEventRow[0];
                }
                else {
                    // GetChildRows returns the event rows whose foreign key values match this
                    // row's keys, for example an array of three when three events are linked and
                    // an empty array when none are. The cast to the typed array type succeeds only
                    // because the child table builds the array with its typed row element type; a
                    // plain DataRow array could not be cast this way.
                    return ((EmbeddedOutOfAdherenceEventRow[])(this.GetChildRows(this.Table.ChildRelations["FK_EmbeddedAdherence_EmbeddedOutOfAdherenceEvent"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EmbeddedOutOfAdherenceEventRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the typed event table for all accessors below. It is assigned in the
            /// constructor from the row's Table.
            /// </summary>
            private EmbeddedOutOfAdherenceEventDataTable tableEmbeddedOutOfAdherenceEvent;
            
            /// <summary>
            /// Like QueueNowRow, this row can be created only from a DataRowBuilder supplied by its
            /// table. The cast below requires that table to be an
            /// EmbeddedOutOfAdherenceEventDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EmbeddedOutOfAdherenceEventRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmbeddedOutOfAdherenceEvent = ((EmbeddedOutOfAdherenceEventDataTable)(this.Table));
            }
            
            /// <summary>
            /// EmbeddedID and Start are read with bare casts and have no Is/Set null methods, so
            /// callers must ensure both hold values. A DBNull here surfaces as a plain
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EmbeddedID {
                get {
                    return ((System.Guid)(this[this.tableEmbeddedOutOfAdherenceEvent.EmbeddedIDColumn]));
                }
                set {
                    this[this.tableEmbeddedOutOfAdherenceEvent.EmbeddedIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Start {
                get {
                    return ((System.DateTime)(this[this.tableEmbeddedOutOfAdherenceEvent.StartColumn]));
                }
                set {
                    this[this.tableEmbeddedOutOfAdherenceEvent.StartColumn] = value;
                }
            }
            
            /// <summary>
            /// End may be DBNull. Reading it then throws a StrongTypingException, so check
            /// IsEndNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime End {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableEmbeddedOutOfAdherenceEvent.EndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'End\' in table \'EmbeddedOutOfAdherenceEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedOutOfAdherenceEvent.EndColumn] = value;
                }
            }
            
            /// <summary>
            /// Even for this string column, a DBNull cell does not come back as null. The cast
            /// fails, and the catch turns the failure into a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExpectedStates {
                get {
                    try {
                        return ((string)(this[this.tableEmbeddedOutOfAdherenceEvent.ExpectedStatesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message is two string literals joined with a plus sign, which form
                        // one constant message naming the column and table.
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedStates\' in table \'EmbeddedOutOfAdherenceEvent\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableEmbeddedOutOfAdherenceEvent.ExpectedStatesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActualState {
                get {
                    try {
                        return ((string)(this[this.tableEmbeddedOutOfAdherenceEvent.ActualStateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActualState\' in table \'EmbeddedOutOfAdherenceEvent\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableEmbeddedOutOfAdherenceEvent.ActualStateColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored separately from Start and End, not computed from them. An event with Start
            /// 10:00 and End 10:12 does not get a twelve-minute value here unless a caller writes
            /// it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TimeOutOfAdherence {
                get {
                    try {
                        return ((System.TimeSpan)(this[this.tableEmbeddedOutOfAdherenceEvent.TimeOutOfAdherenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeOutOfAdherence\' in table \'EmbeddedOutOfAdherenceEvent\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedOutOfAdherenceEvent.TimeOutOfAdherenceColumn] = value;
                }
            }
            
            /// <summary>
            /// A nullable Guid column: reading it when the cell holds DBNull throws a
            /// StrongTypingException. IsMakeBusyReasonCodeNull lets callers test for that first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MakeBusyReasonCode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableEmbeddedOutOfAdherenceEvent.MakeBusyReasonCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MakeBusyReasonCode\' in table \'EmbeddedOutOfAdherenceEvent" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedOutOfAdherenceEvent.MakeBusyReasonCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// This is the inverse of GetEmbeddedOutOfAdherenceEventRows and uses the same relation
            /// name. Renaming the relation requires changing both lookups together, or one
            /// direction of navigation stops resolving.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.EmbeddedAdherenceRow EmbeddedAdherenceRow {
                get {
                    return ((ApplicationData.EmbeddedAdherenceRow)(this.GetParentRow(this.Table.ParentRelations["FK_EmbeddedAdherence_EmbeddedOutOfAdherenceEvent"])));
                }
                set {
                    // Assigning a parent copies that adherence row's key values into this event's
                    // foreign key columns. After the assignment, the event also appears among that
                    // parent's child rows.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_EmbeddedAdherence_EmbeddedOutOfAdherenceEvent"]);
                }
            }
            
            /// <summary>
            /// Returns true while End holds DBNull, in which case reading the End property would
            /// throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEndNull() {
                return this.IsNull(this.tableEmbeddedOutOfAdherenceEvent.EndColumn);
            }
            
            /// <summary>
            /// After this call, the End getter throws a StrongTypingException until a DateTime is
            /// assigned again. The write also marks the row modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEndNull() {
                this[this.tableEmbeddedOutOfAdherenceEvent.EndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedStatesNull() {
                return this.IsNull(this.tableEmbeddedOutOfAdherenceEvent.ExpectedStatesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedStatesNull() {
                this[this.tableEmbeddedOutOfAdherenceEvent.ExpectedStatesColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Paired with SetActualStateNull below. Use it before reading ActualState, whose
            /// getter throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActualStateNull() {
                return this.IsNull(this.tableEmbeddedOutOfAdherenceEvent.ActualStateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActualStateNull() {
                this[this.tableEmbeddedOutOfAdherenceEvent.ActualStateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// TimeOutOfAdherence can be cleared and tested independently of Start and End. A null
            /// here says nothing about whether End is set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeOutOfAdherenceNull() {
                return this.IsNull(this.tableEmbeddedOutOfAdherenceEvent.TimeOutOfAdherenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeOutOfAdherenceNull() {
                this[this.tableEmbeddedOutOfAdherenceEvent.TimeOutOfAdherenceColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when no reason code is stored, letting callers avoid the
            /// StrongTypingException from MakeBusyReasonCode.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeBusyReasonCodeNull() {
                return this.IsNull(this.tableEmbeddedOutOfAdherenceEvent.MakeBusyReasonCodeColumn);
            }
            
            /// <summary>
            /// Clears the reason code by writing DBNull.Value through the indexer. A later read of
            /// MakeBusyReasonCode throws until a Guid is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeBusyReasonCodeNull() {
                this[this.tableEmbeddedOutOfAdherenceEvent.MakeBusyReasonCodeColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
