namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class QueueGroupNowRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLWStartedTimeNull() {
                this[this.tableQueueGroupNow.LWStartedTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLWStartTimeMediaServerIDNull() {
                return this.IsNull(this.tableQueueGroupNow.LWStartTimeMediaServerIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLWStartTimeMediaServerIDNull() {
                this[this.tableQueueGroupNow.LWStartTimeMediaServerIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueGroupByPeriodRow[] GetQueueGroupByPeriodRows() {
                if ((this.Table.ChildRelations["FK_QueueGroupNow_QueueGroupByPeriod"] == null)) {
                    return new QueueGroupByPeriodRow[0];
                }
                else {
                    return ((QueueGroupByPeriodRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QueueGroupNow_QueueGroupByPeriod"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class QueueByPeriodRow : global::System.Data.DataRow {
            private QueueByPeriodDataTable tableQueueByPeriod;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueByPeriodRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableQueueByPeriod = ((QueueByPeriodDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableQueueByPeriod.PkeyColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Interval {
                get {
                    return ((int)(this[this.tableQueueByPeriod.IntervalColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.IntervalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime IntervalTime {
                get {
                    return ((global::System.DateTime)(this[this.tableQueueByPeriod.IntervalTimeColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.IntervalTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Offerred {
                get {
                    return ((int)(this[this.tableQueueByPeriod.OfferredColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.OfferredColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Handled {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandledColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ShortAbandon {
                get {
                    return ((int)(this[this.tableQueueByPeriod.ShortAbandonColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.ShortAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Abandon {
                get {
                    return ((int)(this[this.tableQueueByPeriod.AbandonColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.AbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Interflow {
                get {
                    return ((int)(this[this.tableQueueByPeriod.InterflowColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.InterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Requeue {
                get {
                    return ((int)(this[this.tableQueueByPeriod.RequeueColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.RequeueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleByOnePercent {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandleByOnePercentColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandleByOnePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleByTwoPercent {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandleByTwoPercentColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandleByTwoPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleByThreePercent {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandleByThreePercentColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandleByThreePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleByFourPercent {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandleByFourPercentColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandleByFourPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AverageTimeToHandle {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueByPeriod.AverageTimeToHandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTimeToHandle\' in table \'QueueByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueByPeriod.AverageTimeToHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AverageTimeToAbandon {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueByPeriod.AverageTimeToAbandonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTimeToAbandon\' in table \'QueueByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueByPeriod.AverageTimeToAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AverageTimeToInterflow {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueByPeriod.AverageTimeToInterflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTimeToInterflow\' in table \'QueueByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueByPeriod.AverageTimeToInterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalTalk {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueByPeriod.TotalTalkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalTalk\' in table \'QueueByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueByPeriod.TotalTalkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AverageTalk {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueByPeriod.AverageTalkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTalk\' in table \'QueueByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueByPeriod.AverageTalkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServiceLevelPercentToday {
                get {
                    return ((int)(this[this.tableQueueByPeriod.ServiceLevelPercentTodayColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.ServiceLevelPercentTodayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandlePercent {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandlePercentColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandlePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalWorktimer {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueByPeriod.TotalWorktimerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalWorktimer\' in table \'QueueByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueByPeriod.TotalWorktimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalMakeBusy {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueByPeriod.TotalMakeBusyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalMakeBusy\' in table \'QueueByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueByPeriod.TotalMakeBusyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalOccupancy {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueByPeriod.TotalOccupancyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOccupancy\' in table \'QueueByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueByPeriod.TotalOccupancyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy1Count {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandleBy1CountColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandleBy1CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy2Count {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandleBy2CountColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandleBy2CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy3Count {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandleBy3CountColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandleBy3CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleBy4Count {
                get {
                    return ((int)(this[this.tableQueueByPeriod.HandleBy4CountColumn]));
                }
                set {
                    this[this.tableQueueByPeriod.HandleBy4CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueNowRow QueueNowRow {
                get {
                    return ((QueueNowRow)(this.GetParentRow(this.Table.ParentRelations["FK_QueueNow_QueueByPeriod"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QueueNow_QueueByPeriod"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTimeToHandleNull() {
                return this.IsNull(this.tableQueueByPeriod.AverageTimeToHandleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTimeToHandleNull() {
                this[this.tableQueueByPeriod.AverageTimeToHandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTimeToAbandonNull() {
                return this.IsNull(this.tableQueueByPeriod.AverageTimeToAbandonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTimeToAbandonNull() {
                this[this.tableQueueByPeriod.AverageTimeToAbandonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTimeToInterflowNull() {
                return this.IsNull(this.tableQueueByPeriod.AverageTimeToInterflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTimeToInterflowNull() {
                this[this.tableQueueByPeriod.AverageTimeToInterflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalTalkNull() {
                return this.IsNull(this.tableQueueByPeriod.TotalTalkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalTalkNull() {
                this[this.tableQueueByPeriod.TotalTalkColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTalkNull() {
                return this.IsNull(this.tableQueueByPeriod.AverageTalkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTalkNull() {
                this[this.tableQueueByPeriod.AverageTalkColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalWorktimerNull() {
                return this.IsNull(this.tableQueueByPeriod.TotalWorktimerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalWorktimerNull() {
                this[this.tableQueueByPeriod.TotalWorktimerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalMakeBusyNull() {
                return this.IsNull(this.tableQueueByPeriod.TotalMakeBusyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalMakeBusyNull() {
                this[this.tableQueueByPeriod.TotalMakeBusyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalOccupancyNull() {
                return this.IsNull(this.tableQueueByPeriod.TotalOccupancyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalOccupancyNull() {
                this[this.tableQueueByPeriod.TotalOccupancyColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class QueueTotalRow : global::System.Data.DataRow {
            private QueueTotalDataTable tableQueueTotal;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueTotalRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableQueueTotal = ((QueueTotalDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableQueueTotal.PkeyColumn]));
                }
                set {
                    this[this.tableQueueTotal.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int State {
                get {
                    return ((int)(this[this.tableQueueTotal.StateColumn]));
                }
                set {
                    this[this.tableQueueTotal.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CW {
                get {
                    return ((int)(this[this.tableQueueTotal.CWColumn]));
                }
                set {
                    this[this.tableQueueTotal.CWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LW {
                get {
                    return ((int)(this[this.tableQueueTotal.LWColumn]));
                }
                set {
                    this[this.tableQueueTotal.LWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AA {
                get {
                    return ((int)(this[this.tableQueueTotal.AAColumn]));
                }
                set {
                    this[this.tableQueueTotal.AAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RemCW {
                get {
                    return ((int)(this[this.tableQueueTotal.RemCWColumn]));
                }
                set {
                    this[this.tableQueueTotal.RemCWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RemLW {
                get {
                    return ((int)(this[this.tableQueueTotal.RemLWColumn]));
                }
                set {
                    this[this.tableQueueTotal.RemLWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACD {
                get {
                    return ((int)(this[this.tableQueueTotal.ACDColumn]));
                }
                set {
                    this[this.tableQueueTotal.ACDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Idle {
                get {
                    return ((int)(this[this.tableQueueTotal.IdleColumn]));
                }
                set {
                    this[this.tableQueueTotal.IdleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonACD {
                get {
                    return ((int)(this[this.tableQueueTotal.NonACDColumn]));
                }
                set {
                    this[this.tableQueueTotal.NonACDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Out {
                get {
                    return ((int)(this[this.tableQueueTotal.OutColumn]));
                }
                set {
                    this[this.tableQueueTotal.OutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Unavailable {
                get {
                    return ((int)(this[this.tableQueueTotal.UnavailableColumn]));
                }
                set {
                    this[this.tableQueueTotal.UnavailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueNowRow QueueNowRow {
                get {
                    return ((QueueNowRow)(this.GetParentRow(this.Table.ParentRelations["FK_QueueNow_QueueTotal"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QueueNow_QueueTotal"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class QueueAgentShiftRow : global::System.Data.DataRow {
            private QueueAgentShiftDataTable tableQueueAgentShift;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueAgentShiftRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableQueueAgentShift = ((QueueAgentShiftDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableQueueAgentShift.PkeyColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid PKGroup {
                get {
                    return ((global::System.Guid)(this[this.tableQueueAgentShift.PKGroupColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.PKGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid PKQueue {
                get {
                    return ((global::System.Guid)(this[this.tableQueueAgentShift.PKQueueColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.PKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MediaServer {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableQueueAgentShift.MediaServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MediaServer\' in table \'QueueAgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueAgentShift.MediaServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tableQueueAgentShift.ReportingColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Extension {
                get {
                    return ((string)(this[this.tableQueueAgentShift.ExtensionColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.ExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LogOnTime {
                get {
                    return ((global::System.DateTime)(this[this.tableQueueAgentShift.LogOnTimeColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.LogOnTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LogOffTime {
                get {
                    return ((global::System.DateTime)(this[this.tableQueueAgentShift.LogOffTimeColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.LogOffTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ShiftDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.ShiftDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.ShiftDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan DNDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.DNDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.DNDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan MakeBusyDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.MakeBusyDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.MakeBusyDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan WorkTimerDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.WorkTimerDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.WorkTimerDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ACDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.ACDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.ACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldACDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.HoldACDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.HoldACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan NonACDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.NonACDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.NonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldNonACDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.HoldNonACDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.HoldNonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan OutDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.OutDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.OutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldOutDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.HoldOutDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.HoldOutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DNDCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.DNDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.DNDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MKBCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.MKBCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.MKBCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.ACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.ACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ShortACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.ShortACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.ShortACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.HoldACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.HoldACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.NonACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.NonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldNonACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.HoldNonACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.HoldNonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OutCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.OutCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.OutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldOutCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.HoldOutCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.HoldOutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte AgentState {
                get {
                    return ((sbyte)(this[this.tableQueueAgentShift.AgentStateColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.AgentStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AvgHandled {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.AvgHandledColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.AvgHandledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public float CallsPerHour {
                get {
                    return ((float)(this[this.tableQueueAgentShift.CallsPerHourColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.CallsPerHourColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecondary {
                get {
                    return ((bool)(this[this.tableQueueAgentShift.IsSecondaryColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.IsSecondaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Present {
                get {
                    return ((bool)(this[this.tableQueueAgentShift.PresentColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.PresentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AgentUnavailablePercent {
                get {
                    return ((int)(this[this.tableQueueAgentShift.AgentUnavailablePercentColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.AgentUnavailablePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan Occupancy {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.OccupancyColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.OccupancyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ExternalHandleDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.ExternalHandleDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.ExternalHandleDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExternalInboundCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.ExternalInboundCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.ExternalInboundCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExternalOutboundCount {
                get {
                    return ((int)(this[this.tableQueueAgentShift.ExternalOutboundCountColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.ExternalOutboundCountColumn] = value;
                }
            }

            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan LoggedInNotPresentDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueAgentShift.LoggedInNotPresentDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoggedInNotPresentDuration\' in table \'QueueAgentShift" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueAgentShift.LoggedInNotPresentDurationColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
