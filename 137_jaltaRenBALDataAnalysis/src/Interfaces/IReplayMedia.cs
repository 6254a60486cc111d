/*
 * Identifies a replayable media source by Guid key, ID string and node type, and supplies its
 * primary and secondary parsers and state machine.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IReplayMedia
	{
		Guid PKey { get; }
		string MediaID { get; }
		NodeTypes MediaType { get; }
		IParser SecondaryParser { get; }
		IParser PrimaryParser { get; }
		IMediaStateMachine StateMachine { get; }
	}
}
