/*
 * MCC interval counters per device: offered, requeued, handled, completed, account code, hold,
 * junk, no-reply and replied counts. Durations are kept in seconds. Time-to-answer totals come
 * with before-threshold variants, both plain and spam. Offered and NodeFamily are read-only; all
 * other members here are settable.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IMCCDeviceByDeviceIntervalData : IDeviceByDeviceIntervalData
	{
		int Offered { get; }
		int Requeued { get; set; }
		int Handled { get; set; }
		int Completed { get; set; }
		int AccountCodes { get; set; }
		int Hold { get; set; }
		int Junk { get; set; }
		int NoReplyNeeded { get; set; }
		int CompletedDurationSecs { get; set; }
		int TimeToAnswerBeforeServiceThresholdTime { get; set; }
		int TimeToAnswerTotalDurationSecs { get; set; }
		int HandledTotalDurationSecs { get; set; }
		int HoldDurationSecs { get; set; }
		int TimeToAnswerSpam { get; set; }
		int TimeToAnswerSpamBeforeServiceThresholdTime { get; set; }
		int NodeFamily { get; }
		int RepliedCount { get; set; }
	}
}
