/*
 * Reports whether the enterprise's authentication type is CloudLink. Any exception while reading
 * it is logged and swallowed, which leaves IsCloudLinkAuthentication at its default of false.
 */
using System;

using Csla;

using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class GetIsCloudLinkAuthenticationCommand : CommandBase
    {
        public bool IsCloudLinkAuthentication { get; private set; }

        protected override void DataPortal_Execute()
        {
            try
            {
                // Only the CloudLink value gives true; every other authentication type gives
                // false.
                IsCloudLinkAuthentication = LookUpManager.Enterprise.AuthenticationType.Equals(Common.AuthenticationType.CloudLink);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to determined whether the system was configured using CloudLink Authentication: {0}", e);
            }
        }

    }
}
