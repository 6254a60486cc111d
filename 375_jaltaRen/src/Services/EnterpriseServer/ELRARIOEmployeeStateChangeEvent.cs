using System;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.Services.EnterpriseServer
{
	/// <summary>
	/// Carries one agent state change, captured at construction, until Handle runs the overload
	/// check for it.
	/// </summary>
	public class ELRARIOEmployeeStateChangeEvent
	{
		private DateTime m_eventTime;
		private Employee m_employee;
		private Device m_agent;
		public ELRARIOEmployeeStateChangeEvent(Employee employee, Device agent, DateTime dt)
		{
			m_eventTime = dt;
			m_employee = employee;
			m_agent = agent;
		}

		public virtual void Handle()
		{
			Agent emsAgent = m_agent as Agent;
			if (emsAgent != null)
			{
				// Only the listed states run the overload check, and every other state is ignored.
				// A state left out of this list never re-runs the check when the agent leaves a
				// call.
				switch (emsAgent.GetOverridingState())
				{
					//AMS-6898 Once a call is answered by PC software the Found Agent set to Active state
					//For an agent currently on a voice call, 
					//patching the transition back to a Active state
					//so that PCOverloaded checks would be performed on an "agent done" state as well.
					case AgentStates.ACTIVE:
					case AgentStates.PC_FORCED_LOGOUT:
					//AMS-13812
					case AgentStates.NOT_AVAILABLE_ESERVER:
					//AMS-13977
					case AgentStates.REDIRECTED:
					//AMS-14048
					case AgentStates.MONITORED_PARTY:
					//AMS-14500 Handle bridge conferenced call state to calculate PCOverloaded call events when call disconnected i.e in active state
					case AgentStates.ON_ACD_CONF_CALL:
					case AgentStates.INTERCOM_CALL:
						// AMS-10414 : Display PCOverloaded Security Event when the call disconnected
						Utility.OverloadedAgentCheck(EnterpriseServer.GetInstance(), emsAgent.Employee, null);
						break;
					default:
						break;
				}
			}
		}
	
		private void OnAgentACD()
		{
		}

		private void OnAgentIdle()
		{
		}

		private void OnAgentLoggedOut()
		{
		}

		private void OnAgentMKB()
		{
		}
	}
}
