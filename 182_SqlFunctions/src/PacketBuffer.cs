using System;

namespace SqlFunctions
{
	/// <summary>
	/// Growable byte buffer with a read and write Position and a logical Length that may be less
	/// than Buffer.Length.
	/// </summary>
	internal class PacketBuffer
	{
		protected internal byte[] Buffer = CryptoConfigBase.EmptyBytes;
		protected internal int Length = 0;
		protected internal IntegerCodec Codec = null;
		protected internal int Position = 0;

		internal PacketBuffer()
		{
			Codec = CreateCodec();
		}

		/// <summary>
		/// A whole array is held without copying, and a subrange is copied.
		/// </summary>
		internal PacketBuffer(byte[] s, int from, int length) : this()
		{
			SetBufferRange(s, from, length);
		}

		internal PacketBuffer(byte[] s) : this(s, 0, s.Length)
		{
		}

		/// <summary>
		/// Preallocates capacity while starting with a logical length of zero.
		/// </summary>
		internal PacketBuffer(int length) : this(new byte[length])
		{
			Length = 0;
		}

		/// <summary>
		/// Called from the base constructor, so overrides must not depend on subclass fields.
		/// </summary>
		protected internal virtual IntegerCodec CreateCodec()
		{
			return new BigEndianCodec();
		}

		public void SetBuffer(byte[] data)
		{
			this.Buffer = data;
			Length = data.Length;
		}

		public void SetBufferRange(byte[] s, int from, int length)
		{
			if (from == 0 && length == s.Length)
			{
				SetBuffer(s);
			}
			else
			{
				SetBuffer(ByteArrayUtils.CopyRange(s, from, length));
			}
		}

		public byte GetByteAt(int pos)
		{
			return Buffer[pos];
		}

		public void WriteUInt16At(int pos, long v)
		{
			Codec.WriteValue(v, Buffer, pos, 2);
		}

		/// <summary>
		/// The cast to short sign-extends, so 0xFFFF reads as -1.
		/// </summary>
		public int ReadUInt16At(int pos)
		{
			return (int)((short)Codec.ReadValue(Buffer, pos, 2));
		}

		public void WriteUInt32At(int pos, long v)
		{
			Codec.WriteValue(v, Buffer, pos, 4);
		}

		public void WriteUInt24At(int pos, int v)
		{
			Codec.WriteValue(v, Buffer, pos, 3);
		}

		public int ReadUInt24At(int pos)
		{
			return (int)Codec.ReadValue(Buffer, pos, 3);
		}

		public byte[] GetRange(int from, int length)
		{
			return ByteArrayUtils.CopyRange(Buffer, from, length);
		}

		public virtual int GetLength()
		{
			return Length;
		}

		/// <summary>
		/// Count is clipped to the source's logical length and the destination space.
		/// </summary>
		public virtual void CopyTo(int srcpos, int count, byte[] destArray, int destpos)
		{
			count = Math.Min(Length - srcpos, count);
			count = Math.Min(destArray.Length - destpos, count);
			SystemUtil.CopyElements(Buffer, srcpos, destArray, destpos, count);
		}

		public int GetPosition()
		{
			return Position;
		}

		public void ResetPosition()
		{
			Position = 0;
		}

		/// <summary>
		/// When the array is full this returns the internal buffer itself, not a copy.
		/// </summary>
		public virtual byte[] ToArray()
		{
			if (Length == Buffer.Length)
			{
				return Buffer;
			}
			return ByteArrayUtils.CopyRange(Buffer, 0, Length);
		}

		public byte[] GetBuffer()
		{
			return Buffer;
		}

		public byte[] GetBytesFrom(int from)
		{
			return ByteArrayUtils.CopyRange(Buffer, from, Length - from);
		}

		/// <summary>
		/// Grows to exactly the needed size, with no headroom, so repeated small writes reallocate
		/// each time. Only bytes before Position are kept.
		/// </summary>
		protected internal void EnsureCapacity(int count)
		{
			int num = Position + count - Buffer.Length;
			if (num > 0)
			{
				byte[] array = new byte[Buffer.Length + num];
				SystemUtil.CopyElements(Buffer, 0, array, 0, Position);
				Buffer = array;
			}
		}

		public void WriteBytes(byte[] s)
		{
			WriteRange(s, 0, s.Length);
		}

		public void WriteRange(byte[] s, int start, int length)
		{
			EnsureCapacity(length);
			SystemUtil.CopyElements(s, start, Buffer, Position, length);
			Position += length;
			Length += length;
		}

