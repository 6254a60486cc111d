/*
 * Pushes provider configuration to the SMS service, but only for providers that some SMS-only
 * media server references.
 */
using System;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class UpdateSmsServiceProvidersCommand : Csla.CommandBase
    {
        protected override void DataPortal_Execute()
        {
            // Loads the SMS-only servers and flattens every provider id they reference; an id
            // shared by several servers appears more than once, which the Contains filter below
            // ignores.
            var allSmsMediaServers = new MediaServerCollection().WhereIsSmsOnly().Load().Cast<SmsMediaServer>();
            var allUsedProviders = allSmsMediaServers.SelectMany(smsMediaServer => smsMediaServer.SmsProviderRefIds).ToList();
            // Each provider is kept at most once, and if no server references any provider an
            // empty list is sent.
            var providersInUse = new SmsProviderCollection().Load().Cast<SmsProvider>().Where(provider => allUsedProviders.Contains(provider.ID)).ToList();
            SmsServiceAccessHelper.SendProviderConfigUpdates(providersInUse);
        }
    }
}
