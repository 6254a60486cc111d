/*
 * Contract for an event that carries a global call identifier that can be read and set.
 */
namespace jaltaRen.CallControl.Events
{
	public interface ICallIdEvent
	{
		MiTAIGlobalCallId GlobalCallId { get; set; }
	}
}
