namespace SqlFunctions
{
	/// <summary>
	/// Same buffer with little-endian integers, chosen by the CreateCodec override.
	/// </summary>
	internal sealed class LittleEndianPacketBuffer : PacketBuffer
	{
		internal LittleEndianPacketBuffer()
		{
		}

		internal LittleEndianPacketBuffer(byte[] s, int from, int length) : this()
		{
			SetBufferRange(s, from, length);
		}

		internal LittleEndianPacketBuffer(byte[] s) : this(s, 0, s.Length)
		{
		}

		protected internal override IntegerCodec CreateCodec()
		{
			return new LittleEndianCodec();
		}
	}
}
