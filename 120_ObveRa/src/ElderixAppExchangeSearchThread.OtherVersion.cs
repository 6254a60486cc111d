/*
 * Runs a call's record search in the background. The static Search packs the layout, call and
 * party ids, the call-log who/what values, the advanced queries, the ANI and DNIS queries and the
 * four record-opening flags into one info object. It then hands that object to the inherited
 * RunTaskEx on a task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RalriDex;

using CTIAdapterSharpLib;
using jaltaRen.Framework.Common.Logging;

namespace ObveRa
{
    /// <summary>
    /// Searhch helper class
    /// </summary>
    class ElderixAppExchangeSearchThread : CTIAdapterSharpLib.CTIAppExchangeSearchThread
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="AppExchange">AppExchange pointer</param>
        public ElderixAppExchangeSearchThread(ElderixAppExchange AppExchange) : base() { }

        /// <summary>
        /// Destractor
        /// </summary>
        ~ElderixAppExchangeSearchThread() { }

        /// <summary>
        /// Returns as soon as the task is started, so callers such as AsyncSearch must not expect
        /// the search to have finished when it returns.
        /// </summary>
        public static void Search(ElderixAppExchange AppExchange, int nLayout, string sCallObjectId, string sPartyId,
            string sCallLogQueryWho, string sCallLogQueryWhat, List<string> listIVRQueries, string sANIQuery, string sDNISQuery,
            bool openANIRecordsWhenANIandDNISRecordsAreFound,
            bool openDNISRecordsWhenANIandDNISRecordsAreFound,
            bool openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound,
            bool openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound)
        {
            // Every per-call input travels in this one object because the task still needs it
            // after Search has returned.
            ElderixSearchThreadInfo info = new ElderixSearchThreadInfo(AppExchange, nLayout, sCallObjectId, sPartyId, sCallLogQueryWho, sCallLogQueryWhat, listIVRQueries,
                                                                sANIQuery, sDNISQuery,
                                                                openANIRecordsWhenANIandDNISRecordsAreFound,
                                                                openDNISRecordsWhenANIandDNISRecordsAreFound,
                                                                openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound,
                                                                openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound);
            Task.Factory.StartNew(() => RunTaskEx(AppExchange, info, 4000));
        }
    }
}
