/*
 * Keeps the realtime state tables in the ApplicationData dataset in step with events from the real
 * time client. The constructor attaches handlers to the client, and the client's Connected and
 * Disconnected events attach and detach them again, with mLockObject and mIsListening making sure
 * each handler is attached once. Handlers pass their work to Invoke. IVR snapshots rebuild the
 * endpoint conversation table, while IVR deltas add, update or delete single rows. Each media
 * server clock tick recomputes elapsed times on the agent shift, extension, employee and queue
 * rows of that node. Ticks are coalesced per node through flags guarded by lock(this).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Realtime;
using Config = jaltaRen.Application.Data.Configuration;
using System.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Application.Data.Configuration;
using System.Threading;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using ApplicationData = jaltaRen.Application.Data.Configuration.ApplicationData;
using EmpState = jaltaRen.Realtime.eAGENT_STATES;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using RTClient = jaltaRen.RTClient;
using jaltaRen.Application.Data.RealTime.Statistics;
using Csla.Core;

namespace jaltaRen.Application.Data.RealTime
{    
    partial class RealTimeStateUpdater : IRealTimeStateUpdater
    {
        /// <summary>
        /// Source of every event handled here; AddListeners subscribes to it and RemoveListeners
        /// unsubscribes.
        /// </summary>
        private readonly IRealTimeClient mRealTimeClient;
        /// <summary>
        /// Dataset whose state tables (EndpointConversation, AgentShift, ExtensionState,
        /// EmployeeState, QueueNow and others) the handlers edit in place.
        /// </summary>
        private readonly ApplicationData mConfig;
        private readonly SynchronizationContext mContext;
        /// <summary>
        /// Per node id, true while an OnMediaTimeChanged call for that node is queued or running.
        /// InvokeMediaTimeChanged drops further ticks for that node until OnMediaTimeChanged clears
        /// the flag.
        /// </summary>
        private readonly IDictionary<int, bool> mMediaTimeUpdateInProgress;

        /// <summary>
        /// Fires when media time changed for a media server.
        /// </summary>
        public event EventHandler<RTClient.MediaTimeChangedEventArgs> MediaTimeChanged;

        /// <summary>
        /// Fires when the presence of an agent changed.
        /// </summary>
        public event EventHandler<RTClient.PresenceEventArgs> AgentPresenceChanged;

        /// <summary>
        /// Fires, on the thread pool, after an extension or employee state row changed.
        /// </summary>
        public event EventHandler<RTClient.MonitorEventArgs> Updated;

        private readonly string mMinutesSuffix;

        private readonly bool mProcessAbandonedConversations;

        private readonly List<Guid> mAgentPresenceGuids = new List<Guid>();
        private readonly List<Guid> mEmployeePresenceGuids = new List<Guid>();
        private readonly List<Guid> mExtensionPresenceGuids = new List<Guid>();
        /// <summary>
        /// Guards mIsListening and the attach and detach blocks, so the constructor and Connected
        /// or Disconnected events on other threads cannot attach or detach a handler twice.
        /// </summary>
        private readonly object mLockObject = new object();
        /// <summary>
        /// Rate lookup keyed by Guid; it starts empty in the constructor.
        /// </summary>
        private readonly IDictionary<Guid, Rate> mRateMap;

        /// <summary>
        /// True while the handlers are attached to the client and the IM state provider. It is read
        /// and written only under mLockObject.
        /// </summary>
        private bool mIsListening;
        /// <summary>
        /// States where UpdateTimeInState leaves the row untouched: logged out or unknown. Neither
        /// TimeInState nor call cost is recomputed for these.
        /// </summary>
        private static readonly IEnumerable<EmpState> mIgnoreTimeInState = new List<EmpState>
        {
            EmpState.eAGENT_STATE_VOICE_LOGGED_OUT,
            EmpState.eAGENT_STATE_EXT_LOGGED_OUT,
            EmpState.eAGENT_STATE_VOICE_UNKNOWN,
            EmpState.UNKNOWN
        };

        /// <summary>
        /// Talk, hold and work timer states on voice or extension. Only rows in one of these states
        /// get UpdateCallCost on each media time tick.
        /// </summary>
        private static readonly IEnumerable<EmpState> mTrackCallCost = new List<EmpState>
        {
            EmpState.eAGENT_STATE_VOICE_WORK_TIMER,
            EmpState.eAGENT_STATE_VOICE_TALK_ACD,
            EmpState.eAGENT_STATE_VOICE_TALK_NONACD,
            EmpState.eAGENT_STATE_VOICE_TALK_OUT,
            EmpState.eAGENT_STATE_VOICE_HOLD_ACD,
            EmpState.eAGENT_STATE_VOICE_HOLD_NONACD,
            EmpState.eAGENT_STATE_VOICE_HOLD_OUT,
            EmpState.eAGENT_STATE_EXT_WORK_TIMER,
            EmpState.eAGENT_STATE_EXT_TALK_ACD,
            EmpState.eAGENT_STATE_EXT_TALK_NONACD,
            EmpState.eAGENT_STATE_EXT_TALK_OUT,
            EmpState.eAGENT_STATE_EXT_HOLD_ACD,
            EmpState.eAGENT_STATE_EXT_HOLD_NONACD,
            EmpState.eAGENT_STATE_EXT_HOLD_OUT
        };

        private static readonly IEnumerable<CallControl.Events.CallState> mExitedCallStates = new List<CallControl.Events.CallState>
        {
            // Abandoned calls are not listed: ProcessConversationRecord keeps them while
            // mProcessAbandonedConversations is set.
            CallControl.Events.CallState.ExitedQueue,
            CallControl.Events.CallState.ExitedQueueViaInterflow
        };
        
        private const sbyte mDefaultDndMakeBusyCode = -99;

        /// <summary>
        /// Suffix appended to time column names.
        /// </summary>
        public const string MinsSuffix = "_MINS";
        private const int mNumMinutesInAnPeriod = 15;
        
        private const string mCallCost = "CallCost";
        private const string mCallEstablishedOn = "CallEstablishedOn";
        private const string mIsTollFraud = "IsTollFraud";

        /// <summary>
        /// Runs once per type, before the first instance is built, and logs the AuditPositionInIVQ
        /// setting at debug level.
        /// </summary>
        static RealTimeStateUpdater()
        {
            Logger.Log(Level.DEBUG, "jaltaRen.Application.Data.Properties.Settings.AuditPositionInIVQ: {0}", Properties.Settings.Default.AuditPositionInIVQ);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RealTimeStateUpdater"/> class.
        /// </summary>
        /// <param name="realTimeClient">the real time client</param>
        /// <param name="config">the application data</param>
        /// <param name="minutesSuffix">suffix to append to time columns owhen in minutes.</param>
        /// <param name="processAbandons">boolean value to process abandons</param>        
        /// <param name="context">the synchronization context</param>
        public RealTimeStateUpdater(IRealTimeClient realTimeClient, ApplicationData config, string minutesSuffix, bool processAbandons, SynchronizationContext context)
        {            
            mMinutesSuffix = minutesSuffix;
            mRealTimeClient = realTimeClient;
            mConfig = config;
            mContext = context;
            mMediaTimeUpdateInProgress = new Dictionary<int, bool>();
            mRateMap = new Dictionary<Guid, Rate>();
            mProcessAbandonedConversations = processAbandons;

            // After a reconnect this attaches the handlers again. The mIsListening check in
            // AddListeners turns repeated Connected events into no-ops.
            mRealTimeClient.Connected += delegate { AddListeners(); };

            mRealTimeClient.Disconnected += delegate { RemoveListeners(); };
            // Covers a client that is already connected when this object is built. If it is not
            // connected, AddListeners does nothing and the Connected handler attaches the handlers
            // later.
            AddListeners();
            AddConfigListeners();
        }

        /// <summary>
        /// Attaches only when not already listening and the client reports IsConnected. Both are
        /// checked under mLockObject, so overlapping calls attach each handler at most once.
        /// </summary>
        private void AddListeners()
        {
            lock (mLockObject)
            {
                if (!mIsListening && mRealTimeClient.IsConnected)
                {                    
                    mRealTimeClient.MediaTimeChanged += InvokeMediaTimeChanged;
                    mRealTimeClient.AgentStateChanged += InvokeAgentStateChanged;
                    mRealTimeClient.ConcurrentAgentsChanged += InvokeConcurrentAgentStateChanged;
                    mRealTimeClient.ExtensionStateChanged += InvokeExtensionStateChanged;
                    mRealTimeClient.EmployeeStateChanged += InvokeEmployeeStateChanged;
                    mRealTimeClient.EmployeeShiftDayChanged += InvokeEmployeeShiftChanged;
                    mRealTimeClient.AgentPresenceChanged += InvokePresenceChanged;
                    mRealTimeClient.AgentShift += InvokeAgentShiftChanged;
                    mRealTimeClient.QueueNow += InvokeQueueNowChanged;
                    mRealTimeClient.QueueTotals += InvokeQueueTotalsChanged;
                    mRealTimeClient.QueueByPeriod += InvokeQueueByPeriodChanged;
                    mRealTimeClient.QueueGroupByPeriod += InvokeQueueGroupByPeriodChanged;
                    mRealTimeClient.QueueGroupNow += InvokeQueueGroupNowChanged;
                    mRealTimeClient.QueueGroupTotals += InvokeQueueGroupTotalsChanged;
                    mRealTimeClient.AgentGroup += InvokeAgentGroupChanged;
                    mRealTimeClient.EmployeeAdherenceChanged += InvokeEmployeeAdherenceChanged;
                    mRealTimeClient.VisualQueueDelta += InvokeVisualQueueDelta;
                    mRealTimeClient.VisualQueueSnapshot += InvokeVisualQueueSnapshot;
                    mRealTimeClient.AcdConversationData += InvokeAcdConversationData;
                    mRealTimeClient.ExtensionNowChanged += InvokeExtensionNowChanged;
                    mRealTimeClient.IvrEndpointChanged += InvokeIvrEndpointChanged;
                    mRealTimeClient.IvrEndpointSnapshot += InvokeIvrEndpointSnapshot;
                    // The IM state provider singleton is hooked in the same block, so its Refresh
                    // subscription follows the client's connection state too.
                    IMStateProvider.Instance.Refresh += UpdateImPresence;
                    mIsListening = true;
                }
            }
        }

        /// <summary>
        /// Must detach exactly the set that AddListeners attaches. A handler left attached would
        /// keep firing after a disconnect and would be attached twice after the next connect.
        /// </summary>
        private void RemoveListeners()
        {
            lock (mLockObject)
            {
                if (mIsListening)
                {
                    mRealTimeClient.MediaTimeChanged -= InvokeMediaTimeChanged;
                    mRealTimeClient.AgentStateChanged -= InvokeAgentStateChanged;
                    mRealTimeClient.ConcurrentAgentsChanged -= InvokeConcurrentAgentStateChanged;
                    mRealTimeClient.ExtensionStateChanged -= InvokeExtensionStateChanged;
                    mRealTimeClient.EmployeeStateChanged -= InvokeEmployeeStateChanged;
                    mRealTimeClient.EmployeeShiftDayChanged -= InvokeEmployeeShiftChanged;
                    mRealTimeClient.AgentPresenceChanged -= InvokePresenceChanged;
                    mRealTimeClient.AgentShift -= InvokeAgentShiftChanged;
                    mRealTimeClient.QueueNow -= InvokeQueueNowChanged;
                    mRealTimeClient.QueueTotals -= InvokeQueueTotalsChanged;
                    mRealTimeClient.QueueByPeriod -= InvokeQueueByPeriodChanged;
                    mRealTimeClient.QueueGroupByPeriod -= InvokeQueueGroupByPeriodChanged;
                    mRealTimeClient.QueueGroupNow -= InvokeQueueGroupNowChanged;
                    mRealTimeClient.QueueGroupTotals -= InvokeQueueGroupTotalsChanged;
                    mRealTimeClient.AgentGroup -= InvokeAgentGroupChanged;
                    mRealTimeClient.EmployeeAdherenceChanged -= InvokeEmployeeAdherenceChanged;
                    mRealTimeClient.VisualQueueDelta -= InvokeVisualQueueDelta;
                    mRealTimeClient.VisualQueueSnapshot -= InvokeVisualQueueSnapshot;
                    mRealTimeClient.AcdConversationData -= InvokeAcdConversationData;
                    mRealTimeClient.ExtensionNowChanged -= InvokeExtensionNowChanged;
                    mRealTimeClient.IvrEndpointChanged -= InvokeIvrEndpointChanged;
                    mRealTimeClient.IvrEndpointSnapshot -= InvokeIvrEndpointSnapshot;
                    IMStateProvider.Instance.Refresh -= UpdateImPresence;
                    mIsListening = false;
                }
            }
        }

        /// <summary>
        /// A snapshot clears the whole table before repopulating it, so a conversation missing from
        /// the snapshot disappears.
        /// </summary>
        private void InvokeIvrEndpointSnapshot(object sender, RTClient.IVRStateSnapshotEventArgs args)
        {
            Invoke(() =>
            {
                mConfig.EndpointConversation.Clear();
                PopulateIvrConversations(args.Records);
            });
        }

        /// <summary>
        /// A delta only touches the conversations it lists; every other row in the table stays as
        /// it was.
        /// </summary>
        private void InvokeIvrEndpointChanged(object sender, RTClient.IVRStateDeltaEventArgs args)
        {
            Invoke(() =>
            {
                PopulateIvrConversations(args.RecordsDelta);
            });
        }

        /// <summary>
        /// Matches each record to a row by ConversationId. An Exit record deletes the matching row,
        /// or is ignored if none exists. Any other state creates the row when missing and then
        /// copies every field inside BeginEdit and EndEdit. AcceptChanges then commits the row, so
        /// the table carries no pending changes between events.
        /// </summary>
        private void PopulateIvrConversations(IEnumerable<IIVRRecord> ivrConversationRecords)
        {
            foreach (var ivrRecord in ivrConversationRecords)
            {
                var ivrConversation = mConfig.EndpointConversation.FindByConversationId(ivrRecord.ConversationId);
                if (ivrRecord.RecordState == IVRCallEventState.Exit)
                {
                    if (ivrConversation != null)
                    {
						ivrConversation.Delete();
                    }
                }
                else
                {
                    if (ivrConversation == null)
                    {
                        ivrConversation = mConfig.EndpointConversation.NewEndpointConversationRow();
                        ivrConversation.ConversationId = ivrRecord.ConversationId;
                        mConfig.EndpointConversation.AddEndpointConversationRow(ivrConversation);
                    }
                    ivrConversation.BeginEdit();
                    ivrConversation.FromAddress = ivrRecord.FromAddress;
                    ivrConversation.FromName = ivrRecord.FromName;
                    ivrConversation.Subject = ivrRecord.Subject;
                    ivrConversation.ToName = ivrRecord.ToName;
                    ivrConversation.ToAddress = ivrRecord.ToAddress;
                    ivrConversation.Direction = (int)ivrRecord.Direction;
                    ivrConversation.CollectedInfo = ivrRecord.CollectedInfo;
                    // A null SupplementalDetails stays null. Otherwise each key becomes a
                    // dictionary entry whose value is a MatchedPair of that key and its value.
                    ivrConversation.SupplementalDetails = ivrRecord.SupplementalDetails == null ? null :
                        ivrRecord.SupplementalDetails.ToDictionary(
                            pair => pair.Key, pair => new MatchedPair<string>(pair.Key, pair.Value));
                    ivrConversation.FKMediaServer = ivrRecord.MediaServerId;
                    ivrConversation.TransferCount = ivrRecord.TransferCount;
                    ivrConversation.TimeOfferedToSystem = ivrRecord.TimeOfferedToSystem.DateTime;
                    ivrConversation.Direction = (int)ivrRecord.Direction;
                    ivrConversation.EndEdit();
                }
                // Null only for an Exit record whose conversation was never in the table, and then
                // there is nothing to commit.
                ivrConversation?.AcceptChanges();
            }
        }

        /// <summary>
        /// Coalesces clock ticks per node under lock(this). Example: ticks for node 3 at 10:00:01
        /// and 10:00:02 arrive before the first has been processed. The first sets the flag and
        /// queues an update with its own args, and the second is dropped. The next tick after
        /// OnMediaTimeChanged clears the flag is processed again.
        /// </summary>
        private void InvokeMediaTimeChanged(object sender, RTClient.MediaTimeChangedEventArgs args)
        {
            lock (this)
            {
                var nodeId = args.NodeID;
                // The first tick ever seen for a node creates its flag as false, so the check
                // below lets that tick through.
                if (!mMediaTimeUpdateInProgress.ContainsKey(nodeId))
                {
                    mMediaTimeUpdateInProgress[nodeId] = false;
                }
                if (!mMediaTimeUpdateInProgress[nodeId])
                {
                    mMediaTimeUpdateInProgress[nodeId] = true;
                    Invoke(delegate { OnMediaTimeChanged(args); });
                }
            }
        }

        /// <summary>
        /// Resolves the node row via GetMediaServerPkeyFor and stores the ACD time on its state
        /// row. It then recomputes the elapsed times of agent shifts, extensions, employees, queues
        /// and queue groups on that node. The flag is cleared whether or not the node row was
        /// found, so an unknown node still accepts later ticks. MediaTimeChanged is raised only
        /// after the tables are updated.
        /// </summary>
        private void OnMediaTimeChanged(RTClient.MediaTimeChangedEventArgs args)
        {
            short nodeId = args.NodeID;
            var mediaServerRow = mConfig.tblEnterpriseConfig_Node.FindByPkey(mConfig.GetMediaServerPkeyFor(nodeId));
            if (mediaServerRow != null)
            {
                var state = mediaServerRow.GetStateRow();
                state.NodeTime = args.ACDTime;
                // Every update below receives state.NodeTime, the value just stored, so all tables
                // of this node share one timestamp.
                UpdateAgentShiftTimes(mediaServerRow, state.NodeTime);
                UpdateExtensionTimes(mediaServerRow, state.NodeTime);
                UpdateEmployeeTimes(mediaServerRow, state.NodeTime);
                UpdateQueueNowTimes(mediaServerRow, state.NodeTime);
                UpdateQueueGroupNowTimes(mediaServerRow, state.NodeTime);
                UpdateQueuePeriodTimes(mediaServerRow, state.NodeTime);
                UpdateQueueGroupPeriodTimes(mediaServerRow, state.NodeTime);
            }
            lock (this)
            {
                mMediaTimeUpdateInProgress[nodeId] = false;
            }
            // Copied to a local so that a subscriber removing itself between the null check and
            // the call cannot leave a null delegate to invoke.
            var mediaTimeChanged = MediaTimeChanged;
            if (mediaTimeChanged != null)
            {
                mediaTimeChanged(this, args);
            }
        }

        /// <summary>
        /// For each agent on the node, looks up the AgentShift row with the agent's Pkey. It skips
        /// agents without a shift row and those in VOICE_LOGGED_OUT. Elapsed time is server time
        /// minus EventStartedAt; for example, 10:00:00 minus 09:58:30 gives 00:01:30.
        /// </summary>
        private void UpdateAgentShiftTimes(ApplicationData.tblEnterpriseConfig_NodeRow mediaServerRow, DateTime mediaServerTime)
        {
            var ignoreTimeUpdateStates = new EmpState[] { EmpState.eAGENT_STATE_VOICE_LOGGED_OUT };
            foreach (var shiftRow in (from shiftRow in from node in mediaServerRow.GettblConfig_AgentRows() select mConfig.AgentShift.FindByPkey(node.Pkey)
                                      where shiftRow != null && !ignoreTimeUpdateStates.Contains((EmpState)shiftRow.AgentState) select shiftRow))
            {
                shiftRow.BeginEdit();
                UpdateAgentShiftCurrentStateTimeColumns(shiftRow, (EmpState)shiftRow.AgentState,
                    mediaServerTime - shiftRow.EventStartedAt);
                shiftRow.EndEdit();
            }                                   
        }

        /// <summary>
        /// Overload whose predicate accepts every state row.
        /// </summary>
        private static void UpdateStateRowTimes(IEnumerable<DataRow> parentRows, DataTable stateTable, DateTime timeStamp, Action<DataRow, DateTime> updateAction)
        {
            UpdateStateRowTimes(parentRows, stateTable, timeStamp, (row) => true, updateAction);
        }

        /// <summary>
        /// Links a state row to a parent through the shared Pkey value. It scans stateTable once,
        /// groups the rows whose Pkey is a parent key and pass aShouldUpdate, then applies
        /// aUpdateAction with timeStamp to each grouped row. Parents without a state row keep a
        /// null list and are skipped. A null parentRows does nothing, and duplicate parent Pkeys
        /// make ToDictionary throw.
        /// </summary>
        private static void UpdateStateRowTimes(IEnumerable<DataRow> parentRows, DataTable stateTable, DateTime timeStamp, 
                                                Predicate<DataRow> aShouldUpdate, Action<DataRow, DateTime> aUpdateAction)
        {
            if (parentRows != null)
            {
                var rows = parentRows.ToDictionary(parent => (Guid)parent["Pkey"], parent => (List<DataRow>)null);
                foreach (DataRow stateRow in stateTable.Rows)
                {
                    if (aShouldUpdate(stateRow) && rows.ContainsKey((Guid)stateRow["Pkey"]))
                    {
                        if (rows[(Guid)stateRow["Pkey"]] == null)
                        {
                            rows[(Guid)stateRow["Pkey"]] = new List<DataRow>();
                        }
                        rows[(Guid)stateRow["Pkey"]].Add(stateRow);
                    }
                }

                foreach (List<DataRow> stateRows in rows.Values)
                {
                    if (stateRows != null)
                    {
                        stateRows.ForEach(stateRow => aUpdateAction(stateRow, timeStamp));
                    }
                }
            }
        }       

        /// <summary>
        /// Inside one edit, sets TimeInState to timeStamp minus EventStartedAt and, for call
        /// states, updates the call cost with the same timestamp. Example: a talk state started at
        /// 09:59:00 with node time 10:00:00 gives 00:01:00 and a cost update. A row in an ignored
        /// state is left unchanged.
        /// </summary>
        private void UpdateTimeInState(DataRow stateRow, DateTime timeStamp)
        {
            if (stateRow != null && !mIgnoreTimeInState.Contains((EmpState)stateRow["EventState"]))
            {
                stateRow.BeginEdit();
                stateRow["TimeInState"] = timeStamp - (DateTime)stateRow["EventStartedAt"];
                
                var state = (EmpState)stateRow["EventState"];
                if (mTrackCallCost.Contains(state))
                {
                    UpdateCallCost(stateRow, timeStamp);
                }
                
                stateRow.EndEdit();
            }
        }

        /// <summary>
        /// Extension state rows share the Pkey of their extension, and every matching row is
        /// updated.
        /// </summary>
        private void UpdateExtensionTimes(ApplicationData.tblEnterpriseConfig_NodeRow mediaServerRow, DateTime mediaServerTime)
        {
            UpdateStateRowTimes(mediaServerRow.GettblConfig_ExtensionRows(), mConfig.ExtensionState, mediaServerTime, UpdateTimeInState);
        }

        /// <summary>
        /// Employee state rows have no direct tie to a node. Only rows that pass
        /// DataSetUtil.IsAccessible and whose linked agent exists on this media server get their
        /// time in state updated.
        /// </summary>
        private void UpdateEmployeeTimes(ApplicationData.tblEnterpriseConfig_NodeRow mediaServerRow, DateTime mediaServerTime)
        {
            mConfig.EmployeeState.AsEnumerable().Where(DataSetUtil.IsAccessible)
                .Where(row => DoesEmployeeAgentExistOnMediaServer(row, mediaServerRow.Pkey))
                .ForEach(row => UpdateTimeInState(row, mediaServerTime));
        }

        /// <summary>
        /// False for a null row or a row without a linked agent; otherwise
        /// LinkedAgentExistsOnMediaServer decides.
        /// </summary>
        private bool DoesEmployeeAgentExistOnMediaServer(ApplicationData.EmployeeStateRow stateRow, Guid mediaServerId)
        {
            return stateRow != null && HasLinkedAgent(stateRow) && LinkedAgentExistsOnMediaServer(stateRow, mediaServerId);
        }

        /// <summary>
        /// IsAgentIDNull is checked first because reading a null column through a typed row
        /// property throws. Guid.Empty also counts as having no linked agent.
        /// </summary>
        private static bool HasLinkedAgent(ApplicationData.EmployeeStateRow stateRow)
        {
            return stateRow != null && !stateRow.IsAgentIDNull() && stateRow.AgentID != Guid.Empty;
        }

        /// <summary>
        /// Only queues with calls waiting get LongestWaiting recomputed. A queue with none keeps
        /// its last value.
        /// </summary>
        private void UpdateQueueNowTimes(ApplicationData.tblEnterpriseConfig_NodeRow mediaServerRow, DateTime mediaServerTime)
        {
             UpdateStateRowTimes(mediaServerRow.GettblConfig_QueueRows(), mConfig.QueueNow, mediaServerTime, HasCallsWaiting, UpdateLongestWaiting);
        }         

        /// <summary>
        /// CallsWaiting must hold an int, or the unboxing cast throws; zero or negative counts as
        /// no calls waiting.
        /// </summary>
        private static bool HasCallsWaiting(DataRow stateRow)
        {
            return (int)stateRow["CallsWaiting"] > 0;
        }

        /// <summary>
        /// LongestWaiting is timeStamp minus LWStartedTime; for example, 10:00:00 minus 09:59:15
        /// gives 00:00:45. No BeginEdit is used here, so the assignment applies immediately.
        /// </summary>
        private static void UpdateLongestWaiting(DataRow stateRow, DateTime timeStamp)
        {
            stateRow["LongestWaiting"] = timeStamp - (DateTime)stateRow["LWStartedTime"];
        }
    }
}
