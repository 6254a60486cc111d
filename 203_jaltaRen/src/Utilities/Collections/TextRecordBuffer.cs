/*
 * Keeps the most recent lines of text in a fixed ring of slots and returns them oldest first as
 * one string. WriteLine overwrites the slot at the current position and advances it modulo the
 * capacity. Once the last slot has been written, the buffer counts as wrapped. Every write and
 * Clear bumps a change counter that callers can poll. One private lock guards all of this state.
 */
namespace jaltaRen.Utilities.Collections
{
    using System.Collections.Generic;
    using System.Text;

    public class TextRecordBuffer
    {
        private object _syncLock;

        private bool _wrapped;

        private int _dirtyCount;

        private int _pos;

        private int _maxSize;

        private List<string> _buffer;

        public int DirtyCount
        {
            get
            {
                int retVal;

                lock (this._syncLock)
                {
                    retVal = this._dirtyCount;
                }

                return retVal;
            }
        }
        
        public TextRecordBuffer(int maxSize)
        {
            this._syncLock = new object();
            this._maxSize = maxSize;
            // Every slot is pre-filled with an empty string, so the List's Count equals maxSize
            // and indexed writes never need Add.
            this._buffer = new List<string>(this._maxSize);

            for (var i = 0; i != this._maxSize; i++) 
            {
                this._buffer.Add("");
            }
        }

        public TextRecordBuffer() : this(1000) { }

        public string GetString()
        {
            var stringBuilder = new StringBuilder(this._maxSize * 160);
            int i;
            int j;

            lock (this._syncLock)
            {
                // Example: with capacity 3, writing a,b,c,d leaves d in slot 0 and the position at
                // 1. This reads slots 1–2 (b, c) and then the loop below reads slot 0 (d).
                if (this._wrapped)
                {
                    for (i = this._pos; i != this._buffer.Count; i++)
                    {
                        stringBuilder.AppendLine(this._buffer[i]);
                    }
                }

                for (j = 0; j != this._pos; j++)
                {
                    stringBuilder.AppendLine(this._buffer[j]);
                }
            }

            return stringBuilder.ToString();
        }

        public void WriteLine(string format, params object[] arg)
        {
            this.WriteLine(string.Format(format, arg));
        }

        public void WriteLine(string value)
        {
            lock (this._syncLock)
            {
                this._buffer[this._pos] = value;

                // The wrapped flag is set when the last slot is written and stays set until Clear.
                if (this._pos + 1 == this._buffer.Count) 
                {
                    this._wrapped = true;
                }

                this.IncrementPosition();
                this.IncrementDirtyCount();
            }
        }

        public void Clear()
        {
            lock (this._syncLock)
            {
                this.WipeBuffer();
                this.IncrementDirtyCount();
                this._wrapped = false;
                this._pos = 0;
            }
        }

        private void WipeBuffer()
        {
            for (var i = 0; i != this._buffer.Count; i++) 
            {
                this._buffer[i] = "";
            }
        }

        private void IncrementDirtyCount()
        {
            // When the counter reaches int.MaxValue - 1, the next increment wraps it to 0 instead
            // of overflowing into negative values.
            this._dirtyCount = (this._dirtyCount + 1) % int.MaxValue;
        }

        private void IncrementPosition()
        {
            this._pos = (this._pos + 1) % this._buffer.Count;
        }
    }
}
