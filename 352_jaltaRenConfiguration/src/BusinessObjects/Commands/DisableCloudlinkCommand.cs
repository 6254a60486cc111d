/*
 * Runs CloudlinkConfigurationHelper.DisableCloudlink inside a CSLA command's DataPortal_Execute
 * and keeps its boolean outcome in Result for the caller.
 */
using System;

using Csla;

using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class DisableCloudlinkCommand : CommandBase
    {
        public bool Result { get; private set; }

        [ForceRunServer]
        protected override void DataPortal_Execute()
        {
            Result = CloudlinkConfigurationHelper.DisableCloudlink();
        }
    }
}
