/*
 * Passes through at most length values from an eox source after calling its sM with offset, where
 * a length of -1 means no limit. Constructor failures are deferred and rethrown by sx.
 */
using System.IO;

namespace rgo150T
{
    sealed class RangeInputStream : eox
    {
        private eox source;
        private long remaining;
        private IOException pendingError = null;
        private bool closeSource = true;

        internal RangeInputStream(eox source, long offset, long length, bool closeSource)
        {
            this.source = source;
            try
            {
                // A result other than offset, or an IOException, is stored and rethrown on every
                // later sx call.
                if (source.sM(offset) != offset)
                {
                    pendingError = new IOException();
                }
            }
            catch (System.IO.IOException e)
            {
                pendingError = e;
            }

            this.remaining = length;
            this.closeSource = closeSource;
        }

        public override int WN(byte[] b, int off, int len)
        {
            int n = 0;
            // Clamps len to the array end: b.Length 10, off 8, len 5 gives len 2.
            if (off + len > b.Length)
                len = b.Length - off;


            int c = 0;

            while (n < len && (c = sx()) != -1)
            {
                b[off++] = (byte)c;

                n++;
            }

            // Returns -1 only when nothing was copied and sx ended; a zero len returns 0.
            return (n == 0 && c == -1) ? -1 : n;
        }

        public override int sx()
        {
            if (pendingError != null)
            {
                throw pendingError;
            }
            else
            {
                // A remaining of -1 passes values through uncounted; otherwise each value
                // decrements remaining until zero.
                if (remaining == -1L)
                {
                    return source.sx();
                }
                else if (remaining > 0L)
                {
                    remaining--;
                    return source.sx();
                }
                else
                {
                    return -1;
                }
            }
        }

        public override void sN()
        {
            if (closeSource)
                source.sN();

        }
    }
}
