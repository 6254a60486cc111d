/*
 * Pairs an agent with its live agent state and exposes the availability derived from that state as
 * ACDState, which raises change notifications. The constructor looks up the agent's state by ID in
 * the enterprise assistant's AgentStates. AssignAgentState swaps the tracked state, unsubscribing
 * from the old one before subscribing to the new one. ACDState stays Unknown when no state is
 * found.
 */
using System.ComponentModel;
using System.Linq;

using Ignite.Extensibility.Models;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;

namespace AgentControlExtension.ViewModels
{
	public class TransferAgent : ImplNotifyPropertyChanged
	{
		public Agent Agent { get; private set; }

		public AgentState AgentState { get; private set; }

		private SystemAgentState mState;

		public SystemAgentState ACDState
		{
			get { return mState; }
			set { SetPropertyValue(value, ref mState); }
		}

		public TransferAgent()
		{
		}

		public TransferAgent(Agent agent)
		{
			Agent = agent;

			var agentState = Extension.Instance.EnterpriseAssistant.AgentStates.Query(x => x.FirstOrDefault(s => s.AgentId == Agent.ID));

			AssignAgentState(agentState);
		}

		/// <summary>
		/// Each call adds another handler, so calls should be paired with StopMonitoringAgentState.
		/// </summary>
		public void MonitorAgentState()
		{
			if (AgentState != null)
			{
				AgentState.PropertyChanged += AgentStateOnPropertyChanged;
			}
		}

		private void AgentStateOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(AgentState.CurrentState))
			{
				ACDState = AgentState.CurrentState.ToAvailabilityState();
			}
		}

		public void StopMonitoringAgentState()
		{
			if (AgentState != null)
			{
				AgentState.PropertyChanged -= AgentStateOnPropertyChanged;
			}
		}

		/// <summary>
		/// Resets ACDState to Unknown first. With null, the previous AgentState and any
		/// subscription to it are kept, so ACDState stays Unknown until that state next reports a
		/// CurrentState change.
		/// </summary>
		public void AssignAgentState(AgentState agentState)
		{
			ACDState = SystemAgentState.Unknown;

			if (agentState != null)
			{
				// Detaching from the old state first stops its changes from updating this object,
				// and it also prevents a second handler when the same state is assigned again.
				StopMonitoringAgentState();

				AgentState = agentState;

				ACDState = AgentState.CurrentState.ToAvailabilityState();
			
				MonitorAgentState();
			}
		}
	}
}
