/*
 * Four internal tables numbered 0 to 3, which do not match the values of the same names in
 * DataAnalysisDataTables.
 */
namespace jaltaRen.BAL.DataAnalysis.SmartInspector 
{
	internal enum DataAnalysisInspectorDataTables : int
	{
		ACDParsedAgentEvents,                          
		ACDParsedQueueAgentGrpEvents,            
		ACDParsedDateEvents,         
		SMDRParsed
	}
}
