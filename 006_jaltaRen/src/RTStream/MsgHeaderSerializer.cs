/*
 * Converts a MsgHeader to and from its six wire bytes and uses the two marker bytes to recognize a
 * valid header.
 */
using jaltaRen.RTStream;

namespace jaltaRen.RTStream
{
	public class MsgHeaderSerializer
	{
	
		public static byte[] Serialize( MsgHeader header )
		{
			byte[] result = new byte[MsgHeader.SIZE];
			result[0] = MsgHeader.START_MARKER; 
			result[result.Length-1] = MsgHeader.END_MARKER; 
			// The length fills bytes 1 to 4 in host byte order; on little-endian hardware a length
			// of 300 gives 05 2C 01 00 00 09.
			System.Array.Copy(System.BitConverter.GetBytes(header.MsgLength), 0, result, 1, 4);
			return result;
			
		}

        public static MsgHeader Deserialize(byte[] rawData, int offset)
        {
        	MsgHeader header = null;
			// Returns null when fewer than six bytes remain past offset or when either marker does
			// not match.
			if( rawData != null && 
                ((rawData.Length - offset) >= MsgHeader.SIZE) &&	
                rawData[offset] == MsgHeader.START_MARKER &&
                rawData[offset+MsgHeader.SIZE-1] == MsgHeader.END_MARKER )
			{
				header = new MsgHeader(System.BitConverter.ToInt32( rawData, offset+1 ) );
			}
			return header;
        }
    }
}
