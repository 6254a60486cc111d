/*
 * Asynchronous persistence for client configurations: update one, copy a file between locations
 * for a configuration type, or write with an optional version update either through a three-string
 * callback or to a new location.
 */
using System;
using System.Threading.Tasks;
using Ccmwa.Common.Enums;
using Ccmwa.Models;

namespace Ccmwa.Infrastructure {
    public interface IClientConfigurationWriter {
        Task UpdateConfigAsync(ClientConfiguration clientConfig);
        Task CopyConfigAsync(string sourceConfigFileLocation, string targetConfigFileLocation, ClientConfigurationType configType);
        Task WriteConfigAsync(ClientConfiguration targetConfig, bool updateVersion, string comparisonMessage, string actionMessage, Action<string, string, string> callback);
        Task WriteConfigAsync(ClientConfiguration clientConfig, bool updateVersion, string newLocation);
    }
}
