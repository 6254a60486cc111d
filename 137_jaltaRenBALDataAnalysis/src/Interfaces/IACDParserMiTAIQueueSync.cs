/*
 * Read-only view of a MiTAI queue sync record: the dialable number and name, the answer-by
 * setting, and the agent-group and agent counts.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	 public interface IACDParserMiTAIQueueSync
	 {
		  string QueueSync_Dialable { get;}
		  string QueueSync_Name { get; }
		  int QueueSync_AgentGroupCount { get; }
		  string QueueSync_AnswerBy { get; }
		  int QueueSync_AgentCount { get; }
	 }
}
