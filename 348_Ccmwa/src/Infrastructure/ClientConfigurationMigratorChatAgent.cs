/*
 * Chat agent migrator that never migrates: Migrate always returns false, so the manager only logs
 * and writes nothing.
 */
using Ccmwa.Common.Enums;
using Ccmwa.Models;

namespace Ccmwa.Infrastructure
{
    public class ClientConfigurationMigratorChatAgent : IClientConfigurationMigrator
    {
        public bool Migrate(ClientConfiguration sourceConfig, ClientConfiguration targetConfig, ClientConfigUpdateType configUpdateType)
        {
            return false;
        }
    }
}
