using System;

namespace jaltaRen.Net.Sockets
{
    /// <summary>
    /// Fixed-size byte ring buffer; all reads and writes lock on this instance.
    /// </summary>
    public class CircularBuffer
    {
        /// <summary>
        /// Size in bytes used by the parameterless constructor.
        /// </summary>
        public const int DEFAULT_BUFFER_SIZE = 64000;

        //--------------------------------------
        //  Members
        //--------------------------------------

        protected int m_iCount = 0; //Nb of elements in the buffer

        protected int m_iWriteIndex = 0; //Index of the next element that will be written

        protected int m_iReadIndex = 0; //Index of the next element that will be read

        protected byte[] m_data; //Backbuffer
        protected int m_iBufferSize; //Size of the buffer

        //--------------------------------------
        //  Constructors
        //--------------------------------------

        public CircularBuffer()
        {
            Init(DEFAULT_BUFFER_SIZE);
        }

        public CircularBuffer(int bufferSize)
        {
            Init(bufferSize);
        }

        //--------------------------------------
        //  Public Methods
        //--------------------------------------

        /// <summary>
        /// Adds data to the back wrap sock buffer
        /// </summary>
        /// <param name="data">data to add to the back wrap sock buffer</param>
        /// <returns>Returns true if the operation succeeded</returns>
        public bool Write(byte[] data)
        {
            lock (this)
            {
                // The whole array is written, or nothing if it does not fit.
                return Write(data, data.Length);
            }
        }

        /// <summary>
        /// Adds data to the back wrap sock buffer
        /// </summary>
        /// <param name="data">data to add to the back wrap sock buffer</param>
        /// <param name="numberOfBytesToWrite">how much data is to be written</param>
        /// <returns>Returns true if the operation succeeded</returns>
        public bool Write(byte[] data, int numberOfBytesToWrite)
        {
            lock (this)
            {
                // Writes are all or nothing; a write larger than the free space stores no bytes.
                if (numberOfBytesToWrite > GetAvailableForWrite())
                {
                    return false;
                }

                // Bytes left before the end of the backing array; a longer write wraps to index 0.
                int availableSizeAtEnd = m_iBufferSize - m_iWriteIndex;
                if (numberOfBytesToWrite <= availableSizeAtEnd)
                {
                    Array.Copy(data, 0, m_data, m_iWriteIndex, numberOfBytesToWrite);
                }
                else
                {
                    Array.Copy(data, 0, m_data, m_iWriteIndex, availableSizeAtEnd);
                    // With size 10, write index 8 and 5 bytes, 2 go to indices 8 and 9 and 3 to
                    // indices 0 through 2.
                    Array.Copy(data, availableSizeAtEnd, m_data, 0, numberOfBytesToWrite - availableSizeAtEnd);
                }

                MarkDataAsWritten(numberOfBytesToWrite);

                return true;
            }
        }

        /// <summary>
        /// Reads data from the buffer and remove it from the buffer
        /// </summary>
        /// <param name="data">contains the data that has been read</param>
        /// <returns>Returns true if the operation succeeded</returns>
        public bool Read(byte[] data)
        {
            lock (this)
            {
                // Needs exactly data.Length buffered bytes, otherwise nothing is read.
                return Read(data, data.Length);
            }
        }

        /// <summary>
        /// Reads data from the buffer and remove it from the buffer
        /// </summary>
        /// <param name="data">contains the data that has been read</param>
        /// <param name="numberOfBytesToRead">how much data is to be read</param>
        /// <returns>Returns true if the operation succeeded</returns>
        public bool Read(byte[] data, int numberOfBytesToRead)
        {
            lock (this)
            {
                // An empty buffer fails even when zero bytes are requested.
                if (m_iCount <= 0)
                {
                    return false;
                }

                // Reads are all or nothing; asking for more than is buffered removes no bytes.
                if (numberOfBytesToRead > GetAvailableForRead())
                {
                    return false;
                }

                // Bytes readable before the end of the array; a longer read continues from index
                // 0.
                int availableSizeAtEnd = m_iBufferSize - m_iReadIndex;
                if (numberOfBytesToRead <= availableSizeAtEnd)
                {
                    Array.Copy(m_data, m_iReadIndex, data, 0, numberOfBytesToRead);
                }
                else
                {
                    Array.Copy(m_data, m_iReadIndex, data, 0, availableSizeAtEnd);
                    Array.Copy(m_data, 0, data, availableSizeAtEnd, numberOfBytesToRead - availableSizeAtEnd);
                }

                MarkDataAsRead(numberOfBytesToRead);

                return true;
            }
        }


