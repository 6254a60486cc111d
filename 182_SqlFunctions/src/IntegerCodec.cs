namespace SqlFunctions
{
	/// <summary>
	/// Reads and writes integers of 1 to 8 bytes at a given offset in a fixed byte order.
	/// </summary>
	internal abstract class IntegerCodec
	{
		protected IntegerCodec()
		{
		}

		public abstract void WriteValue(long v, byte[] s, int pos, int length);

		public abstract long ReadValue(byte[] s, int pos, int length);
	}
}
