/*
 * Drains two buffers of pending work inside a nested event processor: a map of buffered events
 * keyed by an event type plus an object, and a queue of Elasticsearch operations. ProcessBuffer,
 * holding mLocker, pairs each buffered key with the handler that mActionMap gives for its type,
 * then runs the handlers after releasing the lock. ProcessElasticOpBuffer dequeues operations one
 * at a time under mElasticOpLocker and runs each one outside that lock. Both methods time their
 * work with stopwatches, write a count and the elapsed milliseconds to performance counters, and
 * write debug trace logs when the trace settings allow.
 */
using Token = jaltaRen.Framework.Common.Logging.Token;
using System; 
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reactive.Concurrency;
using System.Diagnostics;

using jaltaRen.Framework.Common.Logging;

using Rebex.Mail;
using System.Text;
using System.Collections.Concurrent;
using Nest;
using jaltaRen.Application.Data;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Framework.Common;
using Collections.Pooled;
using MassTransit;
using Magnum.Extensions;

namespace Elderix.RenvoVik.Services
  {
  public partial class StatisticsService : IStatistics, IDisposable
    {
    #region EventProcessor

    private partial class EventProcessor
      {
      /// <summary>
      /// ProcessBuffer holds this lock while it reads and disposes mEventBuffer.
      /// </summary>
      private readonly object mLocker = new object();
      private readonly object mElasticOpLocker = new object();

      /// <summary>
      /// Handlers by event type; ProcessBuffer uses the dictionary indexer, so a buffered type with
      /// no entry here throws KeyNotFoundException.
      /// </summary>
      private readonly IDictionary<Type, Action<IEnumerable<dynamic>>> mActionMap =
              new Dictionary<Type, Action<IEnumerable<dynamic>>>();

      /// <summary>
      /// Keys are Tuple instances, which compare by value, so the same type with equal objects
      /// shares one event list.
      /// </summary>
      private readonly PooledListMap<Tuple<Type,object>, dynamic> mEventBuffer = new PooledListMap<Tuple<Type,object>, dynamic>(ClearMode.Always);
      private PooledList<Tuple<Action<IEnumerable<dynamic>>, IEnumerable<dynamic>>> eventsToProcess = new PooledList<Tuple<Action<IEnumerable<dynamic>>, IEnumerable<dynamic>>>(10000, ClearMode.Always, true);
      /// <summary>
      /// Each entry holds an operation, the events it receives and two string dictionaries, which
      /// are passed to it as its second and third arguments.
      /// </summary>
      private PooledQueue<Tuple<Action<IEnumerable<dynamic>, IDictionary<string, string>, IDictionary<string, string>>, IEnumerable<dynamic>, IDictionary<string,string>, IDictionary<string, string>>> elasticOperationsBuffer = new PooledQueue<Tuple<Action<IEnumerable<dynamic>, IDictionary<string, string>, IDictionary<string, string>>, IEnumerable<dynamic>, IDictionary<string, string>, IDictionary<string, string>>>(10000,ClearMode.Always);

      /// <summary>
      /// Collects trace lines over one ProcessBuffer run; they are logged together only when the
      /// whole run exceeds the warning threshold.
      /// </summary>
      private StringBuilder mProccessBufferStringBuilder = new StringBuilder();
      private Stopwatch swProcessBuffer = new Stopwatch();
      private Stopwatch swAddRange = new Stopwatch();
      private Stopwatch tupleSw = new Stopwatch();
      private Stopwatch tupleElasticOpSw = new Stopwatch();
      private Stopwatch swElasticProcessBuffer = new Stopwatch();
      public void ProcessElasticOpBuffer()
        {
          tupleElasticOpSw.Reset();
          swElasticProcessBuffer.Reset();
          swElasticProcessBuffer.Start();
          // The count taken here bounds the loop, so items enqueued during the drain wait for the
          // next call. For example, with 3 queued at the start and 2 added during the run, 3 are
          // processed and 2 remain.
          var bufferCount = elasticOperationsBuffer.Count;
          Tuple<Action<IEnumerable<dynamic>, IDictionary<string, string>, IDictionary<string, string>>, IEnumerable<dynamic>, IDictionary<string, string>, IDictionary<string, string>> tuple = null;
          for (var i = 0; i < bufferCount; i++)
            {
              lock (mElasticOpLocker)
                {
                  // The lock covers only the dequeue; the loop stops early if the queue empties
                  // first.
                  if (!elasticOperationsBuffer.TryDequeue(out tuple))
                    {
                      break;
                    }
                }

              // A failed dequeue has already ended the loop, so tuple is null here only if a null
              // entry was queued.
              if (tuple != null)
                {
                  tupleElasticOpSw.Reset();
                  tupleElasticOpSw.Start();
                  tuple.Item1(tuple.Item2,tuple.Item3,tuple.Item4);
                  tupleElasticOpSw.Stop();
                  if (Properties.Settings.Default.ProcessBufferEventTraceEnabled)
                    {
                      if (Properties.Settings.Default.ProcessBufferEventTraceLogEventHandlerLogAlways ||
                       tupleElasticOpSw.Elapsed >= Properties.Settings.Default.ProcessBufferEventTraceLogEventHandlerWarningThreshold)
                        {
                          // The label is the type name of the first event; with no events, the
                          // method name is read through the operation's delegate target at
                          // runtime.
                          Logger.Log(Level.Debug, 
                            "ProcessBufferEventTrace ProcessElasticOpBuffer - {0} with {1} items took: {2}",
                            tuple.Item2.Any() ? tuple.Item2.First().GetType().Name : tuple.Item1.Target.CastAs<dynamic>().action.Method.Name,
                            tuple.Item2.Count(), tupleElasticOpSw.Elapsed);
                        }
                    }
                }
              
            }
          swElasticProcessBuffer.Stop();
          try
            {
              // Reports the starting snapshot count, even when the loop ended early.
              PerformanceCounterMiddleware.counterHelper.RawValue(StandardCounters.ElasticsearchAcdAndQueuedConversationProcessedCount, bufferCount);
              PerformanceCounterMiddleware.counterHelper.RawValue(StandardCounters.ElasticsearchAcdAndQueuedConversationProcessorExecutionCycle, swElasticProcessBuffer.ElapsedMilliseconds);
            }
          catch (Exception e)
            {
              // Counter failures are logged so that they do not end the call.
              Logger.Log(Level.Error, new Token("RenvoVikDebug"), "{0}", e);
            }
          if (Properties.Settings.Default.ProcessBufferEventTraceEnabled)
            {
              if (swElasticProcessBuffer.Elapsed.TotalMilliseconds >= Properties.Settings.Default.ProcessBufferEventTraceLogWarningThreshold.TotalMilliseconds)
                {
                  Logger.Log(Level.Debug, "ProcessBufferEventTrace - ProcessBuffer processing {0} events took {1}",bufferCount,swElasticProcessBuffer.Elapsed);
                }
            }
        }
      
      /// <summary>
      /// Takes the buffered groups from mEventBuffer while holding mLocker, then calls each group's
      /// handler once with its whole event list.
      /// </summary>
      public void ProcessBuffer()
        {
          mProccessBufferStringBuilder.Clear();
          swProcessBuffer.Reset();
          var eventsCountToProcess = 0;
          swProcessBuffer.Start();
          using (eventsToProcess)
            {
              #region Roll over buffer and process

              lock (mLocker)
                {
                  // The map is disposed at the end of the locked block, so its keys and lists are
                  // read only while mLocker is held.
                  using (mEventBuffer)
                    {
                      // For keys (A, x) and (A, y), two entries are added, both calling
                      // mActionMap[A], each with its own list.
                      if (Properties.Settings.Default.ProcessBufferEventTraceEnabled)
                        {
                          swAddRange.Reset();
                          swAddRange.Start();
                        }
                      //each eventType declares the service method to call and then the objects to pass to it to take some action.  
                      eventsToProcess.AddRange(mEventBuffer.Keys.Select(tuple =>
                          new Tuple<Action<IEnumerable<dynamic>>,
                                    IEnumerable<dynamic>>(mActionMap[tuple.Item1],
                                                      mEventBuffer[tuple])
                      ));

                      if (Properties.Settings.Default.ProcessBufferEventTraceEnabled)
                        {
                          swAddRange.Stop();
                          mProccessBufferStringBuilder.AppendFormat("ProcessBufferEventTrace - ProcessBuffer populate eventsToProcess from mEventBuffer with Count {0} took: {1}",mEventBuffer.Keys.Count,swAddRange.Elapsed).AppendLine();
                        }

                    }
                }
              #endregion 

              // Kept for the final trace message because the list is disposed before that message
              // is written.
              eventsCountToProcess = eventsToProcess.Count;
              // Handlers run after mLocker has been released.
              eventsToProcess.ForEach(tuple =>
              {
                if (tuple != null)
                  {
                    tupleSw.Reset();
                    tupleSw.Start();
                    tuple.Item1(tuple.Item2);
                    tupleSw.Stop();
                    if (Properties.Settings.Default.ProcessBufferEventTraceEnabled)
                      {
                        if (Properties.Settings.Default.ProcessBufferEventTraceLogEventHandlerLogAlways ||
                         tupleSw.Elapsed >= Properties.Settings.Default.ProcessBufferEventTraceLogEventHandlerWarningThreshold)
                          {
                            // The label reads an Item member from the first event through dynamic
                            // binding; with an empty list, the handler's target is used instead.
                            mProccessBufferStringBuilder.AppendFormat("ProcessBufferEventTrace - {0} with {1} items took: {2}",
                              tuple.Item2.Any() ? tuple.Item2.First().Item.GetType().Name : tuple.Item1.Target,
                              tuple.Item2.Count(), tupleSw.Elapsed);
                            mProccessBufferStringBuilder.AppendLine();
                          }
                      }
                  }

              });
              swProcessBuffer.Stop();

              try
                {
                  // This counts key groups, not individual events.
                  PerformanceCounterMiddleware.counterHelper.RawValue(StandardCounters.EventsProcessedLastSecondCount, eventsToProcess.Count);
                  PerformanceCounterMiddleware.counterHelper.RawValue(StandardCounters.SignalREventProcessorExecutionCycle, swProcessBuffer.ElapsedMilliseconds);
                }
              catch (Exception e)
                {
                  Logger.Log(Level.Error, new Token("RenvoVikDebug"), "{0}", e);
                }
            }
          // When the run stays under the threshold, the collected text is not logged, and the
          // Clear at the next call discards it.
          if (Properties.Settings.Default.ProcessBufferEventTraceEnabled)
            {
              if (swProcessBuffer.Elapsed.TotalMilliseconds >= Properties.Settings.Default.ProcessBufferEventTraceLogWarningThreshold.TotalMilliseconds)
                {
                  mProccessBufferStringBuilder.AppendFormat("ProcessBufferEventTrace - ProcessBuffer processing {0} events took {1}", eventsCountToProcess, swProcessBuffer.Elapsed);
                  Logger.Log(Level.Debug, mProccessBufferStringBuilder.ToString());
                }
            }

        }
      }
    #endregion
    }
  }
