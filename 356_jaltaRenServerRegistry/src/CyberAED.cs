/*
 * Reads and writes the ExchangeBackOfficeStorage value directly on the CyberAED base key, passing
 * an empty hive name so no subkey is appended.
 */
using System;

namespace jaltaRen.Server.Registry
{
    public class CyberAED : CyberAEDBase
    {
        protected const string S_ALTERNATE_EXCHANGE_DOMAIN = "ExchangeBackOfficeStorage";

        public CyberAED()
            : base(string.Empty)
        {
        }

        public string ExchangeBackOfficeStorage
        {
            get
            {
                // An absent value reads as an empty string.
                return Convert.ToString(GetValue(S_ALTERNATE_EXCHANGE_DOMAIN, string.Empty));
            }
            set
            {
                SetValue(S_ALTERNATE_EXCHANGE_DOMAIN, value);
            }
        }
    }
}
