namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class QueueNowRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLWStartedTimeNull() {
                this[this.tableQueueNow.LWStartedTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AcdConversationRow[] GetAcdConversationRows() {
                if ((this.Table.ChildRelations["FK_QueueNow_AcdConversation"] == null)) {
                    return new AcdConversationRow[0];
                }
                else {
                    return ((AcdConversationRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QueueNow_AcdConversation"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public VisualQueueRow[] GetVisualQueueRows() {
                if ((this.Table.ChildRelations["FK_QueueNow_VisualQueue"] == null)) {
                    return new VisualQueueRow[0];
                }
                else {
                    return ((VisualQueueRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QueueNow_VisualQueue"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentGroupShiftRow[] GetQueueAgentGroupShiftRows() {
                if ((this.Table.ChildRelations["FK_QueueNow_QueueAgentGroupShift"] == null)) {
                    return new QueueAgentGroupShiftRow[0];
                }
                else {
                    return ((QueueAgentGroupShiftRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QueueNow_QueueAgentGroupShift"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentShiftRow[] GetQueueAgentShiftRows() {
                if ((this.Table.ChildRelations["FK_QueueNow_QueueAgentShift"] == null)) {
                    return new QueueAgentShiftRow[0];
                }
                else {
                    return ((QueueAgentShiftRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QueueNow_QueueAgentShift"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueTotalRow[] GetQueueTotalRows() {
                if ((this.Table.ChildRelations["FK_QueueNow_QueueTotal"] == null)) {
                    return new QueueTotalRow[0];
                }
                else {
                    return ((QueueTotalRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QueueNow_QueueTotal"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueByPeriodRow[] GetQueueByPeriodRows() {
                if ((this.Table.ChildRelations["FK_QueueNow_QueueByPeriod"] == null)) {
                    return new QueueByPeriodRow[0];
                }
                else {
                    return ((QueueByPeriodRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QueueNow_QueueByPeriod"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class QueueGroupNowRow : global::System.Data.DataRow {
            
            private QueueGroupNowDataTable tableQueueGroupNow;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueGroupNowRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableQueueGroupNow = ((QueueGroupNowDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableQueueGroupNow.PkeyColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MitaiQueueStatus {
                get {
                    return ((string)(this[this.tableQueueGroupNow.MitaiQueueStatusColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.MitaiQueueStatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableQueueGroupNow.NameColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MediaServer {
                get {
                    return ((int)(this[this.tableQueueGroupNow.MediaServerColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.MediaServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallsWaiting {
                get {
                    return ((int)(this[this.tableQueueGroupNow.CallsWaitingColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.CallsWaitingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan LongestWaiting {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.LongestWaitingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LongestWaiting\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.LongestWaitingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AgentsAvailable {
                get {
                    return ((int)(this[this.tableQueueGroupNow.AgentsAvailableColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.AgentsAvailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACD {
                get {
                    return ((int)(this[this.tableQueueGroupNow.ACDColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.ACDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Idle {
                get {
                    return ((int)(this[this.tableQueueGroupNow.IdleColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.IdleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonACD {
                get {
                    return ((int)(this[this.tableQueueGroupNow.NonACDColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.NonACDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Out {
                get {
                    return ((int)(this[this.tableQueueGroupNow.OutColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.OutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Unavailable {
                get {
                    return ((int)(this[this.tableQueueGroupNow.UnavailableColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.UnavailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Offered {
                get {
                    return ((int)(this[this.tableQueueGroupNow.OfferedColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.OfferedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Handled {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandledColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.HandledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Abandoned {
                get {
                    return ((int)(this[this.tableQueueGroupNow.AbandonedColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.AbandonedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Interflow {
                get {
                    return ((int)(this[this.tableQueueGroupNow.InterflowColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.InterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Requeue {
                get {
                    return ((int)(this[this.tableQueueGroupNow.RequeueColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.RequeueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan AverageTTHandle {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.AverageTTHandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTTHandle\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.AverageTTHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan AverageTTAbandon {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.AverageTTAbandonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTTAbandon\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.AverageTTAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan AverageTalk {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.AverageTalkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTalk\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.AverageTalkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServiceLevelPercentage {
                get {
                    return ((int)(this[this.tableQueueGroupNow.ServiceLevelPercentageColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.ServiceLevelPercentageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandledPercentage {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandledPercentageColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.HandledPercentageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy1 {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandleBy1Column]));
                }
                set {
                    this[this.tableQueueGroupNow.HandleBy1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy2 {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandleBy2Column]));
                }
                set {
                    this[this.tableQueueGroupNow.HandleBy2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy3 {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandleBy3Column]));
                }
                set {
                    this[this.tableQueueGroupNow.HandleBy3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy4 {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandleBy4Column]));
                }
                set {
                    this[this.tableQueueGroupNow.HandleBy4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan TotalTalk {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.TotalTalkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalTalk\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.TotalTalkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalQUnavailable {
                get {
                    return ((int)(this[this.tableQueueGroupNow.TotalQUnavailableColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.TotalQUnavailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CurrentQUnavailable {
                get {
                    return ((int)(this[this.tableQueueGroupNow.CurrentQUnavailableColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.CurrentQUnavailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourOffered {
                get {
                    return ((int)(this[this.tableQueueGroupNow.LastHourOfferedColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastHourOfferedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan LastHourTTHandle {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.LastHourTTHandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastHourTTHandle\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.LastHourTTHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourHandlePerc {
                get {
                    return ((int)(this[this.tableQueueGroupNow.LastHourHandlePercColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastHourHandlePercColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourTSF {
                get {
                    return ((int)(this[this.tableQueueGroupNow.LastHourTSFColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastHourTSFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourHandle {
                get {
                    return ((int)(this[this.tableQueueGroupNow.LastHourHandleColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastHourHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourAbdn {
                get {
                    return ((int)(this[this.tableQueueGroupNow.LastHourAbdnColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastHourAbdnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourInterflow {
                get {
                    return ((int)(this[this.tableQueueGroupNow.LastHourInterflowColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastHourInterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourUnavailable {
                get {
                    return ((int)(this[this.tableQueueGroupNow.LastHourUnavailableColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastHourUnavailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan LastHourAvgHandle {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.LastHourAvgHandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastHourAvgHandle\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.LastHourAvgHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Offered {
                get {
                    return ((int)(this[this.tableQueueGroupNow.Last15OfferedColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.Last15OfferedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan Last15TT {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.Last15TTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Last15TT\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.Last15TTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15HandlePerc {
                get {
                    return ((int)(this[this.tableQueueGroupNow.Last15HandlePercColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.Last15HandlePercColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15TSF {
                get {
                    return ((int)(this[this.tableQueueGroupNow.Last15TSFColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.Last15TSFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Handle {
                get {
                    return ((int)(this[this.tableQueueGroupNow.Last15HandleColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.Last15HandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Abdn {
                get {
                    return ((int)(this[this.tableQueueGroupNow.Last15AbdnColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.Last15AbdnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Interflow {
                get {
                    return ((int)(this[this.tableQueueGroupNow.Last15InterflowColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.Last15InterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15Unavailable {
                get {
                    return ((int)(this[this.tableQueueGroupNow.Last15UnavailableColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.Last15UnavailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan Last15HandleAvg {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.Last15HandleAvgColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Last15HandleAvg\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.Last15HandleAvgColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AbdnPerc {
                get {
                    return ((int)(this[this.tableQueueGroupNow.AbdnPercColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.AbdnPercColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LastHourAbdnPerc {
                get {
                    return ((int)(this[this.tableQueueGroupNow.LastHourAbdnPercColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastHourAbdnPercColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Last15AbdnPerc {
                get {
                    return ((int)(this[this.tableQueueGroupNow.Last15AbdnPercColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.Last15AbdnPercColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan TotalWorktimer {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.TotalWorktimerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalWorktimer\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.TotalWorktimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan TotalMakeBusy {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.TotalMakeBusyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalMakeBusy\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.TotalMakeBusyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan TotalOccupancy {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.TotalOccupancyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOccupancy\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.TotalOccupancyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy1Count {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandleBy1CountColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.HandleBy1CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy2Count {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandleBy2CountColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.HandleBy2CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy3Count {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandleBy3CountColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.HandleBy3CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy4Count {
                get {
                    return ((int)(this[this.tableQueueGroupNow.HandleBy4CountColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.HandleBy4CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tableQueueGroupNow.ReportingColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeOfLastReceivedUpdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableQueueGroupNow.TimeOfLastReceivedUpdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeOfLastReceivedUpdate\' in table \'QueueGroupNow\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.TimeOfLastReceivedUpdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan EstimatedWaitTime {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.EstimatedWaitTimeColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.EstimatedWaitTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInDoNotDisturb {
                get {
                    return ((bool)(this[this.tableQueueGroupNow.IsInDoNotDisturbColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.IsInDoNotDisturbColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan LastLongestWaiting {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueGroupNow.LastLongestWaitingColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastLongestWaitingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastLongestWaitingUpdate {
                get {
                    return ((global::System.DateTime)(this[this.tableQueueGroupNow.LastLongestWaitingUpdateColumn]));
                }
                set {
                    this[this.tableQueueGroupNow.LastLongestWaitingUpdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LWStartedTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableQueueGroupNow.LWStartedTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LWStartedTime\' in table \'QueueGroupNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.LWStartedTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid LWStartTimeMediaServerID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableQueueGroupNow.LWStartTimeMediaServerIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LWStartTimeMediaServerID\' in table \'QueueGroupNow\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableQueueGroupNow.LWStartTimeMediaServerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLongestWaitingNull() {
                return this.IsNull(this.tableQueueGroupNow.LongestWaitingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLongestWaitingNull() {
                this[this.tableQueueGroupNow.LongestWaitingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTTHandleNull() {
                return this.IsNull(this.tableQueueGroupNow.AverageTTHandleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTTHandleNull() {
                this[this.tableQueueGroupNow.AverageTTHandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTTAbandonNull() {
                return this.IsNull(this.tableQueueGroupNow.AverageTTAbandonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTTAbandonNull() {
                this[this.tableQueueGroupNow.AverageTTAbandonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTalkNull() {
                return this.IsNull(this.tableQueueGroupNow.AverageTalkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTalkNull() {
                this[this.tableQueueGroupNow.AverageTalkColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalTalkNull() {
                return this.IsNull(this.tableQueueGroupNow.TotalTalkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalTalkNull() {
                this[this.tableQueueGroupNow.TotalTalkColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastHourTTHandleNull() {
                return this.IsNull(this.tableQueueGroupNow.LastHourTTHandleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastHourTTHandleNull() {
                this[this.tableQueueGroupNow.LastHourTTHandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastHourAvgHandleNull() {
                return this.IsNull(this.tableQueueGroupNow.LastHourAvgHandleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastHourAvgHandleNull() {
                this[this.tableQueueGroupNow.LastHourAvgHandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLast15TTNull() {
                return this.IsNull(this.tableQueueGroupNow.Last15TTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLast15TTNull() {
                this[this.tableQueueGroupNow.Last15TTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLast15HandleAvgNull() {
                return this.IsNull(this.tableQueueGroupNow.Last15HandleAvgColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLast15HandleAvgNull() {
                this[this.tableQueueGroupNow.Last15HandleAvgColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalWorktimerNull() {
                return this.IsNull(this.tableQueueGroupNow.TotalWorktimerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalWorktimerNull() {
                this[this.tableQueueGroupNow.TotalWorktimerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalMakeBusyNull() {
                return this.IsNull(this.tableQueueGroupNow.TotalMakeBusyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalMakeBusyNull() {
                this[this.tableQueueGroupNow.TotalMakeBusyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalOccupancyNull() {
                return this.IsNull(this.tableQueueGroupNow.TotalOccupancyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalOccupancyNull() {
                this[this.tableQueueGroupNow.TotalOccupancyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeOfLastReceivedUpdateNull() {
                return this.IsNull(this.tableQueueGroupNow.TimeOfLastReceivedUpdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeOfLastReceivedUpdateNull() {
                this[this.tableQueueGroupNow.TimeOfLastReceivedUpdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLWStartedTimeNull() {
                return this.IsNull(this.tableQueueGroupNow.LWStartedTimeColumn);
            }
        }
    }
}

#pragma warning restore 1591
