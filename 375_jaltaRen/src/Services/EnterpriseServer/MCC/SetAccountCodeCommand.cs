/*
 * Applies an account code chosen for a conversation. For voice conversations only classification
 * codes matter, and they are passed to HandleClassificationCode; other codes are ignored. For
 * other media, Handle finds the employee by EmployeePkey and picks that employee's first
 * non-historical agent of the conversation's media type. It then requires the conversation in that
 * agent's inbox in an accepted state, resolves the Code string to an AccCode device, and passes
 * everything to HandleAccountCodes. Each failed lookup logs an error and returns, exceptions are
 * logged, and the processed counter is incremented in finally.
 */
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using System;
using System.Linq;
using System.Collections.Generic;
using jaltaRen.Interfaces;
using jaltaRen.BAL;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class SetAccountCodeCommand : MCCRouterCommand
    {
        /// <summary>
        /// Fully qualified to name the messaging SetAccountCode type; set once by the constructor.
        /// </summary>
        private jaltaRen.Server.Messaging.SetAccountCode m_message;

        public SetAccountCodeCommand(jaltaRen.Server.Messaging.SetAccountCode message, EnterpriseServer enterpriseServer) : base(enterpriseServer)
        {
            m_message = message;
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, "New SetAccountCodeCommand received: MessageID[{0}], EventTime[{1}], Code[{2}]"
                                         , m_message.MessageID
                                         , m_message.EventTime
                                         , m_message.Code
                                     );
            }

        }

        public override void Handle()
        {
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, "Handling SetAccountCodeCommand received: MessageID[{0}], EventTime[{1}], Code[{2}]"
                                      , m_message.MessageID
                                      , m_message.EventTime
                                      , m_message.Code
                                      );
            }
            try
            {
                // Fetched before branching, but only the non-voice path uses it, to pick the media
                // type and the queue.
                var convMetadata = getMessage(m_message.MessageID);

                // If this is a Voice Conversation, then we should care about the AC, otherwise, just ignore.
                if (m_message.IsVoiceConversation())
                {
                    // We only care about classification accountcodes in this context
                    AccCode accCode = GetAccountCode(m_message);
                    // A missing code or a non-classification code is ignored without logging.
                    if (accCode != null && accCode.IsClassificationCode)
                    {
                        HandleClassificationCode(m_message);
                    }
                }
                else
                {
                    // Linear scan of all employees; the first whose PKey matches the message's
                    // EmployeePkey is used.
                    var employee = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.Employees.FirstOrDefault(e => e.Value.PKey == m_message.EmployeePkey).Value;
                    if (employee is null)
                    {
                        Logger.Log(Level.Error, "No Employee found for the supplied employee Guid {0} in SetAccountCode Command .", m_message.EmployeePkey);
                        return;
                    }

                    // The agent stays null when convMetadata is null, so a conversation without
                    // metadata ends at the agent check below.
                    Agent agent = null;
                    if (convMetadata != null)
                    {
                        // Each media type selects the employee's first agent of that kind whose
                        // ActiveMedia is not historical.
                        if (convMetadata.CallType == NodeTypes.MS_Email)
                        {
                            agent = employee.EmailAgents.FirstOrDefault(e => e.Value.ActiveMedia.IsHistorical == false).Value;
                        }
                        else if (convMetadata.CallType == NodeTypes.Chat)
                        {
                            agent = employee.ChatAgents.FirstOrDefault(e => e.Value.ActiveMedia.IsHistorical == false).Value;
                        }
                        else if (convMetadata.CallType == NodeTypes.SMS)
                        {
                            agent = employee.SMSAgents.FirstOrDefault(e => e.Value.ActiveMedia.IsHistorical == false).Value;
                        }
                        else if (convMetadata.CallType == NodeTypes.OpenMedia)
                        {
                            agent = employee.OpenMediaAgents.FirstOrDefault(e => e.Value.ActiveMedia.IsHistorical == false).Value;
                        }
                        //This is for Social Media in AX, unfortunately we don't have a NodeType for that one because it is currently unsupported.
                        else if (employee.SIPAgents.Any())
                        {
                            // Any other call type falls through to the employee's SIP agents, but
                            // only if the employee has at least one.
                            agent = employee.SIPAgents.FirstOrDefault(e => e.Value.ActiveMedia.IsHistorical == false).Value;
                        }
                    }

                    if (agent is null)
                    {
                        Logger.Log(Level.Error, "No Agent found for this account account code entry by assoc employee {0}.", employee.ID);
                        return;
                    }

                    IAgentInboxItem inboxItem = null;
                    // Only the first item with the conversation's ID decides. InCall, NotReady,
                    // on-hold, eReady and Closed states are accepted; any other state logs and
                    // breaks with inboxItem still null.
                    foreach (IAgentInboxItem item in agent.Inbox.Items)
                    {
                        if (item.MessageID == m_message.MessageID)
                        {
                            if (item.State == InboxItemState.InCall || item.State == InboxItemState.NotReady
                                 || item.State.IsOnHold() || item.State == InboxItemState.eReady || item.State == InboxItemState.Closed)
                            {
                                inboxItem = item;
                                break;
                            }
                            else
                            {
                                Logger.Log(Level.Error, "SetAccountCodeCommand MsgID{0} is not in a valid state. Current state={1}.", m_message.MessageID, item.State);
                                break;
                            }
                        }
                    }

                    // This check also catches an item rejected for its state. Example: a Ringing
                    // item logs the state error above and then this one, and returns.
                    if (inboxItem is null)
                    {
                        Logger.Log(Level.Error, "SetAccountCodeCommand Agent[{0}] does not have MsgID{1} in his inbox.", agent.ID, m_message.MessageID);
                        return;
                    }
                    Guid result = Guid.Empty;

                    // The TryParse result is not checked; an unparsable Code leaves result as
                    // Guid.Empty. Only a lookup that returns an AccCode passes the check below.
                    Guid.TryParse(m_message.Code, out result);
                    Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(result);
                    var accountCodeResults = device as AccCode;

                    if (accountCodeResults == null)
                    {
                        Logger.Log(Level.Error, "SetAccountCommand: Unable to find Account Code");
                        return;
                    }

                    // convMetadata cannot be null here, because the agent is only assigned when
                    // metadata exists. The metadata's queue wins, and the agent's associated queue
                    // is the fallback.
                    string multimediaQueueId = convMetadata.Queue != null ? convMetadata.Queue.ID : agent.AssocQueue.ID;

                    // The local EventTime is passed twice as two separate arguments, along with
                    // the account code's ID rather than the device itself.
                    HandleAccountCodes(m_message.EventTime.LocalDateTime,
                             m_message.MessageID,
                             agent,
                             agent.MediaServer,
                             accountCodeResults.ID,
                             m_message.EventTime.LocalDateTime,
                             multimediaQueueId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception handling SetAccountCommand: MessageID[{0}], EventTime[{1}], Code[{2}]"
                                        , m_message.MessageID
                                        , m_message.EventTime
                                        , m_message.Code
                                   );
                Logger.Log(ex);
            }
            finally
            {
                // Runs on every path, including each early return above, so every message is
                // counted once.
                ++ServiceBusCounters.ServiceBusMessagesProcessed;
            }
        }
    }
}
