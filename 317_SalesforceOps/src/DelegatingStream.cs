/*
 * Forwards reads, writes, seeks, flushing, length and capability queries to a wrapped stream,
 * passing arguments and results through unchanged. Closing the wrapper also closes the wrapped
 * stream, so the wrapper owns it.
 */
using System.IO;

namespace SalesforceOps
{
	internal sealed class DelegatingStream : Stream
	{
		/// <summary>
		/// The constructor does not check this for null; only Close tolerates null, and every other
		/// member dereferences it directly.
		/// </summary>
		private Stream inner;

		public DelegatingStream(Stream inner)
		{
            this.inner = inner;
		}

		public override bool CanRead
		{
			get
			{
				bool result = this.inner.CanRead;
				return result;
			}
		}

		public override bool CanSeek
		{
			get
			{
				bool result = this.inner.CanSeek;
				return result;
			}
		}

		public override bool CanWrite
		{
			get
			{
				bool result = this.inner.CanWrite;
				return result;
			}
		}

		public override void Flush()
		{
            this.inner.Flush();
		}

		public override long Length
		{
			get
			{
				long result = this.inner.Length;
				return result;
			}
		}

		public override long Position
		{
			get
			{
				long result = this.inner.Position;
				return result;
			}
			set
			{
                this.inner.Position = value;
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			int result = this.inner.Read(buffer, offset, count);
			return result;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			long result = this.inner.Seek(offset, origin);
			return result;
		}

		public override void SetLength(long value)
		{
            this.inner.SetLength(value);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
            this.inner.Write(buffer, offset, count);
		}

		public override void Close()
		{
			// The base close runs before the inner close, and then the inner stream is closed if
			// one was supplied.
			base.Close();
			bool isNull = this.inner == null;
			if (!isNull)
			{
                this.inner.Close();
			}
		}
	}
}
