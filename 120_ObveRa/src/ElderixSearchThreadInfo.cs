using CTIAdapterSharpLib;

namespace ObveRa
{
    /// <summary>
    /// Search settings for one lookup, adding DNIS and advanced-query choices to the base info.
    /// </summary>
    class ElderixSearchThreadInfo : SearchThreadInfo
    {
        /// <summary>
        /// Empty by default, which means no DNIS query is set.
        /// </summary>
        public string m_DNISQuery = "";
        public bool m_OpenANIRecordsWhenANIandDNISRecordsAreFound;
        public bool m_OpenDNISRecordsWhenANIandDNISRecordsAreFound;
        public bool m_OpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound;
        public bool m_OpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound;
    }
}
