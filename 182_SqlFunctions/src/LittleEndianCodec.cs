namespace SqlFunctions
{
	internal sealed class LittleEndianCodec : IntegerCodec
	{
		/// <summary>
		/// Least significant byte first; for example 0x0102 in two bytes gives 02 01.
		/// </summary>
		public override void WriteValue(long v, byte[] s, int pos, int length)
		{
			ByteArrayUtils.WriteLittleEndian(v, s, pos, length);
		}

		public override long ReadValue(byte[] s, int pos, int length)
		{
			return ByteArrayUtils.ReadLittleEndian(s, pos, length);
		}
	}
}
