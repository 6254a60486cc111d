/*
 * Exposes the section definitions for the admin, default, global and queue sections of a client
 * configuration.
 */
using Ccmwa.Models;

namespace Ccmwa.Infrastructure
{
    public interface IClientConfigurationMetaData
    {
        ClientConfigurationSection AdminSectionDefinition { get; }
        ClientConfigurationSection DefaultSectionDefinition { get; }
        ClientConfigurationSection GlobalSectionDefinition { get; }
        ClientConfigurationSection QueueSectionDefinition { get; }
    }
}
