/*
 * Runs named event scripts from an events folder, either at once or through a shared queue drained
 * by a background thread. EventDispatcher picks the events folder when it is built. Run calls a
 * script synchronously and returns its results. Enqueue appends an EventRequest to the queue and
 * starts or restarts the worker thread. EventQueueWorker takes requests from the head of the queue
 * under the queue's lock, runs each in a fresh context with output suppressed, and passes the
 * results, or null on failure, to the request's callback. A failing event is reported to the log
 * script unless that event is itself "log".
 */
using System;
using System.IO;
using Path = System.IO.Path;
using Thread = System.Threading.Thread;
using ThreadStart = System.Threading.ThreadStart;
using Timeout = System.Threading.Timeout;
namespace SqlFunctions
{
	/// <summary>
	/// Background worker that runs the queued event scripts one after another
	/// </summary>
    sealed class EventQueueWorker
    {
        private ContextFactory factory;
        private ObjectList queue = null;
        private String logPath = null;
        /// <summary>
        /// Set by Stop under the queue lock and checked only at the top of each loop pass, so a
        /// request already running finishes first.
        /// </summary>
        public bool stopRequested = false;
        /// <summary>
        /// Set when the idle limit is reached; Enqueue reads and clears it under the same lock to
        /// decide whether a new thread is needed.
        /// </summary>
        public bool exiting = false;

        public EventQueueWorker(ContextFactory factory, ObjectList queue, String logPath)
        {
            this.factory = factory;
            this.queue = queue;
            this.logPath = logPath;
        }

