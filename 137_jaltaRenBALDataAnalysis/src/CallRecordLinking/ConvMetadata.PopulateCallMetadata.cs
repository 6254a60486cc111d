/*
 * Turns each incoming conversation event into updates of this call's metadata: parked state, first
 * IVR entry, exit and termination times per device, participants, global call IDs, and the caller
 * and called names and addresses stored through GetData, UpdateCallInfo and ResetCallInfo.
 * UpdateCallInfo(ConvEvent) first drops ignored, monitoring-related and help-request events, then
 * switches on the event type. Each branch reads the typed device IDs and resolved devices carried
 * by the event and writes keyed values. Branches that change from/to data or participants raise a
 * flag, so that after the switch any Employee on the calling or called side re-reads this object's
 * call info. The private helpers test special DNs and outbound-call CLIDs, fill from/to data in
 * one step, and refresh inbox items of the affected statistics employees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Interfaces;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public abstract partial class ConvMetadata
    {
        #region Populate and manage call metadata

        /// <summary>
        /// Updates the call info.
        /// </summary>
        /// <param name="evt"></param>
        protected virtual void UpdateCallInfo(ConvEvent evt)
        {
            ConvEvent convEvt = evt;
            // Set by branches that change ANI, from/to data or participants. When it is true after
            // the switch, the calling and called Employees re-read this call's info. Any early
            // return from the method skips that refresh, even if the flag was already set.
            bool refreshEmployees = false;

            // The null check must come first because every later step dereferences the event.
            // Ignored events, events tied to a monitoring device and events from an agent's
            // help-request calling device leave the metadata untouched.
            if (convEvt == null || convEvt.Ignore) return;
            if (IsRelatedToMonitoringDevice(evt)) return;
            if (IsRequestHelpCallingDeviceFromAgent(evt)) return;
            // update parked
            if (convEvt.IsParkEvent)
            {
                // A park whose holding device is one of the configured special DNs does not mark
                // the call as parked. A park with no holding device does mark it, because
                // IsSpecialDN returns false when the party is missing.
                if (!IsSpecialDN(convEvt, DeviceType.HOLDING))
                {
                    Logger.Log(Level.Debug, "Call [{0}] is being parked.", GetLinkedIDListString());

                    //should never unpark because we should already have unparked when we got that data
                    IsParked = true;
                }
                else Logger.Log(Level.Debug, "Call [{0}] is skipping set parked as the holding device is a specialDN.", GetLinkedIDListString());
            }
            else if (convEvt.IsUnparkEvent)
            {
                Logger.Log(Level.Debug, "Call [{0}] is no longer parked.", GetLinkedIDListString());
                // Unparking clears the flag whatever device is involved, so one unpark event
                // undoes any number of earlier parks.
                IsParked = false;
            }

            // The receiving device ID keys the IVR entry, exit and termination maps in the Held,
            // Retrieved and CallCleared branches. Those branches read cd.Id without a null check,
            // so they assume the event carries a receiving device.
            DeviceId cd = convEvt.GetDeviceIdByType(DeviceType.RECEIVING);

            if (evt.MyConversationEvent.IsRemovingHold)
            {
                // While a hold is being removed, the whole update is skipped: the callback
                // override, the switch and the employee refresh. Parked state already changed
                // above stays as it is.
                Logger.Log(Level.Debug, "Call [{0}] is in the process of removinghold. Ignoring UpateCallInfo", GetLinkedIDListString());
                return;
            }


            DeviceId sde = evt.GetDeviceIdByType(DeviceType.CALLED);
            // In case of Callback, conversationEvent CalledDevice always populated with first calledDevice. We have to override CalledDevice with last 
            // Special DN object and add the device to AffectedDevices list. So that leg can be identified as CallBack leg and will be linked accordingly.
            if (sde is not null && sde.Id != null)
                if (SpecialDnToDeviceMap.ContainsKey(sde.Id))
                {
                    // Every mapped device is appended to AffectedDevices, so RefreshEmployeeInbox
                    // later sees it. The called ID is rewritten once per entry, so when the map
                    // holds several devices, the last one enumerated becomes the called ID.
                    SpecialDnToDeviceMap.Values.ForEach(c =>
                    {
                        evt.AffectedDevices.Add(c);
                        evt.ModifyDeviceId(DeviceType.CALLED, c.ID);
                        Logger.Log(Level.Debug, "UpdateCallInfo - update ConvEvent CalledDevice - SpecialDN Map Override with -[{0}]", c.ID);
                    });
                }

            // Scratch slots for the resolved calling device and for the receiving or called
            // device, used only in the channel branch.
            Device sed = null;
            Device ced = null;

            switch (evt.EventType)
            {
                case EventType.RESPONSE:
                    // A response records the primary device on the call path at the event time. It
                    // also remembers the connection's call ID as queued and offered, adding it
                    // only once. Established later removes the ID again.
                    SetPath(convEvt.PrimaryDevice.PKey, convEvt.EventTime);

                    if (evt.ConnectionID is not null)
                    {
                        if (!QueuedOfferredCallIds.Contains(evt.ConnectionID.CallId))
                        {
                            QueuedOfferredCallIds.Add(evt.ConnectionID.CallId);
                        }
                    }
                    break;
                case EventType.NetworkReached:
                    // Add Asterisk PBX conference number to CallInfoParticipants so that we can determine we are in Asterisk conference
                    // and also ASM check whether is private call or not
                    UpdateCallInfoParticipants(evt, evt.GetDeviceIdByType(DeviceType.NETWORK), false);
                    break;
                case EventType.Held:
                    // Only the first Held per receiving device is kept as its IVR entry time. For
                    // example, holds at times t1 and then t2 on the same device leave t1 stored,
                    // and the later hold is ignored.
                    if (!string.IsNullOrEmpty(cd.Id) && !CallEnteredIVR.ContainsKey(cd.Id))
                        CallEnteredIVR.Add(cd.Id, convEvt.EventTime);
                    break;
                case EventType.Retrieved:
                    // A retrieval resets the kill time to 20 seconds and adds the receiving device
                    // as a participant. It keeps only the first retrieval per device as the IVR
                    // exit time.
                    callKillTimeSeconds = 20;
                    UpdateCallInfoParticipants(evt, cd, false);
                    if (!string.IsNullOrEmpty(cd.Id) && !CallExitedIVR.ContainsKey(cd.Id))
                        CallExitedIVR.Add(cd.Id, convEvt.EventTime);
                    break;
                case EventType.CallCleared: //CallFinish.
                    // When the call clears, the receiving device is added as a participant. Its
                    // first clear time is kept as the IVR termination time.
                    UpdateCallInfoParticipants(evt, cd, false);
                    if (!string.IsNullOrEmpty(cd.Id) && !CallTerminatedIVR.ContainsKey(cd.Id))
                        CallTerminatedIVR.Add(cd.Id, convEvt.EventTime);
                    break;
                case EventType.Established:
                    if (evt.ConnectionID is not null)
                    {
                        // Answering ends the queued-and-offered state for this connection's call
                        // ID.
                        QueuedOfferredCallIds.Remove(evt.ConnectionID.CallId);
                    }

                    // Check that this Link's GlobalCallId is a prospect (current value of OriginalGlobalCallId) and we have a
                    // non-null DefaultGlobalCallId.
                    if (ProspectOriginalCallId == OriginalGlobalCallId && !string.IsNullOrEmpty(DefaultGlobalCallId))
                    {
                        // Reverting to the default ID undoes the prospect swap that the
                        // SipAssociatedData and Transferred branches make for a call created for a
                        // transfer. Those branches set DefaultGlobalCallId to the old original ID,
                        // so restoring it puts the pre-transfer ID back.
                        Logger.Log(Level.Debug, "Established received.Updatinf OrignalGlobalCallId to [{0}]: from [{1}]. This is mostly likley due to a transfer being rejected",DefaultGlobalCallId, OriginalGlobalCallId);
                        this.OriginalGlobalCallId = DefaultGlobalCallId;
                    }

                    //Check consultation call handling for transfer
                    if (convEvt.IsNative && convEvt.ConversationMetadata.IsNativeConference
                           || convEvt.ConversationMetadata.WasEverInConference)
                    {
                        // Because && binds tighter than ||, this branch runs for a native event on
                        // a native conference, or for any call that was ever in a conference. The
                        // answering device joins the participants. If at most two participants
                        // remain and the PBX type is none of the four conference-capable types,
                        // both conference flags are cleared.
                        UpdateCallInfoParticipants(evt, evt.GetDeviceIdByType(DeviceType.ANSWERING), false);
                        if (CallInfoParticipants.Count <= 2 && convEvt.Media.PBXType != PbxType.MX_T && convEvt.Media.PBXType != PbxType.ASM
                            && convEvt.Media.PBXType != PbxType.Asterisk_Internal_Agent_Conference && convEvt.Media.PBXType != PbxType.Asterisk_External_Agent_Conference)
                        {
                            IsNativeConference = IsConference = false;
                        }
                    }
                    else
                    {
                        // Outside a conference, the primary device is added as a receiving
                        // participant, wrapped in a new DeviceId.
                        UpdateCallInfoParticipants(evt, new DeviceId(DeviceType.RECEIVING, evt.PrimaryDeviceId.DeviceId),
                            false);
                    }

                    break;
                case EventType.Originated: //This should be really a beginning of call. But we are not handling that in the code right now.

                    if (convEvt.PrimaryDevice != null)
                    {
                        // The primary device is reloaded from the device manager by its key. A
                        // statistics employee contributes its first SIP agent, and a device that
                        // is itself an Agent overrides that choice.
                        var device = MyDeviceMgr.GetDeviceByPkey(convEvt.PrimaryDevice.PKey);
                        Agent agent = null;

                        StatisticsEmployee tempEmp = device as StatisticsEmployee;

                        if (tempEmp != null)
                        {
                            agent = tempEmp.SIPAgents.Values.FirstOrDefault();
                        }

                        if (device is Agent)
                        {
                            agent = device as Agent;
                        }

                        if (agent != null)
                        {
                            // The agent's key, as a string, is stored as the receiving agent. When
                            // no agent is found, nothing is written.
                            UpdateCallInfo(c_RECEIVING_AGENT_KEY, agent.PKey.ToString(), false, false);
                        }
                    }

                    break;
                case EventType.RemovedFromConference:
                    // Only a removal caused by a transfer hangup changes participants. The
                    // removing device is always added. The queue device is added as well unless it
                    // resolves to a known queue by its dialable number on the media's cluster, or
                    // to a device by its SIP endpoint. With no queue ID at all, the flag stays
                    // true.
                    if (convEvt.EventCause == EventCause.TRANSFER_HANGUP)
                    {
                        DeviceId toRemove = convEvt.GetDeviceIdByType(DeviceType.REMOVING);
                        UpdateCallInfoParticipants(evt, toRemove, false);

                        DeviceId queue = convEvt.GetDeviceIdByType(DeviceType.Queue);
                        bool addToparticipants = true;
                        if (queue != null)
                        {
                            addToparticipants = MyDeviceMgr.GetQueueByDialable(evt.Media.Cluster, queue.Dialable) == null
                                                && MyDeviceMgr.GetDeviceBySipEndpoint(queue.Id) == null;
                        }
                        if (addToparticipants)
                        {
                            UpdateCallInfoParticipants(evt, queue, true);
                        }

                        refreshEmployees = true;
                    }
                    break;
                case EventType.ChannelStatus:
                case EventType.ChannelCreate: //Got ANI
                    // ChannelStatus and ChannelCreate share this branch. Only ChannelCreate
                    // records the caller number for a callback request.
                    if (evt.EventType == EventType.ChannelCreate)
                    {
                        SetCallBackRequestCallerNumber(evt);
                    }

                    if (evt.EventCause == EventCause.TRANSFER_HANGUP)
                    {
                        // A transfer hangup re-stores the oldest call ID and ends the branch. The
                        // refresh flag is still false at this point, so no employee refresh
                        // follows.
                        UpdateCallInfo(c_OLDEST_GLOBAL_CALL_ID, this.OldestCallId, true, false);
                        break;
                    }

                    if ((evt.EventType == EventType.ChannelStatus) &&
                        (evt.EventCause == EventCause.CALL_MONITORING_START || evt.EventCause == EventCause.BARGE_IN))
                    {
                        // Monitoring-start and barge-in status events return from the method,
                        // leaving from/to data and employees untouched.
                        return;
                    }

                    // Any channel event that passes the checks above marks the call as not native.
                    Native = false;

                    if (evt.GetDeviceByType(DeviceType.MONITORING) is not null)
                    {
                        // Call Recording: Added for  Native/RX warn monitoring device
                        MonitoringDevices.Add(evt.GetDeviceIdByType(DeviceType.CALLED).Id);
                        // When the event names a monitoring device, the called ID is recorded as a
                        // monitoring device and the monitoring ID as a monitored device. The
                        // method then returns, so from/to data is not updated by this event.
                        MonitoredDevices.Add(evt.GetDeviceIdByType(DeviceType.MONITORING).Id);
                        return;
                    }

                    if (evt.PrimaryDevice != null)
                    {
                        Logger.Log(Level.Debug, "ChannelCreate received. Populating call info for call [{0}]: ANI[{1}]",
                            UniqueID, evt.PrimaryDevice.ID);
                        // A busy ChannelStatus fills ANI, caller name, to-address and to-name from
                        // the originating and receiving parties. Values from the bare DeviceId are
                        // written first with both flags cleared. Values from a resolved Device
                        // follow with both flags set, and an Employee supplies its line URI in
                        // place of its device ID.
                        if ((evt.EventType == EventType.ChannelStatus) && (evt.EventCause == EventCause.busy))
                        {
                            DeviceId dTmp = evt.GetDeviceIdByType(DeviceType.ORIGINATING);
                            if (dTmp is not null)
                            {
                                UpdateCallInfo(c_ANI_KEY, dTmp.Id, false, false);
                                if (!string.IsNullOrEmpty(dTmp.CLID))
                                {
                                    UpdateCallInfo(c_CALLER_NAME_KEY, dTmp.CLID, true, true);
                                }
                            }

                            Device dTmpDevice = evt.GetDeviceByType(DeviceType.ORIGINATING);
                            if (dTmpDevice is not null)
                            {
                                if (dTmpDevice is Employee)
                                {
                                    UpdateCallInfo(c_ANI_KEY, (dTmpDevice as Employee).LineUri, true, true);
                                }
                                else
                                {
                                    UpdateCallInfo(c_ANI_KEY, dTmpDevice.ID, true, true);
                                }
                                UpdateCallInfo(c_CALLER_NAME_KEY, dTmpDevice.Name, true, true);
                            }

                            // If the receiving party resolves to no device, its DeviceId alone
                            // supplies the to-name from its CLID and the to-address from its ID.
                            DeviceId cedId = convEvt.GetDeviceIdByType(DeviceType.RECEIVING);
                            ced = convEvt.GetDeviceByType(DeviceType.RECEIVING);
                            if (ced is not null)
                            {
                                if (ced is Employee)
                                {
                                    UpdateCallInfo(c_TO_ADDRESS, (ced as Employee).LineUri, true, true);
                                }
                                else
                                {
                                    UpdateCallInfo(c_TO_ADDRESS, ced.ID, true, true);
                                }
                                UpdateCallInfo(c_TO_NAME, ced.Name, true, true);
                            }
                            else if (cedId is not null)
                            {
                                UpdateCallInfo(c_TO_NAME, cedId.CLID, false, false);
                                UpdateCallInfo(c_TO_ADDRESS, cedId.Id, false, false);
                            }
                        }
                        else
                        {
                            // For other channel events, ANI is the primary device's line URI when
                            // it is an Employee, and its device ID otherwise.
                            Employee e = evt.PrimaryDevice as Employee;
                            UpdateCallInfo(c_ANI_KEY, e == null ? evt.PrimaryDevice.ID : e.LineUri, false, false);
                        }

                        refreshEmployees = true;
                    }

                    // Both calling and called IDs must exist and differ. Otherwise the method
                    // returns here, skipping the employee refresh even when the ANI step above set
                    // the flag. For example, a channel whose calling and called IDs are both the
                    // same extension stops here.
                    DeviceId did = convEvt.GetDeviceIdByType(DeviceType.CALLING);
                    DeviceId dxd = convEvt.GetDeviceIdByType(DeviceType.CALLED);
                    if (did == null || dxd == null)
                        return;

                    if (did.Id == dxd.Id)
                        return;

                    if (did != null)
                    {
                        sed = convEvt.GetDeviceByType(DeviceType.CALLING);
                        // The calling ID is stored as the from-address. Caller and from names come
                        // from the resolved device, whose name also goes into the tracker's
                        // name-to-number mapping, or else from the CLID. When neither exists, the
                        // names are left unchanged.
                        UpdateCallInfo(c_FROM_ADDRESS, did.Id, false, false);

                        if (sed is not null)
                        {
                            Tracker.AddOrUpdateCallerNameAndNumberMapping(did.Id, sed.Name, false);
                            UpdateCallInfo(c_CALLER_NAME_KEY, sed.Name, false, false);
                            UpdateCallInfo(c_FROM_NAME, sed.Name, false, false);
                        }
                        else if (!string.IsNullOrEmpty(did.CLID))
                        {
                            UpdateCallInfo(c_CALLER_NAME_KEY, did.CLID, false, false);
                            UpdateCallInfo(c_FROM_NAME, did.CLID, false, false);
                        }

                        refreshEmployees = true;
                    }

                    //B torecieve/offering device is available from SIP message
                    if (dxd != null)
                    {
                        // When DNIS is already stored, to-data comes from the device found for
                        // that SIP endpoint at the media's site, with an offboard media server
                        // supplying the endpoint's own name. If the DNIS matches no device,
                        // to-data is left as is. Without DNIS, the called ID and the called
                        // device's name, or else its CLID, are used.
                        string dt = GetData(c_DNIS_KEY);

                        if (!string.IsNullOrEmpty(dt))
                        {
                            var offBoardMedia = MyDeviceMgr.GetDeviceBySipEndpoint(convEvt.Media.FKSite, dt);
                            if (offBoardMedia != null)
                            {
                                UpdateCallInfo(c_TO_ADDRESS, dt, false, false);
                                if (offBoardMedia is OffboardMediaServer)
                                {
                                    var sipEndPointName = MyDeviceMgr.GetSipEndPointName(offBoardMedia.ID, dt);
                                    UpdateCallInfo(c_TO_NAME, sipEndPointName, false, false);
                                }
                                else
                                {
                                    UpdateCallInfo(c_TO_NAME, offBoardMedia.Name, false, false);
                                }
                            }
                        }
                        else
                        {
                            UpdateCallInfo(c_TO_ADDRESS, dxd.Id, false, false);
                            ced = convEvt.GetDeviceByType(DeviceType.CALLED);
                            if (ced != null)
                            {
                                UpdateCallInfo(c_TO_NAME, ced.Name, false, false);
                            }
                            else
                            {
                                UpdateCallInfo(c_TO_NAME, dxd.CLID, false, false);
                            }
                        }

                        refreshEmployees = true;
                    }
                    break;
                case EventType.SipAssociatedData:
                    // Associated SIP data is applied only while the call is initiated or ringing;
                    // an offered call retrieved before the offer is handled separately below.
                    if (convEvt.DeviceState == DeviceState.INITIATED
                        || convEvt.DeviceState == DeviceState.RINGING
                        )
                    {
                        DeviceId ccid = convEvt.GetDeviceIdByType(DeviceType.CALLED);

                        // CSTA Monitoring Device Filter 
                        // added ignore monitoring device with outbound call (bug 2956461 )
                        if (ccid.Id == convEvt.GetDeviceIdByType(DeviceType.CALLING).Id)
                            break;

                            // DNIS has first priority. It is used only when the call was not
                            // created for a transfer, the DNIS resolves to a device at the media's
                            // site, and the event has no resolved called device. A match sets
                            // useSipDataFlag so that the called CLID below is not applied.
                            string dtx = GetData(c_DNIS_KEY);
                            bool useSipDataFlag = false;

                            Device toDevice = evt.GetDeviceByType(DeviceType.CALLED);

                            if (!string.IsNullOrEmpty(dtx) && !IsCallCreatedForTransfer)
                            {
                                var offboardMedia = MyDeviceMgr.GetDeviceBySipEndpoint(convEvt.Media.FKSite, dtx);

                                if (offboardMedia != null && toDevice == null)
                                {
                                    UpdateCallInfo(c_TO_ADDRESS, dtx, false, false);
                                    if (offboardMedia is OffboardMediaServer)
                                    {
                                        var sipEndPointName = MyDeviceMgr.GetSipEndPointName(offboardMedia.ID, dtx);
                                        UpdateCallInfo(c_TO_NAME, sipEndPointName, false, false);
                                    }
                                    else
                                    {
                                        UpdateCallInfo(c_TO_NAME, offboardMedia.Name, false, false);
                                    }
                                    useSipDataFlag = true;
                                }
                            }

                            // Otherwise, a called CLID that is not the literal outbound-call text
                            // replaces both to-name and to-address after they are cleared. The
                            // name comes from the resolved called device when there is one, and
                            // from the CLID otherwise.
                            if (!useSipDataFlag && !string.IsNullOrEmpty(ccid.CLID) && !ccid.CLID.Equals("Outbound Call"))
                            {
                                string calledDeviceName = toDevice == null ? ccid.CLID : toDevice.Name;

                                // ResetCallInfo ToName and ToAddress as we have priority for SIPData
                                ResetCallInfo(c_TO_NAME);
                                ResetCallInfo(c_TO_ADDRESS);

                                UpdateCallInfo(c_TO_NAME, calledDeviceName, true, false);
                                UpdateCallInfo(c_TO_ADDRESS, ccid.Id, true, false);
                            }

                            // For a call created for a transfer, the prospect ID becomes the
                            // original and the old original is kept as the default. The flag is
                            // cleared so the swap happens only once, and Established may later
                            // revert it.
                            if (IsCallCreatedForTransfer)
                            {
                                this.DefaultGlobalCallId = this.OriginalGlobalCallId;
                                this.OriginalGlobalCallId = this.ProspectOriginalCallId;
                                IsCallCreatedForTransfer = false;
                            }

                            // The inbox refresh covers every affected device, including those
                            // appended by the special-DN override above.
                            RefreshEmployeeInbox(evt);
                            refreshEmployees = true;
                    }
                    else if (convEvt.DeviceState == DeviceState.OFFERED 
                        && convEvt.EventCause == EventCause.RETRIEVED_BEFORE_OFFER)
                    {
                        // An offered call that was retrieved before the offer adds its answering
                        // device as a participant.
                        UpdateCallInfoParticipants(evt, evt.GetDeviceIdByType(DeviceType.ANSWERING), false);
                    }
                    break;
                case EventType.Conference:
                    // Every Conference event sets IsConference except a native one on an Asterisk
                    // PBX. Independently, for a native event on a native conference, every device
                    // ID of type UNKNOWN is added as a participant.
                    if (convEvt.IsNative == true 
                        && convEvt.Media != null 
                        && convEvt.Media.PBXType == PbxType.Asterisk)
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Debug, "ignoring setting call to IsConference as its native for MiVC and we will set it in a later place");
                    }
                    else
                    {
                        IsConference = true;
                    }

                    if (convEvt.IsNative == true 
                        && convEvt.ConversationMetadata != null 
                        && convEvt.ConversationMetadata.IsNativeConference)
                    {
                        foreach (DeviceId dd in convEvt.DeviceIDs.Where(d => d.DeviceType == DeviceType.UNKNOWN))
                        {
                            UpdateCallInfoParticipants(evt, dd, true);
                        }
                    }

                    break;
                case EventType.Transferred:
                case EventType.TransferConferenced:

                    // Native transfer events pass false as the third argument to the from/to
                    // updates that use this flag, in place of true.
                    bool allowCallerName = true;

                    if (evt.IsNative)
                    {
                        allowCallerName = false;
                    }

                    // A Transferred event during a callback conference changes nothing, not even
                    // the transfer-created ID swap. A TransferConferenced event always takes the
                    // else path.
                    if (convEvt.EventType == EventType.Transferred
                        && IsCallbackConference())
                    {
                        //do nothing for callback in Conference
                    }
                    else
                    {
                        // Hold initiators are cleared before the from/to rewrite. The calling and
                        // called IDs are dereferenced without null checks, so this path assumes
                        // the event carries both.
                        ClearAllHoldInitiators();
                        // Update the last messgae, because this event has from and to nubmers
                        DeviceId didA = evt.GetDeviceIdByType(DeviceType.CALLING);
                        DeviceId didB = evt.GetDeviceIdByType(DeviceType.CALLED);

                        Device deviceA = evt.GetDeviceByType(DeviceType.CALLING);
                        Device deviceB = evt.GetDeviceByType(DeviceType.CALLED);

                        // Each side's number is mapped to its resolved device name, or else to its
                        // CLID. The last argument records whether a device was resolved.
                        Tracker.AddOrUpdateCallerNameAndNumberMapping(didA.Id, deviceA == null ? didA.CLID : deviceA.Name, deviceA != null);
                        Tracker.AddOrUpdateCallerNameAndNumberMapping(didB.Id, deviceB == null ? didB.CLID : deviceB.Name, deviceB != null);

                        // A forwarded transfer adds the called party as a participant. A called ID
                        // listed among the special device DNs adds the calling party instead.
                        if (convEvt.EventType == EventType.Transferred && EnumHelper.IsCallForward(convEvt.EventCause))
                        {
                            UpdateCallInfoParticipants(convEvt, didB, false);
                        }

                        if (didB is not null && DraleLioSipSettings.SpecialDeviceDNs.Contains(didB.Id))
                        {
                            UpdateCallInfoParticipants(convEvt, didA, false);
                        }

                        DeviceId socketDid = evt.GetDeviceIdByType(DeviceType.TRUNK);
                        //Hack for MiVoice Boarder, because Boarder device's lineUri is extension, but ANI is PBX number
                        if (evt.IsNative && socketDid != null && !string.IsNullOrEmpty(socketDid.Id))
                        {
                            // From here on, the trunk ID stands in for the called ID in the
                            // comparisons, to-address and participant entry, while deviceB still
                            // holds the called device.
                            didB = evt.GetDeviceIdByType(DeviceType.TRUNK);
                        }

                        if (didA is not null && (didA.Id != didB.Id))
                        {
                            // The calling side is skipped when its ID matches the called side, or
                            // when it equals the line URI of the native transferring employee, so
                            // that ToNumber is not modified.
                            if (this.NativeTransferringDevice != null
                                && this.NativeTransferringDevice.Employee.LineUri.Equals(didA.Id))
                            {
                                //do nothing to avoid modifying ToNumber
                            }
                            else
                            {
                                // The call is marked established, and the calling ID and its name
                                // are stored as from-data. The name comes from the resolved
                                // device, or else from the CLID.
                                IsEstablished = true;

                                UpdateCallInfo(c_FROM_ADDRESS, didA.Id, allowCallerName, false);

                                if (deviceA != null)
                                {
                                    UpdateCallInfo(c_FROM_NAME, deviceA.Name, allowCallerName, false);
                                }
                                else
                                {
                                    UpdateCallInfo(c_FROM_NAME, didA.CLID, allowCallerName, false);
                                }

                                if (deviceA is not null)
                                {
                                    // The event's DeviceId gets the device name as its CLID before
                                    // it is added as a participant, so the participant entry
                                    // carries the resolved name.
                                    didA.CLID = deviceA.Name;
                                }

                                UpdateCallInfoParticipants(evt, didA, true);

                                refreshEmployees = true;
                            }
                        }

                        // The called side is processed only when its ID, possibly replaced by the
                        // trunk, differs from the calling ID.
                        if (didB is not null && (didB.Id != didA.Id))
                        {
                            string dt = GetData(c_DNIS_KEY);

                            if (!string.IsNullOrEmpty(dt) && !IsCallCreatedForTransfer)
                            {
                                //Queue check for cases when ACD group is the CALLED device after the internal queue.
                                //In this case, we want to use SIPData because the extesnion is very randomized for the internal queu acd networkCall and it won't show up as associated data
                                //and will appear like an exnteral call
                                if (MyDeviceMgr.GetQueueByDialable(convEvt.Media.Cluster, dt) == null)
                                {
                                    // The DNIS is tried as stored and then in E.164 form. A match
                                    // stores only the DNIS and its name, not to-data.
                                    var offboardMedia = MyDeviceMgr.GetDeviceBySipEndpoint(convEvt.Media.FKSite, dt);

                                    if (offboardMedia == null)
                                    {
                                        // Let's try adding the '+', but first, convert to E.164 format
                                        offboardMedia = MyDeviceMgr.GetDeviceBySipEndpoint(convEvt.Media.FKSite, dt.ToE164());
                                    }

                                    if (offboardMedia != null)
                                    {
                                        UpdateCallInfo(c_DNIS_KEY, dt, false, false);
                                        if (offboardMedia is OffboardMediaServer)
                                        {
                                            var sipEndPointName = MyDeviceMgr.GetSipEndPointName(offboardMedia.ID, dt);
                                            UpdateCallInfo(c_DNIS_NAME_KEY, sipEndPointName, false, false);
                                        }
                                        else
                                        {
                                            UpdateCallInfo(c_DNIS_NAME_KEY, offboardMedia.Name, false, false);
                                        }
                                    }

                                    // Overwrite for outbound call case
                                    var tmpName = IsCLIDOutboundCall(didB) ? didB.Id : didB.CLID;
                                    // The to-name defaults to the called ID when the CLID is the
                                    // outbound-call text, and to the CLID otherwise. Outside a
                                    // callback conference, a device found for the called ID as a
                                    // SIP endpoint replaces that name. To-name and to-address are
                                    // then cleared and rewritten, even if the DNIS matched
                                    // nothing.
                                    if (!CollectionUtil.IsNullOrEmpty(didB.Id) && !IsCallbackConference())
                                    {
                                        offboardMedia = MyDeviceMgr.GetDeviceBySipEndpoint(didB.Id);
                                        if (offboardMedia != null)
                                        {
                                            tmpName = offboardMedia.Name;
                                        }
                                    }

                                    // ResetCallInfo ToName and ToAddress as we have priority for SIPData
                                    ResetCallInfo(c_TO_NAME);
                                    ResetCallInfo(c_TO_ADDRESS);

                                    UpdateCallInfo(c_TO_NAME, tmpName, true, false);
                                    UpdateCallInfo(c_TO_ADDRESS, didB.Id, true, false);
                                }
                                else
                                {
                                    // When the DNIS is a known queue, the called device's name is
                                    // used unless this is a callback conference, in which case the
                                    // CLID is used.
                                    deviceB = evt.GetDeviceByType(DeviceType.CALLED);

                                    if (deviceB is not null && !IsCallbackConference())
                                    {
                                        UpdateCallInfo(c_TO_NAME, deviceB.Name, true, false);
                                    }
                                    else
                                    {
                                        UpdateCallInfo(c_TO_NAME, didB.CLID, true, false);
                                    }

                                    UpdateCallInfo(c_TO_ADDRESS, didB.Id, true, false);
                                }
                            }
                            else
                            {
                                // With no DNIS, or for a call created for a transfer, to-data is
                                // written with allowCallerName, and a resolved called device's
                                // name takes precedence over the CLID.
                                deviceB = evt.GetDeviceByType(DeviceType.CALLED);
                                // name will override SIP to name
                                if (deviceB is not null)
                                {
                                    UpdateCallInfo(c_TO_NAME, deviceB.Name, allowCallerName, false);
                                }
                                else
                                {
                                    UpdateCallInfo(c_TO_NAME, didB.CLID, allowCallerName, false);
                                }
                                UpdateCallInfo(c_TO_ADDRESS, didB.Id, allowCallerName, false);
                            }

                            // If call from Main site ACDGroup, skip EndpointResolution
                            string name = MyDeviceMgr.GetSipEndPointName(convEvt.Media.ID, didB.Id);
                            // The flag stays true unless the called ID has a SIP endpoint name on
                            // this media and one of the last four recorded events is a Retrieved
                            // conversation event. More than four events are required, so with
                            // exactly four it stays true. For example, with six events where the
                            // fifth is Retrieved, the flag becomes false.
                            bool createACDNumber = true;

                            if (!string.IsNullOrEmpty(name) && this.Events.Count > 4)
                            {
                                if (this.Events.Skip(this.Events.Count - 4).Any(c => c is ConversationEventData
                                                                          && (c as ConversationEventData).ConversationEvent.EventType == EventType.Retrieved))
                                {
                                    createACDNumber = false;
                                }
                            }

                            // overwrite with device name if it exists
                            if (deviceB is not null)
                            {
                                // The participant entry for the called side carries the device
                                // name in place of the CLID when a device was resolved.
                                didB.CLID = deviceB.Name;
                            }

                            UpdateCallInfoParticipants(evt, didB, createACDNumber);
                            refreshEmployees = true;
                        }

                        // The same one-time prospect swap as in the SipAssociatedData branch is
                        // applied after a transfer.
                        if (IsCallCreatedForTransfer)
                        {
                            this.DefaultGlobalCallId = this.OriginalGlobalCallId;
                            this.OriginalGlobalCallId = this.ProspectOriginalCallId;
                            IsCallCreatedForTransfer = false;
                        }
                    }
                    break;
                case EventType.Callback:
                    // A callback is handled only for native events on one of the four
                    // conference-capable PBX types. When the conversation is a conference and the
                    // stored queue key parses as a GUID of a known queue, the queue's dialable
                    // number joins as a network participant.
                    if (evt.IsNative)
                    {
                        if (evt.Media.PBXType == PbxType.MX_T
                            || evt.Media.PBXType == PbxType.ASM
                            || evt.Media.PBXType == PbxType.Asterisk_Internal_Agent_Conference
                            || evt.Media.PBXType == PbxType.Asterisk_External_Agent_Conference)
                        {
                            Guid queue;
                            if (convEvt.ConversationMetadata != null
                                && convEvt.ConversationMetadata.IsConference
                                && Guid.TryParse(GetData(c_QUEUE_KEY), out queue))
                            {
                                var q = MyDeviceMgr.GetQueueByPkey(queue);
                                if (q != null)
                                {
                                    UpdateCallInfoParticipants(evt, new DeviceId(DeviceType.NETWORK, q.Dialable), false);
                                }
                            }

                            break;
                        }
                    }

                    break;
            }

            if (refreshEmployees)
            {
                // Only devices that are Employees are refreshed. A calling or called device of any
                // other type, or an absent one, is skipped.
                var callingEmp = evt.GetDeviceByType(DeviceType.CALLING) as Employee;
                var calledEmp = evt.GetDeviceByType(DeviceType.CALLED) as Employee;
                if (callingEmp != null)
                {
                    callingEmp.UpdateCallInfoData(this);
                }
                if (calledEmp != null)
                {
                    calledEmp.UpdateCallInfoData(this);
                }
            }
        }

        /// <summary>
        /// Checks if the evt's device is a special DN.
        /// </summary>
        /// <param name="convEvt"></param>
        /// <param name="deviceType">The type of the device to check.</param>
        /// <returns></returns>
        private bool IsSpecialDN(ConvEvent convEvt, DeviceType deviceType)
        {
            // The result is true only when the event has an ID of the given type and that ID is
            // listed in the SIP settings' special device DNs. A missing party gives false.
            bool isSpecial = false;
            string[] specialDeviceDNs = DraleLioSipSettings.SpecialDeviceDNs;

            DeviceId party = convEvt.GetDeviceIdByType(deviceType);
            if (party != null)
            {
                isSpecial = specialDeviceDNs.Contains(party.Id);

            }
            return isSpecial;
        }

        /// <summary>
        /// Checks if the given party is an outbound call. Encapsulated here for readability.
        /// </summary>
        /// <param name="party"></param>
        /// <returns></returns>
        private bool IsCLIDOutboundCall(DeviceId party)
        {
            // A null party or an empty CLID is never an outbound call. Otherwise the CLID is
            // compared with c_OutboundCall, ignoring case under the invariant culture.
            if (party == null || string.IsNullOrEmpty(party.CLID)) return false;
            return party.CLID.Equals(c_OutboundCall, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Updates call info from and to data
        /// </summary>
        /// <param name="evt"></param>
        private void UpdateCallInfoFromAndTo(ConvEvent evt)
        {
            // The caller name and to-name come from the resolved devices when present, and from
            // the CLIDs otherwise, while ANI and to-address always come from the IDs. Both IDs are
            // dereferenced, so the event must carry a calling and a called ID.
            DeviceId fromID = evt.GetDeviceIdByType(DeviceType.CALLING);
            DeviceId toID = evt.GetDeviceIdByType(DeviceType.CALLED);

            Device fromDN = evt.GetDeviceByType(DeviceType.CALLING);
            if (fromDN != null)
            {
                UpdateCallInfo(c_CALLER_NAME_KEY, fromDN.Name, true, false);
            }
            else
            {
                UpdateCallInfo(c_CALLER_NAME_KEY, fromID.CLID, true, false);
            }
            UpdateCallInfo(c_ANI_KEY, fromID.Id, true, false);

            Device toDN = evt.GetDeviceByType(DeviceType.CALLED);
            if (toDN != null)
            {
                UpdateCallInfo(c_TO_NAME, toDN.Name, true, false);
            }
            else
            {
                UpdateCallInfo(c_TO_NAME, toID.CLID, true, false);
            }

            UpdateCallInfo(c_TO_ADDRESS, toID.Id, true, false);
        }

        /// <summary>
        /// Checks if to name is an outbound call so the name can be overwritten
        /// </summary>
        /// <returns></returns>
        private bool IsOverwriteExternalName()
        {
            // The stored to-name is lower-cased and then compared with c_OutboundCall. GetData
            // must return a non-null string here for the call to succeed.
            return GetData(c_TO_NAME).ToLower().Equals(c_OutboundCall);
        }

        private void RefreshEmployeeInbox(ConvEvent evt)
        {
            // Each affected device is reloaded by its key from the device manager. Only
            // StatisticsEmployee instances update their inbox item from the event, and other
            // devices are passed over.
            foreach (Device d in evt.AffectedDevices)
            {
                StatisticsEmployee se = MyDeviceMgr.GetDeviceByPkey(d.PKey) as StatisticsEmployee;
                if (se != null)
                {
                    se.UpdateInboxItem(evt);
                }
            }
        }

        #endregion
    }
}
