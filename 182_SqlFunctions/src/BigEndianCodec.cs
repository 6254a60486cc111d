namespace SqlFunctions
{
	internal sealed class BigEndianCodec : IntegerCodec
	{
		/// <summary>
		/// Most significant byte first; for example 0x0102 in two bytes gives 01 02.
		/// </summary>
		public override void WriteValue(long v, byte[] s, int pos, int length)
		{
			ByteArrayUtils.WriteBigEndian(v, s, pos, length);
		}

		public override long ReadValue(byte[] s, int pos, int length)
		{
			return ByteArrayUtils.ReadBigEndian(s, pos, length);
		}
	}
}
