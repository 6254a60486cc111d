using jaltaRen.BAL.DataAnalysis.Adherence;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
	/// <summary>
	/// The kinds of time event that the adherence records name, as the realtime data carries them
	/// (an int holding the adherence engine's EventType): a shift, or an event embedded in a shift,
	/// a job or a break. The adherence monitors treat the two embedded kinds alike.
	/// </summary>
	public static class TimeEventType
	{
		public const int Shift = (int)EventType.Shift;
		public const int EmbeddedRequired = (int)EventType.Job;
		public const int EmbeddedOptional = (int)EventType.Break;
	}
}
