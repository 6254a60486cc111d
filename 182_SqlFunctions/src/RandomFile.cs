/*
 * Wraps one System.IO.Stream opened from a path and a mode string, and provides byte reads, line
 * reads, seeking, truncation and writes on it. Reads report the end of the file as -1, and
 * ReadLine reports it as null.
 */
using System;

namespace SqlFunctions
{
    internal sealed class RandomFile
    {
        private System.IO.Stream stream;

        /// <summary>
        /// "r" opens an existing file read-only and lets other handles read and write it. "w" opens
        /// for writing. "rw" creates the file if it is missing. Any other mode, and any access
        /// denial, is raised as an IOException, so callers only need to handle one exception type.
        /// </summary>
        private void Open(string path, string mode)
        {
            try
            {
                if (mode.Equals("r"))
                {
                    this.stream = System.IO.File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                }
                else if (mode.Equals("w"))
                {
                    this.stream = System.IO.File.OpenWrite(path);
                }
                else if (mode.Equals("rw"))
                {
                    this.stream = System.IO.File.Open(path, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                }
                else
                {
                    throw new System.IO.IOException("Invalid argument to RandomAccessFile constructor.");
                }
            }
            catch (System.UnauthorizedAccessException e)
            {
                throw new System.IO.IOException(e.Message);
            }
        }

        internal RandomFile()
        {
        }

        internal RandomFile(string path, string mode)
        {
            this.Open(path, mode);
        }

        public void Close()
        {
            this.stream.Close();
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            // A zero count returns 0 before reading, so it is not confused with the -1 end-of-file
            // result.
            if (count == 0)
            {
                return 0;
            }
            int read = this.stream.Read(buffer, offset, count);
            return read == 0 ? -1 : read;
        }

        public string ReadLine()
        {
            ByteAccumulator buffer = new ByteAccumulator();
            int current;
            while ((current = this.stream.ReadByte()) != -1)
            {
                // CR, LF and CRLF each end a line, and the terminator is not included in the
                // result.
                if (current == 13)
                {
                    int next = this.stream.ReadByte();
                    if (next != 10 && next != -1)
                    {
                        // After a lone CR, the byte just read belongs to the next line, so the
                        // position steps back one. This needs a seekable stream.
                        this.stream.Position -= 1L;
                    }
                    break;
                }
                if (current == 10)
                {
                    break;
                }
                buffer.Append((byte)current);
            }
            byte[] bytes = buffer.ToArray();
            // An empty line read before the end of the file comes back as "", not null.
            if (current == -1 && bytes.Length == 0)
            {
                // Null marks end of file when no bytes remained to be read.
                return null;
            }
            return StringUtil2.FromBytes(bytes);
        }

        public void Seek(long position)
        {
            // The position is absolute from the start of the file.
            this.stream.Seek(position, System.IO.SeekOrigin.Begin);
        }

        public void SetLength(long length)
        {
            try
            {
                this.stream.SetLength(length);
            }
            catch (System.Exception e)
            {
                // A failed resize is ignored if the stream already has the requested length. Any
                // other failure is rethrown.
                if (this.stream.Length == length)
                {
                    return;
                }
                throw e;
            }
        }

        public void WriteBytes(byte[] buffer)
        {
            this.Write(buffer, 0, buffer.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            this.stream.Write(buffer, offset, count);
        }
    }
}
