/*
 * Provides a delimiter-based string tokenizer that plugs into the ListEnumerator HasMore/Next
 * protocol, a host-name resolver that prefers IPv4 addresses, and two Stream wrappers that
 * delegate reads, writes, seeks and property queries to an inner stream. StringTokenizer keeps a
 * cursor over its text. It caches the position found by HasMoreTokens so that the following
 * NextToken can start there instead of skipping delimiters again.
 */
namespace SqlFunctions
{
    using System;
    using System.Collections;
    using System.IO;

    internal sealed class NoMoreElementsException2 : Exception
    {
        internal NoMoreElementsException2() : base("No more elements.") { }
    }

    /// <summary>
    /// A cursor over an ArrayList: HasMore checks index against Count, and Next returns the item at
    /// index and then advances. Subclasses replace both methods with their own source of elements.
    /// </summary>
    internal class ListEnumerator
    {
        private int index;
        private ArrayList items;

        internal ListEnumerator()
        {
            this.index = 0;
            this.items = null;
        }

        public virtual object Next()
        {
            if ((this.items == null) || (this.index > this.items.Count))
            {
                throw new NoMoreElementsException2();
            }
            return this.items[this.index++];
        }

        public virtual bool HasMore()
        {
            if ((this.items == null) || (this.index >= this.items.Count))
            {
                return false;
            }
            return true;
        }
    }

    internal sealed class StringTokenizer : ListEnumerator
    {
        private int position;
        private int nextPosition;
        private int length;
        private string text;
        private string delimiters;
        private bool returnDelimiters;
        private bool delimitersChanged;
        /// <summary>
        /// maxDelimiter is the highest char value among the delimiters. A text char above it cannot
        /// be a delimiter, so both scans skip the IndexOf search for that char. With the default
        /// set, the maximum is space (32), so letters and digits never reach IndexOf.
        /// </summary>
        private char maxDelimiter;

        /// <summary>
        /// A null delimiter string gives '\0'. An empty string also gives '\0', because the loop
        /// never runs.
        /// </summary>
        private void SetMaxDelimiter()
        {
            if (this.delimiters == null)
            {
                this.maxDelimiter = '\0';
            }
            else
            {
                char ch = '\0';
                for (int i = 0; i < this.delimiters.Length; i++)
                {
                    if (ch < this.delimiters[i])
                    {
                        ch = this.delimiters[i];
                    }
                }
                this.maxDelimiter = ch;
            }
        }

        /// <summary>
        /// A null text becomes the empty string, so length is 0 and, with non-null delimiters,
        /// HasMoreTokens returns false at once. A nextPosition of -1 means HasMoreTokens has cached
        /// no position.
        /// </summary>
        internal StringTokenizer(string text, string delimiters, bool returnDelimiters) : base()
        {
            this.position = 0;
            this.nextPosition = -1;
            this.delimitersChanged = false;
            if (text == null)
            {
                text = "";
            }
            this.text = text;
            this.length = text.Length;
            this.delimiters = delimiters;
            this.returnDelimiters = returnDelimiters;
            this.SetMaxDelimiter();
        }

        internal StringTokenizer(string text, string delimiters) : this(text, delimiters, false) { }

        /// <summary>
        /// The default delimiters are space, tab, line feed, carriage return and form feed.
        /// </summary>
        internal StringTokenizer(string text) : this(text, " \t\n\r\f", false) { }

        /// <summary>
        /// Moves past consecutive delimiters from start and returns the first non-delimiter index,
        /// or length. When returnDelimiters is true nothing is skipped, because delimiters are then
        /// returned as tokens of their own. For text "a,,b" with delimiter ",", SkipDelimiters(1)
        /// returns 3.
        /// </summary>
        private int SkipDelimiters(int start)
        {
            if (this.delimiters == null)
            {
                throw new NullReferenceException();
            }
            int index = start;
            while ((!this.returnDelimiters && (index < this.length)) && ((this.text[index] <= this.maxDelimiter) && (this.delimiters.IndexOf(this.text[index]) >= 0)))
            {
                index++;
            }
            return index;
        }

        /// <summary>
        /// Returns the index just past the token that begins at start by running over non-delimiter
        /// chars. If returnDelimiters is set and start is itself a delimiter, the loop stops at
        /// once and that one char becomes the token. So "a,,b" yields "a", ",", ",", "b" instead of
        /// "a", "b". NextToken checks that position is below length before calling, which keeps the
        /// text[index] read in that branch in range.
        /// </summary>
        private int ScanToken(int start)
        {
            int index = start;
            while ((index < this.length) && ((this.text[index] > this.maxDelimiter) || (this.delimiters.IndexOf(this.text[index]) < 0)))
            {
                index++;
            }
            if (this.returnDelimiters && (start == index))
            {
                char ch = this.text[index];
                if ((ch <= this.maxDelimiter) && (this.delimiters.IndexOf(ch) >= 0))
                {
                    index++;
                }
            }
            return index;
        }

        /// <summary>
        /// Stores the result in nextPosition without moving position, so repeated calls are
        /// harmless and the next NextToken can start from the stored value.
        /// </summary>
        internal bool HasMoreTokens()
        {
            this.nextPosition = this.SkipDelimiters(this.position);
            return (this.nextPosition < this.length);
        }