        /// <summary>
        /// Get the number of data available for reading
        /// </summary>
        /// <returns>Number of data available for reading</returns>
        public int GetAvailableForRead()
        {
            lock (this)
            {
                return m_iCount;
            }
        }

        /// <summary>
        /// Get the size remaining in the buffer
        /// </summary>
        /// <returns>Number of data remaining in the buffer</returns>
        public int GetAvailableForWrite()
        {
            lock (this)
            {
                return m_iBufferSize - m_iCount;
            }
        }

        /// <summary>
        /// Resets the back rap sock buffer
        /// </summary>
        public void Reset()
        {
            lock (this)
            {
                m_iCount = 0;
                m_iWriteIndex = 0;
                m_iReadIndex = 0;
            }
        }

        /// <summary>
        /// Return the index of first char matchin 'marker'
        /// </summary>
        /// <param name="marker">thing to look for</param>
        /// <returns>the index</returns>
        public int GetIndexOf(byte marker)
        {
            lock (this)
            {
                if (m_iCount <= 0)
                {
                    return -1;
                }

                int index = m_iReadIndex;
                // The scan covers only the m_iCount buffered bytes, starting at the read index.
                for (int i = 0; i < m_iCount; i++)
                {
                    if (m_data[index] == marker)
                    {
                        // Returns a raw index into the backing array, not an offset from the read
                        // index; after wrapping it can be below ReadIndex.
                        return index;
                    }

                    index++;
                    if (index >= m_iBufferSize)
                    {
                        // Wraps to the start, since the buffered bytes can cross the end of the
                        // array.
                        index -= m_iBufferSize;
                    }
                }

                return -1;
            }
        }

        //Gets the wrap buffer read index
        public int ReadIndex
        {
            get
            {
                lock (this)
                {
                    return m_iReadIndex;
                }
            }
        }

        //Gets the wrap buffer write index
        public int WriteIndex
        {
            get
            {
                lock (this)
                {
                    return m_iWriteIndex;
                }
            }
        }

        //--------------------------------------
        //  Protected Methods
        //--------------------------------------

        /// <summary>
        /// Initializes the back rap sock buffer
        /// </summary>
        /// <param name="bufferSize">Size of the back rap sock buffer</param>
        protected void Init(int bufferSize)
        {
            lock (this)
            {
                // Allocates a new array, so any buffered bytes are discarded.
                m_iBufferSize = bufferSize;
                m_data = new byte[m_iBufferSize];
                m_iCount = 0;
                m_iWriteIndex = 0;
                m_iReadIndex = 0;
            }
        }

        protected void MarkDataAsRead(int size)
        {
            lock (this)
            {
                // Never removes more bytes than are buffered.
                if (size > m_iCount)
                {
                    size = m_iCount;
                }

                m_iCount -= size;
                m_iReadIndex += size;

                if (m_iReadIndex >= m_iBufferSize)
                {
                    // One subtraction is enough because size never exceeds the buffer size.
                    m_iReadIndex -= m_iBufferSize;
                }
            }
        }

        protected void MarkDataAsWritten(int size)
        {
            lock (this)
            {
                // No capacity check here; callers must first make sure size fits the free space.
                m_iCount += size;
                m_iWriteIndex += size;

                if (m_iWriteIndex >= m_iBufferSize)
                {
                    m_iWriteIndex -= m_iBufferSize;
                }
            }
        }

        //Gets the buffer data
        protected byte[] Data
        {
            get
            {
                lock (this)
                {
                    // Gives direct access to the backing array; indices from GetIndexOf refer into
                    // it.
                    return m_data;
                }
            }
        }

        /// <summary>
        /// Returns the array index of the first buffered byte between min and max inclusive, or -1
        /// if there is none.
        /// </summary>
        protected int GetIndexOfCharBetween(byte min, byte max)
        {
            lock (this)
            {
                if (m_iCount <= 0)
                {
                    return -1;
                }

                int index = m_iReadIndex;
                for (int i = 0; i < m_iCount; i++)
                {
                    if (m_data[index] >= min && m_data[index] <= max)
                    {
                        return index;
                    }

                    index++;
                    if (index >= m_iBufferSize)
                    {
                        index -= m_iBufferSize;
                    }
                }

                return -1;
            }
        }
    }
}
