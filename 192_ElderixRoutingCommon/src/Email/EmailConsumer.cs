/*
 * Receives NewMailAvailable messages from the MassTransit bus and re-raises each one as a .NET
 * event. Both readiness flags must be set first. Until then, the consumer logs each message and
 * schedules it for redelivery after ten seconds instead of forwarding it.
 */
using System;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Storage.Common.Models;
using MassTransit;

namespace Elderix.Routing.Common.Email
{
    public class EmailConsumer : Consumes<NewMailAvailable>.Context, IEmailConsumer
    {
        /// <summary>
        /// Both flags start false and nothing in this class sets them, so the host must turn them
        /// on before mail is forwarded.
        /// </summary>
        public bool RealtimeConnected { get; set; } = false;
        public bool ZenvafenRoutingInitialized { get; set; } = false;
        public event EventHandler<NewMailAvailable> NewMailAvailable;

        public void Consume(IConsumeContext<NewMailAvailable> message)
        {
            if (!RealtimeConnected || !ZenvafenRoutingInitialized)
            {
                Logger.Log(this, Level.Info, "NewMailAvailable:  Processing mail {0} but waiting for connection to Enterprise.", message.Message.MailItem.ConversationId);
                // Consume returns at once, and RetryLater runs on the continuation ten seconds
                // later.
                Task.Delay(TimeSpan.FromSeconds(10)).ContinueWith(t => { message.RetryLater(); });
                return;
            }

            Logger.Log(this, Level.Info, "Consuming NewMailAvailable {0}", message.Message.MailItem.MessageId);
            // If no handler is attached, the message is consumed and nothing is raised.
            NewMailAvailable?.Invoke(this, message.Message);
        }
    }
}
