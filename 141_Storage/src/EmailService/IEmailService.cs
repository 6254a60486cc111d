/*
 * A polling service over new mail messages and SMTP servers. It also exposes its service bus and
 * configuration, a routed check by global id, ringing requests, and connection lookup by id.
 */
using MassTransit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Storage.Common.Models;

namespace Storage.EmailService
{
    public interface IEmailService : IPollingService<NewMailMessage, SMTPServer>
    {
        IServiceBus ServiceBus { get; }
        bool MessageRouted(string globalId);
        IEmailServiceConfiguration EmailServiceConfiguration { get; }
        void PostRingingRequest(NewMailMessage newMailMessage);
        IEmailConnection GetEmailConnection(System.Guid id);
    }
}
