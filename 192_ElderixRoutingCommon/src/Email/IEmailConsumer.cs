/*
 * Contract for the mail consumer: a MassTransit consumer that exposes the new-mail event and the
 * two readiness flags that gate forwarding.
 */
using System;

using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Storage.Common.Models;
using MassTransit;

namespace Elderix.Routing.Common.Email
{
    public interface IEmailConsumer : IConsumer
    {
        event EventHandler<NewMailAvailable> NewMailAvailable;

        bool RealtimeConnected { get; set; }
        bool ZenvafenRoutingInitialized { get; set; }
    }
}
