using jaltaRen.Framework.Common.Logging;
using System.IO;
using System.IO.Compression;

namespace jaltaRen.Framework.Common.FileReaderWriter
{
    public class FileReaderWriter : IFileReaderWriter
    {
        /// <summary>
        /// Reads to end.
        /// </summary>
        /// <param name="pathToFile">The path to file.</param>
        /// <returns></returns>
        public string ReadFileToEnd(string pathToFile)
        {
            string contents;
            // StreamReader honours a byte-order mark and otherwise reads UTF-8.
            using (TextReader tr = new StreamReader(pathToFile))
            {
                contents = tr.ReadToEnd();
            }
            return contents;
        }

        /// <summary>
        /// Writes to file.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="pathToFile">The path to file.</param>
        public void WriteToFile(string content, string pathToFile)
        {
            // This constructor overwrites an existing file and writes UTF-8 without a byte-order
            // mark.
            using (TextWriter tw = new StreamWriter(pathToFile))
            {
                tw.Write(content);
                tw.Flush();
            }
            
        }
    }
}
