using System;
using System.Text;
using jaltaRen.Net.Sockets;

namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// Circular byte buffer that hands out text records; every public read and write locks on the
    /// instance, so producers and consumers can run on different threads.
    /// </summary>
    public class DataCircBuffer : CircularBuffer
    {
        public const byte STX = 0x02;
        public const byte ETX = 0x03;
        public const byte CR = 0x0d;
        public const byte LF = 0x0a;
        public const Int32 c_MaxRecordLength = 512;

        public DataCircBuffer() : this(102400) // 100 K Heap
        {
        }

        public DataCircBuffer(Int32 size) : base(size)
        {
        }

        public Boolean Write(String record)
        {
            lock (this)
            {
                Byte[] p = Encoding.ASCII.GetBytes(record);
                return base.Write(p, p.Length);
            }
        }

        // Sequence: CRLF
        public virtual Byte[] ReadRecord()
        {
            lock (this)
            {
                Byte[] result = null;

                // 1. move to a printable character
                MoveToGoodStart();

                // 2. sequentially find a marker that ends the record (CR, LF, STX or ETX) or a max lenth record
                if (base.GetAvailableForRead() > 0)
                {
                    int pos = m_iReadIndex;
                    int i = 0;
                    // A record is capped at 512 bytes, or at what is buffered if that is less;
                    // with 40 bytes buffered and no marker, only those 40 are scanned.
                    int maxLength = System.Math.Min(m_iCount, c_MaxRecordLength);
                    Boolean endMarkerFound = false;
                    while (i < maxLength)
                    {
                        if (IsMarker(m_data[pos]))
                        {
                            endMarkerFound = true;
                            break;
                        }
                        ++i;
                        ++pos;
                        if (pos >= m_iBufferSize)
                            pos -= m_iBufferSize;
                    }

                    // 3. If a "marker" is found, get the data up to the "marker"
                    if (i > 0)
                    {
                        // if marker was not found and we are not over max then there are probably some binary chars in the data
                        // that need to be skipped
                        if (!endMarkerFound && i != c_MaxRecordLength)
                        {
                            // don't take any action at this time
                        }
                        else
                        {
                            // The marker itself is not copied; the next call skips it through
                            // MoveToGoodStart because CR, LF, STX and ETX are not printable.
                            result = new Byte[i];
                            base.Read(result, i);
                        }
                    }
                }

                // Null means no complete record is available yet, including when the buffer is
                // empty.
                return result;
            }
        }

        public static Boolean IsPrintableAscii(Byte b)
        {
            return (b >= 0x20 && b <= 0x7e);
        }

        public static Boolean IsMarker(Byte b)
        {
            return (b == CR || b == LF || b == STX || b == ETX);
        }

        /// <summary>
        /// Drops every leading byte outside 0x20 to 0x7E, so markers and binary noise between
        /// records are discarded; an all-unprintable buffer is emptied.
        /// </summary>
        protected void MoveToGoodStart()
        {
            lock (this)
            {
                int pos = m_iReadIndex;
                int i = 0;
                while (i < m_iCount)
                {
                    if (IsPrintableAscii(m_data[pos]))
                        break;
                    ++i;
                    ++pos;
                    if (pos >= m_iBufferSize)
                        pos -= m_iBufferSize;
                }
                if (i > 0)
                    MarkDataAsRead(i);
            }
        }
    }
}