        public void ProcessQueue()
        {
            ObjectList results = null;
            int idleCount = 0;

            // Ends after 20 consecutive empty passes, each waiting on the queue with a timeout of
            // 100, so an empty queue lets the thread end after about 20 waits.
            while (!stopRequested && idleCount < 20)
            {
                EventRequest request = null;
                // Passes without a dispatcher only sleep 500 ms and never count as idle, so the
                // loop keeps polling until stopRequested is set; an exception from the sleep ends
                // the thread.
                if (factory.GetDispatcher() == null)
                {
                    try
                    {
                        Thread.Sleep(500);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
                else
                {
                    lock (queue)
                    {
                        if (queue.ItemCount() > 0)
                        {
                            // Requests are taken from index 0, so they run in the order Enqueue
                            // added them.
                            request = (EventRequest)queue.GetItem(0);
                            queue.RemoveIndex(0);
                        }
                        else
                        {
                            idleCount++;
                            RuntimeHelper.WaitOn(queue, 100);
                            // Anything arriving during the wait resets the idle count, so exiting
                            // is only flagged when the queue is still empty after the 20th wait.
                            if (queue.ItemCount() > 0)
                                idleCount = 0;
                            else if (idleCount >= 20)
                                exiting = true;
                        }
                        // Wakes every other thread waiting on the queue after each pass, whether
                        // or not a request was taken.
                        RuntimeHelper.PulseAll(queue);
                    }

                    if (request == null)
                        continue;

                    idleCount = 0;
                    try
                    {
                        // A new feed and context are built per request, so one request's results
                        // never reach another's callback.
                        FeedCommand feed = new FeedCommand(null);
                        feed.EnsureResults(true);
                        CommandRequest tCtx = factory.CreateContext(feed, null, null);
                        ScriptCaller caller = (ScriptCaller)(object)tCtx;
                        caller.GetContext().response.suppressOutput = true;
                        factory.ApplyRecord(tCtx, new RsbItemAdapter(request.data));
                        // request.name holds the full script path resolved by Enqueue, not the
                        // bare event name.
                        caller.Call(request.name);
                        results = feed.GetResults();
                        if (request.callback != null)
                            request.callback.OnCompleted(results);
                    }
                    catch (Exception eX)
                    {
                        if (request.callback != null)
                            request.callback.OnCompleted(null);

                        // kind holds the event name given to Enqueue; no log entry is queued when
                        // that name is "log" (any case) or no log path exists, which keeps a
                        // failing log script from queueing itself again.
                        if (!(request.kind.ToLower().Equals("log") || logPath == null || logPath.Equals("")))
                        {
                            DataItem h = new DataItem();
                            h.AssignAttribute("message", "Exception caused when trying to execute the event " + request.name + ".\n" + CodedException.MessageOf(eX));
                            h.AssignAttribute("type", "error");
                            h.AssignAttribute("timestamp", ErrorLogger2.Timestamp());
                            // The log request joins the same queue with no callback, so this
                            // worker runs it on a later pass.
                            EventRequest logRequest = new EventRequest(logPath, "log", h, null);
                            lock (queue)
                            {
                                queue.Add(logRequest);
                                RuntimeHelper.PulseAll(queue);
                            }
                        }
                    }
                }
            }
        }
    }

	/// <summary>
	/// An event script waiting in the queue
	/// </summary>
    sealed class EventRequest
    {
        /// <summary>
        /// Script path handed to ScriptCaller.Call; the event name is kept in kind.
        /// </summary>
        public String name;
        public DataItem data;
        public IEventCallback callback;
        public String kind = "";

        public EventRequest(String name, String kind, DataItem data, IEventCallback callback)
        {
            this.name = name;
            this.data = data;
            this.kind = kind;
            this.callback = callback;
        }
    }

	/// <summary>
	/// Runs the event scripts found in the events folder, either directly or through the background queue
	/// </summary>
    sealed class EventDispatcher
    {
        private String eventsDir;
        public ContextFactory host = null;
        private EventQueueWorker worker = null;
        private ObjectList queue = null;
        private Thread workerThread = null;

        /// <summary>
        /// The events folder comes from the configured provider's "~/events" mapping, else "events"
        /// under the factory's base path, else "events" under the current directory.
        /// </summary>
        public EventDispatcher(ContextFactory factory)
        {
            HeaderSource config = ProviderFactory.Create();
            if (config != null)
            {
                eventsDir = config.MapPath("~/events");
            }
            else if (factory.GetBasePath() != null)
                eventsDir = EngineHelpers.ResolvePathAgainst(factory.GetBasePath(), "events");
            else
                eventsDir = EngineHelpers.ResolvePathAgainst(".", "events");
            host = factory;
            queue = new ObjectList();
            // Failures from the queue are reported through eventsDir/log.rsb.
            String logPath = EngineHelpers.ResolvePathAgainst(eventsDir, "log.rsb");
            worker = new EventQueueWorker(factory, queue, logPath);
        }

        public void Stop()
        {
            lock (queue)
            {
                worker.stopRequested = true;
            }
        }

        /// <summary>
        /// Adds ".rsb" when missing, so "startup" and "startup.rsb" both check
        /// eventsDir/startup.rsb.
        /// </summary>
        public bool EventExists(String e)
        {
            String fp = EngineHelpers.ResolvePathAgainst(eventsDir, e);
            if (!fp.EndsWith(".rsb"))
                fp += ".rsb";
            if (File.Exists(fp))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null for an empty name, a missing host, a missing script file or a failed run;
        /// otherwise the results gathered by the feed.
        /// </summary>
        public ObjectList Run(String e, DataItem f)
        {
            try
            {
                if (e == null || e.Length < 1 || host == null)
                {
                    return null;
                }
                FeedCommand sp = new FeedCommand(null);
                sp.EnsureResults(true);

                CommandRequest tCtx = host.CreateContext(sp, null, null);
                ScriptCaller caller = (ScriptCaller)(object)tCtx;
                RequestContext ctx = caller.GetContext();

                // The context is created before the path check because ResolveVirtualPath needs
                // it.
                String fp = EngineHelpers.ResolveVirtualPath(ctx, eventsDir, e);
                if (!fp.EndsWith(".rsb"))
                    fp += ".rsb";
                if (File.Exists(fp))
                {
                    ctx.response.suppressOutput = true;
                    host.ApplyRecord(tCtx, new RsbItemAdapter(f));
                    caller.Call(fp);
                    return sp.GetResults();
                }
            }
            catch (Exception ex)
            {
                // Reports the failure by running the "log" event directly, skipped when "log"
                // itself failed.
                if (!e.ToLower().Equals("log"))
                {
                    DataItem h = new DataItem();
                    h.AssignAttribute("message", "Exception caused when trying to execute the event " + e + ".\n" + CodedException.MessageOf(ex));
                    h.AssignAttribute("type", "error");
                    h.AssignAttribute("timestamp", ErrorLogger2.Timestamp());
                    this.Run("log", h);
                }
            }

            return null;
        }

        public void Enqueue(String name, DataItem att, IEventCallback eventExecutionResult)
        {
            // When the default flag is off, nothing is queued and the callback is never called.
            if (!EngineHelpers.GetDefaultFlag())
                return;

            try
            {
                if (name == null || name.Length < 1 || host == null)
                {
                    // Only an empty name or a missing host completes the callback with null; a
                    // missing script file returns without calling it.
                    if (eventExecutionResult != null)
                        eventExecutionResult.OnCompleted(null);
                    return;
                }
                // This context only serves path resolution; the worker builds its own context when
                // the request runs.
                FeedCommand sp = new FeedCommand(null);
                CommandRequest tCtx = host.CreateContext(sp, null, null);
                RequestContext ctx = ((ScriptCaller)(object)tCtx).GetContext();

                String fp = EngineHelpers.ResolveVirtualPath(ctx, eventsDir, name);
                if (!fp.EndsWith(".rsb"))
                    fp += ".rsb";
                if (File.Exists(fp))
                {
                    // The resolved path goes in as name and the event name as kind, which the
                    // worker uses for its "log" check.
                    EventRequest element = new EventRequest(fp, name, att, eventExecutionResult);
                    lock (queue)
                    {
                        queue.Add(element);
                        // The worker thread is started lazily, or restarted once it has ended or is ending,
                        // under the same lock as the Add, so a newly added request is always
                        // picked up.
                        if (workerThread == null || !workerThread.IsAlive || worker.exiting)
                        {
                            worker.exiting = false;
                            workerThread = new Thread(new ThreadStart(worker.ProcessQueue));
                            workerThread.Start();
                        }
                        // Wakes a worker waiting on the queue so it sees the new request without
                        // waiting for its timeout.
                        RuntimeHelper.PulseAll(queue);
                    }
                }
            }
            catch (Exception eX)
            {
                if (!name.ToLower().Equals("log"))
                {
                    DataItem h = new DataItem();
                    h.AssignAttribute("message", "Exception caused when trying to execute the event " + name + ".\n" + CodedException.MessageOf(eX));
                    h.AssignAttribute("type", "error");
                    h.AssignAttribute("timestamp", ErrorLogger2.Timestamp());
                    // A failing enqueue is reported by queueing the "log" event with the same
                    // callback, so that callback may be completed by the log script's results.
                    this.Enqueue("log", h, eventExecutionResult);
                }
            }
        }
    }
}
