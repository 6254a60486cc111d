/*
 * Fills the inherited m_ResKeys table with fixed pairs of numeric key and resource number through
 * the LoadHashTable override, and the constructor only passes the chosen language to the base
 * class.
 */
using System.Linq;


namespace jaltaRen.Lookup.Translation
{
    public class AgentEvents : TranslatorBase
    {
        public AgentEvents(Languages eLanguage)
            : base(eLanguage)
        { }

        protected override void LoadHashTable()
        {
            // Keys 65 to 85 run in steps of one to resource numbers 2019 to 2039.
            m_ResKeys.Add(65, 2019);		
            m_ResKeys.Add(66, 2020);	
            m_ResKeys.Add(67, 2021);	
            m_ResKeys.Add(68, 2022);	
            m_ResKeys.Add(69, 2023);	
            m_ResKeys.Add(70, 2024);	
            m_ResKeys.Add(71, 2025);	
            m_ResKeys.Add(72, 2026);	
            m_ResKeys.Add(73, 2027);	
            m_ResKeys.Add(74, 2028);	
            m_ResKeys.Add(75, 2029);	
            m_ResKeys.Add(76, 2030);	
            m_ResKeys.Add(77, 2031);	
            m_ResKeys.Add(78, 2032);	
            m_ResKeys.Add(79, 2033);	
            m_ResKeys.Add(80, 2034);	
            m_ResKeys.Add(81, 2035);	
            m_ResKeys.Add(82, 2036);	
            m_ResKeys.Add(83, 2037);	
            m_ResKeys.Add(84, 2038);	
            m_ResKeys.Add(85, 2039);	
            // Keys 86 to 96 are skipped, but the resource numbers carry on without a gap: key 97
            // takes 2040, and the run ends with key 118 at 2061.
            m_ResKeys.Add(97, 2040);	
            m_ResKeys.Add(98, 2041);	
            m_ResKeys.Add(99, 2042);	
            m_ResKeys.Add(100, 2043);	
            m_ResKeys.Add(101, 2044);	
            m_ResKeys.Add(102, 2045);	
            m_ResKeys.Add(103, 2046);	
            m_ResKeys.Add(104, 2047);	
            m_ResKeys.Add(105, 2048);	
            m_ResKeys.Add(106, 2049);	
            m_ResKeys.Add(107, 2050);	
            m_ResKeys.Add(108, 2051);	
            m_ResKeys.Add(109, 2052);	
            m_ResKeys.Add(110, 2053);	
            m_ResKeys.Add(111, 2054);	
            m_ResKeys.Add(112, 2055);	
            m_ResKeys.Add(113, 2056);	
            m_ResKeys.Add(114, 2057);	
            m_ResKeys.Add(115, 2058);	
            m_ResKeys.Add(116, 2059);	
            m_ResKeys.Add(117, 2060);	
            m_ResKeys.Add(118, 2061);	

        }

    }
}
