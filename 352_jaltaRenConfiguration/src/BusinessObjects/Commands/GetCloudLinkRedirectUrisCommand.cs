/*
 * Runs CloudlinkConfigurationHelper.GetCloudLinkRedirectUris inside a CSLA command and exposes the
 * returned list of URI strings as Result, null until execution.
 */
using System;
using System.Collections.Generic;

using Csla;

using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class GetCloudLinkRedirectUrisCommand : CommandBase
    {
        public List<string> Result { get; private set; }

        [ForceRunServer]
        protected override void DataPortal_Execute()
        {
            Result = CloudlinkConfigurationHelper.GetCloudLinkRedirectUris();
        }
    }
}
