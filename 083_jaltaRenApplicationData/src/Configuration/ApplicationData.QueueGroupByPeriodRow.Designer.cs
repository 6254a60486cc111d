namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class QueueAgentGroupShiftRow : global::System.Data.DataRow {
            
            private QueueAgentGroupShiftDataTable tableQueueAgentGroupShift;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueAgentGroupShiftRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableQueueAgentGroupShift = ((QueueAgentGroupShiftDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableQueueAgentGroupShift.PkeyColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid PKQueue {
                get {
                    return ((global::System.Guid)(this[this.tableQueueAgentGroupShift.PKQueueColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.PKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ShiftDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.ShiftDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.ShiftDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan DNDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.DNDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.DNDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan MakeBusyDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.MakeBusyDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.MakeBusyDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan WorkTimerDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.WorkTimerDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.WorkTimerDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ACDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.ACDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.ACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldACDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.HoldACDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.HoldACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan NonACDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.NonACDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.NonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldNonACDDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.HoldNonACDDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.HoldNonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan OutDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.OutDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.OutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldOutDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.HoldOutDurationColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.HoldOutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DNDCount {
                get {
                    return ((int)(this[this.tableQueueAgentGroupShift.DNDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.DNDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MKBCount {
                get {
                    return ((int)(this[this.tableQueueAgentGroupShift.MKBCountColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.MKBCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentGroupShift.ACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.ACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ShortACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentGroupShift.ShortACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.ShortACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentGroupShift.HoldACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.HoldACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentGroupShift.NonACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.NonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldNonACDCount {
                get {
                    return ((int)(this[this.tableQueueAgentGroupShift.HoldNonACDCountColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.HoldNonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OutCount {
                get {
                    return ((int)(this[this.tableQueueAgentGroupShift.OutCountColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.OutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldOutCount {
                get {
                    return ((int)(this[this.tableQueueAgentGroupShift.HoldOutCountColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.HoldOutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan Occupancy {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.OccupancyColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.OccupancyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AvgHandled {
                get {
                    return ((global::System.TimeSpan)(this[this.tableQueueAgentGroupShift.AvgHandledColumn]));
                }
                set {
                    this[this.tableQueueAgentGroupShift.AvgHandledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueNowRow QueueNowRow {
                get {
                    return ((QueueNowRow)(this.GetParentRow(this.Table.ParentRelations["FK_QueueNow_QueueAgentGroupShift"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QueueNow_QueueAgentGroupShift"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentShiftRow[] GetQueueAgentGroupShiftRows() {
                if ((this.Table.ChildRelations["FK_QueueAgentShift_QueueAgentGroupShift"] == null)) {
                    return new QueueAgentShiftRow[0];
                }
                else {
                    return ((QueueAgentShiftRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QueueAgentShift_QueueAgentGroupShift"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentShiftRow[] GetQueueAgentShiftRowsByFK_QueueAgentGroupShift_QueueAgentShift() {
                if ((this.Table.ChildRelations["FK_QueueAgentGroupShift_QueueAgentShift"] == null)) {
                    return new QueueAgentShiftRow[0];
                }
                else {
                    return ((QueueAgentShiftRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QueueAgentGroupShift_QueueAgentShift"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ErrorMonitorRow : global::System.Data.DataRow {
            
            private ErrorMonitorDataTable tableErrorMonitor;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ErrorMonitorRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableErrorMonitor = ((ErrorMonitorDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Device {
                get {
                    try {
                        return ((string)(this[this.tableErrorMonitor.DeviceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Device\' in table \'ErrorMonitor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableErrorMonitor.DeviceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DeviceType {
                get {
                    try {
                        return ((string)(this[this.tableErrorMonitor.DeviceTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeviceType\' in table \'ErrorMonitor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableErrorMonitor.DeviceTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Command {
                get {
                    try {
                        return ((string)(this[this.tableErrorMonitor.CommandColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Command\' in table \'ErrorMonitor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableErrorMonitor.CommandColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ErrorCode {
                get {
                    try {
                        return ((string)(this[this.tableErrorMonitor.ErrorCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ErrorCode\' in table \'ErrorMonitor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableErrorMonitor.ErrorCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DateTime {
                get {
                    try {
                        return ((string)(this[this.tableErrorMonitor.DateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateTime\' in table \'ErrorMonitor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableErrorMonitor.DateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceNull() {
                return this.IsNull(this.tableErrorMonitor.DeviceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceNull() {
                this[this.tableErrorMonitor.DeviceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceTypeNull() {
                return this.IsNull(this.tableErrorMonitor.DeviceTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceTypeNull() {
                this[this.tableErrorMonitor.DeviceTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommandNull() {
                return this.IsNull(this.tableErrorMonitor.CommandColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommandNull() {
                this[this.tableErrorMonitor.CommandColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsErrorCodeNull() {
                return this.IsNull(this.tableErrorMonitor.ErrorCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetErrorCodeNull() {
                this[this.tableErrorMonitor.ErrorCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateTimeNull() {
                return this.IsNull(this.tableErrorMonitor.DateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateTimeNull() {
                this[this.tableErrorMonitor.DateTimeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class QueueGroupByPeriodRow : global::System.Data.DataRow {
            
            private QueueGroupByPeriodDataTable tableQueueGroupByPeriod;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueGroupByPeriodRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableQueueGroupByPeriod = ((QueueGroupByPeriodDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableQueueGroupByPeriod.PkeyColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Interval {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.IntervalColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.IntervalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime IntervalTime {
                get {
                    return ((global::System.DateTime)(this[this.tableQueueGroupByPeriod.IntervalTimeColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.IntervalTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Offerred {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.OfferredColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.OfferredColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Handled {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.HandledColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.HandledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ShortAbandon {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.ShortAbandonColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.ShortAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Abandon {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.AbandonColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.AbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Interflow {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.InterflowColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.InterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Requeue {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.RequeueColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.RequeueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleByOnePercent {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.HandleByOnePercentColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.HandleByOnePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleByTwoPercent {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.HandleByTwoPercentColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.HandleByTwoPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleByThreePercent {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.HandleByThreePercentColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.HandleByThreePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandleByFourPercent {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.HandleByFourPercentColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.HandleByFourPercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AverageTimeToHandle {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupByPeriod.AverageTimeToHandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTimeToHandle\' in table \'QueueGroupByPeriod\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableQueueGroupByPeriod.AverageTimeToHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AverageTimeToAbandon {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupByPeriod.AverageTimeToAbandonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTimeToAbandon\' in table \'QueueGroupByPeriod\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableQueueGroupByPeriod.AverageTimeToAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AverageTimeToInterflow {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupByPeriod.AverageTimeToInterflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTimeToInterflow\' in table \'QueueGroupByPeriod\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupByPeriod.AverageTimeToInterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalTalk {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupByPeriod.TotalTalkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalTalk\' in table \'QueueGroupByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupByPeriod.TotalTalkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AverageTalk {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupByPeriod.AverageTalkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageTalk\' in table \'QueueGroupByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupByPeriod.AverageTalkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServiceLevelPercentToday {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.ServiceLevelPercentTodayColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.ServiceLevelPercentTodayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HandlePercent {
                get {
                    return ((int)(this[this.tableQueueGroupByPeriod.HandlePercentColumn]));
                }
                set {
                    this[this.tableQueueGroupByPeriod.HandlePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalWorktimer {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupByPeriod.TotalWorktimerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalWorktimer\' in table \'QueueGroupByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupByPeriod.TotalWorktimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalMakeBusy {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupByPeriod.TotalMakeBusyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalMakeBusy\' in table \'QueueGroupByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupByPeriod.TotalMakeBusyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalOccupancy {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableQueueGroupByPeriod.TotalOccupancyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOccupancy\' in table \'QueueGroupByPeriod\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQueueGroupByPeriod.TotalOccupancyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueGroupNowRow QueueGroupNowRow {
                get {
                    return ((QueueGroupNowRow)(this.GetParentRow(this.Table.ParentRelations["FK_QueueGroupNow_QueueGroupByPeriod"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QueueGroupNow_QueueGroupByPeriod"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTimeToHandleNull() {
                return this.IsNull(this.tableQueueGroupByPeriod.AverageTimeToHandleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTimeToHandleNull() {
                this[this.tableQueueGroupByPeriod.AverageTimeToHandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTimeToAbandonNull() {
                return this.IsNull(this.tableQueueGroupByPeriod.AverageTimeToAbandonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTimeToAbandonNull() {
                this[this.tableQueueGroupByPeriod.AverageTimeToAbandonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTimeToInterflowNull() {
                return this.IsNull(this.tableQueueGroupByPeriod.AverageTimeToInterflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTimeToInterflowNull() {
                this[this.tableQueueGroupByPeriod.AverageTimeToInterflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalTalkNull() {
                return this.IsNull(this.tableQueueGroupByPeriod.TotalTalkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalTalkNull() {
                this[this.tableQueueGroupByPeriod.TotalTalkColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageTalkNull() {
                return this.IsNull(this.tableQueueGroupByPeriod.AverageTalkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageTalkNull() {
                this[this.tableQueueGroupByPeriod.AverageTalkColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalWorktimerNull() {
                return this.IsNull(this.tableQueueGroupByPeriod.TotalWorktimerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalWorktimerNull() {
                this[this.tableQueueGroupByPeriod.TotalWorktimerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalMakeBusyNull() {
                return this.IsNull(this.tableQueueGroupByPeriod.TotalMakeBusyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalMakeBusyNull() {
                this[this.tableQueueGroupByPeriod.TotalMakeBusyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalOccupancyNull() {
                return this.IsNull(this.tableQueueGroupByPeriod.TotalOccupancyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalOccupancyNull() {
                this[this.tableQueueGroupByPeriod.TotalOccupancyColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MediaServerStateRow : global::System.Data.DataRow {
            
            private MediaServerStateDataTable tableMediaServerState;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MediaServerStateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMediaServerState = ((MediaServerStateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableMediaServerState.PkeyColumn]));
                }
                set {
                    this[this.tableMediaServerState.PkeyColumn] = value;
                }
            }
        }

        public partial class QueueAgentShiftRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MediaServerType {
                get {
                    return ((int)(this[this.tableQueueAgentShift.MediaServerTypeColumn]));
                }
                set {
                    this[this.tableQueueAgentShift.MediaServerTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentGroupShiftRow QueueAgentGroupShiftRowParentByFK_QueueAgentShift_QueueAgentGroupShift {
                get {
                    return ((QueueAgentGroupShiftRow)(this.GetParentRow(this.Table.ParentRelations["FK_QueueAgentShift_QueueAgentGroupShift"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QueueAgentShift_QueueAgentGroupShift"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentStateRow AgentStateRow {
                get {
                    return ((AgentStateRow)(this.GetParentRow(this.Table.ParentRelations["FK_AgentState_QueueAgentShift"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_AgentState_QueueAgentShift"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueNowRow QueueNowRow {
                get {
                    return ((QueueNowRow)(this.GetParentRow(this.Table.ParentRelations["FK_QueueNow_QueueAgentShift"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QueueNow_QueueAgentShift"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentGroupShiftRow QueueAgentGroupShiftRowByFK_QueueAgentGroupShift_QueueAgentShift {
                get {
                    return ((QueueAgentGroupShiftRow)(this.GetParentRow(this.Table.ParentRelations["FK_QueueAgentGroupShift_QueueAgentShift"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QueueAgentGroupShift_QueueAgentShift"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMediaServerNull() {
                return this.IsNull(this.tableQueueAgentShift.MediaServerColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMediaServerNull() {
                this[this.tableQueueAgentShift.MediaServerColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoggedInNotPresentDurationNull() {
                return this.IsNull(this.tableQueueAgentShift.LoggedInNotPresentDurationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoggedInNotPresentDurationNull() {
                this[this.tableQueueAgentShift.LoggedInNotPresentDurationColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
