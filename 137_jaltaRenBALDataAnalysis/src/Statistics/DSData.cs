using System.Data;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    /// <summary>
    /// The statistics tables that a summarize writes, as 169's purgeDataTables truncates them: the
    /// tblData_ tables of the statistics database (the names that 352's DSVersion4 gives them) and the
    /// trace tables that the stat streams insert into, the life-cycle ones ("_LC_") living in
    /// ZENVAFENStatisticalData. Its callers read the table names alone, so the tables carry no columns.
    /// </summary>
    public class DSData : DataSet
    {
        public DSData()
        {
            DataSetName = "DSData";
            foreach (string name in new[] {
                "tblData_AgentByAccountCode", "tblData_AgentByMakeBusyCode", "tblData_AgentEvents", "tblData_AgentPerformanceByPeriod",
                "tblData_AgentTraceEvents", "tblData_CallCosting_CostingByPeriod", "tblData_CallCosting_Trace", "tblData_CA_Trace",
                "tblData_Chat_AgentLogInInterval", "tblData_Chat_AgentLogInShifts", "tblData_Chat_QueueIntervalPerformance",
                "tblData_DNISByCall", "tblData_DNISPerformanceByPeriod", "tblData_DeviceByDNIS", "tblData_DeviceByDevice", "tblData_DeviceByQueue",
                "tblData_EMail_AgentsLogInInterval", "tblData_EMail_AgentsLogInShifts", "tblData_EMail_QueueIntervalPerformance",
                "tblData_ExtensionByAccountCode", "tblData_ExtensionPerformanceByPeriod",
                "tblData_Fax_AgentsLogInInterval", "tblData_Fax_AgentsLogInShifts", "tblData_Fax_QueueIntervalPerformance",
                "tblData_IQueue_Extension", "tblData_IQueue_VoiceMenu", "tblData_IQueue_VoiceMenuByExitCode",
                "tblData_InboundTrace", "tblData_OutboundTrace", "tblData_QueueAbandonByANI", "tblData_QueuePerformanceByPeriod", "tblData_QueueSpectrumByPeriod",
                "tblData_TrafficAnalysis_Attendant", "tblData_TrafficAnalysis_AttendantConsole", "tblData_TrafficAnalysis_AttendantGroup",
                "tblData_TrafficAnalysis_DTMFReceiver", "tblData_TrafficAnalysis_Route", "tblData_TrafficAnalysis_RouteList", "tblData_TrafficAnalysis_RoutePlan",
                "tblData_TrafficAnalysis_Trunk", "tblData_TrafficAnalysis_TrunkGroup", "tblData_TrunkGroupBusyMinutes", "tblData_TrunkPerformanceByPeriod",
                "tblData_LC_Trace", "tblData_LC_Note", "tblData_LC_CallRecording" })
            {
                Tables.Add(name);
            }
        }
    }
}
