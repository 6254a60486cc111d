/*
 * Runs SmsServiceAccessHelper.GetAllProviderNames inside a CSLA command and exposes the names it
 * returns as Result, which stays null until the command executes.
 */
using System;
using System.Collections.Generic;

using Csla;

using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class GetAllSmsServiceProviderNamesCommand : CommandBase
    {
        public IEnumerable<string> Result { get; private set; }

        protected override void DataPortal_Execute()
        {
            Result = SmsServiceAccessHelper.GetAllProviderNames();
        }
    }
}
