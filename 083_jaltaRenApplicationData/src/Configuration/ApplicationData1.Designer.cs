namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
     /// <summary>
     ///Represents a strongly typed in-memory cache of data.
     ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class QueueNowDataTable : global::System.Data.TypedTableBase<QueueNowRow> {

            private global::System.Data.DataColumn columnPkey;

            private global::System.Data.DataColumn columnMitaiQueueStatus;

            private global::System.Data.DataColumn columnName;

            private global::System.Data.DataColumn columnFKNode;

            private global::System.Data.DataColumn columnCallsWaiting;

            private global::System.Data.DataColumn columnLastLongestWaiting;

            private global::System.Data.DataColumn columnLongestWaiting;

            private global::System.Data.DataColumn columnAgentsAvailable;

            private global::System.Data.DataColumn columnACD;

            private global::System.Data.DataColumn columnIdle;

            private global::System.Data.DataColumn columnNonACD;

            private global::System.Data.DataColumn columnOut;

            private global::System.Data.DataColumn columnUnavailable;

            private global::System.Data.DataColumn columnOffered;

            private global::System.Data.DataColumn columnHandled;

            private global::System.Data.DataColumn columnAbandoned;

            private global::System.Data.DataColumn columnInterflow;

            private global::System.Data.DataColumn columnRequeue;

            private global::System.Data.DataColumn columnAverageTTHandle;

            private global::System.Data.DataColumn columnAverageTTAbandon;

            private global::System.Data.DataColumn columnAverageTalk;

            private global::System.Data.DataColumn columnServiceLevelPercentage;

            private global::System.Data.DataColumn columnHandledPercentage;

            private global::System.Data.DataColumn columnHandleBy1;

            private global::System.Data.DataColumn columnHandleBy2;

            private global::System.Data.DataColumn columnHandleBy3;

            private global::System.Data.DataColumn columnHandleBy4;

            private global::System.Data.DataColumn columnTotalTalk;

            private global::System.Data.DataColumn columnTotalQUnavailable;

            private global::System.Data.DataColumn columnCurrentQUnavailable;

            private global::System.Data.DataColumn columnLastHourOffered;

            private global::System.Data.DataColumn columnLastHourTTHandle;

            private global::System.Data.DataColumn columnLastHourHandlePerc;

            private global::System.Data.DataColumn columnLastHourTSF;

            private global::System.Data.DataColumn columnLastHourHandle;

            private global::System.Data.DataColumn columnLastHourAbdn;

            private global::System.Data.DataColumn columnLastHourInterflow;

            private global::System.Data.DataColumn columnLastHourUnavailable;

            private global::System.Data.DataColumn columnLastHourAvgHandle;

            private global::System.Data.DataColumn columnLast15Offered;

            private global::System.Data.DataColumn columnLast15TT;

            private global::System.Data.DataColumn columnLast15HandlePerc;

            private global::System.Data.DataColumn columnLast15TSF;

            private global::System.Data.DataColumn columnLast15Handle;

            private global::System.Data.DataColumn columnLast15Abdn;

            private global::System.Data.DataColumn columnLast15Interflow;

            private global::System.Data.DataColumn columnLast15Unavailable;

            private global::System.Data.DataColumn columnLast15HandleAvg;

            private global::System.Data.DataColumn columnAbdnPerc;

            private global::System.Data.DataColumn columnLastHourAbdnPerc;

            private global::System.Data.DataColumn columnLast15AbdnPerc;

            private global::System.Data.DataColumn columnLoggedOut;

            private global::System.Data.DataColumn columnLoggedInNotPresent;

            private global::System.Data.DataColumn columnTotalWorktimer;

            private global::System.Data.DataColumn columnTotalMakeBusy;

            private global::System.Data.DataColumn columnTotalOccupancy;

            private global::System.Data.DataColumn columnHandleBy1Count;

            private global::System.Data.DataColumn columnHandleBy2Count;

            private global::System.Data.DataColumn columnHandleBy3Count;

            private global::System.Data.DataColumn columnHandleBy4Count;

            private global::System.Data.DataColumn columnDialOutOfQueue;

            private global::System.Data.DataColumn columnReporting;

            private global::System.Data.DataColumn columnEstimatedWaitTimeForNewConversations;

            private global::System.Data.DataColumn columnLastLongestWaitingUpdate;

            private global::System.Data.DataColumn columnTimeOfLastReceivedUpdate;

            private global::System.Data.DataColumn columnLWStartedTime;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last15AbdnColumn {
                get {
                    return this.columnLast15Abdn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last15InterflowColumn {
                get {
                    return this.columnLast15Interflow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last15UnavailableColumn {
                get {
                    return this.columnLast15Unavailable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last15HandleAvgColumn {
                get {
                    return this.columnLast15HandleAvg;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AbdnPercColumn {
                get {
                    return this.columnAbdnPerc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastHourAbdnPercColumn {
                get {
                    return this.columnLastHourAbdnPerc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last15AbdnPercColumn {
                get {
                    return this.columnLast15AbdnPerc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoggedOutColumn {
                get {
                    return this.columnLoggedOut;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoggedInNotPresentColumn {
                get {
                    return this.columnLoggedInNotPresent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalWorktimerColumn {
                get {
                    return this.columnTotalWorktimer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalMakeBusyColumn {
                get {
                    return this.columnTotalMakeBusy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalOccupancyColumn {
                get {
                    return this.columnTotalOccupancy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandleBy1CountColumn {
                get {
                    return this.columnHandleBy1Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandleBy2CountColumn {
                get {
                    return this.columnHandleBy2Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandleBy3CountColumn {
                get {
                    return this.columnHandleBy3Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandleBy4CountColumn {
                get {
                    return this.columnHandleBy4Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DialOutOfQueueColumn {
                get {
                    return this.columnDialOutOfQueue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportingColumn {
                get {
                    return this.columnReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EstimatedWaitTimeForNewConversationsColumn {
                get {
                    return this.columnEstimatedWaitTimeForNewConversations;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastLongestWaitingUpdateColumn {
                get {
                    return this.columnLastLongestWaitingUpdate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeOfLastReceivedUpdateColumn {
                get {
                    return this.columnTimeOfLastReceivedUpdate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LWStartedTimeColumn {
                get {
                    return this.columnLWStartedTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueNowRow this[int index] {
                get {
                    return ((QueueNowRow)(this.Rows[index]));
                }
            }
            
            public event QueueNowRowChangeEventHandler QueueNowRowChanging;
            
            public event QueueNowRowChangeEventHandler QueueNowRowChanged;
            
            public event QueueNowRowChangeEventHandler QueueNowRowDeleting;
            
            public event QueueNowRowChangeEventHandler QueueNowRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddQueueNowRow(QueueNowRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueNowRow AddQueueNowRow(System.Guid Pkey, string MitaiQueueStatus, string Name, System.Guid FKNode, int CallsWaiting, System.TimeSpan LastLongestWaiting, System.TimeSpan LongestWaiting, int AgentsAvailable, int ACD, int Idle, int NonACD, int Out, int Unavailable, int Offered, int Handled, int Abandoned, int Interflow, int Requeue, System.TimeSpan AverageTTHandle, System.TimeSpan AverageTTAbandon, System.TimeSpan AverageTalk, int ServiceLevelPercentage, int HandledPercentage, int HandleBy1, int HandleBy2, int HandleBy3, int HandleBy4, System.TimeSpan TotalTalk, int TotalQUnavailable, int CurrentQUnavailable, int LastHourOffered, System.TimeSpan LastHourTTHandle, int LastHourHandlePerc, int LastHourTSF, int LastHourHandle, int LastHourAbdn, int LastHourInterflow, int LastHourUnavailable, System.TimeSpan LastHourAvgHandle, int Last15Offered, System.TimeSpan Last15TT, int Last15HandlePerc, int Last15TSF, int Last15Handle, int Last15Abdn, int Last15Interflow, int Last15Unavailable, System.TimeSpan Last15HandleAvg, int AbdnPerc, int LastHourAbdnPerc, int Last15AbdnPerc, int LoggedOut, int LoggedInNotPresent, System.TimeSpan TotalWorktimer, System.TimeSpan TotalMakeBusy, System.TimeSpan TotalOccupancy, int HandleBy1Count, int HandleBy2Count, int HandleBy3Count, int HandleBy4Count, int DialOutOfQueue, string Reporting, System.TimeSpan EstimatedWaitTimeForNewConversations, System.DateTime LastLongestWaitingUpdate, System.DateTime TimeOfLastReceivedUpdate, System.DateTime LWStartedTime) {
                QueueNowRow rowQueueNowRow = ((QueueNowRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        MitaiQueueStatus,
                        Name,
                        FKNode,
                        CallsWaiting,
                        LastLongestWaiting,
                        LongestWaiting,
                        AgentsAvailable,
                        ACD,
                        Idle,
                        NonACD,
                        Out,
                        Unavailable,
                        Offered,
                        Handled,
                        Abandoned,
                        Interflow,
                        Requeue,
                        AverageTTHandle,
                        AverageTTAbandon,
                        AverageTalk,
                        ServiceLevelPercentage,
                        HandledPercentage,
                        HandleBy1,
                        HandleBy2,
                        HandleBy3,
                        HandleBy4,
                        TotalTalk,
                        TotalQUnavailable,
                        CurrentQUnavailable,
                        LastHourOffered,
                        LastHourTTHandle,
                        LastHourHandlePerc,
                        LastHourTSF,
                        LastHourHandle,
                        LastHourAbdn,
                        LastHourInterflow,
                        LastHourUnavailable,
                        LastHourAvgHandle,
                        Last15Offered,
                        Last15TT,
                        Last15HandlePerc,
                        Last15TSF,
                        Last15Handle,
                        Last15Abdn,
                        Last15Interflow,
                        Last15Unavailable,
                        Last15HandleAvg,
                        AbdnPerc,
                        LastHourAbdnPerc,
                        Last15AbdnPerc,
                        LoggedOut,
                        LoggedInNotPresent,
                        TotalWorktimer,
                        TotalMakeBusy,
                        TotalOccupancy,
                        HandleBy1Count,
                        HandleBy2Count,
                        HandleBy3Count,
                        HandleBy4Count,
                        DialOutOfQueue,
                        Reporting,
                        EstimatedWaitTimeForNewConversations,
                        LastLongestWaitingUpdate,
                        TimeOfLastReceivedUpdate,
                        LWStartedTime};
                rowQueueNowRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowQueueNowRow);
                return rowQueueNowRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueNowRow FindByPkey(System.Guid Pkey) {
                return ((QueueNowRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                QueueNowDataTable cln = ((QueueNowDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new QueueNowDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnMitaiQueueStatus = base.Columns["MitaiQueueStatus"];
                this.columnName = base.Columns["Name"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnCallsWaiting = base.Columns["CallsWaiting"];
                this.columnLastLongestWaiting = base.Columns["LastLongestWaiting"];
                this.columnLongestWaiting = base.Columns["LongestWaiting"];
                this.columnAgentsAvailable = base.Columns["AgentsAvailable"];
                this.columnACD = base.Columns["ACD"];
                this.columnIdle = base.Columns["Idle"];
                this.columnNonACD = base.Columns["NonACD"];
                this.columnOut = base.Columns["Out"];
                this.columnUnavailable = base.Columns["Unavailable"];
                this.columnOffered = base.Columns["Offered"];
                this.columnHandled = base.Columns["Handled"];
                this.columnAbandoned = base.Columns["Abandoned"];
                this.columnInterflow = base.Columns["Interflow"];
                this.columnRequeue = base.Columns["Requeue"];
                this.columnAverageTTHandle = base.Columns["AverageTTHandle"];
                this.columnAverageTTAbandon = base.Columns["AverageTTAbandon"];
                this.columnAverageTalk = base.Columns["AverageTalk"];
                this.columnServiceLevelPercentage = base.Columns["ServiceLevelPercentage"];
                this.columnHandledPercentage = base.Columns["HandledPercentage"];
                this.columnHandleBy1 = base.Columns["HandleBy1"];
                this.columnHandleBy2 = base.Columns["HandleBy2"];
                this.columnHandleBy3 = base.Columns["HandleBy3"];
                this.columnHandleBy4 = base.Columns["HandleBy4"];
                this.columnTotalTalk = base.Columns["TotalTalk"];
                this.columnTotalQUnavailable = base.Columns["TotalQUnavailable"];
                this.columnCurrentQUnavailable = base.Columns["CurrentQUnavailable"];
                this.columnLastHourOffered = base.Columns["LastHourOffered"];
                this.columnLastHourTTHandle = base.Columns["LastHourTTHandle"];
                this.columnLastHourHandlePerc = base.Columns["LastHourHandlePerc"];
                this.columnLastHourTSF = base.Columns["LastHourTSF"];
                this.columnLastHourHandle = base.Columns["LastHourHandle"];
                this.columnLastHourAbdn = base.Columns["LastHourAbdn"];
                this.columnLastHourInterflow = base.Columns["LastHourInterflow"];
                this.columnLastHourUnavailable = base.Columns["LastHourUnavailable"];
                this.columnLastHourAvgHandle = base.Columns["LastHourAvgHandle"];
                this.columnLast15Offered = base.Columns["Last15Offered"];
                this.columnLast15TT = base.Columns["Last15TT"];
                this.columnLast15HandlePerc = base.Columns["Last15HandlePerc"];
                this.columnLast15TSF = base.Columns["Last15TSF"];
                this.columnLast15Handle = base.Columns["Last15Handle"];
                this.columnLast15Abdn = base.Columns["Last15Abdn"];
                this.columnLast15Interflow = base.Columns["Last15Interflow"];
                this.columnLast15Unavailable = base.Columns["Last15Unavailable"];
                this.columnLast15HandleAvg = base.Columns["Last15HandleAvg"];
                this.columnAbdnPerc = base.Columns["AbdnPerc"];
                this.columnLastHourAbdnPerc = base.Columns["LastHourAbdnPerc"];
                this.columnLast15AbdnPerc = base.Columns["Last15AbdnPerc"];
                this.columnLoggedOut = base.Columns["LoggedOut"];
                this.columnLoggedInNotPresent = base.Columns["LoggedInNotPresent"];
                this.columnTotalWorktimer = base.Columns["TotalWorktimer"];
                this.columnTotalMakeBusy = base.Columns["TotalMakeBusy"];
                this.columnTotalOccupancy = base.Columns["TotalOccupancy"];
                this.columnHandleBy1Count = base.Columns["HandleBy1Count"];
                this.columnHandleBy2Count = base.Columns["HandleBy2Count"];
                this.columnHandleBy3Count = base.Columns["HandleBy3Count"];
                this.columnHandleBy4Count = base.Columns["HandleBy4Count"];
                this.columnDialOutOfQueue = base.Columns["DialOutOfQueue"];
                this.columnReporting = base.Columns["Reporting"];
                this.columnEstimatedWaitTimeForNewConversations = base.Columns["EstimatedWaitTimeForNewConversations"];
                this.columnLastLongestWaitingUpdate = base.Columns["LastLongestWaitingUpdate"];
                this.columnTimeOfLastReceivedUpdate = base.Columns["TimeOfLastReceivedUpdate"];
                this.columnLWStartedTime = base.Columns["LWStartedTime"];
            }
        }
    }
}
#pragma warning restore 1591
