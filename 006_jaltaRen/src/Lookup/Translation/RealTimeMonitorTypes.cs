/*
 * Maps real-time monitor codes to resource keys and lets callers put a fixed name in place of one
 * monitor's entry. LoadHashTable fills codes 1 to 30, with gaps, and the nested enum names further
 * codes. OverrideMonitorName writes the caller's text into m_ResKeys and, when the cache already
 * holds that code, into m_CachedResources as well.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
     public class RealTimeMonitorTypes : TranslatorBase
    {
        /// <summary>
        /// The monitors that the site filters by licence; they take the codes after the last one
        /// that LoadHashTable maps (no file gives their numbers).
        /// </summary>
        public enum RealTimeMonitorValue
        {
            /// <summary>
            /// m_ResKeys has no entry for these codes until OverrideMonitorName stores one.
            /// </summary>
            ElderixSeatMonitor = 31,
            ElderixTrunkMonitor = 32,
            WorkForceDashboardInboundWork = 33,
            WorkForceDashboardExpandedFilteringAndSupervisor = 34,
            BackOfficeOperator = 35,
            IVRStatusBoard = 36,
            EndpointMonitor = 37,
        }

        public RealTimeMonitorTypes(Languages eLanguage)
            : base(eLanguage)
        {
        }

        protected override void LoadHashTable()
        {
            // Codes 1 to 8 take keys 28 to 35 (key = code + 27); codes 9 to 12, 14 and 17 to 19
            // are absent.
            m_ResKeys.Add(1, 28);
            m_ResKeys.Add(2, 29);
            m_ResKeys.Add(3, 30);
            m_ResKeys.Add(4, 31);
            m_ResKeys.Add(5, 32);
            m_ResKeys.Add(6, 33);
            m_ResKeys.Add(7, 34);
            m_ResKeys.Add(8, 35);
            m_ResKeys.Add(13, 1037);
            m_ResKeys.Add(15, 1039);
            m_ResKeys.Add(16, 1040);
            m_ResKeys.Add(20, 2090);
            m_ResKeys.Add(21, 2091);
            m_ResKeys.Add(22, 2092);
            m_ResKeys.Add(23, 2109);
            m_ResKeys.Add(24, 2110);
            m_ResKeys.Add(25, "CallbackMonitor");
            m_ResKeys.Add(26, "PortMonitor");
            m_ResKeys.Add(27, "AgentStateByQueueByTime");
            m_ResKeys.Add(28, "QueueGroupNowChart");
            m_ResKeys.Add(29, "QueueGroupPerformanceByPeriodChart");
            m_ResKeys.Add(30, "ExtensionNow");
        }

        public void OverrideMonitorName(int monitorKey, string newValue) {
            // Assignment by code adds an entry when none exists, so enum codes 31 to 37 can be
            // given names here.
            m_ResKeys[monitorKey] = newValue;
            // The cache may not exist yet, and only codes it already holds are updated; code 37,
            // for example, is written to m_ResKeys alone.
            if (m_CachedResources != null && m_CachedResources.ContainsKey(monitorKey)) {
                m_CachedResources[monitorKey] = newValue;
            }
        }

    }  
}
