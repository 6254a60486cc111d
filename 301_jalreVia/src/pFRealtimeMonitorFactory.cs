using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ignite.Extensibility.Enterprise;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jalreVia
{
    /// <summary>
    /// Singleton factory for realtime monitors; queue monitors are cached per queue ID and
    /// reference-counted so several clients share one monitor.
    /// </summary>
    public class pFRealtimeMonitorFactory : IServerMonitorFactory
    {
        private static pFRealtimeMonitorFactory mInstance;

        private pFRealtimeMonitorFactory()
        {}

        public static pFRealtimeMonitorFactory Instance
        {
            get
            {
                // Lazy creation without locking, so first access from two threads at once can
                // build two factories, though both share the static queue cache.
                return mInstance ?? (mInstance = new pFRealtimeMonitorFactory());
            }
        }

        // implementation of IServerMonitorFactory

        // used to cache IMediaRealtimeConnections where more than one client subscribes to updates
        private static readonly Dictionary<Guid, IMediaRealtimeConnection> mCurrentQueueMonitors =
            new Dictionary<Guid, IMediaRealtimeConnection>();

        /// <summary>
        /// Encapsulates realtime monitors.
        /// </summary>
        /// <typeparam name="TMonitorType">The monitor type.</typeparam>
        /// <param name="initData">Any actual IServerData that is required for the respective monitor.
        ///                        For instance, this data can be a Queue in order to create an IMediaProvider.</param>
        /// <param name="realtimeServer">The IRealtimeServer object hosting this monitor. May be required
        ///                              for certain monitors as it provides access to the respective EntityDirectory.</param>
        /// <returns>An actual instance of TMonitorType which is usually a monitor for the respective media type.</returns>
        /// <exception cref="InvalidServerMonitorException">Thrown when the monitor type requested is not supported.</exception>
        /// <exception cref="InvalidServerDataException">Thrown when the type of <paramref name="initData"/> is not supported.</exception>
        public TMonitorType Encapsulate<TMonitorType>(object initData, IRealtimeServer realtimeServer,
           bool needsUpdate = false) where TMonitorType : class
        {
            Type monitorType = typeof(TMonitorType);

            try
            {
                if (monitorType == typeof(IMediaProvider))
                {
                    if (initData is QueueBase)
                    {
                        QueueBase queue = (QueueBase)initData;
                        // return the queue provider for this queue or create a new one:
                        if (mCurrentQueueMonitors.ContainsKey(queue.ID))
                        {
                            // A cached monitor gains one reference per request; each caller must
                            // hand it back through ReleaseMonitor once.
                            mCurrentQueueMonitors[queue.ID].AddReference();
                            return mCurrentQueueMonitors[queue.ID] as TMonitorType;
                        }

                        IMediaProvider monitor = new pFVisualQueueMonitor(queue, realtimeServer);
                        mCurrentQueueMonitors[queue.ID] = monitor as IMediaRealtimeConnection; // this should ALWAYS be true
                        // A new monitor starts with one reference, for this caller; two requests
                        // for one queue leave a count of two.
                        mCurrentQueueMonitors[queue.ID].AddReference();
                        return monitor as TMonitorType;
                    }

                    if (initData is QueueGroup)
                    {
                        IEmployeeAssistant employeeAssistant
                            = alroLix.Instance.Encapsulate<IEmployeeAssistant>(null);
                        return new pFVisualQueueGroupMonitor(initData as QueueGroup, employeeAssistant, realtimeServer, needsUpdate)
                                   as TMonitorType;
                    }

                    // A queue group paired with a collection view uses the view instead of a fresh
                    // employee assistant.
                    if (initData is Tuple<QueueGroup, ICollectionView>)
                    {
                        var pair = (Tuple<QueueGroup, ICollectionView>)initData;
                        return new pFVisualQueueGroupMonitor(pair.Item1, pair.Item2, realtimeServer) as TMonitorType;
                    }

                    // Each ACD conversation is wrapped in a record, with the UI thread context
                    // passed to the monitor.
                    if (initData is IObservableCollection<AcdConversation>)
                    {
                        return new pFAcdMonitor<AcdConversation, pFAcdRecord>(
                            initData
                                   as IObservableCollection<AcdConversation>,
                                   conversation =>
                                   new pFAcdRecord(conversation, realtimeServer,
                                                   alroLix.Instance.Encapsulate
                                                       < IEnterpriseAssistant>(null)),
                                   Extension.Instance.UIThreadContext) as TMonitorType;
                    }

                    // Reached for null or any other initData type under IMediaProvider.
                    throw new InvalidServerDataException(initData);
                }

                throw new InvalidServerMonitorException(monitorType);
            }
            catch (ArgumentNullException ex)
            {
                // Only ArgumentNullException is caught; the caller gets null instead, while the
                // two unsupported-type exceptions still propagate.
                Logger.Log(this, Level.Error, "Error: {0}", ex);
            }

            return null;
        }

        /// <summary>
        /// Releases a monitor. This monitor may not be used from from this point.
        /// The monitor is only disposed once no other client holds a reference to it.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        public void ReleaseMonitor(object monitor)
        {
            if (monitor == null)
            {
                return;
            }

            // Only queue monitors are counted and disposed; other monitor types passed here are
            // left untouched.
            if (monitor is pFVisualQueueMonitor)
            {
                pFVisualQueueMonitor queue = (pFVisualQueueMonitor)monitor;
                IMediaRealtimeConnection conn;
                // The cache is keyed by DeviceID here but by queue.ID when adding, so a release
                // only matches if the two values are equal.
                if (mCurrentQueueMonitors.TryGetValue(queue.DeviceID, out conn))
                {
                    conn.RemoveReference();
                    // Disposal happens only when the last holder releases; earlier releases just
                    // lower the count and the monitor stays cached.
                    if (!conn.HasReferences)
                    {
                        // Removing from the cache before disposing means a later request for this
                        // queue builds a fresh monitor instead of getting the disposed one.
                        mCurrentQueueMonitors.Remove(queue.DeviceID);
                        queue.Dispose();
                    }
                }
            }
        }
    }
}
