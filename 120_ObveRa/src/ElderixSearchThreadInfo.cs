/*
 * Extends the base search-thread data with a DNIS query and four flags that choose which result
 * sets to open when more than one kind of search finds records. The constructor sets everything
 * once. It passes the shared lookup values on to the base and keeps the rest in public fields.
 */
using System.Collections.Generic;
using CTIAdapterSharpLib;

namespace ObveRa
{
    class ElderixSearchThreadInfo : SearchThreadInfo
    {
        public string m_DNISQuery = "";
        /// <summary>
        /// The first pair of flags covers ANI and DNIS searches both finding records. The second
        /// pair covers ANI/DNIS and advanced-query searches both finding records. Each flag is
        /// copied unchanged, so both flags in a pair may be true or both false.
        /// </summary>
        public bool m_OpenANIRecordsWhenANIandDNISRecordsAreFound;
        public bool m_OpenDNISRecordsWhenANIandDNISRecordsAreFound;
        public bool m_OpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound;
        public bool m_OpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound;

        /// <summary>
        /// The base lookup (read from AppExchange, as the base constructor does), with the DNIS
        /// query and the four choices of which records to open when several searches find some.
        /// </summary>
        public ElderixSearchThreadInfo(CTIAppExchange AppExchange, int Layout, string CallObjectId, string PartyId,
            string CallLogQueryWho, string CallLogQueryWhat, List<string> listIVRQueries, string ANIQuery, string DNISQuery,
            bool openANIRecordsWhenANIandDNISRecordsAreFound, bool openDNISRecordsWhenANIandDNISRecordsAreFound,
            bool openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound, bool openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound)
            : base(AppExchange, Layout, CallObjectId, PartyId, CallLogQueryWho, CallLogQueryWhat, listIVRQueries, ANIQuery)
        {
            // A null DNIS query becomes an empty string, so m_DNISQuery never holds null after
            // construction.
            m_DNISQuery = DNISQuery ?? "";
            m_OpenANIRecordsWhenANIandDNISRecordsAreFound = openANIRecordsWhenANIandDNISRecordsAreFound;
            m_OpenDNISRecordsWhenANIandDNISRecordsAreFound = openDNISRecordsWhenANIandDNISRecordsAreFound;
            m_OpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound = openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound;
            m_OpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound = openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound;
        }
    }
}
