/*
 * Holds two disposable helpers that measure a block of code inside a using statement. One measures
 * managed-heap growth and the other elapsed time. Each writes the result to both the Logger and
 * Trace when disposed. Each does its work only when the Logger would accept the level or the
 * caller forces it. Otherwise construction and disposal do nothing measurable.
 */
using System;
using System.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Utils
{
    public class DebugMemoryTrace : IDisposable
    {
        private readonly String mIdentifer;
        private readonly Boolean mForceLogging;
        private readonly Int64 mTotalMemoryBefore;

        public DebugMemoryTrace(String aIdentifier) : this(aIdentifier, false)
        {
        }

        public DebugMemoryTrace(String aIdentifier, Boolean aForceIfNotVerboseLogging)
        {
            mForceLogging = aForceIfNotVerboseLogging;
            // GetTotalMemory(true) forces a collection before reading, so the baseline excludes
            // garbage. That cost is only paid when the result will be logged.
            if (mForceLogging || Logger.ShouldLog(Level.Verbose))
            {
                mIdentifer = aIdentifier;
                mTotalMemoryBefore = GC.GetTotalMemory(true);
            }
        }

        public Int64 MemoryDifference { get; set; }

        public void Dispose()
        {
            // The level is checked again here rather than remembered from construction, so the
            // decision to log is made twice.
            if (mForceLogging || Logger.ShouldLog(Level.Verbose))
            {
                MemoryDifference = GC.GetTotalMemory(true) - mTotalMemoryBefore;
                // The difference can be negative if the block freed memory. For example, 1,572,864
                // bytes gives 1.5 MB.
                double MbFigure = MemoryDifference / 1024d / 1024d;

                string outputString = String.Format("{0} : Memory Difference {1}(MB) {2}(B)", mIdentifer, MbFigure, MemoryDifference);
                Logger.Log(Level.Verbose, outputString);

                Trace.WriteLine(outputString);
            }
        }
    }

    public class DebugStopWatch : IDisposable
    {
        private readonly String mIdentifer;
        private readonly Stopwatch mStopwatch;
        private readonly Level mLoggingLevel;

        public DebugStopWatch(String aIdentifier) : this(aIdentifier, false)
        {
        }

        public DebugStopWatch(String aIdentifier, Boolean aAlwaysLog) : this(aIdentifier, aAlwaysLog, Level.Verbose)
        {

        }

        public DebugStopWatch(String aIdentifier, Level aLoggingLevel) : this(aIdentifier, false, aLoggingLevel)
        {            
        }

        public DebugStopWatch(String aIdentifier, Boolean aAlwaysLog, Level aLoggingLevel)
        {
            mLoggingLevel = aLoggingLevel;
            // The decision is made once here: a null mStopwatch marks a disabled instance, and
            // Dispose and Elapsed both key off that null.
            if (aAlwaysLog || Logger.ShouldLog(mLoggingLevel))
            {
                mIdentifer = aIdentifier;                
                mStopwatch = new Stopwatch();
                mStopwatch.Start();
            }
        }

        public TimeSpan Elapsed
        {
            get
            {
                // A disabled watch reports zero rather than throwing.
                return mStopwatch != null ? mStopwatch.Elapsed : TimeSpan.Zero;
            }
        }

        public void Dispose()
        {
            if (mStopwatch != null)
            {
                mStopwatch.Stop();
                var logString = mIdentifer + " : " + mStopwatch.Elapsed;
                Logger.Log(mLoggingLevel, logString);
                Trace.WriteLine(logString);
            }
        }
    }
}
