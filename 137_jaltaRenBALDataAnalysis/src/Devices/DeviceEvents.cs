/*
 * Event-handler signatures in the (sender, e) form. Four take argument types from
 * Statistics.EventArguments, and QueueStateChanged takes one from Statistics.Queues.
 */
namespace jaltaRen.BAL.DataAnalysis.Devices
{
	public delegate void AgentStateChanged(object sender, jaltaRen.BAL.DataAnalysis.Statistics.EventArguments.AgentStateChangedEventArgs e);
	public delegate void AgentByPeriodChanged(object sender, jaltaRen.BAL.DataAnalysis.Statistics.EventArguments.AgentByPeriodChangedEventArgs e);
	public delegate void ExtnByPeriodChanged(object sender, jaltaRen.BAL.DataAnalysis.Statistics.EventArguments.ExtnByPeriodChangedEventArgs e);
	public delegate void QueueStateChanged(object sender, jaltaRen.BAL.DataAnalysis.Statistics.Queues.QueueStateChangedEventArgs e);
	public delegate void AgentMitaiEvent(object sender, jaltaRen.BAL.DataAnalysis.Statistics.EventArguments.AgentMitaiEventArgs e);

}
