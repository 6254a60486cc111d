/*
 * Turns an agent pick request into a visual-queue pick control for a voice agent. Handle looks up
 * the device by the request's AgentId and ignores anything that is not a VoiceAgent. It then reads
 * the UCCX correlation id stored in the conversation's metadata and parses it into a Guid. With
 * that Guid it builds a VqPick VisualQueueCtrlMsg and hands it to the real-time message manager.
 * Any failure along this path is logged and swallowed, and the processed counter is incremented in
 * finally on every path, including the early return.
 */
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis;
using System;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class AgentPickCommand : MCCRouterCommand
    {
        /// <summary>
        /// Set once by the constructor; Handle uses its AgentId and MessageID, while CorrelationId
        /// only appears in logs.
        /// </summary>
        private AgentPickRequest m_message;

        public AgentPickCommand(AgentPickRequest message, EnterpriseServer enterpriseServer) : base(enterpriseServer)
        {
            m_message = message;
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, "New AgentPickCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationID[{3}]"
                                         , m_message.MessageID
                                         , m_message.EventTime
                                         , m_message.AgentId
                                         , m_message.CorrelationId
                                     );
            }

        }

        public override void Handle()
        {
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, "Handling AgentPickCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationID[{3}]"
                                        , m_message.MessageID
                                        , m_message.EventTime
                                        , m_message.AgentId
                                        , m_message.CorrelationId
                                  );
            }

            try
            {
                Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.AgentId);
                // The is test is false for null as well, so an AgentId with no device also takes
                // this ignore path.
                if (!(device is VoiceAgent))
                {
                    if (Logger.ShouldLog(Level.Info))
                    {
                        Logger.Log(Level.Info, "Ignoring AgentPickCommand because this is not a VoiceAgent: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationID[{3}]"
                                                   , m_message.MessageID
                                                   , m_message.EventTime
                                                   , m_message.AgentId
                                                   , m_message.CorrelationId
                                               );
                    }
                    // Returning from inside try still runs the finally block, so ignored requests
                    // are counted as processed.
                    return;
                }

                // A null result here would make the GetData call below throw, which the catch
                // logs.
                ConvMetadata convMetadata = getMessage(m_message.MessageID);
                VoiceAgent voiceAgent = device as VoiceAgent;

                // The Guid sent on comes from the stored conversation metadata, not from the
                // request's CorrelationId.
                string correlationIdStr = convMetadata.GetData(CallEventDetailType.UccxCorrelationId.ToString());
                // The Guid constructor throws for a null or malformed string; that exception ends
                // the pick and is logged below.
                Guid sentGuid = new Guid(correlationIdStr);

                // The control carries the voice agent's ID (not its PKey) and the conversation's
                // MessageID.
                VisualQueueCtrlMsg visualQueueCtrl = new VisualQueueCtrlMsg(-1, sentGuid, voiceAgent.ID, m_message.MessageID, DeviceCtrlActionType.VqPick);
                // The control is dispatched in-process through the realtime server's enterprise
                // message manager rather than sent back over the service bus.
                mEnterpriseServer.RealtimeServer.EnterpriseRTMsgMgr.OnDeviceCtrl(visualQueueCtrl, 0L, "localhost", string.Empty);

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception handling AgentPickCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationID[{3}]"
                                        , m_message.MessageID
                                        , m_message.EventTime
                                        , m_message.AgentId
                                        , m_message.CorrelationId
                                   );
                // The first call logs the request context; this one records the exception itself.
                Logger.Log(ex);
            }
            finally
            {
                ++ServiceBusCounters.ServiceBusMessagesProcessed;
            }
        }
    }
}
