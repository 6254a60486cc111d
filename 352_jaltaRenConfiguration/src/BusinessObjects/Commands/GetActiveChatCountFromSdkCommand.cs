/*
 * Runs CloudlinkConfigurationHelper.GetActiveChatCountFromSdk inside a CSLA command and keeps the
 * returned integer in Result, which reads 0 until the command executes.
 */
using System;

using Csla;

using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class GetActiveChatCountFromSdkCommand : CommandBase
    {
        public int Result { get; private set; }

        [ForceRunServer]
        protected override void DataPortal_Execute()
        {
            Result = CloudlinkConfigurationHelper.GetActiveChatCountFromSdk();
        }
    }
}