        internal string NextToken()
        {
            // The cached nextPosition is used only when HasMoreTokens set it and delimitersChanged
            // is false; otherwise delimiters are skipped here.
            this.position = ((this.nextPosition >= 0) && !this.delimitersChanged) ? this.nextPosition : this.SkipDelimiters(this.position);
            this.delimitersChanged = false;
            // Resetting the cache to -1 makes a second NextToken without HasMoreTokens recompute
            // the start instead of reusing a stale position.
            this.nextPosition = -1;
            if (this.position >= this.length)
            {
                // Reached when only delimiters, or nothing at all, remain after position.
                throw new Exception();
            }
            int index = this.position;
            // position moves to the end of the token, so the substring runs from the token's first
            // char up to, but not including, that index.
            this.position = this.ScanToken(this.position);
            return this.text.Substring(index, this.position - index);
        }

        /// <summary>
        /// These overrides let a StringTokenizer be consumed through the ListEnumerator
        /// HasMore/Next calls.
        /// </summary>
        public override bool HasMore()
        {
            return this.HasMoreTokens();
        }

        public override object Next()
        {
            return this.NextToken();
        }
    }

    internal sealed class UnknownHostException : Exception
    {
        internal UnknownHostException() : base("Host unknown.") { }
    }

    internal sealed class HostResolver
    {
        /// <summary>
        /// A null or empty host means the local machine, which is looked up by its own host name.
        /// </summary>
        internal static System.Net.IPAddress ResolveAddress(string host)
        {
            if ((host == null) || (host.Length == 0))
            {
                host = System.Net.Dns.GetHostName();
            }
            // Passing false makes IPv4 the preferred address family.
            return Resolve(host, false);
        }

        /// <summary>
        /// A string that parses as an IP address is returned without any DNS lookup. Otherwise the
        /// first address of the preferred family is returned. If none matches, the first entry in
        /// the list is returned, so a host with only IPv6 addresses still resolves. An empty
        /// address list raises UnknownHostException.
        /// </summary>
        private static System.Net.IPAddress Resolve(string host, bool preferIPv6)
        {
            System.Net.IPAddress address;
            if (System.Net.IPAddress.TryParse(host, out address))
            {
                return address;
            }
            System.Net.IPHostEntry entry = System.Net.Dns.Resolve(host);
            if (entry.AddressList.Length <= 0)
            {
                throw new UnknownHostException();
            }
            System.Net.IPAddress[] addressList = entry.AddressList;
            for (int i = 0; i < addressList.Length; i++)
            {
                System.Net.IPAddress address2 = addressList[i];
                if (address2.AddressFamily == (preferIPv6 ? System.Net.Sockets.AddressFamily.InterNetworkV6 : System.Net.Sockets.AddressFamily.InterNetwork))
                {
                    return address2;
                }
            }
            return entry.AddressList[0];
        }

        internal static System.Net.IPAddress GetLocalAddress()
        {
            System.Net.IPAddress address = ResolveAddress("");
            return address;
        }
    }

    /// <summary>
    /// A pass-through Stream: each overridden member delegates to inner, and closing the proxy also
    /// closes inner. The caller should therefore not close inner separately.
    /// </summary>
    internal sealed class StreamProxy : Stream
    {
        private Stream inner;

        public StreamProxy(Stream inner)
        {
            this.inner = inner;
        }

        public override bool CanRead
        {
            get
            {
                bool canRead = this.inner.CanRead;
                return canRead;
            }
        }

        public override bool CanSeek
        {
            get
            {
                bool canSeek = this.inner.CanSeek;
                return canSeek;
            }
        }

        public override bool CanWrite
        {
            get
            {
                bool canWrite = this.inner.CanWrite;
                return canWrite;
            }
        }

        public override void Flush()
        {
            this.inner.Flush();
        }

        public override long Length
        {
            get
            {
                long length = this.inner.Length;
                return length;
            }
        }

        public override long Position
        {
            get
            {
                long position = this.inner.Position;
                return position;
            }
            set
            {
                this.inner.Position = value;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int num = this.inner.Read(buffer, offset, count);
            return num;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            long num = this.inner.Seek(offset, origin);
            return num;
        }

        public override void SetLength(long value)
        {
            this.inner.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            this.inner.Write(buffer, offset, count);
        }

        public override void Close()
        {
            // base.Close runs first so the wrapper itself is disposed, then inner is closed. The
            // null check lets a wrapper built around null still close without failing.
            base.Close();
            if (this.inner != null)
            {
                this.inner.Close();
            }
        }
    }

    /// <summary>
    /// Delegates member for member just as StreamProxy does, including closing inner when the
    /// forwarder is closed.
    /// </summary>
    internal sealed class StreamForwarder : Stream
    {
        private Stream inner;

        public StreamForwarder(Stream inner)
        {
            this.inner = inner;
        }

        public override bool CanRead
        {
            get
            {
                bool canRead = this.inner.CanRead;
                return canRead;
            }
        }

        public override bool CanSeek
        {
            get
            {
                bool canSeek = this.inner.CanSeek;
                return canSeek;
            }
        }

        public override bool CanWrite
        {
            get
            {
                bool canWrite = this.inner.CanWrite;
                return canWrite;
            }
        }

        public override void Flush()
        {
            this.inner.Flush();
        }

        public override long Length
        {
            get
            {
                long length = this.inner.Length;
                return length;
            }
        }

        public override long Position
        {
            get
            {
                long position = this.inner.Position;
                return position;
            }
            set
            {
                this.inner.Position = value;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int num = this.inner.Read(buffer, offset, count);
            return num;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            long num = this.inner.Seek(offset, origin);
            return num;
        }

        public override void SetLength(long value)
        {
            this.inner.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            this.inner.Write(buffer, offset, count);
        }

        public override void Close()
        {
            // The order matches StreamProxy.Close: the wrapper is disposed first, then inner is
            // closed if it is not null.
            base.Close();
            if (this.inner != null)
            {
                this.inner.Close();
            }
        }
    }
}
