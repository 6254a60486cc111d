/*
 * A Flags enum whose members are powers of two, so filters combine with |. For example, SMDRParsed
 * | SMDRAnalyzed is 40. No member is named for zero.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.SmartInspector 
{
	[Flags]
	public enum DataAnalysisFilter 
	{
		ACDParsedAgentEvents =1,                          
		ACDParsedQueueEvents=2,
		ACDParsedDateEvents=4,
		SMDRParsed=8,
		ACDAnalyzed = 16,
		SMDRAnalyzed = 32,
		AgentState = 64,
		EmployeeState = 128,
        AgentShift = 256,
		ACDParsedAgentGrpEvents = 512,
		AgentByPeriod = 1024,

	}
}
