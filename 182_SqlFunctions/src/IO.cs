namespace SqlFunctions
{
	using System;
	using System.IO;

	/// <summary>
	/// Text builder which mimics Java's StringBuilder class
	/// </summary>
	[System.Reflection.DefaultMember("Item")]
	internal class TextBuilder
	{
		private System.Text.StringBuilder buffer; //Buffer

		/// <summary>
		/// Get length of buffer
		/// </summary>
		/// <returns>Length of buffer</returns>
		public int GetLength ()
		{
			return this.buffer.Length;
		}

		/// <summary>
		/// Set length of buffer
		/// </summary>
		/// <param name="length">Length</param>
		public void SetLength ( int length )
		{
			this.buffer.Length = length;
		}

		/// <summary>
		/// Get a char from the buffer
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>Char</returns>
		public char GetCharAt ( int index )
		{
			return this.buffer[index];
		}

		/// <summary>
		/// Constructor, with initial buffer
		/// </summary>
		/// <param name="text">Initial buffer</param>
		internal TextBuilder ( string text )
			: this()
		{
			//Don't set capacity to string length, we want add room for the extra
			this.AppendString(text);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		internal TextBuilder ()
			: this(2048)
		{
		}

		/// <summary>
		/// Constructor, initial buffer capacity
		/// </summary>
		/// <param name="capacity">Initial capacity</param>
		internal TextBuilder ( int capacity )
		{
			this.buffer = new System.Text.StringBuilder(capacity);
		}

		internal void Truncate ( int length )
		{
			this.SetLength(length);
		}

		/// <summary>
		/// Append byte to current buffer contents
		/// </summary>
		/// <param name="value">Byte to append</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder AppendByte ( byte value )
		{
			// StringBuilder.Append(byte) writes the decimal number, so 65 appends "65" and not
			// "A".
			this.buffer.Append(value);
			return this;
		}

		/// <summary>
		/// Append object to current buffer contents
		/// </summary>
		/// <param name="value">Object to append</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder AppendObject ( object value )
		{
			// A null value throws here, because ToString is called before anything is appended.
			return this.AppendString(value.ToString());
		}

		/// <summary>
		/// Append buffer to current buffer contents
		/// </summary>
		/// <param name="other">Object to append</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder AppendBuffer ( TextBuilder other )
		{
			return this.AppendString(other.ToString());
		}

		/// <summary>
		/// Append text to current buffer contents
		/// </summary>
		/// <param name="bytes">Bytes to append</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder AppendBytes ( byte[] bytes )
		{
			return this.AppendByteRange(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Append bytes to current buffer contents
		/// </summary>
		/// <param name="bytes">Bytes to append</param>
		/// <param name="offset">Start position</param>
		/// <param name="count">Length of bytes</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder AppendByteRange ( byte[] bytes, int offset, int count )
		{
			// The bytes are decoded with the process's default encoding, so text written under
			// another encoding can come out wrong.
			this.buffer.Append(StringUtil.GetDefaultEncoding().GetChars(bytes, offset, count));
			return this;
		}

		/// <summary>
		/// Append text to current buffer contents
		/// </summary>
		/// <param name="text">Text to append</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder AppendString ( string text )
		{
			this.buffer.Append(text);
			return this;
		}

		/// <summary>
		/// Append char to current buffer contents
		/// </summary>
		/// <param name="value">Text to append</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder AppendChar ( char value )
		{
			this.buffer.Append(value);
			return this;
		}

		/// <summary>
		/// Insert at a location
		/// </summary>
		/// <param name="index">Index to insert before</param>
		/// <param name="text">Text to insert</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder InsertString ( int index, string text )
		{
			this.buffer.Insert(index, text);
			return this;
		}

		/// <summary>
		/// Remove a range of characters
		/// </summary>
		/// <param name="start">Start position in buffer</param>
		/// <param name="end">End position in buffer</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder RemoveRange ( int start, int end )
		{
			// The end is exclusive, so the call removes end minus start characters.
			this.buffer.Remove(start, end - start);
			return this;
		}

		/// <summary>
		/// Append a range of characters
		/// </summary>
		/// <param name="chars">Characters</param>
		/// <param name="offset">Start</param>
		/// <param name="count">Amount</param>
		/// <returns>Buffer to allow chaining</returns>
		public virtual TextBuilder AppendCharRange ( char[] chars, int offset, int count )
		{
			this.buffer.Append(chars, offset, count);
			return this;
		}

		/// <summary>
		/// Get a character at a position
		/// </summary>
		/// <param name="index">Position</param>
		/// <returns>Character</returns>
		public char CharAt ( int index )
		{
			return this.buffer[index];
		}

		/// <summary>
		/// Encode using the system's default character set
		/// </summary>
		public virtual byte[] ToByteArray ()
		{
			return StringUtil.GetDefaultBytes(this.ToString());
		}

		/// <summary>
		/// Get raw text
		/// </summary>
		/// <returns>Text</returns>
		public override string ToString ()
		{
			return this.buffer.ToString();
		}

		/// <summary>
		/// Reverse the contents
		/// </summary>
		public TextBuilder Reversed ()
		{
			char[] chars = this.buffer.ToString().ToCharArray();
			Array.Reverse(chars);
			// The result is a new builder, and this one is left as it was.
			return new TextBuilder(new String(chars));
		}

		/// <summary>
		/// Get portion of buffer
		/// </summary>
		/// <param name="start">Start</param>
		/// <param name="length">Length</param>
		/// <returns>Portion of buffer</returns>
		public string Substring ( int start, int length )
		{
			return this.buffer.ToString(start, length);
		}

		/// <summary>
		/// Index of last occurance
		/// </summary>
		/// <param name="value">Value</param>
		/// <returns>Index of last occurance</returns>
		public int LastIndexOfString ( string value )
		{
			return this.buffer.ToString().LastIndexOf(value);
		}
	}

	/// <summary>
	/// Memory stream, but with extra functionality
	/// </summary>
	internal sealed class StreamBytesReader : StreamWrapper
	{
		/// <summary>
		/// Get all content as a byte array
		/// </summary>
		/// <returns>Contents</returns>
		public byte[] ReadAllBytes ()
		{
			return this.ToArray2();
		}
	}

	/// <summary>
	/// Memory stream which is prefiled with content and is read-only / non-writeable
	/// </summary>
	internal sealed class MemoryByteStream : StreamWrapper
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="buffer">Initial buffer</param>
		internal MemoryByteStream ( byte[] buffer )
			: base(new MemoryStream(buffer))
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="buffer">Buffer</param>
		/// <param name="index">Position in buffer</param>
		/// <param name="count">Amount of bytes</param>
		internal MemoryByteStream ( byte[] buffer, int index, int count )
			: base(new MemoryStream(buffer, index, count))
		{
		}
	}

	/// <summary>
	/// A stream to a file which is writable
	/// </summary>
	internal sealed class TraceRecorder : StreamWrapper
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="path">Path to file</param>
		internal TraceRecorder ( string path )
			: this(path, false)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="path">Path to file</param>
		/// <param name="append">Append the stream</param>
		internal TraceRecorder ( string path, bool append )
			: this(path, append, System.IO.FileShare.None)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="path">Path to file</param>
		/// <param name="append">Append the stream</param>
		/// <param name="share">How this stream should be shared</param>
		internal TraceRecorder ( string path, bool append, System.IO.FileShare share )
		{
			try
			{
				// Create truncates an existing file, and Append keeps its contents and writes
				// after them; with FileShare.None, any other open of the file fails while this one
				// is open.
				this.BaseStream = FileHandle.OpenStream(path, append ? System.IO.FileMode.Append : System.IO.FileMode.Create, System.IO.FileAccess.Write, share);
			}
			catch ( Exception error )
			{
				// Every failure, including bad arguments or access errors, is rethrown as an
				// IOException, with the cause kept as the inner exception.
				throw new System.IO.IOException(error.Message, error);
			}
		}
	}
}
