namespace jaltaRen.Framework.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;

    public class Compressor
    {
        private static List<string> sExtensionCompressionExcluded = new List<string> { ".mp3" };

        /// <summary>
        /// The output is a 4-byte uncompressed length in BitConverter byte order, followed by the
        /// gzip stream. For example, 1000 input bytes give a prefix whose int value is 1000.
        /// Decompress depends on this layout.
        /// </summary>
        public static byte[] Compress(byte[] buffer)
        {
            MemoryStream ms = new MemoryStream();
            // leaveOpen is true so ms survives Close. Close must come before reading ms because it
            // writes the gzip footer.
            GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true);
            zip.Write(buffer, 0, buffer.Length);
            zip.Close();
            ms.Position = 0;

            byte[] compressed = new byte[ms.Length];
            ms.Read(compressed, 0, compressed.Length);

            byte[] gzBuffer = new byte[compressed.Length + 4];
            System.Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
            System.Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gzBuffer, 0, 4);
            return gzBuffer;
        }

        public static byte[] Decompress(byte[] gzBuffer)
        {
            MemoryStream ms = new MemoryStream();
            // Input shorter than 4 bytes throws here. The prefix sizes the output, and if the
            // stream holds fewer bytes the remainder stays zero.
            int msgLength = BitConverter.ToInt32(gzBuffer, 0);
            ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

            byte[] buffer = new byte[msgLength];

            ms.Position = 0;
            GZipStream zip = new GZipStream(ms, CompressionMode.Decompress);
            int offset = 0;
            int read;
            // Read may return less than requested, so the loop runs until the buffer is full or
            // the stream ends.
            while (offset < buffer.Length && (read = zip.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }

            return buffer;
        }

        /// <summary>
        /// Streams a File's data (byte[]) into the memory.
        /// </summary>
        /// <param name="filename">The File to be Streamed.</param>
        /// <returns>
        /// A byte array of the File.
        /// </returns>
        public static byte[] StreamFileCompressed(string filename)
        {
            byte[] b = null;

            using (FileStream f = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                byte[] toBeCompressed = new byte[f.Length];
                f.Read(toBeCompressed, 0, Convert.ToInt32(f.Length));

                FileInfo fileInfo = new FileInfo(filename);

                // some formats like archives, and media files may not compress well, if at all and there by end up taking up more space.
                // so for compression, we will exclude such format from being compressed and just stream them.
                if (!sExtensionCompressionExcluded.Contains(fileInfo.Extension.ToLower()))
                {
                    b = Compress(toBeCompressed);
                }
                else
                {
                    b = toBeCompressed;
                }
            }
            return b;
        }
    }
}
