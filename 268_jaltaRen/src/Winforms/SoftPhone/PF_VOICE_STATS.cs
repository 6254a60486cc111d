/*
 * Voice quality statistics: maximum and average delays, both cross-connect and per direction, as
 * doubles. It also holds integer counts for packet loss, the longest consecutive drop, and drops
 * of five or more and ten or more.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public struct PF_VOICE_STATS
	{
		public double m_maxCrossConnectTXDelay;
		public double m_maxCrossConnectRXDelay;
		public double m_avgCrossConnectTXDelay;
		public double m_avgCrossConnectRXDelay;
		public int m_packetLossCount;
		public double m_avgBytesLost;
		public double m_avgBytesInQueue;
		public double m_avgTXDelay;
		public double m_maxTXDelay;
		public double m_avgRXDelay;
		public double m_maxRXDelay;
		public int m_maxConsecutivePacketDrop;
		public int m_5PlusConsecutivePacketDrop;
		public int m_10PlusConsecutivePacketDrop;
	}
}
