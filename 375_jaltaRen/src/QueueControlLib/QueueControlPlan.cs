/*
 * Loads one queue control plan by ID from the configuration dataset, turning its condition rows
 * into an ordered array of condition nodes and its queue links into monitor/affect device pairs.
 * On each Execute call, every pair whose media servers are registered and online and whose
 * monitored queue refreshes its stats goes through ProcessPlanState. That method combines
 * IsAboveMaxThreshold with the pair's current state to move it between INITIAL, OPEN,
 * WAITING_CLOSE, CLOSED and WAITING_OPEN, setting or removing DND on the affected device through
 * the device manager. Reload runs Invalidate, LoadFromYourSite and Validate in that order. Pairs
 * found again by key are revalidated, so pairs the reload does not find stay invalid and a later
 * Flush removes them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using jaltaRen.BAL.DataAnalysis;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;

namespace jaltaRen.QueueControlLib
{
    #region Plan

    /// <summary>
    /// Holds the plan's timing thresholds, its condition array and its device pairs, which Execute,
    /// BuildReasonString and the reset methods all read from the same shared state.
    /// </summary>
    class QueueControlPlan
    {
        /// <summary>
        /// Owns media server lookup, device registration and the DND calls that a state change
        /// triggers.
        /// </summary>
        protected QueueControlDeviceManager         m_DeviceManager;
        /// <summary>
        /// Gives access to the configuration dataset that LoadFromYourSite reads the plan row and
        /// condition rows from.
        /// </summary>
        protected ObjectLinkerMgr                   m_ObjectLinker;
        protected Guid                              m_nPlanID;
        protected string                            m_strPlanName;
        /// <summary>
        /// Keyed by GetPairKey, which combines monitor media, monitor DN, affect media and affect
        /// DN, so the same device combination maps to one pair across reloads.
        /// </summary>
        protected Dictionary<string, PlanDevicePair>  m_htPlanDevicePairs;
        /// <summary>
        /// Below-threshold time required in WAITING_OPEN before DND is removed; the comparison in
        /// ProcessPlanState is strictly greater than.
        /// </summary>
        protected TimeSpan                          m_ThresholdOpenQueue;
        /// <summary>
        /// Above-threshold time required in WAITING_CLOSE before DND is set; it is loaded from a
        /// tick count, unlike the open delay.
        /// </summary>
        protected TimeSpan                          m_ThresholdCloseQueue;
        /// <summary>
        /// Cleared by Invalidate and by the constructor before loading, and set by Validate and at
        /// the end of a successful constructor load.
        /// </summary>
        protected bool                              m_bIsValid;
        /// <summary>
        /// Slot i holds the node whose ConditionNumber is i; IsAboveMaxThreshold walks it in index
        /// order.
        /// </summary>
        protected QueueControlConditionNode[]       m_arrDynamicConditions;

        public TimeSpan OpenQueueThresholdTime
        {
            get
            {
                return m_ThresholdOpenQueue;
            }
        }

        public TimeSpan CloseQueueThresholdTime
        {
            get
            {
                return m_ThresholdCloseQueue;
            }
        }

        public bool IsValid
        {
            get
            {
                return m_bIsValid;
            }
        }

        /// <summary>
        /// Leaves every field at its default value and loads nothing, so the dictionary and the
        /// condition array stay null.
        /// </summary>
        protected QueueControlPlan()
        {
        }

        /// <summary>
        /// The dictionary is created before LoadFromYourSite because LoadDevicePairs adds to it. If
        /// loading throws, the exception leaves the constructor, and the flag is never set to true.
        /// </summary>
        public QueueControlPlan( ObjectLinkerMgr            objectLinker,
                                 QueueControlDeviceManager  deviceManager,
                                 Guid                       planID)
        {
            m_bIsValid                  = false;
            m_nPlanID                   = planID;
            m_DeviceManager             = deviceManager;
            m_ObjectLinker              = objectLinker;
            m_htPlanDevicePairs         = new Dictionary<string, PlanDevicePair>();
            LoadFromYourSite();
            m_bIsValid = true;
        }

        /// <summary>
        /// Builds the summary string used by many log lines, including those written while the plan
        /// is still loading.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strDetails = new StringBuilder(50);
            strDetails.AppendFormat("Name:[{0}] CloseWait:[{1}] OpenWait:[{2}]",
                m_strPlanName, m_ThresholdCloseQueue, m_ThresholdOpenQueue);
            // The pair count is followed by one line per pair giving the monitor and affect names.
            strDetails.AppendFormat("\r\n  DEVICE PAIRS: {0}\r\n", m_htPlanDevicePairs.Count);

            foreach (PlanDevicePair planDevicePair in m_htPlanDevicePairs.Values)
            {
                strDetails.AppendFormat( "    Monitor:[{0}] Affect:[{1}]\r\n", planDevicePair.MonitorQueue.Name, planDevicePair.AffectDevice.Name);
            }

            return strDetails.ToString();
        }

        /// <summary>
        /// Each pair has its own try/catch, so a failure on one pair is logged and the loop
        /// continues with the next. Only the pair's IsValid gates processing here; the plan's own
        /// flag is not read.
        /// </summary>
        public void Execute()
        {
            foreach (PlanDevicePair devicePair in m_htPlanDevicePairs.Values)
            {
                // These media GUIDs key the device manager's MediaServers dictionary and are
                // checked for presence before the dictionary is indexed.
                Guid                                monitorMedia             = devicePair.MonitorQueue.Media;
                Guid                                affectedMedia           = devicePair.AffectDevice.Media;

                try
                {
                    // Ensure servers are registered or throw exception
                    if (m_DeviceManager.MediaServers.ContainsKey(monitorMedia) &&
                        m_DeviceManager.MediaServers.ContainsKey(affectedMedia))
                    {
                        if (devicePair.IsValid)     // plan can be valid but individual pair can be invalid
                        {
                            // Only process while both media servers are online
                            if (m_DeviceManager.MediaServers[monitorMedia].IsOnline &&
                                 m_DeviceManager.MediaServers[affectedMedia].IsOnline)
                            {
                                // Only procede if associated monitor queue is still valid and updates OK (has not been removed or gone offline)
                                if (devicePair.MonitorQueue.UpdateStats() == 0)
                                {
                                    // AFFECTED DEVICE IS A MITAI QUEUE : LOGIC DEPENDS ON BUSINESS HOURS
                                    if (devicePair.AffectDevice is QueueControlQueue)
                                    {
                                        QueueControlQueue queueControlMitaiQueue = devicePair.AffectDevice as QueueControlQueue;

                                        // The stats result is cast to int, and any value of -1 or
                                        // more lets the pair continue. A lower value skips the
                                        // pair for this cycle with only a comment log, and the
                                        // pair is not invalidated.
                                        if ((int)queueControlMitaiQueue.UpdateStats() >= -1)
                                        {
                                            // Business hours gate only pairs whose affected device
                                            // is a queue; extension pairs below run without this
                                            // check.
                                            if (queueControlMitaiQueue.IsWithinBusinessHours())
                                            {
                                                // exec plan when inside hours and above threshold = close, below = open
                                                try
                                                {
                                                    // An exception here, for example one rethrown by
                                                    // IsAboveMaxThreshold, is caught below instead of by
                                                    // the outer handler.
                                                    ProcessPlanState(devicePair);
                                                }
                                                catch (Exception e)
                                                {
                                                    // An invalidated pair is skipped by later Execute
                                                    // calls until LoadDevicePairs revalidates it on a
                                                    // reload.
                                                    devicePair.Invalidate();
                                                    LoggingGateway.LogError(MethodInfo.GetCurrentMethod(), String.Format("FAILED TO PROCESS PLAN-PAIR: {0}", devicePair), e);
                                                }
                                            }
                                            else
                                            {
                                                LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("Affected device is a MiTAIQueue[{0}] outside of business hours - Not processing plan", queueControlMitaiQueue));
                                            }
                                        }
                                        else
                                        {
                                            LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("FAILED TO UPDATE MEDIA TIME ON AFFECTED QUEUE\r\n {0}", queueControlMitaiQueue));
                                        }
                                    }
                                    // AFFECTED DEVICE IS AN EXTENSION: EXECUTE NO MATTER WHAT
                                    else
                                    {
                                        // exec plan
                                        try
                                        {
                                            // Extensions are driven by the same state machine as
                                            // queues; only the hours and affected-queue stats
                                            // checks are left out.
                                            ProcessPlanState(devicePair);
                                        }
                                        catch (Exception e)
                                        {
                                            devicePair.Invalidate();
                                            LoggingGateway.LogError(MethodInfo.GetCurrentMethod(), String.Format("FAILED TO PROCESS PLAN-PAIR: {0}", devicePair), e);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                       // Thrown so the outer catch logs it as a warning. Unlike a processing
                       // failure, this path leaves the pair valid, so it is retried on the next
                       // call.
                       throw new Exception(String.Format("Cannot find media server(s): [{0}] [{1}]", monitorMedia, affectedMedia));
                    }
                }
                catch (Exception e)
                {
                    LoggingGateway.LogWarning(MethodInfo.GetCurrentMethod(), String.Format("FAILED TO EXECUTE PLAN PAIR: {0}\r\n  {1}", e.Message, devicePair));
                }
            }
        }

        /// <summary>
        /// Invalidate this plan - do nothing during queue control process cycle
        /// </summary>
        public void Invalidate()
        {
            // Clears the plan flag and then every pair's flag. LoadDevicePairs can later
            // revalidate pairs one by one by key.
            m_bIsValid = false;
            // invalidate all of the device pairs also
            foreach (PlanDevicePair devicePair in m_htPlanDevicePairs.Values)
            {
                devicePair.Invalidate();
            }
        }

        /// <summary>
        /// Pairs whose monitored or affected device lives on this media are reset to INITIAL. Their
        /// next ProcessPlanState then sets or removes DND at once, without waiting for a threshold.
        /// </summary>
        public void SetMediaOnline(Guid media)
        {
            // reset state for all plan device pairs accociated with this media           
            foreach (PlanDevicePair devicePair in m_htPlanDevicePairs.Values)
            {
                if (devicePair.MonitorQueue.Media == media ||
                    devicePair.AffectDevice.Media == media)
                {
                    // restart the process with a fresh state
                    devicePair.CurrentState = PLAN_QUEUE_STATE.INITIAL;
                }
            }
        }

        /// <summary>
        /// Set this plan to ready for processiong cycle
        /// </summary>
        public void Validate()
        {
            // Only the plan flag is restored here; pairs are revalidated individually by
            // LoadDevicePairs.
            m_bIsValid = true;
        }

        /// <summary>
        /// Attempt to reload this plan from YourSite database
        /// </summary>
        public void Reload()
        {
            // Invalidating first marks every pair as unused, so only pairs that LoadDevicePairs
            // finds again get revalidated.
            Invalidate();
            // If this throws, Validate below is skipped and the plan stays invalid. The exception
            // reaches the caller.
            LoadFromYourSite();
            Validate();

            LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("RELOADED PLAN: {0}", this ));
        }

        /// <summary>
        /// Remove all resources from this plan
        /// </summary>
        public void Flush()
        {
            // Keys are copied to an array first because removing entries while enumerating the
            // dictionary's Keys would throw InvalidOperationException.
            string[] arrHTKeys = new string[m_htPlanDevicePairs.Keys.Count];
            m_htPlanDevicePairs.Keys.CopyTo(arrHTKeys, 0);

            foreach (string sKey in arrHTKeys)
            {
                PlanDevicePair currentPair = m_htPlanDevicePairs[sKey];

                // Only pairs still invalid are removed, typically those not found again by the
                // last reload, or those that failed during Execute.
                if ( currentPair.IsValid == false )
                {
                    m_htPlanDevicePairs.Remove(sKey);
                    LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("Removed unused device pair: {0}", currentPair));
                }
            }

            LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), "Device Pairs flushed");
        }

        /// <summary>
        /// Only pairs whose affected device is a QueueControlQueue with this QueueID go back to
        /// INITIAL; extension pairs are left as they are.
        /// </summary>
        public void ResetDevicePairsAffectingQueue(Guid queueId)
        {
            foreach (PlanDevicePair pair in m_htPlanDevicePairs.Values)
            {
                if (pair.AffectDevice is QueueControlQueue)
                    if ((pair.AffectDevice as QueueControlQueue).QueueID == queueId)
                        pair.CurrentState = PLAN_QUEUE_STATE.INITIAL;
            }
        }

        /// <summary>
        /// State machine for one pair. Above threshold: INITIAL sets DND at once, OPEN starts a
        /// close wait, WAITING_CLOSE sets DND after m_ThresholdCloseQueue, and WAITING_OPEN returns
        /// to CLOSED. Below threshold: INITIAL removes DND at once, CLOSED starts an open wait,
        /// WAITING_OPEN removes DND after m_ThresholdOpenQueue, and WAITING_CLOSE returns to OPEN.
        /// For example, with a 30 s close delay, a queue that stays above threshold moves
        /// OPEN→WAITING_CLOSE and is set to DND on the first call more than 30 s later.
        /// </summary>
        protected void ProcessPlanState(PlanDevicePair devicePair)
        {
            // The switches use this snapshot, so each call makes at most one transition.
            PLAN_QUEUE_STATE        currentQueueState   = devicePair.CurrentState;
            // Any exception from the evaluation propagates out of this method to Execute, which
            // invalidates the pair.
            bool                    bAboveThreshold     = IsAboveMaxThreshold(devicePair);

            // state will remain the same until calculated
            // elapsed time is above the threshold - we only log this if the haven't already
            if ( bAboveThreshold )
            {
                // PreviousThresholdResult holds the last evaluation, so the detail log is written
                // only when the result flips rather than on every cycle.
                if ( !devicePair.PreviousThresholdResult )
                {
                    LoggingGateway.LogComment( MethodInfo.GetCurrentMethod(), String.Format("THRESHOLD CHANGED: {0}", devicePair.PreviousThresholdDetails));
                    devicePair.PreviousThresholdResult = true;
                }

                // No CLOSED case is needed here: a closed pair that stays above threshold keeps
                // its state and DND.
                switch (currentQueueState)
                {
                    case PLAN_QUEUE_STATE.INITIAL:
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("INITIAL PLAN STATE [{0}]->[{1}]: Monitored queue above threshold - MonitorQueue: {2} AffectDevice: {3}",
                            devicePair.CurrentState, PLAN_QUEUE_STATE.CLOSED, devicePair.MonitorQueue, devicePair.AffectDevice));
                        devicePair.CurrentState = PLAN_QUEUE_STATE.CLOSED;
                        m_DeviceManager.CacheSetDnd( devicePair.AffectDevice, this, BuildReasonString(devicePair) );
                        break;

                    case PLAN_QUEUE_STATE.OPEN:
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN STATE CHANGE [{0}]->[{1}] FOR [{2}]: Monitored queue above threshold - MonitorQueue: {3} AffectDevice: {4}",
                            devicePair.CurrentState, PLAN_QUEUE_STATE.WAITING_CLOSE, m_ThresholdCloseQueue, devicePair.MonitorQueue, devicePair.AffectDevice));
                        devicePair.CurrentState = PLAN_QUEUE_STATE.WAITING_CLOSE;
                        // The wait start is set only when entering a waiting state. Later calls
                        // measure elapsed time from it, and BuildReasonString reports it as
                        // ELAPSED.
                        devicePair.WaitStartTime = DateTime.Now;
                        break;

                    case PLAN_QUEUE_STATE.WAITING_CLOSE:
                        TimeSpan    dtWaited = DateTime.Now - devicePair.WaitStartTime;
                        // The comparison is strict, so a wait exactly equal to the threshold does
                        // not yet close the device.
                        if (dtWaited > m_ThresholdCloseQueue)
                        {
                            LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN STATE CHANGE [{0}]->[{1}]: Monitored queue above threshold for [{2}] - MonitorQueue: {3} - AffectDevice: {4}",
                                    devicePair.CurrentState, PLAN_QUEUE_STATE.CLOSED, dtWaited, devicePair.MonitorQueue, devicePair.AffectDevice));
                            devicePair.CurrentState = PLAN_QUEUE_STATE.CLOSED;
                            m_DeviceManager.CacheSetDnd(devicePair.AffectDevice, this, BuildReasonString(devicePair));
                        }
                        break;

                    case PLAN_QUEUE_STATE.WAITING_OPEN:
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN STATE CHANGE [{0}]->[{1}]: Monitored queue back above threshold - MonitorQueue: {2} AffectDevice: {3}",
                                devicePair.CurrentState, PLAN_QUEUE_STATE.CLOSED, devicePair.MonitorQueue, devicePair.AffectDevice));
                        // No DND call is made here: the wait to open had not finished, so DND was
                        // never removed.
                        devicePair.CurrentState = PLAN_QUEUE_STATE.CLOSED;
                        break;
                }
            }
            // elapsed time is below threshold
            else
            {
                // The INITIAL check also logs the details on a pair's first evaluation when it
                // starts below threshold.
                if ( devicePair.PreviousThresholdResult ||
                     devicePair.CurrentState == PLAN_QUEUE_STATE.INITIAL )
                {
                    LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("THRESHOLD CHANGED: {0}", devicePair.PreviousThresholdDetails));
                    devicePair.PreviousThresholdResult = false;
                }

                switch (currentQueueState)
                {
                    case PLAN_QUEUE_STATE.INITIAL:
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("INITIAL PLAN STATE [{0}]->[{1}]: Monitored queue below threshold - MonitorQueue: {2} AffectDevice: {3}",
                            devicePair.CurrentState, PLAN_QUEUE_STATE.OPEN, devicePair.MonitorQueue, devicePair.AffectDevice));
                        devicePair.CurrentState = PLAN_QUEUE_STATE.OPEN;
                        // Removes DND on the first evaluation so the device starts from a known
                        // open state.
                        m_DeviceManager.CacheRemDnd( devicePair.AffectDevice, this, BuildReasonString(devicePair) );
                        break;

                    case PLAN_QUEUE_STATE.WAITING_CLOSE:
                        //XEP-410
                        if ( devicePair.MonitorQueue != null )
                        {
                            LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN STATE CHANGE [{0}]->[{1}]: Monitored queue back below threshold - MonitorQueue: {2} AffectDevice: {3}",
                                devicePair.CurrentState, PLAN_QUEUE_STATE.OPEN, devicePair.MonitorQueue, devicePair.AffectDevice));
                        }
                        // The close wait had not finished, so DND was never set and going back to
                        // OPEN needs no DND call.
                        devicePair.CurrentState = PLAN_QUEUE_STATE.OPEN;
                        break;

                    case PLAN_QUEUE_STATE.WAITING_OPEN:
                        TimeSpan dtWaited = DateTime.Now - devicePair.WaitStartTime;
                        if (dtWaited > m_ThresholdOpenQueue)
                        {
                            LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN STATE CHANGE [{0}]->[{1}]: Monitored below threshold for [{2}] - MonitorQueue: {3} AffectDevice: {4}",
                                    devicePair.CurrentState, PLAN_QUEUE_STATE.OPEN, dtWaited.TotalSeconds, devicePair.MonitorQueue, devicePair.AffectDevice));
                            devicePair.CurrentState = PLAN_QUEUE_STATE.OPEN;
                            // Removes DND only once the queue has been below threshold for longer
                            // than the open delay.
                            m_DeviceManager.CacheRemDnd(devicePair.AffectDevice, this, BuildReasonString(devicePair));
                        }
                        break;
                    case PLAN_QUEUE_STATE.CLOSED:
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN STATE CHANGE [{0}]->[{1}] for [{2}]: Monitored queue below threshold - MonitorQueue: {3} AffectDevice: {4}",
                                devicePair.CurrentState, PLAN_QUEUE_STATE.WAITING_OPEN, m_ThresholdOpenQueue, devicePair.MonitorQueue, devicePair.AffectDevice));
                        devicePair.CurrentState = PLAN_QUEUE_STATE.WAITING_OPEN;
                        // Starts the open delay. If the queue goes back above threshold before the
                        // delay ends, WAITING_OPEN returns to CLOSED.
                        devicePair.WaitStartTime = DateTime.Now;
                        break;
                    case PLAN_QUEUE_STATE.OPEN:
                        // An open pair that stays below threshold needs no action.
                        break;
                }
            }
        }
        
        /// <summary>
        /// Combines the nodes strictly left to right with no precedence. Each node's
        /// LogicalOperator joins the running result to the next node. For A(OR), B(AND), C, the
        /// result is ((A OR B) AND C). An empty condition array returns false.
        /// </summary>
        protected bool IsAboveMaxThreshold(PlanDevicePair devicePair)
        {
            bool isAboveThreshold = false;
            // The starting value is never used for the node at position 0, which seeds the result
            // directly.
            QueueControlConditionNode.LOGICAL_OPERATOR ePreviousOperator = QueueControlConditionNode.LOGICAL_OPERATOR.AND;
            StringBuilder logNode = new StringBuilder(350);

            try
            {
                // The evaluation log is built as the loop runs, so a failure midway logs exactly
                // how far evaluation got.
                logNode.AppendFormat("MonitorDevice:[{0}] Conditions:[{1}]\r\n", devicePair.MonitorQueue.Name, m_arrDynamicConditions.Length);

                foreach (QueueControlConditionNode node in m_arrDynamicConditions)
                {
                    int nCurrentValueToComapare;

                    // determine the conidition to evaluate
                    switch (node.VariableType)
                    {
                        case VariableTypes.AGENTS_AVAILABLE:
                            nCurrentValueToComapare = devicePair.MonitorQueue.AgentsAvailable;
                            break;

                        case VariableTypes.AGENTS_IDLE:
                            nCurrentValueToComapare = devicePair.MonitorQueue.AgentsIdle;
                            break;

                        case VariableTypes.CALLS_WAITING_IN_QUEUE:
                            nCurrentValueToComapare = devicePair.MonitorQueue.CallsWaiting;
                            break;

                        case VariableTypes.CALL_LOAD:
                            nCurrentValueToComapare = devicePair.MonitorQueue.CallLoad;
                            break;

                        case VariableTypes.LONGEST_CALLER_WAITING_IN_QUEUE:
                            nCurrentValueToComapare = devicePair.MonitorQueue.LongestWaiting;
                            break;

                        case VariableTypes.AGENTS_ON_UNAVAILABLE:
                            nCurrentValueToComapare = devicePair.MonitorQueue.AgentsUnavailable;
                            break;

                        default:
                            throw new Exception(String.Format("UNHANDLED ACD VARIABLE TYPE: {0}", node.VariableType));
                    }

                    bool currentResult = node.EvaluateThresholdCondition(nCurrentValueToComapare);

                    // Position 0 replaces the running result instead of combining with it, so the
                    // first condition alone decides a one-node plan.
                    if (node.Position == 0)
                    {
                        isAboveThreshold = currentResult;
                    }
                    else
                    {
                        logNode.AppendFormat("  Logical: {0}\r\n", ePreviousOperator);
                        // Any operator value other than AND or OR leaves the running result
                        // unchanged.
                        switch (ePreviousOperator)
                        {
                            case QueueControlConditionNode.LOGICAL_OPERATOR.AND:
                                isAboveThreshold &= currentResult;
                                break;

                            case QueueControlConditionNode.LOGICAL_OPERATOR.OR:
                                isAboveThreshold |= currentResult;
                                break;
                        }
                    }

                    // The operator is stored for the next node, since a node's operator describes
                    // its link to the node after it.
                    ePreviousOperator = node.LogicalOperator;
                    logNode.AppendFormat("CONDITION: {0} {1} {2} ? {3} ({4})\r\n", node.VariableType, node.ComparisonOperator, node.ThresholdValue, currentResult, nCurrentValueToComapare);

                    // Once the running result is true and every remaining operator is OR, no later
                    // node can make it false, so the loop stops. A true result followed by AND
                    // still keeps evaluating.
                    if (isAboveThreshold && node.LogicalOperator == QueueControlConditionNode.LOGICAL_OPERATOR.OR &&
                        RemainingOperatorsAreOr(node.Position))
                    {
                        // early break because result is known even if other conditions don't pass
                        logNode.Append("EARLY_BREAK(RESULT KNOWN): AboveThreshold:TRUE\r\n");
                        break;
                    }
                }

                logNode.AppendFormat("FINAL EVALUATION: {0}", isAboveThreshold);
            }
            catch (Exception e)
            {
                // The log includes the plan summary and the partial evaluation log before the
                // exception is rethrown.
                LoggingGateway.LogError(MethodInfo.GetCurrentMethod(),
                    String.Format("FAILED TO EVALUATE THRESHOLD VALUES FOR PLAN: {0}\r\nEvaluation Log:\r\n{1}", this, logNode), e);
                // XEP-692 Need to rethrow so PlanDevicePair gets invalidated
                throw;
            }

            // Stored only after a successful evaluation. ProcessPlanState logs this text when the
            // threshold result changes.
            devicePair.PreviousThresholdDetails = logNode.ToString();
            return isAboveThreshold;
        }

        /// <summary>
        /// Load the configuration settings from your site
        /// </summary>
        protected void LoadFromYourSite()
        {
            // Looks up the plan row by primary key in the typed dataset. A missing row throws at
            // the end of this method.
            tblConfig_QueueControlPlanRow       queueControlPlanRow = m_ObjectLinker.Yoursite.tblConfig_QueueControlPlan.FindByPkey(m_nPlanID);

            if ( queueControlPlanRow != null )
            {
                m_nPlanID = queueControlPlanRow.Pkey;
                m_strPlanName = queueControlPlanRow.Name;
                // A stored open value of 45 gives 45 s. For the close delay, a stored 300000000
                // times 0.0000001 gives 30 s.
                m_ThresholdOpenQueue = TimeSpan.FromSeconds( Convert.ToDouble(queueControlPlanRow.XXSecToDelayOpen) );
                // The close delay is stored as a tick count (the configuration saves
                // TimeSpan.Ticks), so it is scaled to seconds; the open delay above is plain seconds.
                m_ThresholdCloseQueue = TimeSpan.FromSeconds( (Convert.ToDouble( queueControlPlanRow.XXSecToDelayClose ) * 0.0000001 ) );

                // get all of the dynamic conditional settings
                tblConfig_QueueCondition_DecisionTreeRow[] arConditons = Array.ConvertAll<DataRow, tblConfig_QueueCondition_DecisionTreeRow>(
                    this.m_ObjectLinker.Yoursite.tblConfig_QueueCondition_DecisionTree.Select(" FKQueueCondition = '" + queueControlPlanRow.Pkey.ToString() + "'"),
                    delegate(DataRow item)
                    {
                        // Select returns plain DataRows; each is cast back to the typed condition
                        // row.
                        return (tblConfig_QueueCondition_DecisionTreeRow)item;
                    }
                );

                // create dynamic node structure
                m_arrDynamicConditions = new QueueControlConditionNode[arConditons.Length];
                // Each row goes into the slot given by its ConditionNumber. Numbers must run from
                // 0 to count-1 with no repeats. A larger number throws IndexOutOfRangeException,
                // and a duplicate overwrites the earlier node, leaving another slot null.
                foreach( tblConfig_QueueCondition_DecisionTreeRow row in arConditons )
                {
                    // The stored comparison value is converted to int, and each stored foreign key
                    // is cast straight to an enum, so the stored numbers must match the enum
                    // declarations.
                    int                                         nThresholdValue         = Convert.ToInt32( row.ValueToEvaluate );
                    QueueControlConditionNode.COMPARISON_OPERATOR   eComparisonOperator     = (QueueControlConditionNode.COMPARISON_OPERATOR) row.FKOperator;
                    VariableTypes                                   eDecisionTreeType       = (VariableTypes) row.FKVariableToEvaluate;
                    // A null logical column becomes the enum value 0. On the last node the
                    // operator is not used to combine anything.
                    QueueControlConditionNode.LOGICAL_OPERATOR       eLogicalOperator        = row.IsDecisionTreeLogicalNull() ? 0 : ( (QueueControlConditionNode.LOGICAL_OPERATOR) row.DecisionTreeLogical );
                    int                                         nPosition               = row.ConditionNumber;

                    // create our node for traversal
                    QueueControlConditionNode node       = new QueueControlConditionNode(m_nPlanID, nPosition, eDecisionTreeType, 
                                                                                    eComparisonOperator, nThresholdValue, eLogicalOperator);

                    // add to our array via 0-based index
                    m_arrDynamicConditions[nPosition] = node;
                    // A new array is built on each load, so a reload fully replaces the
                    // conditions, while the pair dictionary persists.
                    LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("DYNAMIC CONDITION LOADED: {0}", node));
                }

                // load the device pairs
                LoadDevicePairs(queueControlPlanRow);
                // Logged after LoadDevicePairs so the summary includes the pair count from this
                // load.
                LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("LOADED QUEUE CONTROL PLAN:\r\n{0}", this));
            }
            else
                throw new Exception("QUEUE CONTROL PLAN NOT FOUND:");
        }

        /// <summary>
        /// Builds the reason text passed with each DND set or remove. It holds the plan name,
        /// monitor media and DN, a compact form of each condition, and the current stats, capped at
        /// 256 characters.
        /// </summary>
        protected string BuildReasonString( PlanDevicePair devicePair )
        {
            StringBuilder   reasonBuilder = new StringBuilder(256);

            // XEP-690 Look up the media server safely to prevent a crash when it is missing
            MediaServer monitorMedia = m_DeviceManager.SeekMediaServer(devicePair.MonitorQueue.Media);
            // A missing media server gives "??" instead of an exception, so the text can always be
            // built.
            string monitorMediaTruncated = monitorMedia == null ? "??" : monitorMedia.MediaName;
            // The plan name and media name are each cut to at most 15 characters, leaving room for
            // conditions and stats within the cap.
            reasonBuilder.AppendFormat("PLAN:{0}",m_strPlanName.Length <= 15 ? m_strPlanName : m_strPlanName.Substring(0, 15));
            reasonBuilder.Append(" ");
            reasonBuilder.AppendFormat("MONITOR:{0}-{1}", monitorMediaTruncated.Length <= 15 ? monitorMediaTruncated : monitorMediaTruncated.Substring(0, 15), devicePair.MonitorQueue.DN);
            reasonBuilder.Append(" ");

            foreach( QueueControlConditionNode node in m_arrDynamicConditions )
            {
                string      strVarType;
                string      strCompType;

                // Only calls waiting, longest waiting and call load have short codes; every other
                // variable type appears as "??".
                switch ( node.VariableType )
                {
                    case VariableTypes.CALLS_WAITING_IN_QUEUE:
                        strVarType = "CW";
                        break;
                    case VariableTypes.LONGEST_CALLER_WAITING_IN_QUEUE:
                        strVarType = "LW";
                        break;
                    case VariableTypes.CALL_LOAD:
                        strVarType = "CL";
                        break;
                    default:
                        strVarType = "??";
                        break;
                }

                switch ( node.ComparisonOperator )
                {
                    case QueueControlConditionNode.COMPARISON_OPERATOR.EQUALS:
                        strCompType = "=";
                        break;
                    case QueueControlConditionNode.COMPARISON_OPERATOR.GREATER_THAN:
                        strCompType = ">";
                        break;
                    case QueueControlConditionNode.COMPARISON_OPERATOR.GREATER_THAN_EQUAL_TO:
                        strCompType = ">=";
                        break;
                    case QueueControlConditionNode.COMPARISON_OPERATOR.LESS_THAN:
                        strCompType = "<";
                        break;
                    case QueueControlConditionNode.COMPARISON_OPERATOR.LESS_THAN_EQUAL_TO:
                        strCompType = "<=";
                        break;
                    default:
                        strCompType = "??";
                        break;
                }

                // Each condition appears as code, operator, value and logical operator, for
                // example "CW>5 OR ".
                reasonBuilder.AppendFormat("{0}{1}{2} {3} ", strVarType, strCompType, node.ThresholdValue, node.LogicalOperator);
            }
            reasonBuilder.Append(" ");

            // current stats
            reasonBuilder.AppendFormat("CURRENT STATS: [CW:{0}][LW:{1}][CL:{2}][AA:{3}][TO:{4}][TC:{5}][ELAPSED:{6}]",
                                devicePair.MonitorQueue.CallsWaiting, devicePair.MonitorQueue.LongestWaiting, devicePair.MonitorQueue.CallLoad, devicePair.MonitorQueue.AgentsAvailable,
                                m_ThresholdOpenQueue, m_ThresholdCloseQueue, DateTime.Now - devicePair.WaitStartTime );
            reasonBuilder.Append(" ");

            // ensure the proper length
            string      trimmedReason;
            // Text over 256 characters is logged as a warning and cut to its first 256 characters,
            // so a 300-character reason loses its last 44 characters.
            if ( reasonBuilder.ToString().Length > 256 )
            {
                LoggingGateway.LogWarning(MethodInfo.GetCurrentMethod(), String.Format("Reason code length exceeded MAX: {0}", 256 ));
                trimmedReason = reasonBuilder.ToString().Substring(0, 256);
            }
            else
                trimmedReason = reasonBuilder.ToString();

            return trimmedReason;
        }

        /// <summary>
        /// attempt to load the monitored and affected devices of a plan from yoursite
        /// </summary>
        /// <param name="queueControlPlanRow">plan row whose devices are associated with this plan</param>
        protected void LoadDevicePairs(tblConfig_QueueControlPlanRow queueControlPlanRow)
        {
            Queue monitorQueue;            
            ICallControlDevice affectQueue;

            //XEP-859
            tblConfig_Attributes_Mitai_QueueRow[] rows = queueControlPlanRow.GettblConfig_Attributes_Mitai_QueueRows();

            //XEP-859 If QCP has monitor & affect queues there is a loop on the MiTAIQueue rows
            // Monitored and affected Queues logic
            if (!queueControlPlanRow.IsFKQueueToAffectNull() ||
                (!queueControlPlanRow.IsDNToAffectNull() && (queueControlPlanRow.DNToAffect != string.Empty)) )
            {
                // A monitored queue is required in this shape; without one the load throws.
                if (!queueControlPlanRow.IsFKQueueToMonitorNull())
                {
                    // Exactly one MiTAI queue row must be linked. The monitored queue is
                    // registered from that row's FKQueue, and zero or several rows throw.
                    if (rows.Length == 1)
                        monitorQueue = m_DeviceManager.RegisterQueue(rows[0].FKQueue);
                    else
                        throw new Exception("INVALID CONFIGURATION DETECTED: Multiple queues are associated to this plan when there should only be one");

                    if (monitorQueue != null)
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN REGISTERED QUEUE TO MONITOR:\r\nPLAN:\r\n {0}\r\nQUEUE:\r\n {1}", this, monitorQueue));
                    else
                        throw new Exception(String.Format("UNABLE TO REGISTER QUEUE TO MONITOR:\r\nPLAN:\r\n {0}\r\nQUEUE:\r\n [ID:{1}]", this, queueControlPlanRow.FKQueueToMonitor));
                }
                else
                    throw new Exception("INVALID CONFIGURATION: Neither Monitored or Affected are associated");

                //XEP-859 More logic on Affected and Extension
                //XEP-974 If QueueControlQueue can't be created, the extension type could be a IPA
                if (!queueControlPlanRow.IsFKQueueToAffectNull())
                {
                    //XEP-975 This was creating the Affected device off the FKQueue in the MiTAIQueue table
                    affectQueue = m_DeviceManager.RegisterMiTAIQueue(queueControlPlanRow.FKQueueToAffect, m_nPlanID);

                    // A null registration throws, which aborts the load and leaves the plan
                    // invalid when called from Reload.
                    if (affectQueue != null)
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN REGISTERED QUEUE TO AFFECT:\r\nPLAN:\r\n {0}\r\nQUEUE\r\n: [ID:{1}]", this, queueControlPlanRow.FKQueueToAffect));
                    else
                        throw new Exception(String.Format("UNABLE TO REGISTER QUEUE TO AFFECT:\r\nPLAN: {0}\r\nQUEUE:\r\n [ID:{1}]", this, queueControlPlanRow.FKQueueToAffect));
                }
                else if (!queueControlPlanRow.IsDNToAffectNull())
                {
                    // The affected DN is registered on the monitored queue's media. The result may
                    // be a queue or an extension, and Execute treats the two differently.
                    affectQueue = m_DeviceManager.RegisterMiTAIDevice(monitorQueue.Media, queueControlPlanRow.DNToAffect, m_nPlanID);

                    if (affectQueue != null)
                    {
                        if (affectQueue is QueueControlQueue)
                            LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN REGISTERED QUEUE TO AFFECT (via dialable):\r\nPLAN:\r\n {0}\r\nQUEUE:\r\n {1}", this, affectQueue));
                        else
                            LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN REGISTERED EXTN TO AFFECT:\r\nPLAN:\r\n {0}\r\nEXTN:\r\n {1}", this, affectQueue));
                    }
                    else
                        throw new Exception(String.Format("UNABLE TO REGISTER DN TO AFFECT:\r\nPLAN:\r\n {0}\r\nDEVICE:\r\n[MEDIA:{1}] [DN:{2}]", this, monitorQueue.Media, queueControlPlanRow.DNToAffect));
                }
                else
                    throw new Exception("NO QUEUE OR DN TO AFFECT");


                // build the device pair
                string hashKey = GetPairKey(monitorQueue.Media, monitorQueue.DN, affectQueue.Media, affectQueue.DN);
                // A new key gets a fresh pair. An existing key is revalidated and keeps its
                // current state and wait time, so a reload does not restart its state machine.
                if (!m_htPlanDevicePairs.ContainsKey(hashKey))
                {
                    m_htPlanDevicePairs.Add(hashKey, new PlanDevicePair(monitorQueue, affectQueue));
                    LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN LOADED NEW DEVICE PAIR:\r\nPLAN:\r\n {0}\r\nPAIR:\r\n {1}", this, m_htPlanDevicePairs[hashKey]));
                }
                else
                {
                    m_htPlanDevicePairs[hashKey].Validate();
                    LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN KEEPING DEVICE PAIR:\r\nPLAN:\r\n {0}PAIR:\r\n {1}", this, m_htPlanDevicePairs[hashKey]));
                }
            }
            //XEP-859 If no affected and dial to affect is empty, affected and moinitored queues are the same
            else if ((queueControlPlanRow.IsDNToAffectNull() || (queueControlPlanRow.DNToAffect == string.Empty)) &&
                queueControlPlanRow.IsFKQueueToAffectNull())
            {
                // this is a single queue that we are modifying members on find the MiTAI queue
                for (int i = 0; i < rows.Length; i++)
                {
                    // With a monitored queue set, every row's pair monitors that same queue.
                    // Otherwise each row's queue monitors itself.
                    if (!queueControlPlanRow.IsFKQueueToMonitorNull())
                        monitorQueue = m_DeviceManager.RegisterQueue(queueControlPlanRow.FKQueueToMonitor);
                    else
                        monitorQueue = m_DeviceManager.RegisterQueue(rows[i].FKQueue);

                    if (monitorQueue != null)
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN REGISTERED QUEUE TO MONITOR:\r\nPLAN:\r\n {0}\r\nQUEUE:\r\n {1}", this, monitorQueue));
                    else
                        throw new Exception(String.Format("UNABLE TO REGISTER QUEUE TO MONITOR:\r\nPLAN:\r\n {0}\r\nQUEUE:\r\n [ID:{1}]", this, rows[i].FKQueue));

                    // Each row's queue becomes the affected device, so the plan can make one pair
                    // per associated queue. With zero rows the plan has no pairs and no error is
                    // raised.
                    affectQueue = m_DeviceManager.RegisterMiTAIQueue(rows[i].FKQueue, m_nPlanID);

                    if (affectQueue != null)
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN REGISTERED ASSOCIATED QUEUE TO AFFECT:\r\nPLAN:\r\n {0}\r\nQUEUE:\r\n {1}", this, affectQueue));

                    // build the device pair
                    string hashKey2 = GetPairKey(monitorQueue.Media, monitorQueue.DN, affectQueue.Media, affectQueue.DN);
                    // Revalidating an existing key keeps its state, the same as in the single-pair
                    // branch.
                    if (!m_htPlanDevicePairs.ContainsKey(hashKey2))
                    {
                        m_htPlanDevicePairs.Add(hashKey2, new PlanDevicePair(monitorQueue, affectQueue));
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN LOADED NEW DEVICE PAIR:\r\nPLAN:\r\n {0}\r\nPAIR:\r\n {1}", this, m_htPlanDevicePairs[hashKey2]));
                    }
                    else
                    {
                        m_htPlanDevicePairs[hashKey2].Validate();
                        LoggingGateway.LogComment(MethodInfo.GetCurrentMethod(), String.Format("PLAN KEEPING DEVICE PAIR:\r\nPLAN:\r\n {0}PAIR:\r\n {1}", this, m_htPlanDevicePairs[hashKey2]));
                    }
                }
            }
            else
            {
                throw new Exception("INVALID CONFIGURATION DETECTED: Neither monitored or affected are associated!");
            }
        }

        /// <summary>
        /// Checks the operators from this position up to the next-to-last node. The last node's
        /// operator joins nothing. For 3 nodes at position 0, nodes 0 and 1 must both be OR.
        /// </summary>
        private bool RemainingOperatorsAreOr(int position)
        {
            for (int i = position; i < m_arrDynamicConditions.Length - 1; i++)
            {
                if (m_arrDynamicConditions[i].LogicalOperator != QueueControlConditionNode.LOGICAL_OPERATOR.OR)
                    return false;
            }
            return true;
        }

        protected string GetPairKey(Guid monitorMedia, string monitorDialable, Guid affectMedia, string affectDialable )
        {
            // Builds keys of the form "monitorMedia-monitorDN-affectMedia-affectDN". The same
            // devices give the same key on every load, so reloads find existing pairs.
            return String.Format("{0}-{1}-{2}-{3}", monitorMedia, monitorDialable, affectMedia, affectDialable);
        }

        /// <summary>
        /// Members take the values 0 to 5 in declaration order, and LoadFromYourSite casts the
        /// stored variable key straight to this enum. Reordering members would change what stored
        /// condition rows mean.
        /// </summary>
        public enum VariableTypes
        {
            AGENTS_AVAILABLE,
            AGENTS_ON_UNAVAILABLE,
            AGENTS_IDLE,
            CALL_LOAD,
            LONGEST_CALLER_WAITING_IN_QUEUE,
            CALLS_WAITING_IN_QUEUE
        }
    }//end class QueueControlPlan

    #endregion

}//end namespace jaltaRen.QueueControlLib
