/*
 * Queues bytes in a MemoryStream with separate read and write positions. Write appends at
 * writePosition. Read takes up to DataSize bytes from the current position. Once the reader
 * catches up with the writer, both positions and the stream position go back to 0 so the stream's
 * space is reused. Length is the whole stream, stale bytes included; DataSize is only the bytes
 * still pending.
 */
using System;
using System.IO;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Net.Sockets
{
    public class SendBuffer
    {
        private MemoryStream memoryStream;
        private long readPosition;
        private long writePosition;

        public SendBuffer()
        {
            memoryStream = new MemoryStream(1024);
            readPosition = 0;
            writePosition = 0;
        }

        /// <summary>
        /// Returns only the bytes actually read. For example, with 100 pending, Read(40) returns 40
        /// bytes and leaves 60, and a following Read(100) returns 60 bytes and resets the
        /// positions.
        /// </summary>
        public byte[] Read(int size)
        {
            byte[] buffer = new byte[size];
            int readSize = 0;
            try
            {
                // Only the bytes written since the last read are taken; the stream may still hold
                // older bytes beyond them after the positions were reset.
                readSize = memoryStream.Read(buffer, 0, (int)System.Math.Min(size, DataSize));
                readPosition = memoryStream.Position;
            }
            catch (Exception)
            {
            }
            if (writePosition == readPosition)
            {
                memoryStream.Position = writePosition = readPosition = 0;
            }
            // The array is shrunk to the bytes read; it is empty when nothing was pending.
            if (readSize != buffer.Length)
            {
                Array.Resize(ref buffer, readSize);
            }

            return buffer;
        }

        /// <summary>
        /// Returns false and logs a warning when writing fails.
        /// </summary>
        public bool Write(byte[] data, int length)
        {
            try
            {
                memoryStream.Position = writePosition;
                memoryStream.Write(data, 0, length);
                writePosition = memoryStream.Position;
                // Read uses the stream's current Position, so it is put back at the read position
                // after every write.
                memoryStream.Position = readPosition;
                return true;
            }
            catch (Exception ex)
            {
                string strMsg = string.Format("{0}", "ClientHandler - Write to the SendBuffer | " + ex.Message);
                Logger.Log(Level.Warning, strMsg, ex.StackTrace);

                return false;
            }
        }

        public long Length
        {
            get
            {
                return memoryStream.Length;
            }
        }

        public long DataSize
        {
            get
            {
                return writePosition - readPosition;
            }
        }
    }
}
