/*
 * Runs send work for many client handlers on a custom thread pool, directed by one management
 * loop. Handlers register a wait handle with a callback, and registration changes pass through a
 * queue and an event, so only the management thread edits its wait list. When a handler's handle
 * signals, its callback is queued as a work item and the loop waits on that item's completion
 * signal instead. That gives at most one running callback per handler. When the work item
 * completes, the loop waits on the handler's handle again.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;

using jaltaRen.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Net.Sockets
{
    public class WorkerBasedClientManager
    {
        private jaltaRen.Threading.ThreadPool m_threadPool;
        /// <summary>
        /// Handle-to-callback map; presence here is what the management loop treats as registered.
        /// </summary>
        ConcurrentDictionary<WaitHandle, WaitCallback> m_clientHandlerRegistration;
        /// <summary>
        /// Pending register and unregister changes, applied only by the management thread.
        /// </summary>
        ConcurrentQueue<Tuple<WaitHandle, RegistrationOnServer>> m_registrationList;
        AutoResetEvent m_registrationListUpdatedEvent;

        public event EventHandler Crashed;

        /// <summary>
        /// Pool sizes come from settings, and the pool is named after the local endpoint.
        /// </summary>
        public WorkerBasedClientManager(String LocalEndPoint)
        {
            this.m_threadPool = new jaltaRen.Threading.ThreadPool(jaltaRen.Framework.Common.Properties.Settings.Default.ThreadPoolMin,
                jaltaRen.Framework.Common.Properties.Settings.Default.ThreadPoolMax,
                true,
                String.Format("ClientHandler pool ({0})", LocalEndPoint));

            this.m_clientHandlerRegistration = new ConcurrentDictionary<WaitHandle, WaitCallback>();
            this.m_registrationList = new ConcurrentQueue<Tuple<WaitHandle, RegistrationOnServer>>();
            m_registrationListUpdatedEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// Does nothing while the pool runs. The management loop becomes a work item that keeps one
        /// pool thread busy for as long as it runs.
        /// </summary>
        public void Start()
        {
            if (!this.m_threadPool.IsRunning)
            {
                if (!this.m_threadPool.StartThreadPool())
                {
                    throw new Exception("Thread pool cannot be started.");
                }
                this.m_threadPool.QueueWorkItem("ClientHandler Management Thread", ManagementThread, TimeSpan.FromTicks(0), null);
            }
        }

        public void Stop()
        {
            this.m_threadPool.StopThreadPool();
        }

        /// <summary>
        /// Registering the same handle again replaces its callback and queues another add.
        /// </summary>
        public void RegisterClientHandler(WaitHandle runSendThreadEvent, WaitCallback action)
        {
            m_clientHandlerRegistration[runSendThreadEvent] = action;
            m_registrationList.Enqueue(new Tuple<WaitHandle, RegistrationOnServer>(runSendThreadEvent, RegistrationOnServer.RegisteredClientHandler));
            m_registrationListUpdatedEvent.Set();
        }

        /// <summary>
        /// Queues a removal only if the handle was registered, so repeated calls queue nothing.
        /// </summary>
        public void UnregisterClientHandler(WaitHandle runSendThreadEvent)
        {
            WaitCallback action;
            if(m_clientHandlerRegistration.TryRemove(runSendThreadEvent, out action))
            {
                m_registrationList.Enqueue(new Tuple<WaitHandle, RegistrationOnServer>(runSendThreadEvent, RegistrationOnServer.UnregisteredClientHandler));
                m_registrationListUpdatedEvent.Set();
            }
        }

        /// <summary>
        /// The loop leaves only by an exception. After logging, Crashed is raised and no further
        /// sends are scheduled.
        /// </summary>
        private void ManagementThread(object obj)
        {
            try
            {
                ManageClientHandlers();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "ClientHandler management thread crashed: {0}", e);
                Crashed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ManageClientHandlers()
        {
            // regList mirrors the handles being waited on. workItemTracker maps a work item's
            // completion signal to the handler handle it stands in for.
            List<WaitHandle> regList = new List<WaitHandle>();
            Dictionary<WaitHandle, WaitHandle> workItemTracker = new Dictionary<WaitHandle, WaitHandle>();
            regList.Add(m_registrationListUpdatedEvent);
            WaitHandle[] waitList = regList.ToArray();
            while (true)
            {
                int index = WaitAnyHandle(waitList);
                WaitHandle waitHandle = waitList[index];
                if (waitHandle == m_registrationListUpdatedEvent)
                {
                    if (m_registrationList.Count > 0)
                    {
                        Tuple<WaitHandle, RegistrationOnServer> reg;
                        while (m_registrationList.TryDequeue(out reg))
                        {
                            switch (reg.Item2)
                            {
                                // Removing a handle that is not in the list changes nothing.
                                case RegistrationOnServer.UnregisteredClientHandler: regList.Remove(reg.Item1); break;
                                case RegistrationOnServer.RegisteredClientHandler: regList.Add(reg.Item1); break;
                            }
                        }
                        waitList = regList.ToArray();
                    }
                }
                else
                {
                    WaitCallback callback;
                    // A hit means a registered handler's handle signalled. A miss means a
                    // completion signal, or the handle of a handler that is no longer registered.
                    if (m_clientHandlerRegistration.TryGetValue(waitHandle, out callback))
                    {
                        // Guards against queuing a second callback for a handler whose work item
                        // is still tracked.
                        if (!workItemTracker.ContainsValue(waitHandle))
                        {
                            WorkItem workItem = m_threadPool.QueueWorkItem("SendThread", callback, TimeSpan.FromTicks(0), null);
                            workItemTracker[workItem.CompletionSignal] = waitHandle;
                            // Swaps the handler's handle for the completion signal, so the handler
                            // is not rescheduled while its callback runs.
                            regList.Remove(waitHandle);
                            regList.Add(workItem.CompletionSignal);
                            waitList = regList.ToArray();
                        }
                    }
                    else
                    {
                        regList.Remove(waitHandle);
                        if (workItemTracker.ContainsKey(waitHandle))
                        {
                            // On completion, the handler's own handle replaces the completion
                            // signal so new sends can trigger it again.
                            regList.Add(workItemTracker[waitHandle]);
                            workItemTracker.Remove(waitHandle);
                        }
                        waitList = regList.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// WaitHandle.WaitAny accepts at most 64 handles. Larger arrays are split into chunks of 64
        /// and polled in turn with 1 ms timeouts. For example, 150 handles make chunks of 64, 64
        /// and 22, and index 5 in the third chunk returns 2 * 64 + 5 = 133.
        /// </summary>
        private static int WaitAnyHandle(WaitHandle[] handles)
        {
            const int maxHandles = 64;
            if (handles.Length <= maxHandles)
            {
                return WaitHandle.WaitAny(handles);
            }
            List<WaitHandle[]> chunks = new List<WaitHandle[]>();
            for (int offset = 0; offset < handles.Length; offset += maxHandles)
            {
                WaitHandle[] chunk = new WaitHandle[System.Math.Min(maxHandles, handles.Length - offset)];
                Array.Copy(handles, offset, chunk, 0, chunk.Length);
                chunks.Add(chunk);
            }
            while (true)
            {
                for (int i = 0; i < chunks.Count; i++)
                {
                    // Earlier chunks are checked first in every round, so lower indices win when
                    // several handles are signalled.
                    int index = WaitHandle.WaitAny(chunks[i], 1);
                    if (index != WaitHandle.WaitTimeout)
                    {
                        return i * maxHandles + index;
                    }
                }
            }
        }
        
    }
}
