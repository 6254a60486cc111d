/*
 * Per configuration type: resolves default and customer paths, verifies asynchronously, reports
 * the available configuration and whether to use the internal one.
 */
using System.Threading.Tasks;
using Ccmwa.Common.Enums;

namespace Ccmwa.Infrastructure
{
    public interface IClientConfigurationManager
    {
        string GetDefaultConfigPath(ClientConfigurationType configType);
        string GetCustomerConfigPath(ClientConfigurationType configType);

        Task VerifyClientConfig(ClientConfigurationType configType);
        string GetAvailableConfig(ClientConfigurationType configType);

        bool UseInternalClientConfig(ClientConfigurationType configType);
    }
}
