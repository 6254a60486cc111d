/*
 * Declares a MassTransit consumer of NewMailAvailable messages, an event of that type, and two
 * settable readiness flags.
 */
using MassTransit;
using jaltaRen.Storage.Common.Models;
using System;

namespace Elderix.Routing.Common.Email
{
    public interface IEmailConsumer
    {

        bool RealtimeConnected { get; set; }

        bool ZenvafenRoutingInitialized { get; set; }

        event EventHandler<NewMailAvailable> NewMailAvailable;

        void Consume(IConsumeContext<NewMailAvailable> message);
    }
}
