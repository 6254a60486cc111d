/*
 * Reconciles one agent's reporting state with a device snapshot from the phone system. The
 * constructor stores the snapshot, node and server, and Init records the state name.
 * ProcessSnapShotData then resolves the agent and its voice inbox, returning if either is missing,
 * and branches on the snapshot's call state. An idle device gets a synthetic cleared event for the
 * first inbox call plus ACD records matching the work-timer state; an established device has a
 * stale inbox ID swapped for the snapshot's global call ID, transfer and hold data tidied, and a
 * synthetic established event credited.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using Elderix.Routing.Workflow.Common.Telephony;
using System.Linq;

namespace jaltaRen.Services.EnterpriseServer
{
    //------------------------------------------------------------------------
    public class ElderixSnapShotRecovery
    {
        #region members

        /// <summary>
        /// Agent and inbox are resolved by InitAgent on each ProcessSnapShotData call. They stay
        /// null if the lookup fails, and processing stops in that case.
        /// </summary>
        jaltaRen.BAL.DataAnalysis.Devices.Agent mAgent;
        VoiceAgentInbox mAgentInbox;
        SmdrNode mNode;
        DeviceSnapShotData mSnapShotInfo;
        EnterpriseServer mEnterpriseServer;
        IObservableEntityCache mEntityCache;
        #endregion

        #region "Constructor"

        //-----------------------------------------------------------
        public ElderixSnapShotRecovery(DeviceSnapShotData snapShotInfo, SmdrNode node, EnterpriseServer enterpriseServer)
        {
            mNode = node;
            mSnapShotInfo = snapShotInfo;
            mEnterpriseServer = enterpriseServer;
            Init();
        }

        #endregion "Constructor"

        #region "Public Methods"
        /// <summary>
        /// Process SnapShot Data for an agent
        /// </summary>
        public void ProcessSnapShotData()
        {
            try 
            {
                Logger.Log(Level.INFO, "Received SnapShotData - {0}", mSnapShotInfo.ToString());

                // Without both agent and inbox nothing can be corrected, so processing ends here;
                // InitAgent has already logged the reason.
                if (!InitAgent())
                {
                    return;
                }

                // CallState is a raw number cast to SXState. Only the idle and established states
                // are handled; any other state falls through the switch with no change.
                SXState mitaiState = (SXState)mSnapShotInfo.CallState;
                switch (mitaiState)
                {
                    case SXState.SX_DLVIDLE:
                        {
                            // An idle device with an empty inbox has nothing to clear. Both
                            // branches return and differ only in the logged work-timer state.
                            if(mAgentInbox.InboxMessageIds.Count == 0)
                            {
                                if (mSnapShotInfo.IsWorkTimerActive)
                                {
                                    Logger.Log(Level.WARN, "ProcessSnapShotData - DeviceID: [{0}] is IDLE [PBXWorkTimer ON] - InboxItemCount = 0.", mSnapShotInfo.DeviceID);
                                    return;
                                }
                                Logger.Log(Level.WARN, "ProcessSnapShotData - DeviceID: [{0}] is IDLE [PBXWorkTimer OFF] - InboxItemCount = 0.", mSnapShotInfo.DeviceID);
                                return;
                            }

                            // Only the first inbox call ID is reconciled; any further IDs are left
                            // as they are.
                            string globalID = mAgentInbox.InboxMessageIds.ElementAt(0);

                            if (mSnapShotInfo.IsWorkTimerActive)
                            {
                                // work timer is not set for agent but is active in PBX.
                                if (!mAgent.IsWorkTimer)    
                                {
                                    // The PBX reports a running work timer that the agent does not
                                    // have. The first inbox call is therefore cleared with the
                                    // work-timer flag set, and an 'L' ACD record is injected for
                                    // the device.
                                    CallClearedEvent e = GenerateCallClearedEvent(globalID, true);
                                    mAgent.CreditDevice(e);

                                    VoiceMediaServer media = GetVoiceMediaServer();
                                    if (media != null)
                                    {
                                        string acdRec = GenerateACDRecord(media, mSnapShotInfo.DeviceID, 'L');
                                        if (!string.IsNullOrEmpty(acdRec))
                                        {
                                            Logger.Log(Level.INFO, "ProcessSnapShotData - Injecting ACD WorkTimer Started record: {0}", acdRec);
                                            EnterpriseServer.GetInstance().RealtimeServer.InjectACDRecord(media.PKey, acdRec);
                                        }
                                    }
                                }
                                // work timer already set.
                                else
                                {
                                    Logger.Log(Level.INFO, "ProcessSnapShotData - DeviceID: [{0}] is IDLE with WorkTimerActive in ES.", mSnapShotInfo.DeviceID);
                                }
                            }
                            else
                            {
                                // With no work timer in the PBX the call is cleared without the
                                // flag. The ACD record type is then 'M' if the agent still has a
                                // work timer and 'J' otherwise, as logged under StopWorkTimer.
                                CallClearedEvent e = GenerateCallClearedEvent(globalID, false);
                                mAgent.CreditDevice(e);

                                VoiceMediaServer media = GetVoiceMediaServer();
                                if (media != null)
                                {
                                    char type = mAgent.IsWorkTimer ? 'M' : 'J';
                                    string acdRec = GenerateACDRecord(media, mSnapShotInfo.DeviceID, type);
                                    if (!string.IsNullOrEmpty(acdRec))
                                    {
                                        Logger.Log(Level.INFO, "ProcessSnapShotData - Injecting ACD IDLE record: {0} with StopWorkTimer = {1}", acdRec, mAgent.IsWorkTimer);
                                        EnterpriseServer.GetInstance().RealtimeServer.InjectACDRecord(media.PKey, acdRec);

                                        // The extra record is only sent when an ACD record was
                                        // built and the inbox ID is non-empty. It goes to the node
                                        // whose ID is media.ID as an Event-stream record built
                                        // from the ACD time, the device ID and the inbox call ID.
                                        if (!string.IsNullOrEmpty(globalID))
                                        {
                                            string snapShotEvent = string.Format("--y{0}|--|1|49|{1}-|333617668|3001|5|6|744|0|{2}|||",
                                                media.ACDTime.ToString("HHmmss"), mSnapShotInfo.DeviceID, globalID);

                                            Logger.Log(Level.INFO, "ProcessSnapShotData - Injecting CallClearedEvent record: {0}", snapShotEvent);
                                            EnterpriseServer.GetInstance().GetNode(media.ID).OnNewRecordReceived(StreamTypes.Event, snapShotEvent);
                                        }
                                    }
                                }
                            }
                        }             
                        break;
                    case SXState.SX_DEL:
                        {
                            // An established device with an empty inbox is only logged, since
                            // there is no call ID to correct.
                            if (mAgentInbox.InboxMessageIds.Count > 0)
                            {
                                string globalID = mAgentInbox.InboxMessageIds.ElementAt(0);
                                // Needs the tracked conversation for the inbox call; without it,
                                // or without its CallIds data, nothing is changed.
                                ConvMetadata conversationData = mAgent.StatisticManager.CallTracking.GetCall(globalID);
                                if (conversationData == null)
                                {
                                    Logger.Log(Level.WARN, "ProcessSnapShotData - Failed to get LinkkedCall for DeviceID: [{0}] - CallID: [{1}]", mSnapShotInfo.DeviceID, globalID);
                                    return;
                                }

                                string callIds = conversationData.GetData("CallIds");
                                if (string.IsNullOrEmpty(callIds))    
                                {
                                    Logger.Log(Level.WARN, "ProcessSnapShotData - Failed to get callIds for DeviceID: [{0}]", mSnapShotInfo.DeviceID);
                                    return;
                                }

                                // CallIds holds pipe-separated IDs, e.g. "12|15" splits into "12"
                                // and "15".
                                var callIdCollection = callIds.Split('|');

                                bool isConference = false;
                                // TryParse leaves isConference false when the IsConference data is
                                // missing or not a boolean, which skips the conference check.
                                Boolean.TryParse(conversationData.GetData("IsConference"), out isConference);
                                if (isConference)
                                {
                                    // For a conference whose CallIds include the snapshot's call
                                    // reference, the inbox is left as it is.
                                    if (callIdCollection.ToList().Contains(mSnapShotInfo.CallRefID.ToString()))
                                    {
                                        Logger.Log(Level.INFO, "ProcessSnapShotData - DeviceID: [{0}] is on a ConferenceCall", mSnapShotInfo.DeviceID);
                                        return;
                                    }
                                }

                                // inbox item is correct.
                                if (globalID == mSnapShotInfo.GlobalCallID
                                    || globalID == mSnapShotInfo.PrimGlobalCallID
                                    || globalID == mSnapShotInfo.SecGlobalCallID)
                                {
                                    // A match against any of the snapshot's three global call IDs
                                    // means the inbox needs no correction.
                                    Logger.Log(Level.INFO, "ProcessSnapShotData - DeviceID: [{0}] Inbox Item is correct.", mSnapShotInfo.DeviceID);
                                    return;
                                }

                                // remove stale gobalcallID
                                ConvMetadata removedCall;
                                // The inbox ID is treated as stale only if it is still tracked.
                                // TryRemove takes that entry out so the same conversation object
                                // can be re-keyed under the snapshot's GlobalCallID.
                                if (mAgent.StatisticManager.CallTracking.CallsByGlobalCallIDs.TryRemove(globalID, out removedCall))
                                {
                                    mAgentInbox.InboxMessageIds.Remove(globalID);
                                    mAgent.Inbox.ForceRemovalOfInboxItem(globalID);
                                    // All inbox items are dropped, not just the stale one, before
                                    // the corrected ID is added to InboxMessageIds.
                                    mAgent.Inbox.Items.Clear();

                                    // add correct globalcallID
                                    removedCall.AddCallId(mSnapShotInfo.GlobalCallID, DateTime.Now);
                                    // TryAdd does not replace an entry already keyed by the
                                    // snapshot's GlobalCallID.
                                    mAgent.StatisticManager.CallTracking.CallsByGlobalCallIDs.TryAdd(mSnapShotInfo.GlobalCallID, removedCall);
                                    mAgentInbox.InboxMessageIds.Add(mSnapShotInfo.GlobalCallID);

                                    Logger.Log(Level.INFO, "ProcessSnapShotData - DeviceID: [{0}] removed: [{1}] - Added: [{2}]", 
                                                                mSnapShotInfo.DeviceID, globalID, mSnapShotInfo.GlobalCallID);

                                    // Runs when the receiver had started a transfer. If isAgent
                                    // says the other device is not an agent, transfer initiators
                                    // are cleared; an ACD call is then flagged as recovered and an
                                    // 'S' record is injected. If it is an agent, this agent is
                                    // marked as having retrieved the call.
                                    if (conversationData.TransferInitiators.ContainsValue(TransferringState.ReceiverHasInitiated.ToString()))
                                    {
                                        bool isAgentRecord = isAgent(mSnapShotInfo.OtherDeviceID);
                                        if(!isAgentRecord)
                                        {
                                            conversationData.ClearAllTransferInitiators();
                                            if (conversationData.IsACD)
                                            {
                                                conversationData.RecoveredCallIsACD = true;

                                                VoiceMediaServer media = GetVoiceMediaServer();
                                                if (media != null)
                                                {
                                                    string acdRec = GenerateACDRecord(media, mSnapShotInfo.DeviceID, 'S');
                                                    if (!string.IsNullOrEmpty(acdRec))
                                                    {
                                                        Logger.Log(Level.INFO, "ProcessSnapShotData - Injecting Answer Remote ACD record: {0}", acdRec);
                                                        EnterpriseServer.GetInstance().RealtimeServer.InjectACDRecord(media.PKey, acdRec);
                                                    }
                                                }
                                            }
                                        }
                                        else 
                                        {
                                            conversationData.UpdateTransferInitiators(mAgent.ID, TransferringState.ReceiverHasRetrieved, true);
                                        }
                                    }

                                    // A hold pairing recorded for the other device is reset to
                                    // empty, since the snapshot shows the two connected.
                                    if (conversationData.HoldInitiatorHeldDevicePair.ContainsKey(mSnapShotInfo.OtherDeviceID))
                                    {
                                        conversationData.UpdateHoldInitiatorHeldDevice(mSnapShotInfo.OtherDeviceID, string.Empty, false);
                                    }

                                    // The agent is credited with an established event built from
                                    // the snapshot, so it carries the corrected global call ID and
                                    // the other device.
                                    CallEstablishedEvent eptCallEstablished = GenerateCallEstablishedEvent();
                                    mAgent.CreditDevice(eptCallEstablished);
                                }
                                // inbox item is wrong - but not stale. no way to correct it.
                                else
                                {
                                    Logger.Log(Level.WARN, "ProcessSnapShotData - CallsByGlobalCallIDs doesnt contain [{0}] - DeviceID: [{1}]",
                                        globalID, mSnapShotInfo.DeviceID);
                                    return;
                                }
                            }
                            // no callrecords in agentinbox
                            else
                            {
                                Logger.Log(Level.WARN, "ProcessSnapShotData - DeviceID: [{0}] is EstablishedState - InboxItemCount = 0.",
                                        mSnapShotInfo.DeviceID);
                            }
                        }
                        break;
                }
            }
            catch (Exception e) 
            {
                // Any failure ends processing of this snapshot with only a log entry; changes
                // already made are not undone.
                Logger.Log(e);
            }
        }

        #endregion

        #region "Private Methods"
        //---------------------------------------------------------
        private void Init()
        {
            try
            {
                // Stores the state name on the snapshot for logging. An undefined number yields
                // its digits, since Enum.ToString falls back to the numeric value. Errors are
                // logged so the constructor does not throw.
                mSnapShotInfo.CallStateLogInfo = ((SXState)mSnapShotInfo.CallState).ToString();
                mEntityCache = EnterpriseServer.GetInstance().Helper.EntityCache;
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }
        //------------------------------------------------------------
        private bool InitAgent()
        {
            bool bSuccess = true;
            try
            {
                // Looks the agent up by node ID and the snapshot's device ID. A result that is not
                // a VoiceAgent becomes null, so the next line throws; that is logged and the
                // finally block reports failure.
                this.mAgent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(this.mNode.Id.ToString(), this.mSnapShotInfo.DeviceID) as VoiceAgent;
                this.mAgentInbox = this.mAgent.Inbox as VoiceAgentInbox;
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            finally
            {
                if (this.mAgent == null || this.mAgentInbox == null)
                {
                    bSuccess = false;
                    Logger.Log(Level.WARN, "{0} - Failed to InitAgent for DeviceID: [{1}]", this, this.mSnapShotInfo.DeviceID);
                }
            }
            return bSuccess;
        }
        //------------------------------------------------------------
        private string GenerateACDRecord(VoiceMediaServer media, string dn, char recordType)
        {
            // Sequence suffix is "00" for types M, L and S, and "000" for anything else such as J.
            string seq = "000";
            string record = string.Empty;

            try
            {
                if (recordType == 'M'
                    || recordType == 'L'
                    || recordType == 'S')
                {
                    seq = "00";
                }

                // Holds the type, the ACD time as HHmmss, then the DN twice, left-aligned in
                // 7-wide columns. Example: 'J' at 14:05:09 with DN 2001 gives "--J1405092001
                // 2001   000". A DN over 7 characters is not cut, so later fields shift. On
                // exception the empty string is returned and callers skip injection.
                record = string.Format("--{0}{1}{2,-7}{3,-7}{4}",
                                            recordType.ToString(), 
                                            media.ACDTime.ToString("HHmmss"),
                                            dn,
                                            dn,
                                            seq);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return record;
        }
        //------------------------------------------------------------
        private CallClearedEvent GenerateCallClearedEvent(string globalCallID, bool isWorkTimerActive)
        {
            // The event is created before the try, so a failure partway returns a partly filled
            // event rather than null.
            CallClearedEvent e = new CallClearedEvent();
            try
            {
                e.GlobalCallId = new jaltaRen.CallControl.Events.MiTAIGlobalCallId();
                e.GlobalCallId.GlobalCallId = globalCallID;
                e.DN = mSnapShotInfo.DeviceID;
                e.EventState = jaltaRen.CallControl.Events.EventState.CALL_CLEARED;
                e.EventTime = DateTime.Now;
                e.CallID = new CallID();
                // The call reference comes from the snapshot, while the global ID is the inbox one
                // passed in.
                e.CallID.ID = mSnapShotInfo.CallRefID.ToString();
                e.EventCause = CallClearedCause.NORMAL;
                e.IsWorkTimerActive = isWorkTimerActive;

                Logger.Log(Level.INFO, "ProcessSnapShotData - Generated CallClearedEvent for [{0}]", e.GlobalCallId.GlobalCallId.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return e;
        }
        //------------------------------------------------------------
        private CallEstablishedEvent GenerateCallEstablishedEvent()
        {
            // Unlike the cleared event, the global ID comes from the snapshot, and the connected
            // device from the snapshot's other-device fields.
            CallEstablishedEvent e = new CallEstablishedEvent();
            try
            {
                e.GlobalCallId = new jaltaRen.CallControl.Events.MiTAIGlobalCallId();
                e.GlobalCallId.GlobalCallId = mSnapShotInfo.GlobalCallID;
                e.DN = mSnapShotInfo.DeviceID;
                e.EventState = jaltaRen.CallControl.Events.EventState.CALL_ESTABLISHED;
                e.EventCause = CallEstablishedCause.ANSWERED_FROM_RINGING;
                e.EventTime = DateTime.Now;
                e.CallID = new CallID();
                e.CallID.ID = mSnapShotInfo.CallRefID.ToString();
                e.ConnectedDevice = new BaseDevice();
                e.ConnectedDevice.Dn = mSnapShotInfo.OtherDeviceID;
                e.ConnectedDevice.Name = mSnapShotInfo.OtherDeviceName;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return e;
        }
        //------------------------------------------------------------
        private VoiceMediaServer GetVoiceMediaServer()
        {
            VoiceMediaServer server = null;
            try
            {
                // Media is looked up by node ID. A result that is not a VoiceMediaServer gives
                // null, which the finally block logs and every caller checks.
                IStatisticsMedia media = EnterpriseServer.GetInstance().BALStateMachine.GetMediaServer(this.mNode.Id);
                server = media as VoiceMediaServer;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                if (server == null)
                {
                    Logger.Log(Level.WARN, "{0} - Failed to get MediaServer for DeviceID: [{1}]", this, this.mSnapShotInfo.DeviceID);
                }
            }
            return server;
        }
        //------------------------------------------------------------
        private bool isAgent(string id)
        {
            bool isAgent = false;
            try
            {
                // True only if at least one configured agent reported under this ID has the node
                // type tested below. A null result, no match or an exception all give false.
                var results = EnterpriseServer.GetInstance().Helper.EntityCache.GetDevicesByReporting<Agent>(id);
                if(results != null)
                {
                    foreach (Agent agent in results)
                    {
                        if (agent.MediaServerType == Lookup.NodeTypes.eAvaya_Agent)
                        {
                            isAgent = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return isAgent;
        }
        #endregion "Private Methods"
    }
    //------------------------------------------------------------------------
}
