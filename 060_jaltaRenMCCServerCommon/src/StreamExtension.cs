/*
 * Reads a stream into a byte array sized from its Length. Reading starts at the current position,
 * so the stream must be at its start and report a length.
 */
using System.IO;
namespace
    jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    internal static class StreamExtension
    {
        public static byte[] ToByteArray(this Stream stream)
        {
            byte[] buffer = new byte[stream.Length];

            int offset = 0;
            int remaining = buffer.Length;

            while (remaining > 0)
            {
                // Read may return fewer bytes than requested, hence the loop. A zero return before
                // the buffer is full means the data ended early.
                int read = stream.Read(buffer, offset, remaining);
                if (read <= 0)
                {
                    throw new EndOfStreamException(string.Format("End of stream reached with {0} bytes left to read", remaining));
                }

                remaining -= read;
                offset += read;
            }
            return buffer;
        }
    }
}
