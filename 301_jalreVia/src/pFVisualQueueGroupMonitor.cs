/*
 * Merges the media of every queue in a queue group into one CompositeCollection, holding one
 * CollectionContainer per queue that wraps that queue's own monitor's Media. Group membership
 * comes from a collection view, either passed in or taken from the employee's queues filtered by
 * the group, and its CollectionChanged events add and remove per-queue monitors. Each per-queue
 * monitor comes from pFRealtimeMonitorFactory, is stored on its container through an attached
 * property, and gets this object as observer, so its media events are re-raised to this object's
 * own observers. Dispose unhooks from the view and the realtime server, then clears the monitors
 * on the UI thread.
 */
using jaltaRen.Application.Data;
using Ignite.Extensibility.Enterprise;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using Magnum.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace jalreVia
{
    #region Visual Queue Group Monitor
    internal class pFVisualQueueGroupMonitor : IMediaRealtimeConnection, IMediaObserver, IServerConnectionObserver
    {
        #region Members

        /// <summary>
        /// Reference count: each constructor starts it at one, and RemoveReference never takes it
        /// below zero.
        /// </summary>
        private int mReferences;
        private ICollectionView mQueueMembers;
        /// <summary>
        /// Keyed by queue ID, so AddQueueMonitor can skip queues already shown and
        /// RemoveQueueMonitor can find a queue's container.
        /// </summary>
        private readonly Dictionary<Guid, CollectionContainer> mQueueMonitorContainers = new Dictionary<Guid, CollectionContainer>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Raised when any per-queue monitor reports, passing the data on unchanged to observers
        /// attached through AddObserver.
        /// </summary>
        public event Action<IMediaMetadata> MediaAdded;
        public event Action<IMediaMetadata> MediaRemoved;
        public event Action MediaCleared;

        #endregion

        #region Attached Properties

        /// <summary>
        /// Attached to each CollectionContainer to record the per-queue monitor whose Media it
        /// wraps, so removal can recover that monitor from the container alone.
        /// </summary>
        public static readonly DependencyProperty AssociatedMonitorProperty =
            DependencyProperty.RegisterAttached("AssociatedMonitor", typeof(IRealtimeDeviceMonitor), typeof(pFVisualQueueGroupMonitor), new PropertyMetadata(null));
        public static IRealtimeDeviceMonitor GetAssociatedMonitor(DependencyObject obj)
        {
            return (IRealtimeDeviceMonitor)obj.GetValue(AssociatedMonitorProperty);
        }
        public static void SetAssociatedMonitor(DependencyObject obj, IRealtimeDeviceMonitor value)
        {
            obj.SetValue(AssociatedMonitorProperty, value);
        }

        #endregion

        #region IRealtimeDeviceMonitor Implementation

        public IRealtimeServer RealtimeServer { get; private set; }
        public QueueGroup QueueGroup { get; private set; }
        public Guid DeviceID { get { return QueueGroup.ID; } }
        public CompositeCollection Media { get; private set; }
        public bool HasReferences { get { return mReferences > 0; } }

        #endregion

        #region Constructors

        private pFVisualQueueGroupMonitor()
        {
        }

        /// <summary>
        /// Membership is set up only when the employee has queues; otherwise Media stays empty and
        /// the view is never subscribed. needsUpdate is passed on so monitors are registered with
        /// the server even for non-unified groups.
        /// </summary>
        public pFVisualQueueGroupMonitor(QueueGroup queueGroup, IEmployeeAssistant employeeAssistant, IRealtimeServer realtimeServer, bool needsUpdate = false)
        {
            #region User input Validation

            if (realtimeServer == null)
                throw new ArgumentNullException("realtimeServer", "Must provide a valid realtime server to the visual queue group monitor.");
            if (employeeAssistant == null)
                throw new ArgumentNullException("employeeAssistant", "Must provide a valid loaded employee assistant ");
            if (queueGroup == null)
                throw new ArgumentNullException("queueGroup", "Must provide a valid queue group to monitor");

            #endregion

            AddReference();
            Media = new CompositeCollection();
            RealtimeServer = realtimeServer;
            QueueGroup = queueGroup;
            // Registers for connection events, though every handler below is empty.
            RealtimeServer.AddObserver(this);

            if (!employeeAssistant.Queues.IsNullOrEmpty())
                InitializeQueueMembership(employeeAssistant.Queues.MembershipCrossFilter(queueGroup), needsUpdate);
        }

        public pFVisualQueueGroupMonitor(QueueGroup queueGroup, ICollectionView members, IRealtimeServer realtimeServer)
        {
            #region User input Validation

            if (members == null)
                throw new ArgumentNullException("members", "Must provide a collection of items to monitor");
            if (realtimeServer == null)
                throw new ArgumentNullException("realtimeServer", "Must provide a valid realtime server to the visual queue group monitor.");
            if (queueGroup == null)
                throw new ArgumentNullException("queueGroup", "Must provide a valid queue group to monitor");

            #endregion

            AddReference();
            Media = new CompositeCollection();
            RealtimeServer = realtimeServer;
            QueueGroup = queueGroup;
            RealtimeServer.AddObserver(this);

            InitializeQueueMembership(members);
        }

        #endregion

        #region IMediaObserver Implementation

        public void OnMediaAdded(IMediaMetadata data)
        {
            // Copying the delegate before the null test means a handler removed between test and
            // call cannot cause a null invocation.
            var cb = this.MediaAdded;
            if (cb != null)
                cb(data);
        }

        public void OnMediaRemoved(IMediaMetadata data)
        {
            var cb = this.MediaRemoved;
            if (cb != null)
                cb(data);
        }

        public void OnMediaCleared()
        {
            var cb = this.MediaCleared;
            if (cb != null)
                cb();
        }

        #endregion

        #region IMediaProvider Implementation

        public void AddReference()
        {
            mReferences++;
        }

        public void RemoveReference()
        {
            if (HasReferences)
                mReferences--;
        }

        /// <summary>
        /// Null is ignored; adding one observer twice makes it receive each event twice, and each
        /// RemoveObserver call removes one such subscription.
        /// </summary>
        public void AddObserver(IMediaObserver observer)
        {
            if (observer != null)
            {
                MediaAdded += observer.OnMediaAdded;
                MediaRemoved += observer.OnMediaRemoved;
                MediaCleared += observer.OnMediaCleared;
            }
        }

        public void RemoveObserver(IMediaObserver observer)
        {
            if (observer != null)
            {
                MediaAdded -= observer.OnMediaAdded;
                MediaRemoved -= observer.OnMediaRemoved;
                MediaCleared -= observer.OnMediaCleared; 
            }
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// The view is unhooked only if membership was set up; the monitor clearing is handed to
        /// the UI thread and may finish after Dispose returns.
        /// </summary>
        public void Dispose()
        {
            if (mQueueMembers != null)
                mQueueMembers.CollectionChanged -= OnQueueGroupMembersChanged;
            RealtimeServer.RemoveObserver(this);
            ClearQueueMonitors();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// If the server is not connected yet, no monitors are built here; they appear only through
        /// later view changes or a call to ConnectQueueMonitors.
        /// </summary>
        private void InitializeQueueMembership(ICollectionView members, bool needsUpdate = false)
        {
            mQueueMembers = members;
            mQueueMembers.CollectionChanged += OnQueueGroupMembersChanged;

            if (RealtimeServer.IsConnected)
                ConnectQueueMonitors(needsUpdate);
        }

        void OnQueueGroupMembersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Replace counts as both remove and add, so old items' monitors are torn down before
            // new ones are built; Reset actions are not handled.
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
            {
                // OfType skips items that are not QueueBase, and ToList gives the List needed for
                // ForEach.
                e.OldItems.OfType<QueueBase>().ToList().ForEach(this.RemoveQueueMonitor);
            }

            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (var item in e.NewItems)
                {
                    var queue = item.CastAs<QueueBase>();
                    AddQueueMonitor(queue);
                }
            }
        }

        void AddQueueMonitor(QueueBase queue, bool needsUpdate = false)
        {
            var id = queue.ID;

            // A known ID whose container is still in Media is left alone; if the container has
            // dropped out of Media, the old monitor is torn down and a new one built.
            if (mQueueMonitorContainers.ContainsKey(id))
            {
                if (!Media.Contains(mQueueMonitorContainers[id]))
                    RemoveQueueMonitor(queue);
                else
                    return;
            }

            IMediaProvider visualQueueMonitor = pFRealtimeMonitorFactory.Instance.Encapsulate<IMediaProvider>(queue, RealtimeServer, false);
            // A null result from the factory leaves the queue without a container or monitor.
            if (visualQueueMonitor != null)
            {
                mQueueMonitorContainers[id] = new CollectionContainer() { Collection = visualQueueMonitor.Media };
                SetAssociatedMonitor(mQueueMonitorContainers[id], visualQueueMonitor as IRealtimeDeviceMonitor);
                Media.Add(mQueueMonitorContainers[id]);

                // Server monitoring starts only when the on-demand setting is off and the group is
                // unified or an update was asked for; for example, a non-unified group with
                // needsUpdate false gets a container in Media, but AddMonitor is not called.
                if (!RealtimeServer.GetOnDemandIVQSetting() && (QueueGroup.IsUnified || needsUpdate))
                    RealtimeServer.AddMonitor(visualQueueMonitor as IRealtimeDeviceMonitor);

                // Makes this object's OnMediaAdded, OnMediaRemoved and OnMediaCleared re-raise
                // this monitor's events.
                visualQueueMonitor.AddObserver(this);
            }
        }

        void RemoveQueueMonitor(QueueBase queue)
        {
            var id = queue.ID;

            // Unknown IDs are ignored; a known ID is dropped from the dictionary even when its
            // container is null.
            if (mQueueMonitorContainers.ContainsKey(id))
            {
                IMediaRealtimeConnection visualQueueMonitor = null; CollectionContainer container = mQueueMonitorContainers[id];

                if (container != null)
                {
                    Media.Remove(container);

                    visualQueueMonitor = GetAssociatedMonitor(container) as IMediaRealtimeConnection;
                    SetAssociatedMonitor(container, null);
                    Media.Remove(mQueueMonitorContainers[id]);
                }

                // The monitor is unsubscribed and released to the server only when the container
                // still held one.
                if (visualQueueMonitor != null)
                {
                    visualQueueMonitor.RemoveObserver(this);
                    RealtimeServer.ReleaseMonitor(visualQueueMonitor);
                }
                
                mQueueMonitorContainers.Remove(id);
            }
        }

        /// <summary>
        /// Requires membership to be set up, since it walks the whole view; queues already shown
        /// are skipped, so a repeat call only adds those not yet shown.
        /// </summary>
        internal void ConnectQueueMonitors(bool needsUpdate = false)
        {
            foreach (var item in mQueueMembers)
            {
                var queue = item.CastAs<QueueBase>();
                AddQueueMonitor(queue, needsUpdate);
            }
        }

        internal void ClearQueueMonitors()
        {
            // The ExecuteOnUIThread setter runs the removal and Media.Clear on the UI thread: at
            // once when called there, otherwise queued to the dispatcher.
            Extension.ExecuteOnUIThread = () =>
            {
                // ToList takes a snapshot because RemoveQueueMonitor removes containers from Media
                // during the walk.
                Media.OfType<CollectionContainer>().ToList().ForEach(collectionContainer =>
                    {
                        // Reverse lookup from container to dictionary entry by a linear scan of
                        // the values.
                        var monitorContainer = mQueueMonitorContainers.FirstOrDefault(m => object.Equals(m.Value, collectionContainer)).Value;

                        if (monitorContainer != null)
                        {
                            // Only containers holding a pFVisualQueueMonitor go through
                            // RemoveQueueMonitor; Media.Clear then removes whatever containers
                            // remain.
                            var visualQueueMonitor = GetAssociatedMonitor(monitorContainer) as pFVisualQueueMonitor;
                            if (visualQueueMonitor != null)
                                RemoveQueueMonitor(visualQueueMonitor.Queue);
                        }
                    });

                Media.Clear();
            };
        }

        #endregion


        #region IServerConnectionObserver Implementation

        /// <summary>
        /// No handler reacts to connection changes, so after a later connect ConnectQueueMonitors
        /// has to be called to build the monitors.
        /// </summary>
        void IServerConnectionObserver.OnConnecting(IServerConnection server)
        {
        }

        void IServerConnectionObserver.OnConnectionFailed(IServerConnection server, string returnCode)
        {
        }

        void IServerConnectionObserver.OnConnectionFaulted(IServerConnection server, string errorMessage)
        {
        }

        void IServerConnectionObserver.OnConnected(IServerConnection server)
        {
        }

        void IServerConnectionObserver.OnDisconnecting(IServerConnection server)
        {
        }

        void IServerConnectionObserver.OnDisconnected(IServerConnection server)
        {
        }

        #endregion
    }
    #endregion
}
