/*
 * Runs CloudlinkConfigurationHelper.GetCloudlinkDetails inside a CSLA command and keeps the
 * returned string in Result, which stays null until execution.
 */
using System;

using Csla;

using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class GetCloudlinkDetailsCommand : CommandBase
    {
        public string Result { get; private set; }

        [ForceRunServer]
        protected override void DataPortal_Execute()
        {
            Result = CloudlinkConfigurationHelper.GetCloudlinkDetails();
        }
    }
}
