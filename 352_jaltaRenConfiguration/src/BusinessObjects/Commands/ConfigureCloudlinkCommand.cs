/*
 * Passes a client ID and secret to CloudlinkConfigurationHelper.ConfigureCloudlink during data
 * portal execution, and keeps its boolean return in Result for the caller to read afterwards.
 */
using System;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    class ConfigureCloudlinkCommand : CommandBase
    {
        public ConfigureCloudlinkCommand(string clientId, string clientSecret)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
        }

        public bool Result { get; private set; }

        public string ClientId { get; private set; }

        /// <summary>
        /// Because the class is [Serializable], the secret is serialized with the command whenever
        /// the command is serialized.
        /// </summary>
        public string ClientSecret { get; private set; }

        [ForceRunServer]
        protected override void DataPortal_Execute()
        {
            Result = CloudlinkConfigurationHelper.ConfigureCloudlink(ClientId, ClientSecret);
        }
    }
}
