/*
 * Wraps one file stream with opening by mode string, line reading and truncation, and parses
 * header text into name/value pairs. RandomAccessFile keeps a single stream that only the path
 * constructor sets, so its other methods need that constructor first. HeaderParser joins folded
 * lines of CRLF-separated text, splits each line at its first unquoted colon, and FindHeader scans
 * the resulting list in order.
 */
using System;
using System.IO;

namespace CertificateValidation
{
	sealed class RandomAccessFile
	{
		System.IO.Stream stream;
		/// <summary>
		/// Mode "r" opens an existing file read-only while others may still read and write it, "w"
		/// opens for writing, "rw" creates the file if absent, and any other mode throws
		/// IOException. Access denial is rethrown as IOException, so callers handle a single
		/// exception type.
		/// </summary>
		void Open(string path, string mode){
			try
			{
				if(mode.Equals("r"))
				{
					this.stream = System.IO.File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
				}
				else
				{
					if(mode.Equals("w"))
					{
						this.stream = System.IO.File.OpenWrite(path);
					}
					else
					{
						if(mode.Equals("rw"))
						{
							this.stream = System.IO.File.Open(path, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
						}
						else
						{
							throw new System.IO.IOException("Invalid argument to RandomAccessFile constructor.");
						}
					}
				}
			}
			catch(System.UnauthorizedAccessException ex)
			{
				throw new System.IO.IOException(ex.Message);
			}
		}
		internal RandomAccessFile()
		{
		}
		internal RandomAccessFile(string path, string mode)
		{
			this.Open(path, mode);
		}
		public void Close()
		{
			this.stream.Close();
		}
		public int Read(byte[] buffer, int offset, int count)
		{
			int read;
			// A zero count returns 0 without reading; a stream read of 0 bytes becomes -1, so -1
			// alone means end of data.
			return ((count == 0)?0:(((read = this.stream.Read(buffer, offset, count)) == 0)?(-1):read));
		}
		public string ReadLine()
		{
			ByteBuffer buffer = new ByteBuffer();
			int b = -1;
			bool any = false;
			while((b = this.stream.ReadByte()) != -1)
			{
				any = true;
				// CR ends the line; the next byte is consumed only if it is LF, otherwise the
				// position steps back one so that byte begins the next line.
				if(b == 13)
				{
					b = this.stream.ReadByte();
					if(b != 10 && b != (-1))
					{
						this.stream.Position -= 1;
					}
					break;
				}
				else
				{
					if(b == 10)
					{
						break;
					}
				}
				buffer.rk((byte)b);
			}
			string line = StringUtil.rs(buffer.rs());
			// Null marks end of file when no byte remained to be read.
			return any ? line : null;
		}
		public void Seek(long position)
		{
			this.stream.Seek(position, System.IO.SeekOrigin.Begin);
		}
		public void Truncate(long length)
		{
			try
			{
				this.stream.SetLength(length);
			}
			catch(System.Exception ex)
			{
				// A failed resize is ignored when the stream already has the requested length.
				if(this.stream.Length == length)
					return;
				throw ex;
			}
		}
		public void Write(byte[] data)
		{
			this.WriteSegment(data, 0, data.Length);
		}
		public void WriteSegment(byte[] data, int offset, int count)
		{
			this.stream.Write(data, offset, count);
		}
	}
	sealed class HeaderParser
	{
		static bool IsWhitespace(char c)
		{
			bool result = c == ' ' || c == '\t';
			return result;
		}
		string name = "";
		ObjectList headers = new ObjectList();
		internal HeaderParser()
		{
		}
		internal static string ParseName(string line)
		{
			string result;
			// Null, empty or space- or tab-led lines (continuations) have no name; without a colon
			// the end index is the whole line length.
			if(line == null || line.Length == 0 || HeaderParser.IsWhitespace(line[0]))
			{
				result = "";
			}
			else
			{
				int index = line.IndexOf(':');
				if(index == (-1))
				{
					index = line.Length;
				}
				result = StringUtil.Uo(line, 0, index);
			}
			return result;
		}
		internal static string ParseValue(string line)
		{
			string result;
			if(line == null || line.Length == 0 || HeaderParser.IsWhitespace(line[0]))
			{
				result = StringUtil.cs(line, 0);
			}
			else
			{
				// ": " is preferred so one space is skipped, e.g. "Host: a" starts the value at 4
				// + 2 = 6; a line with no colon yields "".
				int index = line.IndexOf(": ");
				if(index != (-1))
				{
					result = StringUtil.cs(line, index + 2);
				}
				else
				{
					index = line.IndexOf(':');
					result = ((index == (-1))?"":StringUtil.cs(line, index + 1));
				}
			}
			return result;
		}
		public static void ParseHeaders(ObjectList headers, string text)
		{
			headers.Clear();
			if(text == null || text.Length == 0)
				return;
			int position = 0;
			while(position < text.Length)
			{
				string line = "";
				while(position < text.Length)
				{
					// A line after CRLF that starts with a space or tab continues the current
					// line; text without a final CRLF supplies the last line.
					int end = text.IndexOf("\r\n", position);
					if(end == (-1))
					{
						int start = position;
						position = text.Length;
						line += StringUtil.cs(text, start);
						break;
					}
					line += StringUtil.Uo(text, position, end);
					position = end + 2;
					if(position == text.Length || !HeaderParser.IsWhitespace(text[position]))
						break;
					line += Constants.c;
				}
				if(line.Length == 0)
					continue;
				int index = 0;
				bool quoted = false;
				// Colons inside double quotes do not split, and a line with no unquoted colon adds
				// nothing.
				while(index < line.Length)
				{
					char c = line[index];
					if(c == '"')
					{
						quoted = !quoted;
					}
					if(c == ':' && !quoted)
						break;
					index++;
				}
				if(index < line.Length)
				{
					// The post-increment steps past the colon before spaces and tabs are skipped.
					string name = StringUtil.Uo(line, 0, index++).Trim();
					while(index < line.Length && HeaderParser.IsWhitespace(line[index]))
					{
						index++;
					}
					string value = StringUtil.cs(line, index).Trim();
					// A line that starts with a colon carries no name, so its value goes to the
					// most recently added header instead of creating a new one;
					// with no header added yet the line is skipped.
					if(name.Length == 0)
					{
						if(headers.t() > 0)
							((HttpHeader)headers.q()).t(value);
						continue;
					}
					headers.vU(new HttpHeader(name, value));
				}
			}
		}
		public static HttpHeader FindHeader(ObjectList headers, string name)
		{
			HttpHeader result;
			// A null list gives null; otherwise the first match in list order wins.
			if(headers == null)
			{
				result = null;
			}
			else
			{
				for(int i = 0; i < headers.t(); i++)
				{
					HttpHeader header = (HttpHeader)headers.vc(i);
					if(header.q(name))
					{
						result = header;
						return result;
					}
				}
				result = null;
			}
			return result;
		}
	}
}
