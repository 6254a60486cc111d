#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class QueueNowDataTable : global::System.Data.TypedTableBase<QueueNowRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnMitaiQueueStatus = new global::System.Data.DataColumn("MitaiQueueStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMitaiQueueStatus);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnCallsWaiting = new global::System.Data.DataColumn("CallsWaiting", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallsWaiting);
                this.columnLastLongestWaiting = new global::System.Data.DataColumn("LastLongestWaiting", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastLongestWaiting);
                this.columnLongestWaiting = new global::System.Data.DataColumn("LongestWaiting", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLongestWaiting);
                this.columnAgentsAvailable = new global::System.Data.DataColumn("AgentsAvailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentsAvailable);
                this.columnACD = new global::System.Data.DataColumn("ACD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACD);
                this.columnIdle = new global::System.Data.DataColumn("Idle", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdle);
                this.columnNonACD = new global::System.Data.DataColumn("NonACD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACD);
                this.columnOut = new global::System.Data.DataColumn("Out", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOut);
                this.columnUnavailable = new global::System.Data.DataColumn("Unavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnavailable);
                this.columnOffered = new global::System.Data.DataColumn("Offered", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOffered);
                this.columnHandled = new global::System.Data.DataColumn("Handled", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandled);
                this.columnAbandoned = new global::System.Data.DataColumn("Abandoned", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbandoned);
                this.columnInterflow = new global::System.Data.DataColumn("Interflow", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterflow);
                this.columnRequeue = new global::System.Data.DataColumn("Requeue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRequeue);
                this.columnAverageTTHandle = new global::System.Data.DataColumn("AverageTTHandle", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAverageTTHandle);
                this.columnAverageTTAbandon = new global::System.Data.DataColumn("AverageTTAbandon", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAverageTTAbandon);
                this.columnAverageTalk = new global::System.Data.DataColumn("AverageTalk", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAverageTalk);
                this.columnServiceLevelPercentage = new global::System.Data.DataColumn("ServiceLevelPercentage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServiceLevelPercentage);
                this.columnHandledPercentage = new global::System.Data.DataColumn("HandledPercentage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandledPercentage);
                this.columnHandleBy1 = new global::System.Data.DataColumn("HandleBy1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy1);
                this.columnHandleBy2 = new global::System.Data.DataColumn("HandleBy2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy2);
                this.columnHandleBy3 = new global::System.Data.DataColumn("HandleBy3", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy3);
                this.columnHandleBy4 = new global::System.Data.DataColumn("HandleBy4", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy4);
                this.columnTotalTalk = new global::System.Data.DataColumn("TotalTalk", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalTalk);
                this.columnTotalQUnavailable = new global::System.Data.DataColumn("TotalQUnavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalQUnavailable);
                this.columnCurrentQUnavailable = new global::System.Data.DataColumn("CurrentQUnavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentQUnavailable);
                this.columnLastHourOffered = new global::System.Data.DataColumn("LastHourOffered", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourOffered);
                this.columnLastHourTTHandle = new global::System.Data.DataColumn("LastHourTTHandle", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourTTHandle);
                this.columnLastHourHandlePerc = new global::System.Data.DataColumn("LastHourHandlePerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourHandlePerc);
                this.columnLastHourTSF = new global::System.Data.DataColumn("LastHourTSF", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourTSF);
                this.columnLastHourHandle = new global::System.Data.DataColumn("LastHourHandle", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourHandle);
                this.columnLastHourAbdn = new global::System.Data.DataColumn("LastHourAbdn", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourAbdn);
                this.columnLastHourInterflow = new global::System.Data.DataColumn("LastHourInterflow", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourInterflow);
                this.columnLastHourUnavailable = new global::System.Data.DataColumn("LastHourUnavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourUnavailable);
                this.columnLastHourAvgHandle = new global::System.Data.DataColumn("LastHourAvgHandle", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourAvgHandle);
                this.columnLast15Offered = new global::System.Data.DataColumn("Last15Offered", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Offered);
                this.columnLast15TT = new global::System.Data.DataColumn("Last15TT", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15TT);
                this.columnLast15HandlePerc = new global::System.Data.DataColumn("Last15HandlePerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15HandlePerc);
                this.columnLast15TSF = new global::System.Data.DataColumn("Last15TSF", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15TSF);
                this.columnLast15Handle = new global::System.Data.DataColumn("Last15Handle", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Handle);
                this.columnLast15Abdn = new global::System.Data.DataColumn("Last15Abdn", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Abdn);
                this.columnLast15Interflow = new global::System.Data.DataColumn("Last15Interflow", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Interflow);
                this.columnLast15Unavailable = new global::System.Data.DataColumn("Last15Unavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15Unavailable);
                this.columnLast15HandleAvg = new global::System.Data.DataColumn("Last15HandleAvg", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15HandleAvg);
                this.columnAbdnPerc = new global::System.Data.DataColumn("AbdnPerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbdnPerc);
                this.columnLastHourAbdnPerc = new global::System.Data.DataColumn("LastHourAbdnPerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastHourAbdnPerc);
                this.columnLast15AbdnPerc = new global::System.Data.DataColumn("Last15AbdnPerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast15AbdnPerc);
                this.columnLoggedOut = new global::System.Data.DataColumn("LoggedOut", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoggedOut);
                this.columnLoggedInNotPresent = new global::System.Data.DataColumn("LoggedInNotPresent", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoggedInNotPresent);
                this.columnTotalWorktimer = new global::System.Data.DataColumn("TotalWorktimer", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalWorktimer);
                this.columnTotalMakeBusy = new global::System.Data.DataColumn("TotalMakeBusy", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalMakeBusy);
                this.columnTotalOccupancy = new global::System.Data.DataColumn("TotalOccupancy", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOccupancy);
                this.columnHandleBy1Count = new global::System.Data.DataColumn("HandleBy1Count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy1Count);
                this.columnHandleBy2Count = new global::System.Data.DataColumn("HandleBy2Count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy2Count);
                this.columnHandleBy3Count = new global::System.Data.DataColumn("HandleBy3Count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy3Count);
                this.columnHandleBy4Count = new global::System.Data.DataColumn("HandleBy4Count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleBy4Count);
                this.columnDialOutOfQueue = new global::System.Data.DataColumn("DialOutOfQueue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDialOutOfQueue);
                this.columnReporting = new global::System.Data.DataColumn("Reporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnEstimatedWaitTimeForNewConversations = new global::System.Data.DataColumn("EstimatedWaitTimeForNewConversations", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEstimatedWaitTimeForNewConversations);
                this.columnLastLongestWaitingUpdate = new global::System.Data.DataColumn("LastLongestWaitingUpdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastLongestWaitingUpdate);
                this.columnTimeOfLastReceivedUpdate = new global::System.Data.DataColumn("TimeOfLastReceivedUpdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeOfLastReceivedUpdate);
                this.columnLWStartedTime = new global::System.Data.DataColumn("LWStartedTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLWStartedTime);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PK_QueueNow", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnMitaiQueueStatus.AllowDBNull = false;
                this.columnMitaiQueueStatus.DefaultValue = "NA";
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = "";
                this.columnFKNode.AllowDBNull = false;
                this.columnFKNode.Caption = "Media Server";
                this.columnCallsWaiting.AllowDBNull = false;
                this.columnCallsWaiting.Caption = "Calls Waiting";
                this.columnCallsWaiting.DefaultValue = -1;
                this.columnLastLongestWaiting.AllowDBNull = false;
                this.columnLastLongestWaiting.Caption = "Last Longest Waiting";
                this.columnLastLongestWaiting.DefaultValue = columnLastLongestWaiting_defaultValue;
                this.columnLongestWaiting.AllowDBNull = false;
                this.columnLongestWaiting.Caption = "Longest Waiting";
                this.columnLongestWaiting.DefaultValue = columnLongestWaiting_defaultValue;
                this.columnAgentsAvailable.AllowDBNull = false;
                this.columnAgentsAvailable.Caption = "Agents Available";
                this.columnAgentsAvailable.DefaultValue = -1;
                this.columnACD.AllowDBNull = false;
                this.columnACD.DefaultValue = -1;
                this.columnIdle.AllowDBNull = false;
                this.columnIdle.DefaultValue = -1;
                this.columnNonACD.AllowDBNull = false;
                this.columnNonACD.DefaultValue = -1;
                this.columnOut.AllowDBNull = false;
                this.columnOut.DefaultValue = -1;
                this.columnUnavailable.AllowDBNull = false;
                this.columnUnavailable.DefaultValue = -1;
                this.columnOffered.AllowDBNull = false;
                this.columnOffered.DefaultValue = -1;
                this.columnHandled.AllowDBNull = false;
                this.columnHandled.DefaultValue = -1;
                this.columnAbandoned.AllowDBNull = false;
                this.columnAbandoned.DefaultValue = -1;
                this.columnInterflow.AllowDBNull = false;
                this.columnInterflow.DefaultValue = -1;
                this.columnRequeue.AllowDBNull = false;
                this.columnRequeue.DefaultValue = -1;
                this.columnAverageTTHandle.AllowDBNull = false;
                this.columnAverageTTHandle.Caption = "Avg TT Handle";
                this.columnAverageTTHandle.DefaultValue = columnAverageTTHandle_defaultValue;
                this.columnAverageTTAbandon.AllowDBNull = false;
                this.columnAverageTTAbandon.Caption = "Avg TT Abandon";
                this.columnAverageTTAbandon.DefaultValue = columnAverageTTAbandon_defaultValue;
                this.columnAverageTalk.AllowDBNull = false;
                this.columnAverageTalk.Caption = "Avg Talk";
                this.columnAverageTalk.DefaultValue = columnAverageTalk_defaultValue;
                this.columnServiceLevelPercentage.AllowDBNull = false;
                this.columnServiceLevelPercentage.Caption = "Service Level %";
                this.columnServiceLevelPercentage.DefaultValue = -1;
                this.columnHandledPercentage.AllowDBNull = false;
                this.columnHandledPercentage.Caption = "% Handled";
                this.columnHandledPercentage.DefaultValue = -1;
                this.columnHandleBy1.AllowDBNull = false;
                this.columnHandleBy1.Caption = "% Handled By 1";
                this.columnHandleBy1.DefaultValue = -1;
                this.columnHandleBy2.AllowDBNull = false;
                this.columnHandleBy2.Caption = "% Handled By 2";
                this.columnHandleBy2.DefaultValue = -1;
                this.columnHandleBy3.AllowDBNull = false;
                this.columnHandleBy3.Caption = "% Handled By 3";
                this.columnHandleBy3.DefaultValue = -1;
                this.columnHandleBy4.AllowDBNull = false;
                this.columnHandleBy4.Caption = "% Handled By 4";
                this.columnHandleBy4.DefaultValue = -1;
                this.columnTotalTalk.AllowDBNull = false;
                this.columnTotalTalk.Caption = "Total Talk";
                this.columnTotalTalk.DefaultValue = columnTotalTalk_defaultValue;
                this.columnTotalQUnavailable.AllowDBNull = false;
                this.columnTotalQUnavailable.Caption = "Total Queue Unavailable";
                this.columnTotalQUnavailable.DefaultValue = -1;
                this.columnCurrentQUnavailable.AllowDBNull = false;
                this.columnCurrentQUnavailable.Caption = "Current Queue Unavailable";
                this.columnCurrentQUnavailable.DefaultValue = -1;
                this.columnLastHourOffered.AllowDBNull = false;
                this.columnLastHourOffered.Caption = "Offered Last Hour";
                this.columnLastHourOffered.DefaultValue = -1;
                this.columnLastHourTTHandle.AllowDBNull = false;
                this.columnLastHourTTHandle.Caption = "TT Handle Last Hour";
                this.columnLastHourTTHandle.DefaultValue = columnLastHourTTHandle_defaultValue;
                this.columnLastHourHandlePerc.AllowDBNull = false;
                this.columnLastHourHandlePerc.Caption = "% Handled Last Hour";
                this.columnLastHourHandlePerc.DefaultValue = -1;
                this.columnLastHourTSF.AllowDBNull = false;
                this.columnLastHourTSF.Caption = "TSF Last Hour";
                this.columnLastHourTSF.DefaultValue = -1;
                this.columnLastHourHandle.AllowDBNull = false;
                this.columnLastHourHandle.Caption = "Handled Last Hour";
                this.columnLastHourHandle.DefaultValue = -1;
                this.columnLastHourAbdn.AllowDBNull = false;
                this.columnLastHourAbdn.Caption = "Abdn Last Hour";
                this.columnLastHourAbdn.DefaultValue = -1;
                this.columnLastHourInterflow.AllowDBNull = false;
                this.columnLastHourInterflow.Caption = "Interflow Last Hour";
                this.columnLastHourInterflow.DefaultValue = -1;
                this.columnLastHourUnavailable.AllowDBNull = false;
                this.columnLastHourUnavailable.Caption = "Unavailable Last Hour";
                this.columnLastHourUnavailable.DefaultValue = -1;
                this.columnLastHourAvgHandle.AllowDBNull = false;
                this.columnLastHourAvgHandle.Caption = "Avg Handle Last Hour";
                this.columnLastHourAvgHandle.DefaultValue = columnLastHourAvgHandle_defaultValue;
                this.columnLast15Offered.AllowDBNull = false;
                this.columnLast15Offered.Caption = "Offered Last 15";
                this.columnLast15Offered.DefaultValue = -1;
                this.columnLast15TT.AllowDBNull = false;
                this.columnLast15TT.Caption = "TT Last 15";
                this.columnLast15TT.DefaultValue = columnLast15TT_defaultValue;
                this.columnLast15HandlePerc.AllowDBNull = false;
                this.columnLast15HandlePerc.Caption = "% Handle Last 15";
                this.columnLast15HandlePerc.DefaultValue = -1;
                this.columnLast15TSF.AllowDBNull = false;
                this.columnLast15TSF.Caption = "TSF Last 15";
                this.columnLast15TSF.DefaultValue = -1;
                this.columnLast15Handle.AllowDBNull = false;
                this.columnLast15Handle.Caption = "Handled Last 15";
                this.columnLast15Handle.DefaultValue = -1;
                this.columnLast15Abdn.AllowDBNull = false;
                this.columnLast15Abdn.Caption = "Abdn Last 15";
                this.columnLast15Abdn.DefaultValue = -1;
                this.columnLast15Interflow.AllowDBNull = false;
                this.columnLast15Interflow.Caption = "Interflow Last 15 ";
                this.columnLast15Interflow.DefaultValue = -1;
                this.columnLast15Unavailable.AllowDBNull = false;
                this.columnLast15Unavailable.Caption = "Unavailable Last 15";
                this.columnLast15Unavailable.DefaultValue = -1;
                this.columnLast15HandleAvg.AllowDBNull = false;
                this.columnLast15HandleAvg.Caption = "Handle Avg Last 15";
                this.columnLast15HandleAvg.DefaultValue = columnLast15HandleAvg_defaultValue;
                this.columnAbdnPerc.AllowDBNull = false;
                this.columnAbdnPerc.Caption = "% Abdn";
                this.columnAbdnPerc.DefaultValue = -1;
                this.columnLastHourAbdnPerc.AllowDBNull = false;
                this.columnLastHourAbdnPerc.Caption = "% Abdn Last Hour";
                this.columnLastHourAbdnPerc.DefaultValue = -1;
                this.columnLast15AbdnPerc.AllowDBNull = false;
                this.columnLast15AbdnPerc.Caption = "% Abdn Last 15";
                this.columnLast15AbdnPerc.DefaultValue = -1;
                this.columnLoggedOut.AllowDBNull = false;
                this.columnLoggedOut.DefaultValue = 0;
                this.columnLoggedInNotPresent.AllowDBNull = false;
                this.columnLoggedInNotPresent.DefaultValue = 0;
                this.columnTotalWorktimer.AllowDBNull = false;
                this.columnTotalWorktimer.Caption = "Total Worktimer";
                this.columnTotalWorktimer.DefaultValue = columnTotalWorktimer_defaultValue;
                this.columnTotalMakeBusy.AllowDBNull = false;
                this.columnTotalMakeBusy.Caption = "Total Make Busy";
                this.columnTotalMakeBusy.DefaultValue = columnTotalMakeBusy_defaultValue;
                this.columnTotalOccupancy.AllowDBNull = false;
                this.columnTotalOccupancy.Caption = "Total Occupancy";
                this.columnTotalOccupancy.DefaultValue = columnTotalOccupancy_defaultValue;
                this.columnHandleBy1Count.AllowDBNull = false;
                this.columnHandleBy1Count.Caption = "# Handled By 1";
                this.columnHandleBy1Count.DefaultValue = -1;
                this.columnHandleBy2Count.AllowDBNull = false;
                this.columnHandleBy2Count.Caption = "# Handled By 2";
                this.columnHandleBy2Count.DefaultValue = -1;
                this.columnHandleBy3Count.AllowDBNull = false;
                this.columnHandleBy3Count.Caption = "# Handled By 3";
                this.columnHandleBy3Count.DefaultValue = -1;
                this.columnHandleBy4Count.AllowDBNull = false;
                this.columnHandleBy4Count.Caption = "# Handled By 4";
                this.columnHandleBy4Count.DefaultValue = -1;
                this.columnDialOutOfQueue.AllowDBNull = false;
                this.columnDialOutOfQueue.DefaultValue = -1;
                this.columnReporting.AllowDBNull = false;
                this.columnEstimatedWaitTimeForNewConversations.AllowDBNull = false;
                this.columnEstimatedWaitTimeForNewConversations.DefaultValue = columnEstimatedWaitTimeForNewConversations_defaultValue;
                this.columnLastLongestWaitingUpdate.AllowDBNull = false;
                this.columnLastLongestWaitingUpdate.Caption = "Last Longest Waiting Update";
                this.columnLastLongestWaitingUpdate.DefaultValue = columnLastLongestWaitingUpdate_defaultValue;
                this.columnTimeOfLastReceivedUpdate.AllowDBNull = false;
                this.columnTimeOfLastReceivedUpdate.DefaultValue = columnTimeOfLastReceivedUpdate_defaultValue;
                this.columnLWStartedTime.DefaultValue = columnLWStartedTime_defaultValue;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueNowRow NewQueueNowRow() {
                return ((QueueNowRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new QueueNowRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(QueueNowRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.QueueNowRowChanged != null)) {
                    this.QueueNowRowChanged(this, new QueueNowRowChangeEvent(((QueueNowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.QueueNowRowChanging != null)) {
                    this.QueueNowRowChanging(this, new QueueNowRowChangeEvent(((QueueNowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.QueueNowRowDeleted != null)) {
                    this.QueueNowRowDeleted(this, new QueueNowRowChangeEvent(((QueueNowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.QueueNowRowDeleting != null)) {
                    this.QueueNowRowDeleting(this, new QueueNowRowChangeEvent(((QueueNowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveQueueNowRow(QueueNowRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                ApplicationData ds = new ApplicationData();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "QueueNowDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}

#pragma warning restore 1591