		/// <summary>
		/// Writes bytes up to the first zero; a terminator is added only when the encoding had
		/// none.
		/// </summary>
		public void WriteNullTerminatedString(string s)
		{
			byte[] bytes = ByteArrayUtils.GetBytes(s);
			int num = 0;
			while (num < bytes.Length && bytes[num] != 0)
			{
				num++;
			}
			WriteRange(bytes, 0, num);
			if (num == bytes.Length)
			{
				WriteByte(0);
			}
		}

		public void WriteByte(int value)
		{
			AppendByte((byte)value);
		}

		public void AppendByte(byte b)
		{
			EnsureCapacity(1);
			Buffer[Position++] = b;
			Length++;
		}

		public void WriteUInt16(int v)
		{
			WriteNumber(v, 2);
		}

		public void WriteInt16(short v)
		{
			WriteNumber(v, 2);
		}

		public void WriteUInt24(int v)
		{
			WriteNumber(v, 3);
		}

		public void WriteUInt32(int v)
		{
			WriteNumber(v, 4);
		}

		public void WriteUInt32FromLong(long v)
		{
			WriteNumber(v, 4);
		}

		public void WriteUInt64(long v)
		{
			WriteNumber(v, 8);
		}

		private void WriteNumber(long v, int length)
		{
			EnsureCapacity(length);
			Codec.WriteValue(v, Buffer, Position, length);
			Position += length;
			Length += length;
		}

		public virtual void WriteBlob(byte[] s)
		{
			WriteBlobRange(s, 0, s.Length);
		}

		/// <summary>
		/// Writes a 32-bit length, then the bytes.
		/// </summary>
		public void WriteBlobRange(byte[] s, int start, int length)
		{
			EnsureCapacity(length + 4);
			WriteUInt32(length);
			WriteRange(s, start, length);
		}

		/// <summary>
		/// Fills with random bytes, not zeros.
		/// </summary>
		public void WritePadding(int length)
		{
			EnsureCapacity(length);
			CryptoHelper.FillRandom(Buffer, Position, length);
			Position += length;
			Length += length;
		}

		protected internal void EnsureAvailable(int count)
		{
			if (Position + count > Length)
			{
				throw new Asn1Exception(0, "Packet too short.");
			}
		}

		/// <summary>
		/// Unlike ReadBytes, this does no bounds check and may copy fewer than requested; it
		/// returns the count copied.
		/// </summary>
		public int ReadBytesInto(byte[] s, int start, int length)
		{
			length = Math.Min(Length - Position, length);
			SystemUtil.CopyElements(Buffer, Position, s, start, length);
			Position += length;
			return length;
		}

		public byte[] ReadBytes(int length)
		{
			EnsureAvailable(length);
			byte[] array = new byte[length];
			ReadBytesInto(array, 0, length);
			return array;
		}

		/// <summary>
		/// The loop stops at Length, so i never exceeds it and this throw cannot happen; an
		/// unterminated string is read to the end and Position goes one past Length.
		/// </summary>
		public string ReadNullTerminatedString()
		{
			int i;
			for (i = Position; i < Length && Buffer[i] != 0; i++)
			{
			}
			if (i > Length)
			{
				string text = "Could not find null terminator for string.";
				throw new Asn1Exception(0, text);
			}
			string result = ByteArrayUtils.GetString(Buffer, Position, i - Position);
			Position = i + 1;
			return result;
		}

		public byte ReadByte()
		{
			EnsureAvailable(1);
			return Buffer[Position++];
		}

		public long ReadInteger(int length)
		{
			EnsureAvailable(length);
			long num = Codec.ReadValue(Buffer, Position, length);
			Position += length;
			return num;
		}

		public short ReadInt16()
		{
			return (short)ReadInteger(2);
		}

		public int ReadUInt24()
		{
			return (int)ReadInteger(3);
		}

		public int ReadUInt32()
		{
			return (int)ReadInteger(4);
		}

		public string ReadString()
		{
			return ByteArrayUtils.GetString(ReadBlob());
		}

		public virtual byte[] ReadBlob()
		{
			return ReadBytes((int)(ReadUInt32()));
		}

		/// <summary>
		/// The header gives a bit length, rounded up to whole bytes; for example 1023 bits gives
		/// 128 bytes.
		/// </summary>
		public virtual byte[] ReadBigInteger()
		{
			return ReadBytes((int)(ReadUInt32() + 7) / 8);
		}
	}
}
