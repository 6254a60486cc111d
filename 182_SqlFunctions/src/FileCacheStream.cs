/*
 * Collects the bytes passed to the two overridden Write methods in a pl instance and, on Close,
 * gets the "file.service" service from the context, opens filePath through it and copies the whole
 * collected array there in one WriteRange call. The path can still be changed with SetFilePath
 * before Close, and the cache key is only stored and returned.
 */
using System.IO;

namespace SqlFunctions
{
    /// <summary>
    /// An output stream that buffers the write operations in memory
    /// and writes them to a file when it is closed
    /// </summary>
    internal sealed class FileCacheStream : StreamWrapper
    {
        private pl buffer = null;
        private string cacheKey = null;
        private bool memoryOnly = true;
        private RequestContext context = null;
        private string filePath = null;

        public FileCacheStream(string filePath, RequestContext context) {
            // Because this is set false here, Close writes to the file whenever filePath is
            // non-null.
            this.memoryOnly = false;
            this.buffer = new pl();
            this.context = context;
            this.filePath = filePath;
        }

        /// <summary>
        /// This hides the base ToArray2 rather than overriding it, so a call through a
        /// StreamWrapper reference still runs the base method, and only a FileCacheStream reference
        /// gets the path.
        /// </summary>
        public new string ToArray2() {
            string path = this.filePath;
            return path;
        }

        public string GetCacheKey() {
            string key = this.cacheKey;
            return key;
        }

        public void SetFilePath(string filePath) {
            this.filePath = filePath;
        }

        public void SetCacheKey(string cacheKey) {
            this.cacheKey = cacheKey;
        }

        /// <summary>
        /// The base stream is not closed and the buffer is not cleared. A ScriptException from the
        /// file service becomes an IOException with the same message, and other exceptions pass
        /// through unchanged.
        /// </summary>
        public override void Close() {
            byte[] data = this.buffer.Jv();

            // Write temp files...
            if (!this.memoryOnly) {
                if (this.filePath != null) {
                    IFileService files = (IFileService)context.CreateService("file.service");

                    // Write in temp file mode...
                    try {
                        StreamWrapper stream = (StreamWrapper)files.r(this.filePath, "wf", true);
                        stream.WriteRange(data, 0, data.Length);
                        stream.Close();
                    }
                    catch (ScriptException ex) {
                        throw new System.IO.IOException(ex.GetMessage());
                    }
                }
            }
        }

        public override void Write(byte[] data) {
            this.buffer.Ju(data);
        }

        public override void Write(int value) {
            this.buffer.JQ(value);
        }
    }
}
