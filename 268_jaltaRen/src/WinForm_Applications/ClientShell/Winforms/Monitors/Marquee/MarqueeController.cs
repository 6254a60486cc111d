/*
 * Keeps the real-time subscriptions behind a marquee display in step with the variables its
 * message definitions use, and switches the task between the marquee display and configuration
 * views. Once the real-time client is connected, CreateMonitor runs AddRemoveMonitors. That method
 * sorts each variable's device ID into one of eight monitor kinds and compares the resulting sets
 * with the sorted Guid lists held in MarqueeState. Dropped keys go to a Remove method and new keys
 * go to an Add method. Each of those calls the application MonitorManager and then updates its
 * state list, so the lists stay sorted and free of duplicates for the BinarySearch calls that
 * later passes rely on. Queue state additions also file the queue's QueueNow row under its node ID
 * in m_nodeDeviceList, and queue state removals take that row out again.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Configuration;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Marquee
{
    
    /// <summary>
    /// A UIP controller whose State must be a MarqueeState; that object supplies the message
    /// definitions, the CccData data set and the monitor lists this class reads and rewrites.
    /// </summary>
    public class MarqueeController : ControllerBase
    {
        public MarqueeController(Navigator navigator)
            : base(navigator)
        {
        }

        /// <summary>
        /// Casts base.State with as, so it is null when the state has another type, and any member
        /// below that reads MarqueeState would then throw a NullReferenceException.
        /// </summary>
        public jaltaRen.WinForms.Monitors.Marquee.MarqueeState MarqueeState
        {
            get
            {
                return base.State as jaltaRen.WinForms.Monitors.Marquee.MarqueeState;
            }
        }
        #region Public Methods

        public override void EnterTask(Microsoft.ApplicationBlocks.UIProcess.TaskArgumentsHolder taskArguments)
        {
            
            // A null argument holder skips the recording step and is handed to base.EnterTask
            // unchanged.
            if(taskArguments!=null)
            {
                // Guid.Empty means there is no originating task, and ParentTaskID then keeps its
                // earlier value. The parent is stored before base.EnterTask runs.
                if(!taskArguments.OriginatingTaskID.Equals(Guid.Empty))
                    MarqueeState.ParentTaskID = taskArguments.OriginatingTaskID;
            }
            
            base.EnterTask(taskArguments);
        }
        public void ShowMarquee()
        {
            // If the last navigation was already "marquee", nothing happens, so repeated calls do
            // not navigate to the same view again.
            if(this.State.PreviousNavigateValue != "marquee")
            {
                this.State.NavigateValue = "marquee";
                this.Navigate();
                // CurrentView is recorded only after Navigate returns and only on this path.
                // ShowMarqueeConfiguration never sets it.
                this.State.CurrentView = "MarqueeDisplay";
            }
        }
        public void ShowMarqueeConfiguration()
        {
            // Same guard as ShowMarquee, with the value "configure". CurrentView is not touched
            // here, so it keeps its previous value after switching to configuration.
            if(this.State.PreviousNavigateValue != "configure")
            {
                this.State.NavigateValue = "configure";
                this.Navigate();
            }
        }

        public void CreateMonitor()
        {
            IStream realtimeClient = RealTimeFactory.GetRealtimeClient();
            // When the client is not connected the call does nothing: no lists are built and no
            // monitor changes. It has to be called again once the connection is up before the
            // subscriptions follow the message definitions.
            if (realtimeClient.IsConnected)
                CccObjectModel.Invoke(new MethodInvoker(this.AddRemoveMonitors));
        }

    #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Empties the eight bookkeeping lists without calling any MonitorManager removal and
        /// without touching m_nodeDeviceList. On the next AddRemoveMonitors pass every existing
        /// list is empty, so removeOldDevices does nothing and addNewDevices takes its add-all
        /// branch, calling an Add method for every device in use.
        /// </summary>
        public void ClearMonitorLists()
        {
            this.MarqueeState.m_agtStateMonitors.Clear();
            this.MarqueeState.m_agtShiftMonitors.Clear();
            this.MarqueeState.m_employeeMonitors.Clear();
            this.MarqueeState.m_extensionMonitors.Clear();
            this.MarqueeState.m_queueStateMonitors.Clear();
            this.MarqueeState.m_queuePeriodMonitors.Clear();
            this.MarqueeState.m_queueGroupStateMonitors.Clear();
            this.MarqueeState.m_queueGroupTotalMonitors.Clear();
        }

        /// <summary>
        /// Rebuilds the wanted device sets from scratch on every call and reconciles them with the
        /// state lists, so it can be called repeatedly. A second call with unchanged definitions
        /// makes no MonitorManager calls, provided every earlier Add and Remove passed its row
        /// check.
        /// </summary>
        public void AddRemoveMonitors()
        {
            // These local lists are filled only through addDeviceIDToList, so each is sorted and
            // holds a device ID at most once. removeOldDevices depends on that order when it
            // binary-searches them.
            ArrayList agtStateMonitors = new ArrayList();
            ArrayList agtShiftMonitors = new ArrayList();
            ArrayList employeeMonitors = new ArrayList();
            ArrayList extensionMonitors = new ArrayList();
            ArrayList queueStateMonitors = new ArrayList();
            ArrayList queuePeriodMonitors = new ArrayList();
            ArrayList queueGroupStateMonitors = new ArrayList();
            ArrayList queueGroupTotalMonitors = new ArrayList();

            // Every variable of every message definition contributes. A device used by several
            // variables ends up once per kind, but it can sit in more than one kind's list. For
            // example, a queue shown with both qDataCallsWaiting and qPerDataOfferedCount lands in
            // both the queue state list and the queue period list.
            foreach (jaltaRen.WinForms.Controls.MessageConfiguration.MessageDefinition msgDef in MarqueeState.MessageDefinitions.Values)
            {
                foreach (VariableKey varKey in msgDef.Variables)
                {
                    AddMonitorDeviceToList(varKey, agtStateMonitors, agtShiftMonitors,
                        employeeMonitors, extensionMonitors, queueStateMonitors, queuePeriodMonitors,
                        queueGroupStateMonitors, queueGroupTotalMonitors);
                }
            }

            // All removals run before any additions. The queue group state and total kinds share
            // one MonitorManager monitor (AddQueueGroupNowMonitor / RemoveQueueGroupNowMonitor).
            // The monitor counts its subscriptions, so a group dropped from one kind but still
            // used by the other stays monitored until both have removed it.
            removeOldDevices(this.MarqueeState.m_agtStateMonitors, agtStateMonitors, this.RemoveAgentStateMonitor);
            removeOldDevices(this.MarqueeState.m_agtShiftMonitors, agtShiftMonitors, this.RemoveAgentShiftMonitor);
            removeOldDevices(this.MarqueeState.m_employeeMonitors, employeeMonitors, this.RemoveEmployeeMonitor);
            removeOldDevices(this.MarqueeState.m_extensionMonitors, extensionMonitors, this.RemoveExtensionMonitor);
            removeOldDevices(this.MarqueeState.m_queueStateMonitors, queueStateMonitors, this.RemoveQueueStateMonitor);
            removeOldDevices(this.MarqueeState.m_queueGroupStateMonitors, queueGroupStateMonitors, this.RemoveQueueGroupStateMonitor);
            removeOldDevices(this.MarqueeState.m_queueGroupTotalMonitors, queueGroupTotalMonitors, this.RemoveQueueGroupTotalMonitor);
            removeOldDevices(this.MarqueeState.m_queuePeriodMonitors, queuePeriodMonitors, this.RemoveQueuePeriodMonitor);

            // Additions come second. Each Add method inserts into the same state list that
            // addNewDevices is searching, at its sorted position, so the lookups for later keys in
            // the same pass remain valid.
            addNewDevices(this.MarqueeState.m_agtStateMonitors, agtStateMonitors, this.AddAgentStateMonitor);
            addNewDevices(this.MarqueeState.m_agtShiftMonitors, agtShiftMonitors, this.AddAgentShiftMonitor);
            addNewDevices(this.MarqueeState.m_employeeMonitors, employeeMonitors, this.AddEmployeeMonitor);
            addNewDevices(this.MarqueeState.m_extensionMonitors, extensionMonitors, this.AddExtensionMonitor);
            addNewDevices(this.MarqueeState.m_queueStateMonitors, queueStateMonitors, this.AddQueueStateMonitor);
            // Both the group state and group total Add methods call AddQueueGroupNowMonitor. A
            // group newly needed by both kinds therefore gets two add calls in this pass, matching
            // the two remove calls that dropping it from both kinds would make.
            addNewDevices(this.MarqueeState.m_queueGroupStateMonitors, queueGroupStateMonitors, this.AddQueueGroupStateMonitor);
            addNewDevices(this.MarqueeState.m_queueGroupTotalMonitors, queueGroupTotalMonitors, this.AddQueueGroupTotalMonitor);
            addNewDevices(this.MarqueeState.m_queuePeriodMonitors, queuePeriodMonitors, this.AddQueuePeriodMonitor);
        }
        /// <summary>
        /// Calls removeMethod for each key in existingList that newList lacks. existingList is the
        /// state list that removeMethod itself shrinks, so both branches walk a Guid[] copy;
        /// enumerating the ArrayList directly while RemoveAt runs would throw
        /// InvalidOperationException. Example: existing [A, B, C] and new [B] call removeMethod(A)
        /// and removeMethod(C), leaving [B] if both removals pass their row checks.
        /// </summary>
        static void removeOldDevices(ArrayList existingList, ArrayList newList, addRemoveMonitor removeMethod)
        {
            // With newList non-empty and existingList empty there is nothing to remove, so neither
            // branch does any work.
            if (newList.Count > 0)
            {
                if (existingList.Count > 0)
                {
                    // ToArray(typeof(Guid)) requires every element to be a Guid and throws
                    // InvalidCastException otherwise.
                    Guid[] existingKeys = (Guid[])existingList.ToArray(typeof(Guid));
                    foreach (Guid key in existingKeys)
                    {
                        int i;
                        // newList was built sorted by addDeviceIDToList, which BinarySearch needs;
                        // a negative result means the key is no longer wanted by any message.
                        i = newList.BinarySearch(key);
                        if (i < 0)
                            removeMethod(key);
                    }

                }
            }
            else
            {
                // An empty newList means no message uses this kind any more, so everything goes.
                // A snapshot is walked, so a key that removeMethod leaves in place cannot stall the loop.
                foreach (Guid key in (Guid[])existingList.ToArray(typeof(Guid)))
                    removeMethod(key);
            }
            
        }

        /// <summary>
        /// Calls addMethod for each key in newList that existingList lacks, and does nothing when
        /// newList is empty. The loop enumerates newList, the caller's local list, so the inserts
        /// addMethod makes into existingList do not disturb it. Example: existing [B] and new [A,
        /// B, D] call addMethod(A) and addMethod(D). If A is accepted, existing becomes [A, B]
        /// before D is searched, and it is still sorted.
        /// </summary>
        static void addNewDevices(ArrayList existingList, ArrayList newList, addRemoveMonitor addMethod)
        {
            if (newList.Count > 0)
            {
                if (existingList.Count > 0)
                {
                    foreach (Guid key in newList)
                    {
                        // existingList stays sorted because every Add method inserts at the
                        // complement of its own BinarySearch result.
                        if (existingList.BinarySearch(key) < 0)
                            addMethod(key);
                    }
                }
                else
                {
                    // With no existing entries, every key is passed to addMethod without
                    // searching.
                    foreach (Guid key in newList)
                        addMethod(key);
                }
            }
        }

        /// <summary>
        /// Inserts in sorted order and skips duplicates. When the key is absent, BinarySearch
        /// returns the bitwise complement of the insertion point, and ~pos recovers that index.
        /// Example: for [A, C] with A &lt; B &lt; C, searching B returns ~1 = -2, and ~(-2) = 1
        /// puts B between them. Searching A returns 0, so nothing is inserted. Guids are ordered by
        /// Guid's own CompareTo through the default comparer.
        /// </summary>
        static void addDeviceIDToList(Guid deviceID, ArrayList list)
        {
            int pos;
            pos = list.BinarySearch(deviceID);
            if (pos < 0)
                list.Insert(~pos, deviceID);
        }

        /// <summary>
        /// Signature shared by every Add and Remove method below, so the static reconciliation
        /// helpers can call instance methods bound to this controller.
        /// </summary>
        delegate void addRemoveMonitor(Guid deviceID);

        /// <summary>
        /// Maps each variable name to the monitor kind that supplies it and files the variable's
        /// device ID in that kind's list. Names with no case, and the three queue names given an
        /// empty case body, add nothing, so their devices get no monitor from this controller.
        /// </summary>
        static void AddMonitorDeviceToList(VariableKey varKey, ArrayList agtStateMonitors, ArrayList agtShiftMonitors,
            ArrayList employeeMonitors, ArrayList extensionMonitors, ArrayList queueStateMonitors, ArrayList queuePeriodMonitors,
            ArrayList queueGroupStateMonitors, ArrayList queueGroupTotalMonitors)
        {
            switch (varKey.varName)
            {
                case eVARIABLE_NAME.agtDataExtension:
                case eVARIABLE_NAME.agtDataAvailableState:
                case eVARIABLE_NAME.agtDataEventState:
                case eVARIABLE_NAME.agtDataEventStartTime:
                case eVARIABLE_NAME.agtDataTimeinState:
                case eVARIABLE_NAME.agtDataMKBCode:
                // agtSHIFTDataExtension is grouped with the agent state names, so it requests an
                // agent state monitor, not a shift monitor.
                case eVARIABLE_NAME.agtSHIFTDataExtension:
                    addDeviceIDToList(varKey.deviceID, agtStateMonitors);
                    break;

                case eVARIABLE_NAME.agtSHIFTDataLoginTime:
                case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
                case eVARIABLE_NAME.agtSHIFTDataACDCount:
                case eVARIABLE_NAME.agtSHIFTDataACDTime:
                case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
                case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
                case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
                case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
                case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
                case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
                case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
                case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
                case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
                case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
                case eVARIABLE_NAME.agtSHIFTDataMKBCount:
                case eVARIABLE_NAME.agtSHIFTDataMKBTime:
                case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
                case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
                case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
                case eVARIABLE_NAME.agtSHIFTDataDNDCount:
                case eVARIABLE_NAME.agtSHIFTDataDNDTime:
                case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
                case eVARIABLE_NAME.agtSHIFTDataAgentUnavailablePercent:
                    addDeviceIDToList(varKey.deviceID, agtShiftMonitors);
                    break;
                case eVARIABLE_NAME.empDataAvailableState:
                case eVARIABLE_NAME.empDataEventState:
                case eVARIABLE_NAME.empDataEventStartTime:
                case eVARIABLE_NAME.empDataTimeinState:
                case eVARIABLE_NAME.empDataMKBCode:
                case eVARIABLE_NAME.empDataMediaType:
                    addDeviceIDToList(varKey.deviceID, employeeMonitors);
                    break;
                case eVARIABLE_NAME.extDataAgentName:
                case eVARIABLE_NAME.extDataAgentID:
                case eVARIABLE_NAME.extDataAvailableState:
                case eVARIABLE_NAME.extDataEventState:
                case eVARIABLE_NAME.extDataEventStartTime:
                case eVARIABLE_NAME.extDataTimeinState:
                case eVARIABLE_NAME.extDataMKBCode:
                    addDeviceIDToList(varKey.deviceID, extensionMonitors);
                    break;
                // Current queue values go to the queue state list and are later served by
                // AddQueueNowMonitor.
                case eVARIABLE_NAME.qDataState:
                case eVARIABLE_NAME.qDataAgentsAvailable:
                case eVARIABLE_NAME.qDataACDCount:
                case eVARIABLE_NAME.qDataCallsWaiting:
                case eVARIABLE_NAME.qDataIdleCount:
                case eVARIABLE_NAME.qDataLongestWaiting:
                case eVARIABLE_NAME.qDataNonACDCount:
                case eVARIABLE_NAME.qDataOutboundCount:
                case eVARIABLE_NAME.qDataRemoteLongestWaiting:
                case eVARIABLE_NAME.qDataUnavailableCount:
                    addDeviceIDToList(varKey.deviceID, queueStateMonitors);
                    break;
                // These queue totals feed the same queueStateMonitors list as the group above, so
                // one queue-now subscription covers both groups. Only the qPerData names further
                // down use the period monitor.
                case eVARIABLE_NAME.qDataAbandonedCalls:
                case eVARIABLE_NAME.qDataAnsweredCalls:
                case eVARIABLE_NAME.qDataAnswerBy1perc:
                case eVARIABLE_NAME.qDataAnswerBy2perc:
                case eVARIABLE_NAME.qDataAnswerBy3perc:
                case eVARIABLE_NAME.qDataAnswerBy4perc:
                case eVARIABLE_NAME.qDataAnsweredPercentage:
                case eVARIABLE_NAME.qDataAverageTalkTime:
                case eVARIABLE_NAME.qDataAverageTimeToAbandon:
                case eVARIABLE_NAME.qDataAverageTimeToAnswer:
                case eVARIABLE_NAME.qDataCurrentUnavailable:
                case eVARIABLE_NAME.qDataInterflowedCalls:
                case eVARIABLE_NAME.qDataRequeuedCalls:
                case eVARIABLE_NAME.qDataServiceLevel:
                case eVARIABLE_NAME.qDataTotalTalkTime:
                case eVARIABLE_NAME.qDataTotalUnavailable:
                case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
                case eVARIABLE_NAME.qDataLastHourOffered:
                case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
                case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
                case eVARIABLE_NAME.qDataLastHourTSF:
                case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
                case eVARIABLE_NAME.qDataLastHourAbandoned:
                case eVARIABLE_NAME.qDataLastHourInterflowed:
                case eVARIABLE_NAME.qDataLastHourUnavailable:
                case eVARIABLE_NAME.qDataLastHourTalkTime:
                case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
                case eVARIABLE_NAME.qDataLast15MinsOffered:
                case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
                case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
                case eVARIABLE_NAME.qDataLast15MinsTSF:
                case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
                case eVARIABLE_NAME.qDataLast15MinsAbandoned:
                case eVARIABLE_NAME.qDataLast15MinsInterflowed:
                case eVARIABLE_NAME.qDataLast15MinsUnavailable:
                case eVARIABLE_NAME.qDataLast15MinsTalkTime:
                case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
				case eVARIABLE_NAME.qDataCallsOffered:
                    addDeviceIDToList(varKey.deviceID, queueStateMonitors);
                    break;
                // Queue group names split into a state list and a totals list. Both lead to
                // AddQueueGroupNowMonitor and differ only in which state list records the key.
                case eVARIABLE_NAME.qgrpDataAgentsAvailable:
                case eVARIABLE_NAME.qgrpDataACDCount:
                case eVARIABLE_NAME.qgrpDataCallsWaiting:
                case eVARIABLE_NAME.qgrpDataIdleCount:
                case eVARIABLE_NAME.qgrpDataLongestWaiting:
                case eVARIABLE_NAME.qgrpDataNonACDCount:
                case eVARIABLE_NAME.qgrpDataOutboundCount:
                case eVARIABLE_NAME.qgrpDataRemoteCallsWaitingCount:
                case eVARIABLE_NAME.qgrpDataRemoteLongestWaiting:
                case eVARIABLE_NAME.qgrpDataUnavailableCount:
                    addDeviceIDToList(varKey.deviceID, queueGroupStateMonitors);
                    break;
                case eVARIABLE_NAME.qgrpDataAbandonedCalls:
                case eVARIABLE_NAME.qgrpDataAnsweredCalls:
                case eVARIABLE_NAME.qgrpDataAnswerBy1perc:
                case eVARIABLE_NAME.qgrpDataAnswerBy2perc:
                case eVARIABLE_NAME.qgrpDataAnswerBy3perc:
                case eVARIABLE_NAME.qgrpDataAnswerBy4perc:
                case eVARIABLE_NAME.qgrpDataAnsweredPercentage:
                case eVARIABLE_NAME.qgrpDataAverageTalkTime:
                case eVARIABLE_NAME.qgrpDataAverageTimeToAbandon:
                case eVARIABLE_NAME.qgrpDataAverageTimeToAnswer:
                case eVARIABLE_NAME.qgrpDataCurrentUnavailable:
                case eVARIABLE_NAME.qgrpDataInterflowedCalls:
                case eVARIABLE_NAME.qgrpDataRequeuedCalls:
                case eVARIABLE_NAME.qgrpDataServiceLevel:
                case eVARIABLE_NAME.qgrpDataTotalTalkTime:
                case eVARIABLE_NAME.qgrpDataTotalUnavailable:
                case eVARIABLE_NAME.qgrpDataTotalAbandonedPercentage:
                case eVARIABLE_NAME.qgrpDataLastHourOffered:
                case eVARIABLE_NAME.qgrpDataLastHourTimeToAnswer:
                case eVARIABLE_NAME.qgrpDataLastHourAnsweredPercentage:
                case eVARIABLE_NAME.qgrpDataLastHourTSF:
                case eVARIABLE_NAME.qgrpDataLastHourAnsweredCalls:
                case eVARIABLE_NAME.qgrpDataLastHourAbandoned:
                case eVARIABLE_NAME.qgrpDataLastHourInterflowed:
                case eVARIABLE_NAME.qgrpDataLastHourUnavailable:
                case eVARIABLE_NAME.qgrpDataLastHourTalkTime:
                case eVARIABLE_NAME.qgrpDataLastHourAbandonedPercentage:
                case eVARIABLE_NAME.qgrpDataLast15MinsOffered:
                case eVARIABLE_NAME.qgrpDataLast15MinsTimeToAnswer:
                case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredPercentage:
                case eVARIABLE_NAME.qgrpDataLast15MinsTSF:
                case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredCalls:
                case eVARIABLE_NAME.qgrpDataLast15MinsAbandoned:
                case eVARIABLE_NAME.qgrpDataLast15MinsInterflowed:
                case eVARIABLE_NAME.qgrpDataLast15MinsUnavailable:
                case eVARIABLE_NAME.qgrpDataLast15MinsTalkTime:
                case eVARIABLE_NAME.qgrpDataLast15MinsAbandonedPercentage:
				case eVARIABLE_NAME.qgrpDataCallsOffered:
                    addDeviceIDToList(varKey.deviceID, queueGroupTotalMonitors);
                    break;
                // These three queue names are matched but request nothing. The group name
                // qgrpDataRemoteCallsWaitingCount, by contrast, does request a group state
                // monitor.
                case eVARIABLE_NAME.qDataMediaServer:
                case eVARIABLE_NAME.qDataRemoteCallsWaitingCount:
                case eVARIABLE_NAME.qDataDialOutOfQueue:
                    break;
                // Per-period queue statistics, recorded in the queue period list and served by
                // AddQueueByPeriodMonitor.
                case eVARIABLE_NAME.qPerDataAbandonCount:
                case eVARIABLE_NAME.qPerDataAverageTalkTime:
                case eVARIABLE_NAME.qPerDataAverageTimeToAbandon:
                case eVARIABLE_NAME.qPerDataAverageTimeToHandle:
                case eVARIABLE_NAME.qPerDataAverageTimeToInterflow:
                case eVARIABLE_NAME.qPerDataAnswerBy1perc:
                case eVARIABLE_NAME.qPerDataAnswerBy2perc:
                case eVARIABLE_NAME.qPerDataAnswerBy3perc:
                case eVARIABLE_NAME.qPerDataAnswerBy4perc:
                case eVARIABLE_NAME.qPerDataHandledCount:
                case eVARIABLE_NAME.qPerDataHandledPercentage:
                case eVARIABLE_NAME.qPerDataInterflowCount:
                case eVARIABLE_NAME.qPerDataOfferedCount:
                case eVARIABLE_NAME.qPerDataRequeueCount:
                case eVARIABLE_NAME.qPerDataServiceLevel:
                case eVARIABLE_NAME.qPerDataShortAbandon:
                case eVARIABLE_NAME.qPerDataTotalTalkTime:
                    addDeviceIDToList(varKey.deviceID, queuePeriodMonitors);
                    break;
            }
        }

        /// <summary>
        /// Reached through addNewDevices for keys not yet in m_agtStateMonitors. A key with no
        /// agent configuration row is neither subscribed nor recorded, so the next
        /// AddRemoveMonitors pass tries it again.
        /// </summary>
        private void AddAgentStateMonitor(Guid pKey)
        {
            tblConfig_AgentRow agentRow = MarqueeState.CccData.tblConfig_Agent.FindByPkey(pKey);
            if (agentRow != null)
            {
                // MonitorManager is called before the key is recorded. The insert that follows is
                // a sorted insert that skips a key already present.
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddAgentMonitor(pKey);
                int pos;
                pos = MarqueeState.m_agtStateMonitors.BinarySearch(pKey);
                if (pos < 0)
                    MarqueeState.m_agtStateMonitors.Insert(~pos, pKey);
            }
        }

        /// <summary>
        /// Same pattern as AddAgentStateMonitor and gated on the same agent configuration row, but
        /// it subscribes shift data and records the key in m_agtShiftMonitors.
        /// </summary>
        private void AddAgentShiftMonitor(Guid pKey)
        {
            tblConfig_AgentRow agentRow = MarqueeState.CccData.tblConfig_Agent.FindByPkey(pKey);
            if (agentRow != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddAgentShiftMonitor(pKey);

                int pos;
                pos = MarqueeState.m_agtShiftMonitors.BinarySearch(pKey);
                if (pos < 0)
                    MarqueeState.m_agtShiftMonitors.Insert(~pos, pKey);
            }
        }

        private void AddEmployeeMonitor(Guid pKey)
        {
            EmployeeStateRow empStateRow = MarqueeState.CccData.EmployeeState.FindByPkey(pKey);
            tblConfig_EmployeeRow empConfigRow = MarqueeState.CccData.tblConfig_Employee.FindByPkey(pKey);
            // The monitor is added only when the employee configuration row exists for the key.
            if (empConfigRow != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddEmployeeMonitor(pKey);
                int pos;
                pos = MarqueeState.m_employeeMonitors.BinarySearch(pKey);
                if (pos < 0)
                    MarqueeState.m_employeeMonitors.Insert(~pos, pKey);
            }
        }

        private void AddExtensionMonitor(Guid pKey)
        {
            tblConfig_ExtensionRow stateRow = MarqueeState.CccData.tblConfig_Extension.FindByPkey(pKey);
            tblConfig_ExtensionRow configRow = MarqueeState.CccData.tblConfig_Extension.FindByPkey(pKey);
            // Gated on the extension configuration row existing for the key.
            if (configRow != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddExtensionMonitor(pKey);
                int pos;
                pos = MarqueeState.m_extensionMonitors.BinarySearch(pKey);
                if (pos < 0)
                    MarqueeState.m_extensionMonitors.Insert(~pos, pKey);
            }
        }

        /// <summary>
        /// Besides subscribing, this files the queue's QueueNow row under its node in
        /// m_nodeDeviceList. Filing happens only inside the pos &lt; 0 branch, together with
        /// inserting the key, so one add puts the row into a node list once.
        /// </summary>
        private void AddQueueStateMonitor(Guid pKey)
        {
            tblConfig_QueueRow queueRow = MarqueeState.CccData.tblConfig_Queue.FindByPkey(pKey);
            if (queueRow != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueNowMonitor(pKey);
                int pos;
                pos = MarqueeState.m_queueStateMonitors.BinarySearch(pKey);
                if (pos < 0)
                {
                    // The node comes from the parent enterprise node row of the queue's
                    // configuration row. Its NodeID, cast to short, is the dictionary key.
                    short index = (short)queueRow.tblEnterpriseConfig_NodeRow.NodeID;
                    // A node's list is created on first use, so a node appears in m_nodeDeviceList
                    // only after one of its queues has been added.
                    if(!MarqueeState.m_nodeDeviceList.ContainsKey(index))
                    {
                        MarqueeState.m_nodeDeviceList.Add(index,
                            new List<jaltaRen.Application.Data.Configuration.ApplicationData.QueueNowRow>());
                    }
                    // The stored row is whatever QueueNow.FindByPkey returns for the key.
                    // RemoveQueueStateMonitor looks it up the same way in order to remove it.
                    MarqueeState.m_nodeDeviceList[index].Add(
                        MarqueeState.CccData.QueueNow.FindByPkey(pKey));
                    MarqueeState.m_queueStateMonitors.Insert(~pos, pKey);
                }
            }
        }
        /// <summary>
        /// Gated on the queue group configuration row. The key is recorded only in the group state
        /// list.
        /// </summary>
        private void AddQueueGroupStateMonitor(Guid pKey)
        {
            tblConfig_QueueGroupRow qGroupRow = MarqueeState.CccData.tblConfig_QueueGroup.FindByPkey(pKey);
            if (qGroupRow != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueGroupNowMonitor(pKey);
                int pos;
                pos = MarqueeState.m_queueGroupStateMonitors.BinarySearch(pKey);
                if (pos < 0)
                    MarqueeState.m_queueGroupStateMonitors.Insert(~pos, pKey);
            }
        }

        /// <summary>
        /// Makes the same subscription call as AddQueueGroupStateMonitor. The only difference is
        /// that the key is recorded in m_queueGroupTotalMonitors.
        /// </summary>
        private void AddQueueGroupTotalMonitor(Guid pKey)
        {
            tblConfig_QueueGroupRow qGroupRow = MarqueeState.CccData.tblConfig_QueueGroup.FindByPkey(pKey);
            if (qGroupRow != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueGroupNowMonitor(pKey);
                int pos;
                pos = MarqueeState.m_queueGroupTotalMonitors.BinarySearch(pKey);
                if (pos < 0)
                    MarqueeState.m_queueGroupTotalMonitors.Insert(~pos, pKey);
            }
        }

        /// <summary>
        /// Gated on the queue configuration row. It subscribes the period monitor and records the
        /// key in m_queuePeriodMonitors.
        /// </summary>
        private void AddQueuePeriodMonitor(Guid pKey)
        {
            tblConfig_QueueRow queueRow = MarqueeState.CccData.tblConfig_Queue.FindByPkey(pKey);
            if (queueRow != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueByPeriodMonitor(pKey);
                int pos;
                pos = MarqueeState.m_queuePeriodMonitors.BinarySearch(pKey);
                if (pos < 0)
                    MarqueeState.m_queuePeriodMonitors.Insert(~pos, pKey);
            }
        }

        /// <summary>
        /// Gated on the agent configuration row. If that row has gone, the manager is not told and
        /// the key stays in m_agtStateMonitors, so removeOldDevices finds it again on every later
        /// pass.
        /// </summary>
        private void RemoveAgentStateMonitor(Guid pKey)
        {
            tblConfig_AgentRow agentRow = MarqueeState.CccData.tblConfig_Agent.FindByPkey(pKey);
            if (agentRow != null)
            {
                // MonitorManager is called first. RemoveAt runs only when BinarySearch finds the
                // key, so a key missing from the list leaves the list unchanged.
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveAgentMonitor(pKey);
                int pos;
                pos = MarqueeState.m_agtStateMonitors.BinarySearch(pKey);
                if (pos >= 0)
                    MarqueeState.m_agtStateMonitors.RemoveAt(pos);
            }
        }

        /// <summary>
        /// Same as RemoveAgentStateMonitor, but for shift data and m_agtShiftMonitors.
        /// </summary>
        private void RemoveAgentShiftMonitor(Guid pKey)
        {
            tblConfig_AgentRow agentRow = MarqueeState.CccData.tblConfig_Agent.FindByPkey(pKey);
            if (agentRow != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveAgentShiftMonitor(pKey);
                int pos;
                pos = MarqueeState.m_agtShiftMonitors.BinarySearch(pKey);
                if (pos >= 0)
                    MarqueeState.m_agtShiftMonitors.RemoveAt(pos);
            }
        }

        /// <summary>
        /// Removal proceeds when either the EmployeeState row or the configuration row that gated
        /// the add is found.
        /// </summary>
        private void RemoveEmployeeMonitor(Guid pKey)
        {
            EmployeeStateRow empStateRow = MarqueeState.CccData.EmployeeState.FindByPkey(pKey);
            if (empStateRow != null || MarqueeState.CccData.tblConfig_Employee.FindByPkey(pKey) != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveEmployeeMonitor(pKey);
                int pos;
                pos = MarqueeState.m_employeeMonitors.BinarySearch(pKey);
                if (pos >= 0)
                    MarqueeState.m_employeeMonitors.RemoveAt(pos);
            }
        }

        /// <summary>
        /// Removal proceeds when either the ExtensionState row or the configuration row that gated
        /// the add is found.
        /// </summary>
        private void RemoveExtensionMonitor(Guid pKey)
        {
            ExtensionStateRow extStateRow = MarqueeState.CccData.ExtensionState.FindByPkey(pKey);
            if (extStateRow != null || MarqueeState.CccData.tblConfig_Extension.FindByPkey(pKey) != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveExtensionMonitor(pKey);
                int pos;
                pos = MarqueeState.m_extensionMonitors.BinarySearch(pKey);
                if (pos >= 0)
                    MarqueeState.m_extensionMonitors.RemoveAt(pos);
            }
        }

        /// <summary>
        /// The QueueNow row found here is the same object that was filed in m_nodeDeviceList, so
        /// List.Remove can match it by reference. The node is found again through the configuration
        /// row. Nothing happens unless a QueueNow row or the configuration row exists for the key.
        /// </summary>
        private void RemoveQueueStateMonitor(Guid pKey)
        {
            QueueNowRow queueRow = MarqueeState.CccData.QueueNow.FindByPkey(pKey);
            if (queueRow != null || MarqueeState.CccData.tblConfig_Queue.FindByPkey(pKey) != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueNowMonitor(pKey);
                int pos;
                pos = MarqueeState.m_queueStateMonitors.BinarySearch(pKey);
                if (pos >= 0)
                {
                    MarqueeState.m_queueStateMonitors.RemoveAt(pos);
					// The node list is pruned only when the queue's configuration row still exists
					// to name its node. List.Remove takes out the first matching entry and returns
					// false when there is none.
					tblConfig_QueueRow configQueueRow = MarqueeState.CccData.tblConfig_Queue.FindByPkey(pKey);
					if(configQueueRow != null)
					{
						short index = (short)configQueueRow.tblEnterpriseConfig_NodeRow.NodeID;
						if(MarqueeState.m_nodeDeviceList.ContainsKey(index))
							MarqueeState.m_nodeDeviceList[index].Remove(queueRow);
					}
                }
            }
        }
        /// <summary>
        /// Gated on the live QueueGroupNow row or the configuration row that gated the add. This
        /// releases one subscription of the monitor shared with the group totals list.
        /// </summary>
        private void RemoveQueueGroupStateMonitor(Guid pKey)
        {
            QueueGroupNowRow qGroupRow = MarqueeState.CccData.QueueGroupNow.FindByPkey(pKey);
            if (qGroupRow != null || MarqueeState.CccData.tblConfig_QueueGroup.FindByPkey(pKey) != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueGroupNowMonitor(pKey);
                int pos;
                pos = MarqueeState.m_queueGroupStateMonitors.BinarySearch(pKey);
                if (pos >= 0)
                    MarqueeState.m_queueGroupStateMonitors.RemoveAt(pos);
            }
        }

        /// <summary>
        /// Mirrors RemoveQueueGroupStateMonitor and releases the same kind of group-now
        /// subscription, but clears the key from the totals list.
        /// </summary>
        private void RemoveQueueGroupTotalMonitor(Guid pKey)
        {
            QueueGroupNowRow qGroupRow = MarqueeState.CccData.QueueGroupNow.FindByPkey(pKey);
            if (qGroupRow != null || MarqueeState.CccData.tblConfig_QueueGroup.FindByPkey(pKey) != null)
            {
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueGroupNowMonitor(pKey);
                int pos;
                pos = MarqueeState.m_queueGroupTotalMonitors.BinarySearch(pKey);
                if (pos >= 0)
                    MarqueeState.m_queueGroupTotalMonitors.RemoveAt(pos);
            }
        }

        /// <summary>
        /// Unlike the other Remove methods, this one checks no row: it always calls
        /// RemoveQueueByPeriodMonitor and drops the key if present. A period key therefore leaves
        /// the list even after its queue configuration row is gone.
        /// </summary>
        private void RemoveQueuePeriodMonitor(Guid pKey)
        {
            jaltaRen.WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueByPeriodMonitor(pKey);
                int pos;
                pos = MarqueeState.m_queuePeriodMonitors.BinarySearch(pKey);
                if (pos >= 0)
                    MarqueeState.m_queuePeriodMonitors.RemoveAt(pos);
        }

        /// <summary>
        /// Returns the top-level window above a current view of the task, or null when the task has
        /// no view table or the table is empty.
        /// </summary>
        public static Control GetParentWindow(Guid taskId)
        {
            Control win = null;

            Hashtable currentViews = WindowsFormViewManager.GetCurrentViews(taskId);
            if (currentViews != null)
            {
                if (currentViews.Count > 0)
                {
                    System.Collections.IEnumerator viewEnum = currentViews.Values.GetEnumerator();

                    // Every value in the table is visited, and win is overwritten for each value
                    // that is an IView. The result therefore comes from the last such view the
                    // Hashtable enumerates, and it is null if that view is not a Control, even
                    // when an earlier one was. Hashtable enumeration does not follow insertion
                    // order.
                    while (viewEnum.MoveNext())
                    {
                        IView currentView = viewEnum.Current as IView;

                        if (currentView != null)
                        {
                            win = currentView as Control;
                            if (win != null)
                            {
                                // Follows Parent links up to the control that has none; for
                                // example, a view control on a panel inside a form yields the
                                // form.
                                while (win.Parent != null)
                                    win = win.Parent;
                            }
                        }
                    }
                }
            }

            return win;
        }

        #endregion Private Methods
    }
}
