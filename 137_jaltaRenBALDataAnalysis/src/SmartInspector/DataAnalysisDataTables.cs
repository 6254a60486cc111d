/*
 * Int-backed table identifiers numbered 0 to 13 in declaration order.
 * DataAnalysisInspectorDataTables reuses four of these names at other values (SMDRParsed is 9 here
 * but 3 there), so values cannot be cast between the two enums.
 */
namespace jaltaRen.BAL.DataAnalysis.SmartInspector 
{
	internal enum DataAnalysisDataTables : int
	{
		ACDParsedAgentEvents,                          
		ACDParsedNonACDFormatEvents,                   
		AgentShift,
		ACDParsedQueueAgentGrpEvents,            
		EmployeeState,
		ACDParsedDateEvents,         
		AgentState,
		ACDAnalyzed,
		ACDAnalyzedElement,
		SMDRParsed,              
		SMDRAnalyzedElement,     
		SMDRNonParsed	,
		VoiceAgentByPeriod,
		ACDParsedMiTAIQueueSyncEvents
	}
}
