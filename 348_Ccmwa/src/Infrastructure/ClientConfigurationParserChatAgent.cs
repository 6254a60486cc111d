using System;
using System.Collections.Generic;
using Ccmwa.Models;

namespace Ccmwa.Infrastructure
{
    /// <summary>
    /// Chat agent configs are not parsed here, so the loader and section map are held but not used.
    /// </summary>
    public class ClientConfigurationParserChatAgent : IClientConfigurationParser
    {
        private readonly IClientConfigurationLoader mClientConfigLoader;
        private Dictionary<string, string[]> mChatConfigSections;

        public ClientConfigurationParserChatAgent(IClientConfigurationLoader clientConfigLoader)
        {
            mClientConfigLoader = clientConfigLoader;
            mChatConfigSections = new Dictionary<string, string[]>();
        }

        /// <summary>
        /// Loads sections into config - checks config overrides to see if a version present in the file matches section.
        /// </summary>
        /// <param name="clientConfig">Client configuration - with specific type and location set.</param>
        public void PopulateClientConfigSections(ClientConfiguration clientConfig)
        {
            //KEEP this as an empty code block. This is the way we are getting this config
            //  interface should not change. AGENT migrations done in Manager code.
        }

        /// <summary>
        /// Checks that the configuration is a chat agent configuration.
        /// </summary>
        /// <param name="clientConfig">Client configuration - with specific type and location set.</param>
        public void UpdateClientVersion(ClientConfiguration clientConfig)
        {
            if(clientConfig.ConfigType != Common.Enums.ClientConfigurationType.ChatAgent)
            {
                throw new Exception("Invalid configuration object was provided to UpdateClientVersion for Chat Agent");
            }
        }
    }
}
