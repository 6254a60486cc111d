/*
 * Marks which agent started the conference invite on a linked call, then refreshes that agent's
 * inbox view of the call. The constructor keeps the consume context and its message. Handle reads
 * the call's metadata and parses node and agent identifiers from MediaSpecificInfo. It resolves an
 * agent either directly by reporting DN or through a voice extension's associated agent. Any
 * exception during handling is logged and swallowed, and no response is sent back.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using MassTransit;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class AddDeviceToConferenceCommand : MCCRouterCommand
    {
        AddDeviceToConference mMessage;
        global::MassTransit.IConsumeContext<AddDeviceToConference> mMessageContext;

        public AddDeviceToConferenceCommand(IConsumeContext<AddDeviceToConference> message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessageContext = message;
            mMessage = mMessageContext.Message;
        }

        public override void Handle()
        {
            try
            {
                // The message ID doubles as the call ID for both the metadata lookup and the inbox
                // refresh.
                string lCallId = mMessage.MessageID;
                ConvMetadata lMetaData = getMessage(lCallId);
                // Only linked calls that carry media-specific info are processed; anything else is
                // skipped without a log entry.
                if ((lMetaData != null) && (lMetaData is LinkedCall) && !string.IsNullOrEmpty(mMessage.MediaSpecificInfo))
                {
                    // Field 1 is the node ID and field 2 the agent or device ID, so "x|7|1001"
                    // gives node "7" and ID "1001"; fewer than three fields throws, and the catch
                    // below logs it.
                    string[] lDataParts = mMessage.MediaSpecificInfo.Split('|');
                    string lNodeId = lDataParts[1];
                    string lAgentId = lDataParts[2];
                    // Stays empty unless the agent is reached through an extension, and that
                    // decides which ID is recorded as the initiator.
                    string lAssociateBaseDN = string.Empty;

                    Logger.Log(Level.Debug, "Handling AddDeviceToConferenceCommand - AgentID: [{0}], NodeID: [{1}], CallID: [{2}]",
                        lAgentId, lNodeId, lCallId);

                    // First treats the ID as an agent reporting DN on that node.
                    Agent lAgent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(lNodeId, lAgentId);
                    if (lAgent == null)
                    {
                        // Falls back to treating the ID as a voice extension; a non-voice
                        // extension becomes null through the as-cast and is logged as not found.
                        VoiceExtn lExtn = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetExtn(lNodeId, lAgentId) as VoiceExtn;
                        if (lExtn != null)
                        {
                            lAgent = lExtn.AssocAgent;
                            if (lAgent != null)
                            {
                                // Keeps the extension's base DN so that it, not the agent ID, is
                                // written as the initiator.
                                lAssociateBaseDN = lAgentId;
                                Logger.Log(Level.Debug, "Handling AddDeviceToConferenceCommand - Found Agent: [{0}] associated to BaseDN: [{1}] - CallID: [{2}]",
                                    lAgent.ID, lAgentId, lCallId);
                            }
                            else
                            {
                                Logger.Log(Level.Error, "Handling AddDeviceToConferenceCommand - Cannot find AssociatedAgt for Device: [{0}] - CallID: [{1}]",
                                    lAgentId, lCallId);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Error, "Handling AddDeviceToConferenceCommand - Cannot find Device: [{0}] in Agt/Ext table - CallID: [{1}]",
                                lAgentId, lCallId);
                        }
                    }

                    // An unresolved agent, or one without an inbox, leaves the metadata untouched.
                    if (lAgent != null && lAgent.Inbox != null)
                    {
                        // Extension 1001 owned by agent A5 records "1001"; an agent found directly
                        // by reporting DN records its own ID.
                        lMetaData.UpdateCallInfo("InviteInitiator", lAssociateBaseDN != string.Empty ? lAssociateBaseDN : lAgent.ID, true, false);
                        // Refreshes after the update so the inbox picks up the new initiator.
                        lAgent.Inbox.RefreshCallInfo(lCallId);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged here and not rethrown.
                Logger.Log(ex);
            }
        }
    }
}
