/*
 * Runs CloudlinkConfigurationHelper.GetCloudlinkDaemonConfigured inside a CSLA command and keeps
 * its boolean answer in Result, which reads false until execution.
 */
using System;

using Csla;

using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class GetCloudlinkDaemonConfiguredCommand : CommandBase
    {
        public bool Result { get; private set; }

        [ForceRunServer]
        protected override void DataPortal_Execute()
        {
            Result = CloudlinkConfigurationHelper.GetCloudlinkDaemonConfigured();
        }
    }
}
