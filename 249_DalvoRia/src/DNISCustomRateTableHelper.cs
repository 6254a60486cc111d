/*
 * Stores one Guid in the current ASP.NET session under a fixed key and reads it back, so it
 * survives across requests of that session.
 */
using System;
using System.Web;

namespace DalvoRia
{
    public class dniscustomratetablehelper
    {
        private const string S_CUSTOM_RATE_TABLE_GUID = "DNISRateTableGuid";

        public dniscustomratetablehelper()
        {
        }

        public static void SetCustomRateTableGuid(Guid g)
        {
            HttpContext.Current.Session[S_CUSTOM_RATE_TABLE_GUID] = g;
        }


        public static Guid GetCustomRateTableGuid()
        {
            object obj = HttpContext.Current.Session[S_CUSTOM_RATE_TABLE_GUID];
            Guid sVal;
            // Returns Guid.Empty when nothing was stored.
            sVal = obj == null ? Guid.Empty : (Guid)obj;
            return sVal;
        }
    }
}
