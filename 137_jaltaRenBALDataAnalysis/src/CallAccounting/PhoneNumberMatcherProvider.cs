/*
 * Supplies a phone number matcher for each media server. When the factory has none cached, it
 * builds one from the server's node configuration and records that server's minimum phone-number
 * digit count.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
    static class PhoneNumberMatcherProvider
    {
        #region "properties"
        /// <summary>
        /// Filled only on the path where a matcher is built here, so it holds no entry for a server
        /// whose matcher came straight from the cache.
        /// </summary>
        static readonly Dictionary<Guid, int> MinDigitMap
                                       = new Dictionary<Guid, int>();
        #endregion
        #region "methods"

        public static IPhoneNumberMatcher GetMatcherFor(Guid aMediaServerId)
        {
            IPhoneNumberMatcher pmMatcher =
                PhoneNumberMatcherFactory.GetFromCache(aMediaServerId);

            if (pmMatcher == null)
            {
                DSYourSite.tblEnterpriseConfig_NodeRow ncrMediaServerRow
                    = YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(aMediaServerId);

                MinDigitMap[aMediaServerId] = ncrMediaServerRow.MinPhoneNumberDigits;
                pmMatcher = PhoneNumberMatcherFactory.
                    CreateFrom(ncrMediaServerRow.CountryRefId,
                               ncrMediaServerRow.AreaCodeRefId,
                               ncrMediaServerRow.MinPhoneNumberDigits,
                               ncrMediaServerRow.MaxPhoneNumberDigits,
                               ncrMediaServerRow.Pkey,
                               null);
            }
            return pmMatcher;
        }

        /// <summary>
        /// Returns 0 for any server with no entry, including before the first GetMatcherFor call
        /// for that server.
        /// </summary>
        public static int MinDigitsFor(Guid aMediaServerId)
        {
            Int32 minDigits;
            
            if(!MinDigitMap.TryGetValue(aMediaServerId, out minDigits))
            {
                return 0;
            }
            return minDigits;
        }
        #endregion
    }
}
