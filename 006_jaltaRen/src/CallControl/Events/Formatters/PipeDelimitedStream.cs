using System;
using System.IO;
#pragma warning restore CA1001
#pragma warning disable CA1001
namespace jaltaRen.CallControl.Events.Formatters
{
    class PipeDelimitedStream : Stream
	{
		public override bool CanRead
		{
            get { throw new Exception("The method or operation is not implemented."); }
		}

        public override bool CanSeek
		{
            get { throw new Exception("The method or operation is not implemented."); }
		}

        public override bool CanWrite
		{
            get { throw new Exception("The method or operation is not implemented."); }
		}

        public override void Flush()
		{
            throw new Exception("The method or operation is not implemented.");
		}

        public override long Length
		{
            get { throw new Exception("The method or operation is not implemented."); }
		}

        public override long Position
		{
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
		}

		/// <summary>
		/// Read throws rather than returning zero, so a caller never reaches a normal end-of-stream
		/// result.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
            throw new Exception("The method or operation is not implemented.");
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
            throw new Exception("The method or operation is not implemented.");
		}

		public override void SetLength(long value)
		{
            throw new Exception("The method or operation is not implemented.");
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
            throw new Exception("The method or operation is not implemented.");
		}
	}
}
