/*
 * Wraps a ConversationEvent message as a router command that logs its short form when created and
 * when handled, and counts it as one processed service bus message.
 */
using jaltaRen.Server.Messaging;
using jaltaRen.Framework.Common.Logging;
using global::Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class ConversationEventCommand : MCCRouterCommand
    {
        private readonly ConversationEvent mMessage;

        public ConversationEventCommand(ConversationEvent message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(Level.Detailed, "New ConversationEvent received: {0}", message.ToStringShort());
        }

        public override void Handle()
        {
            Logger.Log(Level.Detailed, "Handling ConversationEvent received: {0}", mMessage.ToStringShort());

            try
            {
            }
            finally
            {
                // Being in the finally block, the increment runs once for every Handle call.
                ServiceBusCounters.ServiceBusMessagesProcessed++;
            }
        }
    }
}
