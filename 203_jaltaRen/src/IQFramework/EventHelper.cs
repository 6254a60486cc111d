/*
 * Raises EventHandler<T> events either on the calling thread or, once InitializeThreadPool has
 * created the shared pool, as queued work on that pool. Every FireEvent overload funnels into the
 * four-argument one, which picks the path. Queued events travel as a LogWorkItem, which
 * ThreadPoolCallback unpacks before calling FireEventInternal. SubscribeEvent and UnsubscribeEvent
 * rebuild a caller's event field through a ref parameter.
 */
using System;
using System.Threading;
using jaltaRen.Threading;

namespace jaltaRen.IQFramework
{
    public static class EventHelper
    {

        /// <summary>
        /// Shared by all callers. While it is null, every FireEvent runs handlers synchronously,
        /// even when useThreadPool is true.
        /// </summary>
        private static jaltaRen.Threading.ThreadPool m_threadPool;

        public static void InitializeThreadPool()
        {

            // Repeat calls do nothing, so only the first call's pool is created and started.
            if (m_threadPool == null)
            {
                m_threadPool = new jaltaRen.Threading.ThreadPool(5, 15, true);
                m_threadPool.StartThreadPool();
            }

        }

        public static void ShutdownThreadPool()
        {

            if (m_threadPool != null)
            {
                m_threadPool.StopThreadPool();
            }
        }

        public static void SubscribeEvent<T>(ref EventHandler<T> classEvent, EventHandler<T> eventSubscriber)
            where T : EventArgs
        {

            // Delegate.Combine returns a new delegate, so the caller's field is replaced; a null
            // field simply becomes the subscriber.
            classEvent = (EventHandler<T>)Delegate.Combine(classEvent, eventSubscriber);
        }

        public static void UnsubscribeEvent<T>(ref EventHandler<T> classEvent, EventHandler<T> eventSubscriber)
            where T : EventArgs
        {

            if (classEvent != null)
            {
                // Delegate.Remove drops the last matching subscriber; removing the only one leaves
                // the field null.
                classEvent = (EventHandler<T>)Delegate.Remove(classEvent, eventSubscriber);
            }
        }

        public static void FireEvent<T>(EventHandler<T> eventHandler, T eventArg, bool useThreadPool)
            where T : EventArgs
        {

            // Overloads without a sender pass a fresh object, so handlers cannot rely on sender
            // identity.
            FireEvent(eventHandler, new object(), eventArg, useThreadPool);
        }

        public static void FireEvent<T>(EventHandler<T> eventHandler, T eventArg)
            where T : EventArgs
        {

            FireEvent(eventHandler, new object(), eventArg);
        }

        public static void FireEvent<T>(EventHandler<T> eventHandler, object sender, T eventArg)
            where T : EventArgs
        {

            FireEvent(eventHandler, sender, eventArg, false);
        }

        public static void FireEvent<T>(EventHandler<T> eventHandler, object sender, T eventArg, bool useThreadPool)
            where T : EventArgs
        {

            // Both conditions are needed: asking for the pool before InitializeThreadPool falls
            // through to a synchronous call instead of failing.
            if (useThreadPool && m_threadPool != null)
            {
                // Handler, sender and args are packed into a LogWorkItem<T>, and the callback is
                // built for the same T so its type check in ThreadPoolCallback matches.
                m_threadPool.QueueWorkItem("EventHelper", new WaitCallback(ThreadPoolCallback<T>), TimeSpan.MaxValue, new LogWorkItem<T>(eventHandler, sender, eventArg));
                return;
            }

            FireEventInternal(eventHandler, sender, eventArg);
        }

        private static void FireEventInternal<T>(EventHandler<T> eventHandler, object sender, T eventArg)
            where T : EventArgs
        {
            var handler = eventHandler;
            if (handler != null)
            {
                handler(sender, eventArg);
            }
        }

        private static void ThreadPoolCallback<T>(object state)
            where T : EventArgs
        {

            // State of any other type is ignored without raising anything.
            if (state != null && state is LogWorkItem<T>)
            {

                var logWorkItem = state as LogWorkItem<T>;

                FireEventInternal(logWorkItem.EventHandler, logWorkItem.Sender, logWorkItem.EventArg);

            }

        }

    }

    class LogWorkItem<T> where T : EventArgs
    {

        private EventHandler<T> m_eventHandler;
        private object m_sender;
        private T m_eventArg;

        public EventHandler<T> EventHandler
        {
            get { return m_eventHandler; }
        }

        public object Sender
        {
            get { return m_sender; }
        }

        public T EventArg
        {
            get { return m_eventArg; }
        }

        public LogWorkItem(EventHandler<T> eventHandler, object sender, T eventArg)
        {
            m_eventHandler = eventHandler;
            m_sender = sender;
            m_eventArg = eventArg;
        }
    }

}
