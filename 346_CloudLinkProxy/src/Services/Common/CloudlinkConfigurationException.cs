using System;

namespace CloudLinkProxy.Services.Common
{
    /// <summary>
    /// CloudLink refused a configuration change (its validation message, or a conflict the proxy
    /// found): the configuration controller answers it as a bad request with this message.
    /// </summary>
    public class CloudlinkConfigurationException : Exception
    {
        public CloudlinkConfigurationException(string message) : base(message)
        {
        }
    }
}
