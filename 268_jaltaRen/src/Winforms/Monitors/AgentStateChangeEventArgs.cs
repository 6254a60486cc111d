using System;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Tells the shell that an agent shown in a state monitor (by time or by position) changed
	/// state: the agent's key in the configuration's agent table.
	/// </summary>
	public class AgentStateChangeEventArgs : EventArgs
	{
		public AgentStateChangeEventArgs(Guid aAgentId)
		{
			AgentId = aAgentId;
		}

		public Guid AgentId { get; private set; }
	}

	/// <summary>The state monitors' NotifyOfAgentStateChange: the sender's key and the agent.</summary>
	public delegate void AgentStateChangeEventHandler(object aPkey, AgentStateChangeEventArgs aArgs);
}
