/*
 * Keeps the DataCircBuffer storage but overrides ReadRecord to always return null, so it never
 * yields a record.
 */
using System;

namespace jaltaRen.Services.Collector
{
    class TrafficDataCircBuffer : DataCircBuffer
    {
        public TrafficDataCircBuffer()
            : this(102400) // 100 K Heap
        {
        }

        public TrafficDataCircBuffer(Int32 size)
            : base(size)
        {
        }

        public override byte[] ReadRecord()
        {
            lock (this)
            {
                return null;
            }
        }
    }
}
