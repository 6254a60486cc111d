/*
 * Migrates nothing for chat supervisor configurations: Migrate ignores both configurations and the
 * update type, and always returns false.
 */
using Ccmwa.Common.Enums;
using Ccmwa.Models;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Infrastructure
{
    public class ClientConfigurationMigratorChatSupervisor : IClientConfigurationMigrator
    {
        public bool Migrate(ClientConfiguration sourceConfig, ClientConfiguration targetConfig, Common.Enums.ClientConfigUpdateType configUpdateType)
        {
            return false;
        }
    }
}
