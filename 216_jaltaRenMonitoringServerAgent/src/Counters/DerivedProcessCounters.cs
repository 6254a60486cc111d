/*
 * Publishes a normalized CPU-usage counter for each running process. UpdateCounters is meant to be
 * called repeatedly. Under one lock, each call lists the processes of interest, drops entries for
 * processes that have exited, and updates CPU usage for the processes it already tracks. It then
 * starts tracking new ones and disposes the Process objects it fetched. Each tracked process gets
 * a counter instance named from its process name plus the lowest ordinal not yet used by that
 * name. Processes whose processor time can't be read, or whose counter can't be created, are added
 * to a name exclusion list. That list only grows, so later calls skip those names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;

namespace jaltaRen.Monitoring.ServerAgent.Counters
{
    internal class DerivedProcessCounters : IDisposable
    {
        /// <summary>
        /// Tracks one process: its counter instance, and the processor time seen at the last
        /// update, used to compute the next delta.
        /// </summary>
        private class ProcessCounterInfo : IDisposable
        {
            public readonly int ProcessId;
            public readonly string ProcessName;
            public readonly int Ordinal;
            public TimeSpan LastTime;

            public ProcessCounterInfo( Process aProcess, int aOrdinal )
            {
                ProcessId = aProcess.Id;
                ProcessName = aProcess.ProcessName;
                Ordinal = aOrdinal;
            }

            public CounterHelper<ProcessCounters> CounterHelper
            {
                get;
                private set;
            }

            public void CreateCounterHelper()
            {
                if( CounterHelper == null )
                {
                    string lInstance = GetInstanceName();
                    CounterHelper = PerformanceHelper.CreateCounterHelper<ProcessCounters>( lInstance );
                    if( CounterHelper == null )
                    {
                        Logger.Log( this, Level.Warn, "Unable to create counter helper for {0}", lInstance );
                    }
                }
            }

            public void Dispose()
            {
                if( CounterHelper != null )
                {
                    CounterHelper.Dispose();
                }
            }

            /// <summary>
            /// The ordinal is appended directly: ordinal 0 gives "notepad", ordinal 2 gives
            /// "notepad2".
            /// </summary>
            private string GetInstanceName()
            {
                return ProcessName + ( Ordinal > 0 ? Ordinal.ToString() : string.Empty );
            }
        }

        private readonly object cLocker = new object();
        private readonly IDictionary<int, ProcessCounterInfo> mLastUpdateInfos = new Dictionary<int, ProcessCounterInfo>();
        private bool mIsDisposed;
        /// <summary>
        /// Starts at construction, so the first loop delta spans from construction to the first
        /// update.
        /// </summary>
        private DateTime mLastTimeStamp = DateTime.Now;

        public void UpdateCounters()
        {
            lock( cLocker )
            {
                if( !mIsDisposed )
                {
                    Dictionary<int, Process> lProcesses = GetProcessesOfInterest();
                    // Dead entries go first so that every remaining entry has a matching current
                    // process when its counters are updated.
                    RemoveDeadProcesses( lProcesses );
                    // New processes are added only after this step. Their LastTime is seeded now,
                    // and their first usage value appears on the next call.
                    UpdateDerivivedCounters( UpdateTimestamp(), lProcesses );
                    AddNewProcesses( lProcesses );
                    foreach( Process lProcess in lProcesses.Values )
                    {
                        lProcess.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Exact-name exclusions; this list also grows at runtime with processes that could not be
        /// read or counted.
        /// </summary>
        readonly ICollection<string> mRestrictedProcesses = new List<string>()
        {
            "System",
            "Idle",
            "audiodg"
        };

        /// <summary>
        /// Prefix exclusions: any process whose name starts with one of these is skipped.
        /// </summary>
        readonly ICollection<string> mRestrictedPartialNameProcesses = new List<string>()
        {
            "svchost",
            "chrome",
            "WmiPrvSE",
            "conhost",
            "dllhost"
        };

        public void Dispose()
        {
            lock( cLocker )
            {
                mIsDisposed = true;

                mLastUpdateInfos.Values.ForEach( aInfo => aInfo.Dispose() );
                mLastUpdateInfos.Clear();
            }
        }

        /// <summary>
        /// Returns the smallest non-negative integer not in the set: {0,1,3} gives 2, and an empty
        /// set gives 0.
        /// </summary>
        private static int GetMinOrdinal( ICollection<int> aUsedOrdinals )
        {
            for( int lOrdinal = 0; lOrdinal < int.MaxValue; lOrdinal++ )
            {
                if( !aUsedOrdinals.Contains( lOrdinal ) )
                {
                    return lOrdinal;
                }
            }

            throw new InvalidOperationException( string.Format( "Unable to find free ordinal.  Used set is ({0})", string.Join( ",", aUsedOrdinals ) ) );
        }

        private void UpdateDerivivedCounters( TimeSpan aLoopTimeDelta, IDictionary<int, Process> aCurrentProcesses )
        {
            foreach( ProcessCounterInfo lInfo in mLastUpdateInfos.Values )
            {
                try
                {
                    TimeSpan lNewTime = aCurrentProcesses[ lInfo.ProcessId ].TotalProcessorTime;
                    TimeSpan lProcessTimeDelta = lNewTime.Subtract( lInfo.LastTime );
                    lInfo.LastTime = lNewTime;
                    // The percentage is truncated to a whole number by the long cast.
                    lInfo.CounterHelper.RawValue( ProcessCounters.NormalizedProcessorUsage, ( long )CalculateCpuPercentage( aLoopTimeDelta, lProcessTimeDelta ) );
                }
                catch( Exception ex )
                {
                    // A failure for one process is logged and the loop continues with the others.
                    PerformanceCounter lCounter = lInfo.CounterHelper.GetInstance( ProcessCounters.NormalizedProcessorUsage );
                    Logger.Log( this, Level.Warn, "Error occurred updating dervived counter {0}/{1}/{2}:  {3}:  {4}", lCounter.CategoryName, lCounter.CounterName, lCounter.InstanceName, ex.GetType(), ex.Message );
                }
            }
        }

        /// <summary>
        /// Splits the process's CPU time over the wall time and all cores. For example, 0.5 s of
        /// CPU time in a 1 s loop on 4 cores gives 100 × 5,000,000 / 10,000,000 / 4 = 12.5.
        /// </summary>
        private static double CalculateCpuPercentage( TimeSpan aLoopTimeDelta, TimeSpan aProcessTimeDelta )
        {
            return ( 100.0 * aProcessTimeDelta.Ticks / aLoopTimeDelta.Ticks / Environment.ProcessorCount );
        }

        private TimeSpan UpdateTimestamp()
        {
            DateTime lNow = DateTime.Now;
            TimeSpan lTimeDelta = lNow.Subtract( mLastTimeStamp );
            mLastTimeStamp = lNow;
            return lTimeDelta;
        }

        private void AddNewProcesses( Dictionary<int, Process> aCurrentProcesses )
        {
            // The candidates are materialized before the loop because entries are added to
            // mLastUpdateInfos inside it.
            foreach( Process lNewProcess in aCurrentProcesses.Where( aInfo => !mLastUpdateInfos.ContainsKey( aInfo.Key ) ).Select( aPair => aPair.Value ).ToList() )
            {
                // Only ordinals held by tracked processes with the same name count, so ordinals
                // freed by exited processes are reused.
                List<int> lUsedOrdinals = mLastUpdateInfos.Values.Where( aInfo => aInfo.ProcessName == lNewProcess.ProcessName ).Select( aInfo => aInfo.Ordinal ).ToList();

                ProcessCounterInfo lInfo = new ProcessCounterInfo( lNewProcess, GetMinOrdinal( lUsedOrdinals ) );
                lInfo.LastTime = lNewProcess.TotalProcessorTime;

                lInfo.CreateCounterHelper();
                if( lInfo.CounterHelper != null )
                {
                    mLastUpdateInfos.Add( lInfo.ProcessId, lInfo );
                }
                else
                {
                    Logger.Log( this, Level.Debug, "Unable to create counter helper for process named {0} so we are going to ignore this process going forward.", lInfo.ProcessName );
                    // An exclusion by name, so every process with this name is skipped from then
                    // on.
                    mRestrictedProcesses.AddUnique( lInfo.ProcessName );
                }
            }
        }

        private void RemoveDeadProcesses( IDictionary<int, Process> aCurrentProcesses )
        {
            // ToList snapshots the stale entries so they can be removed from the dictionary while
            // looping.
            foreach( ProcessCounterInfo lStaleInfo in mLastUpdateInfos.Where( aInfo => !aCurrentProcesses.ContainsKey( aInfo.Key ) ).Select( aPair => aPair.Value ).ToList() )
            {
                lStaleInfo.Dispose();
                mLastUpdateInfos.Remove( lStaleInfo.ProcessId );
            }
        }
        /// <summary>
        /// A first pass reads TotalProcessorTime from every candidate. Any process that throws has
        /// its name excluded, and every Process from this pass is disposed. A fresh enumeration
        /// then builds the dictionary keyed by process Id. The fresh list leaves out the names
        /// excluded just now.
        /// </summary>
        private Dictionary<int, Process> GetProcessesOfInterest()
        {
            foreach( Process lProcess in GetNonRestrictedProcesses() )
            {
                try
                {
                    var lProcessTime = lProcess.TotalProcessorTime;
                    TimeSpan lTime = lProcessTime.Subtract( TimeSpan.Zero );
                }
                catch( Exception ex )
                {
                    Logger.Log(
                                    this,
                                    Level.Trace,
                                    "Unable to create derived process counter for process named {0} because {1}",
                                    lProcess.ProcessName,
                                    ex.ToString() );
                    mRestrictedProcesses.AddUnique( lProcess.ProcessName );
                }
                finally
                {
                    lProcess.Dispose();
                }
            }
            return GetNonRestrictedProcesses().ToDictionary( aProcess => aProcess.Id );
        }
        /// <summary>
        /// Processes filtered out here are disposed at once; the caller owns the returned ones and
        /// must dispose them.
        /// </summary>
        private IEnumerable<Process> GetNonRestrictedProcesses()
        {
            Process[] lAllProcesses = Process.GetProcesses();
            List<Process> lKept = lAllProcesses.Where( aProcess => !mRestrictedProcesses.Contains( aProcess.ProcessName ) && !mRestrictedPartialNameProcesses.Any( p => aProcess.ProcessName.StartsWith( p ) ) ).ToList();
            foreach( Process lExcluded in lAllProcesses.Except( lKept ) )
            {
                lExcluded.Dispose();
            }
            return lKept;
        }
    }
}
