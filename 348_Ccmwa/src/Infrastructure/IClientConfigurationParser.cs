/*
 * Populates the sections of a client configuration and updates its client version.
 */
using Ccmwa.Models;

namespace Ccmwa.Infrastructure
{
    public interface IClientConfigurationParser
    {
        void PopulateClientConfigSections(ClientConfiguration configFile);
        void UpdateClientVersion(ClientConfiguration configFile);
    }
}
