/*
 * Fetches the configuration table of one SMS service provider by name: the constructor stores the
 * name, and execution passes it to SmsServiceAccessHelper.GetProviderConfigByName and keeps the
 * DataTable in Result.
 */
using System;
using System.Data;

using Csla;

using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class GetSmsServiceProviderDataTableByNameCommand : CommandBase
    {
        private readonly string mProviderName;
        internal GetSmsServiceProviderDataTableByNameCommand(string providerName)
        {
            mProviderName = providerName;
        }

        public DataTable Result { get; private set; }

        protected override void DataPortal_Execute()
        {
            Result = SmsServiceAccessHelper.GetProviderConfigByName(mProviderName);
        }
    }
}
