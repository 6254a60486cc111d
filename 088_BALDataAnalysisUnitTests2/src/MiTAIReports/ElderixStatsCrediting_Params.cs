using System.Collections.Generic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// One crediting test set: the Orcl and CR call flows by name, the Elderix sources (GUID to
    /// queue name) to summarize, and the scenario labels by number (sp_vars[n][1], [n][2]).
    /// </summary>
    public class ElderixStatsCrediting_Params
    {
        public Dictionary<string, string> orcl_call_flow_to_test;
        public Dictionary<string, string> cr_call_flow_to_test;
        public Dictionary<string, string> elderix_sources_to_summma;
        public Dictionary<int, Dictionary<int, string>> sp_vars;
    }
}
