using System;
using System.Threading.Tasks;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Routing.Common;
using jaltaRen.Routing.Workflow.Common;
using jaltaRen.Server.Messaging;
using Elderix.PlatformGateway.Utils;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider :
        VoiceMediaProvider, IFreeSwitchActions
    {
        #region Consultation Transfer

        /// <summary>
        /// Joins the waiting caller with the agent's consultation leg when a supervised transfer
        /// completes. force skips the agent-leg tag checks. reverseBridgeOrder swaps which session
        /// starts the bridge. hangupAfterbridge picks the park behaviour on both legs. Exceptions
        /// from the bridge calls are logged and not rethrown.
        /// </summary>
        async public Task ConsultationBridge(IAudioVideoCallSession calledParty, bool force, bool reverseBridgeOrder, bool hangupAfterbridge)
        {
            FreeswitchAudioVideoCallSession callingParty = null;
            bool BridgeCompleted = false;
            bool CallerIdSwapped = false;
            FreeswitchAudioVideoCallSession tempSession = null;
            string CalledDeviceUri = "";
            string CalledPartyId = "";
            string CallingDeviceUri = "";
            string CallingPartyId = "";

            try
            {
                // Music on hold stays cancelled for the whole join. The finally block turns it
                // back on for whichever sessions calledParty and callingParty hold when it runs.
                calledParty.CancelMoh = true;

                // The main path runs only for an agent leg tagged by a supervised transfer, or
                // when forced. Otherwise the fallback below is tried.
                if (calledParty.Tags.ContainsKey(FSUtils.SupervisedTransferAgentLeg) ||
                    force
                    )
                {
                    (calledParty as FreeswitchAudioVideoCallSession).BreakAll();

                    // The called party's OtherPartyCallId is the waiting caller's leg. If no
                    // conversation exists for it, nothing is bridged here and the fallback runs.
                    var CallingparticipantConversation = mConversationMgr.GetConversation(calledParty.OtherPartyCallId);

                    if (CallingparticipantConversation != null)
                    {
                        callingParty = CallingparticipantConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession;

                        callingParty.CancelMoh = true;

                        if (force || (calledParty.Tags.ContainsKey(FSUtils.SupervisedTransferAgentLeg) &&
                            calledParty.CallLegExists(calledParty.Tags[FSUtils.SupervisedTransferAgentLeg]))
                            )
                        {
                            // The original called session is kept so the two roles can be swapped
                            // when reverseBridgeOrder is set.
                            tempSession = (calledParty as FreeswitchAudioVideoCallSession);

                            if (reverseBridgeOrder)
                            {
                                calledParty = callingParty;
                                callingParty = tempSession;
                            }

                            CalledDeviceUri = "";
                            CalledPartyId = "";
                            CallingDeviceUri = "";
                            CallingPartyId = "";

                            // When each leg already records a link to the other, the identities
                            // come from those link tuples. Item2 is the device URI and Item3 is
                            // the party id. Otherwise they are rebuilt from the numbers and names
                            // on the legs.
                            if (callingParty.OtherPartiesConnectedTo.ContainsKey(calledParty.CallId) &&
                                calledParty.OtherPartiesConnectedTo.ContainsKey(callingParty.CallId))
                            {
                                // The outbound tuple is the calling leg's view of the called leg.
                                // The inbound tuple is the reverse view.
                                Tuple<PartyTypes, string, string> outboundParty = callingParty.OtherPartiesConnectedTo[calledParty.CallId];
                                Tuple<PartyTypes, string, string> inboundParty = calledParty.OtherPartiesConnectedTo[callingParty.CallId];

                                if (inboundParty != null)
                                {
                                    CalledDeviceUri = inboundParty.Item2;
                                    CalledPartyId = inboundParty.Item3;
                                }

                                if (outboundParty != null)
                                {
                                    CallingDeviceUri = outboundParty.Item2;
                                    CallingPartyId = outboundParty.Item3;
                                }

                                Logger.Log(this, Level.Info, "Consulation Bridge From [{0}] To [{1}] for CallingParty [{2}]", CalledDeviceUri, CallingDeviceUri, callingParty.CallId);

                                // the user in the calling party and the device in the called party
                                callingParty.UpdateCallerFromHeader(CalledDeviceUri, CalledPartyId);
                                callingParty.UpdateCalleeSipToHeader(CallingDeviceUri, CallingPartyId);

                                (calledParty as FreeswitchAudioVideoCallSession).UpdateCallerFromHeader(CalledDeviceUri, CalledPartyId);
                                (calledParty as FreeswitchAudioVideoCallSession).UpdateCalleeSipToHeader(CallingDeviceUri, CallingPartyId);
                            }
                            else
                            {
                                var calleeNumber = (calledParty as FreeswitchAudioVideoCallSession).GetCalleeNumber();

                                var agent = mConfigProvider.GetAgentBySipAddress(
                                    FSHelper.GetDeviceNumber(calleeNumber),
                                    CallingparticipantConversation.MediaRecord.GetVariableData<Guid>("<<SiteId>>"));

                                var calleeName = (calledParty as FreeswitchAudioVideoCallSession).GetCalleeName();

                                if (agent != null)
                                {
                                    var agentName = agent.Name;
                                }

                                // The current numbers and names are read before any header is
                                // rewritten. The rewrites below depend on these original values.
                                string newCallerNumber = (calledParty as FreeswitchAudioVideoCallSession).GetCallerNumber();
                                string newCallerName = (calledParty as FreeswitchAudioVideoCallSession).GetCallerName();
                                string agentCallerNumber = callingParty.GetCallerNumber();
                                string agentCallerName = callingParty.GetCallerName();
                                string agentCalleeNumber = callingParty.GetCalleeNumber();
                                string agentCalleeName = callingParty.GetCalleeName();

                                if (calledParty.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                                {
                                    var consultConversation = mConversationMgr.GetConversation(calledParty.Tags[FSUtils.SupervisedTransferCustomerLeg]);

                                    if (consultConversation != null)
                                    {
                                        var fromPhone = GetTagValue(consultConversation.MediaRecord, BlindTransferFromPhone);

                                        // The tag is stored as text, so only the exact string
                                        // "true" enables this case.
                                        if (fromPhone == "true")
                                        {

                                            var callerNumber = GetTagValue(consultConversation.MediaRecord, sBlindTransferCallerNumber);

                                            if (!string.IsNullOrEmpty(callerNumber))
                                            {
                                                // This is a special use case where a call is transfered or consulation transfered using the phone
                                                // then both blind transferred and consult transfered to itself, these need to be put back into a valid state
                                                // from here, it is used to detect these calls, the values are set an cleared from the calling leg and is set using SetCallerAndNumber in 
                                                // ChangeCallProperties.
                                                Logger.Log(this, Level.Info, "Consultation of a special case of blind transfer using the phone and self caller performing the transfer using Name [{0}] and Number [{1}] callingPartyId [{2}]", agentCallerName, agentCallerNumber, callingParty.CallId);

                                                // The caller details saved on the tags replace the
                                                // agent's own details. The self-transfer then shows
                                                // the original caller.
                                                agentCallerNumber = callerNumber;
                                                agentCallerName = GetTagValue(consultConversation.MediaRecord, sBlindTransferCallerName);

                                                // The tags are removed after use so this special
                                                // case is applied only once per transfer.
                                                RemoveTag(consultConversation.MediaRecord, sBlindTransferCallerName);
                                                RemoveTag(consultConversation.MediaRecord, sBlindTransferCallerNumber);
                                                RemoveTag(consultConversation.MediaRecord, BlindTransferFromPhone);

                                                // this is a special case of when transferring a call using the phone, need to make sure the calling party
                                                // has the correct original details on the leg once this consulation transfer is complete
                                                callingParty.Connection.SetVariable(
                                                    string.Format("{0} {1}", FreeSwitchEventKeys.ElderixCustomUseCallerNameAndNumber,
                                                    string.Format("{0}|{1}", agentCallerName, agentCallerNumber)), callingParty.CallId);

                                                callingParty.Connection.SetVariable(
                                                    string.Format("{0} {1}", FreeSwitchEventKeys.ElderixCustomUseCallerNameAndNumber,
                                                    string.Format("{0}|{1}", agentCallerName, agentCallerNumber)), calledParty.CallId);


                                                CallerIdSwapped = true;

                                                // If true this will cause the park to occur using the ParkAndHangupIfLast appliction
                                                // If not we will use a regular park application which will not 
                                                // hangup on the breaking of the link
                                                calledParty.SetHangupAndParkAfterBridge(hangupAfterbridge);

                                                // A leg carrying DeadConnectingCallId came from a
                                                // reverted failed consult. For such a leg, the
                                                // consult conversation's session starts the bridge
                                                // instead. The park setting is applied to that
                                                // session as well.
                                                if (callingParty.Tags.ContainsKey("DeadConnectingCallId"))
                                                {
                                                    // If we had a failed Consult Transfer and we were able to revert we will have replaced the calling participant with the queue call Id
                                                    // This means the A leg for future supervised transfers and completions. However we don't have this in the outer leg so we resort back.
                                                    Logger.Log(this, Level.Info, "Using callId [{0}] instead of [{1}] as the callingParaty", callingParty.CallId, consultConversation.VoiceConversationSession.CallId);
                                                    callingParty.CancelMoh = false;
                                                    callingParty = consultConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession;
                                                    callingParty.SetHangupAndParkAfterBridge(hangupAfterbridge);
                                                }
                                            }
                                        }
                                    }
                                }

                                // These values are kept so the same headers can be applied again
                                // after the bridge.
                                CalledDeviceUri = agentCallerNumber;
                                CalledPartyId = agentCallerName;
                                CallingDeviceUri = newCallerNumber;
                                CallingPartyId = newCallerName;

                                // we need the Caller Name and Number on the customer and assigned on the callingParty
                                // so it's blind transfer/committed

                                // the user in the calling party and the device in the called party
                                callingParty.UpdateCallerFromHeader(agentCallerNumber, agentCallerName);
                                callingParty.UpdateCalleeSipToHeader(newCallerNumber, newCallerName);
                                (calledParty as FreeswitchAudioVideoCallSession).UpdateCallerFromHeader(agentCallerNumber, agentCallerName);
                                (calledParty as FreeswitchAudioVideoCallSession).UpdateCalleeSipToHeader(newCallerNumber, newCallerName);
                            }

                            // If true this will cause the park to occur using the ParkAndHangupIfLast appliction
                            // If not we will use a regular park application which will not 
                            // hangup on the breaking of the link
                            callingParty.SetHangupAndParkAfterBridge(hangupAfterbridge);
                            // Existing links on the calling leg are broken first, so the bridge
                            // starts from an unlinked leg.
                            callingParty.BreakAll();

                            bool IsBridged = false;

                            try
                            {
                                Logger.Log(Level.Info, "ConsultationBridge callingParty [{0}] calledParty [{1}]", callingParty.CallId, calledParty.CallId);

                                // A failure here is only logged. The header check that follows
                                // decides whether a second attempt is made.
                                await callingParty.Bridge(calledParty.CallId, false, false);
                            }
                            catch (Exception exp)
                            {
                                Logger.Log(this, exp);
                            }

                            if (CallerIdSwapped)
                            {
                                // We need to instruct FS to intercept a possible CHANNEL_DESTROY event for our calling participant going into VOICE_RESET which should be ignored and retained.
                                // Short space of time but the bridge request does execute the block and the necessary events do occur. Reset signaling.
                                callingParty.Connection.SetVariable(string.Format("{0}", FreeSwitchEventKeys.ElderixCustomUseCallerNameAndNumber), callingParty.GlobalCallId);
                            }

                            // Ensure that the called party gets the Hangup and parkcommands
                            // this is done to ensure the original call flow happens
                            calledParty.SetHangupAndParkAfterBridge(hangupAfterbridge);

                            // check if the calls bridged correctly
                            string innerisFromCallerNumberCall1 = "";
                            string innerisFromCallerNameCall1 = "";
                            string innerisToCallerNumberCall1 = "";
                            string innerisToCallerNameCall1 = "";
                            string innerisFromCallerNumberCall2 = "";
                            string innerisFromCallerNameCall2 = "";
                            string innerisToCallerNumberCall2 = "";
                            string innerisToCallerNameCall2 = "";

                            // The headers are read back from both legs after the bridge. If the
                            // from name equals the to name on either leg, the join is treated as
                            // wrong and retried once.
                            GetCalleeAndCallerInformation(callingParty, ref innerisFromCallerNumberCall1, ref innerisFromCallerNameCall1, ref innerisToCallerNumberCall1, ref innerisToCallerNameCall1, "Complete Transfer After Bridge");

                            GetCalleeAndCallerInformation(calledParty, ref innerisFromCallerNumberCall2, ref innerisFromCallerNameCall2, ref innerisToCallerNumberCall2, ref innerisToCallerNameCall2, "Complete Transfer After Bridge");

                            if (innerisFromCallerNameCall2 == innerisToCallerNameCall2 ||
                                innerisFromCallerNameCall1 == innerisToCallerNameCall1)
                            {
                                // The calls did not bridge correctly, possibly due to a clear ahead of it switching, we need to attempt to bridge the calls again
                                IsBridged = true;
                            }

                            // need to restore the calling party's caller Name and Number
                            // if custom backs have occurred doing this above in the Call Origination workflow both with
                            // using the agents property bag or the MCC through BusinessData entities
                            callingParty.UpdateCallerFromHeader(CalledDeviceUri, CalledPartyId);
                            callingParty.UpdateCalleeSipToHeader(CallingDeviceUri, CallingPartyId);
                            (calledParty as FreeswitchAudioVideoCallSession).UpdateCallerFromHeader(CalledDeviceUri, CalledPartyId);
                            (calledParty as FreeswitchAudioVideoCallSession).UpdateCalleeSipToHeader(CallingDeviceUri, CallingPartyId);

                            if (IsBridged)
                            {
                                Logger.Log(this, Level.Warn, "After consultation bridge and the caller [{0}] and callee [{1}] are the same which is impossible, trying to bridge the call again", callingParty.CallId, calledParty.CallId);

                                try
                                {
                                    // need to ignore bridge clear logging here otherwise we'll get the activities clearing the call off
                                    callingParty.Connection.SetVariable(string.Format("{0} true", FreeSwitchEventKeys.ElderixCustomIgnoreBridgeClear), callingParty.CallId);
                                    
                                    await callingParty.Bridge(calledParty.CallId, false, false);
                                }
                                catch (Exception exp)
                                {
                                    Logger.Log(this, exp);
                                }

                                callingParty.Connection.SetVariable(string.Format("{0}", FreeSwitchEventKeys.ElderixCustomIgnoreBridgeClear), callingParty.CallId);
                            }

                            // This marks the join as handled even if a bridge call threw. The
                            // fallback below is then skipped.
                            BridgeCompleted = true;
                        }
                    }
                }

                // we didn't complete the bridge, possibly due to a dissconnect if custom logic is responcible for the transfer, continue to allow this to happen
                if (!BridgeCompleted)
                {
                    // Could be a consultation transfer from a custom workflow that is Waiting for the session to establish so it can accept a queued call option.
                    // Possibly other scenarios
                    // This option will hold parties until we are established and then can deal with the queued calls properly.
                    // We will not get a json request on the calling side to communicate so we have to derive which call comes in first and finds the other to bridge.
                    calledParty.CancelMoh = true;

                    // Fallback: the called party carries the customer leg id and that leg still
                    // exists. From the called side, the other leg is found and joined.
                    if (calledParty.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg) &&
                        calledParty.CallLegExists(calledParty.Tags[FSUtils.SupervisedTransferCustomerLeg]))
                    {
                        // The customer leg's session becomes the calling party.
                        callingParty = mConversationMgr.GetConversation(calledParty.Tags[FSUtils.SupervisedTransferCustomerLeg]).VoiceConversationSession as FreeswitchAudioVideoCallSession;
                        BridgeCompleted = true;
                        callingParty.CancelMoh = true;

                        // The called party's caller details are read before its callee header is
                        // changed.
                        string callerName = (calledParty as FreeswitchAudioVideoCallSession).GetCallerName();
                        string callerNumber = (calledParty as FreeswitchAudioVideoCallSession).GetCallerNumber();

                        string calleeName = (calledParty as FreeswitchAudioVideoCallSession).GetCalleeName();
                        string calleeNumber = (calledParty as FreeswitchAudioVideoCallSession).GetCalleeNumber();

                        // Both legs get the called party's caller as their callee, so each side
                        // sees the originating caller.
                        callingParty.UpdateCalleeSipToHeader(callerNumber, callerName);
                        (calledParty as FreeswitchAudioVideoCallSession).UpdateCalleeSipToHeader(callerNumber, callerName);
                        (calledParty as FreeswitchAudioVideoCallSession).Connection.SetVariable(string.Format("{0} true", FreeSwitchEventKeys.ElderixCustomConsulationTransfer), calledParty.CallId);

                        // A short pause of 100 ms comes after setting the consultation-transfer
                        // variable and before the links are broken.
                        await Task.Delay(100);
                        // Existing links are broken so the bridge below starts from an unlinked
                        // leg.
                        callingParty.BreakAll();
                        
                        try
                        {
                            await callingParty.Bridge(calledParty.CallId, true, false);
                        }
                        catch (Exception exp)
                        {
                            Logger.Log(this, exp);
                        }

                        // Remove the Danging lists
                        // Crucial to maintaining state and subsequent bridges
                        callingParty.ClearTransferringProperties();
                        (calledParty as FreeswitchAudioVideoCallSession).ClearTransferringProperties();
                    
                        // Only the link to the other joined leg is kept on each side. Stale links
                        // would mislead later bridges, which look up these maps.
                        CollectionUtil.RemoveWhere(callingParty.OtherPartiesConnectedTo, (keyPair) =>
                        {
                            return keyPair.Key != calledParty.CallId;
                        });

                        CollectionUtil.RemoveWhere((calledParty as FreeswitchAudioVideoCallSession).OtherPartiesConnectedTo, (keyPair) =>
                        {
                            return keyPair.Key != callingParty.CallId;
                        });

                        callingParty.LogOtherPartiesConnectedTo();
                        (calledParty as FreeswitchAudioVideoCallSession).LogOtherPartiesConnectedTo();
                    }
                }

                // A self-calling party that was not bridged is expected, so it does not log an
                // error.
                if (!BridgeCompleted &&
                    !calledParty.IsSelfCalling)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Did not bridge correct parties together CalledParty [{0}]", calledParty.CallId);
                }
            }
            finally
            {
                // The finally block also runs when an exception escapes the method. After a role
                // swap or reassignment, these variables may refer to different sessions than the
                // ones passed in.
                if (calledParty != null)
                {
                    calledParty.CancelMoh = false;
                }

                if (callingParty != null)
                {
                    callingParty.CancelMoh = false;
                }
            }
        }
        
        #endregion
    }
}
