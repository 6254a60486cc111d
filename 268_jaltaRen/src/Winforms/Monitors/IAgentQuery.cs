/*
 * Tells whether the agent with a given Guid is present.
 */
using System;

namespace jaltaRen.WinForms.Monitors
{
	public interface IAgentQuery
	{
		bool IsPresent(Guid aAgentId);
	}
}
