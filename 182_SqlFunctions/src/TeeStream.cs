/*
 * Duplicates output to a primary stream and a FileCacheStream. The byte-array and int Write
 * overloads and Flush go to both, primary first, and Close closes both. A null target is skipped.
 * Cache failures are logged through the context when LogCacheErrors is true and thrown otherwise,
 * while primary failures always propagate. WriteRange, Write(long) and Write(char) are not
 * overridden, so they reach the MemoryStream the base constructor creates.
 */
namespace SqlFunctions
{
    /// <summary>
    /// An output stream that tees the write operations
    /// to a cache stream
    /// </summary>
    internal sealed class TeeStream : StreamWrapper
    {
        private RequestContext context = null;
        public bool LogCacheErrors = true;
        private StreamWrapper primary = null;
        private FileCacheStream cache = null;

        public TeeStream(StreamWrapper primary, FileCacheStream cache, RequestContext context) {
            this.primary = primary;
            this.cache = cache;
            this.context = context;
        }

        /// <summary>
        /// Each target is nulled after closing, so a second Close does nothing and later writes are
        /// dropped. If primary.Close throws, the cache is not closed.
        /// </summary>
        public override void Close() {
            if (primary != null) {
                this.primary.Close();
                this.primary = null;
            }
            if (cache != null) {
                this.cache.Close();
                this.cache = null;
            }
        }

        /// <summary>
        /// Closes only the cache, which makes a FileCacheStream write its buffer to its file, so
        /// later writes reach only the primary. As a hiding method, it runs only through a
        /// TeeStream reference.
        /// </summary>
        public new void ToArray2() {
            if (cache != null) {
                this.cache.Close();
                this.cache = null;
            }
        }

        public FileCacheStream GetCacheStream() {
            FileCacheStream stream = cache;
            return stream;
        }

        public override void Flush() {
            if (primary != null) {
                this.primary.Flush();
            }
            if (cache != null) {
                this.cache.Flush();
            }
        }

        public override void Write(byte[] data) {
            if (this.primary != null) {
                this.primary.Write(data);
            }

            if (this.cache != null) {
                // With logging off, a cache failure propagates after the primary has already
                // received the data.
                if (!LogCacheErrors) {
                    this.cache.Write(data);
                }
                else {
                    try {
                        this.cache.Write(data);
                    }
                    catch (System.Exception ex) {
                        this.context.engineOptions.Jf("Could not write to cache stream.", ex);
                    }
                }
            }
        }

        public override void Write(int value) {
            if (this.primary != null) {
                this.primary.Write(value);
            }

            if (this.cache != null) {
                if (!LogCacheErrors) {
                    this.cache.Write(value);
                }
                else {
                    try {
                        this.cache.Write(value);
                    }
                    catch (System.Exception ex) {
                        this.context.engineOptions.Jf("Could not write to cache stream.", ex);
                    }
                }
            }
        }
    }
}
