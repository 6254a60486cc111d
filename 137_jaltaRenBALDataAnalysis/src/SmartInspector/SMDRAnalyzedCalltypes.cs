/*
 * Analyzed SMDR call classes, each value explicit, from Unknown at 0 to DialedOutOfQueue at 8.
 */
namespace jaltaRen.BAL.DataAnalysis.SmartInspector
{
	internal enum SMDRAnalyzedCalltypes
	{
		Unknown = 0,
		AnsweredACD = 1,
		Abandonned = 2,
		Interflowed = 3,
		Requeued = 4,
		Unavailable = 5,
		Outbound = 6,
		AnsweredNonACD = 7,
		DialedOutOfQueue = 8
	}
}
