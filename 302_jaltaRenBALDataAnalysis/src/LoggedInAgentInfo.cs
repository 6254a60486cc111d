/*
 * Pairs a media server number with that server's logout record string.
 */
namespace jaltaRen.BAL.DataAnalysis
{
	internal struct LoggedInAgentInfo
	{
		public int MediaServer;
		public string logoutRecord;
	}
}
