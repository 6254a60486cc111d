/*
 * Drains a shared queue of real-time event objects on one background thread and passes each one to
 * the matching update method of an RTStats snapshot. The constructor builds a table that maps each
 * exact event-argument type to a handler. StartProcessingEvents then runs a loop gated by
 * Program.ThreadSignal, taking one item per pass under the queue's SyncRoot lock and dispatching
 * it after the lock is released. When the loop finds the queue empty it resets the signal, so it
 * blocks until another party sets it again. Stop only raises a flag that the loop reads at the top
 * of each pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTClient;
using RTStatsSnapshot;

namespace RTStatsSnapshotProcess
{
    internal class EventConsumer
    {
        /// <summary>
        /// Receives every dispatched event; each entry in m_EventHandlers casts its argument to one
        /// event type and calls one of this object's Update methods.
        /// </summary>
        private readonly RTStats m_SnapshotInterface;
        private readonly Dictionary<Type, Action<EventArgs>> m_EventHandlers = new Dictionary<Type, Action<EventArgs>>();
        /// <summary>
        /// The loop reads this only before each wait, so setting it does not wake a thread that is
        /// blocked in WaitOne.
        /// </summary>
        private bool isStopped = false;

        public EventConsumer(RTStats snapshotInterface)
        {
            m_SnapshotInterface = snapshotInterface;

            // Keys are compared with the event's exact runtime type, so a subclass of one of these
            // types finds no handler; Dictionary.Add throws if a type is registered twice.
            m_EventHandlers.Add(typeof(EmployeeStateChangedEventArgs), args => m_SnapshotInterface.UpdateEmployeeState(args as EmployeeStateChangedEventArgs ));
            m_EventHandlers.Add(typeof(VisualQueueDeltaEventArgs), args => m_SnapshotInterface.UpdateVisualQueueDelta(args as VisualQueueDeltaEventArgs));
            m_EventHandlers.Add(typeof(VisualQueueSnapshotEventArgs), args => m_SnapshotInterface.UpdateVisualQueueSnapshot(args as VisualQueueSnapshotEventArgs));
            m_EventHandlers.Add(typeof(QueueByPeriodEventArgs), args => m_SnapshotInterface.UpdateQueueByPeriod(args as QueueByPeriodEventArgs));
            m_EventHandlers.Add(typeof(QueueTotalsEventArgs), args => m_SnapshotInterface.UpdateQueueTotals(args as QueueTotalsEventArgs));
            m_EventHandlers.Add(typeof(QueueNowEventArgs), args => m_SnapshotInterface.UpdateQueueNow(args as QueueNowEventArgs));
            m_EventHandlers.Add(typeof(ExtensionNowEventArgs), args => m_SnapshotInterface.UpdateExtensionNow(args as ExtensionNowEventArgs));
            m_EventHandlers.Add(typeof(ExtensionStateChangedEventArgs), args => m_SnapshotInterface.UpdateExtensionState(args as ExtensionStateChangedEventArgs));
            m_EventHandlers.Add(typeof(PresenceEventArgs), args => m_SnapshotInterface.UpdateAgentPresence(args as PresenceEventArgs));
            m_EventHandlers.Add(typeof(AgentShiftEventArgs), args => m_SnapshotInterface.UpdateAgentShift(args as AgentShiftEventArgs));
            m_EventHandlers.Add(typeof(AgentInboxChangedEventArgs), args => m_SnapshotInterface.UpdateAgentInbox(args as AgentInboxChangedEventArgs));
            m_EventHandlers.Add(typeof(AgentStateChangedEventArgs), args => m_SnapshotInterface.UpdateAgentStates(args as AgentStateChangedEventArgs));
            m_EventHandlers.Add(typeof(MediaTimeChangedEventArgs), args => m_SnapshotInterface.UpdateMediaTimeMonitor(args as MediaTimeChangedEventArgs));
			m_EventHandlers.Add(typeof(IVRStateSnapshotEventArgs), args => m_SnapshotInterface.UpdateIVRCallsSnapshot(args as IVRStateSnapshotEventArgs));
			m_EventHandlers.Add(typeof(IVRStateDeltaEventArgs), args => m_SnapshotInterface.UpdateIVRCallsDelta(args as IVRStateDeltaEventArgs));
        }

        /// <summary>
        /// Starts the consumer thread and returns at once; each call starts another thread that
        /// reads the same queue.
        /// </summary>
        public void StartProcessingEvents(Queue q)
        {
            // The thread runs in the background at below-normal priority, so it does not keep the
            // process alive when the foreground threads end.
            Thread t = new Thread(new ThreadStart(() =>
                                                      {
                                                          var queue = Queue.Synchronized(q);
                                                          while (!isStopped)
                                                          {
                                                              // ThreadSignal is a manual-reset event, so once it
                                                              // is set every pass goes straight through until the
                                                              // empty-queue branch resets it.
                                                              Program.ThreadSignal.WaitOne();
                                                              if (queue.Count > 0)
                                                              {
                                                                  object rtmsg = null;
                                                                  lock (queue.SyncRoot)
                                                                  {
                                                                      // Count is checked again under the lock because it
                                                                      // may have changed since the unlocked check above,
                                                                      // and Dequeue on an empty Queue throws.
                                                                      if(queue.Count > 0)
                                                                        rtmsg = queue.Dequeue();
                                                                      // Progress log only: it fires when the remaining
                                                                      // count is a nonzero multiple of 1000. For example,
                                                                      // 2000 items left after a dequeue is logged, while 0
                                                                      // or 1999 is not.
                                                                      if ((rtmsg != null && (queue.Count != 0 && queue.Count % 1000 == 0)))
                                                                         Logger.Log(Level.Information, "[{0}] Received event Queue Size [{1}]", DateTime.Now, queue.Count);
                                                                  }
                                                                  // Handlers run after the lock is released, so other
                                                                  // users of SyncRoot are not blocked while a snapshot
                                                                  // update runs.
                                                                  if (rtmsg != null)
                                                                  {
                                                                      if (m_EventHandlers.ContainsKey(rtmsg.GetType()))
                                                                      {
                                                                          // The exact-type lookup guarantees that the
                                                                          // handler's cast to its own event type succeeds.
                                                                          m_EventHandlers[rtmsg.GetType()].Invoke(rtmsg as EventArgs);
                                                                      }
                                                                      else
                                                                      {
                                                                          // Event types with no entry in the table are logged
                                                                          // and dropped.
                                                                          Logger.Log(Level.Error, "[{0}] There is no handler for event {1}", DateTime.Now, rtmsg.GetType().Name);
                                                                      }
                                                                  }
                                                              }
                                                              else
                                                              {
                                                                  lock (queue.SyncRoot)
                                                                  {
                                                                      // The signal is reset only if the queue is still
                                                                      // empty while the lock is held. After that, the loop
                                                                      // stays in WaitOne until something calls Set.
                                                                      if (queue.Count == 0)
                                                                          Program.ThreadSignal.Reset();
                                                                  }
                                                              }
                                                          }
                                                      }))
                                 {Priority = ThreadPriority.BelowNormal, 
                                     IsBackground = true, 
                                     Name = "RTSnapshotEventHandler"};
            t.Start();
        }

        public void Stop()
        {
            isStopped = true;
        }
    }
}
