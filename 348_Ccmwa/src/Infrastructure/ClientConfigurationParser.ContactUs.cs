/*
 * Implements IClientConfigurationParser for Contact Us configurations.
 * PopulateClientConfigSections leaves the configuration untouched, and UpdateClientVersion only
 * checks the configuration's type.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Ccmwa.Common.Enums;
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen.Ccmwa;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Infrastructure
{
    public class ClientConfigurationParserContactUs : IClientConfigurationParser
    {
        private readonly IClientConfigurationLoader mClientConfigLoader;
        private Dictionary<string, string[]> mChatConfigSections;

        public ClientConfigurationParserContactUs(IClientConfigurationLoader clientConfigLoader)
        {
            mClientConfigLoader = clientConfigLoader;
            mChatConfigSections = new Dictionary<string, string[]>();
        }

        public void PopulateClientConfigSections(ClientConfiguration clientConfig)
        {
        }

        public void UpdateClientVersion(ClientConfiguration clientConfig)
        {
            // Throws for any ConfigType other than ContactUs; on a match it changes neither
            // version nor sections.
            if (clientConfig.ConfigType != ClientConfigurationType.ContactUs)
                throw new Exception("Invalid configuration object was provided to UpdateClientVersion for Contact Us");
        }
    }
}
