/*
 * Fixed six-byte frame header made of a start marker, a four-byte message length and an end
 * marker.
 */
namespace jaltaRen.RTStream
{
	public class MsgHeader
	{
		public const int SIZE = 6;
		public const byte START_MARKER = 5;
		public const byte END_MARKER = 9;

		protected int m_msgLength;

		public MsgHeader( int length )
		{
			m_msgLength = length;
		}

		public int MsgLength
		{
			get { return m_msgLength; }
		}
	}
}
