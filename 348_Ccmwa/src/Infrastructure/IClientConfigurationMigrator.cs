/*
 * Migrates a source client configuration into a target per update type, returning a bool.
 */
using Ccmwa.Common.Enums;
using Ccmwa.Models;

namespace Ccmwa.Infrastructure
{
    public interface IClientConfigurationMigrator
    {
        bool Migrate(ClientConfiguration sourceConfig, ClientConfiguration targetConfig, ClientConfigUpdateType configUpdateType);
    }
}
