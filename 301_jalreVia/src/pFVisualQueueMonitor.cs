/*
 * Mirrors a server-side collection of QueuedConversation records for one queue into a local
 * ObservableCollection of IMediaMetadata, and republishes each change to registered IMediaObserver
 * instances as MediaAdded or MediaRemoved events. ObserveCallRecords attaches to the server
 * collection. Its CollectionChanged handler edits the mirror under a shared lock, and the mirror's
 * own CollectionChanged handler turns each added or removed item into an event. WPF bindings read
 * the mirror through the Media CompositeCollection, synchronised on the same lock. Two counters
 * track plain and monitor references, and Dispose detaches from both the realtime server and the
 * server collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using Ignite.Extensibility.Enterprise;
using static Ignite.Extensibility.UI.UniversalResources;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace jalreVia
{
	internal class pFVisualQueueMonitor : IMediaRealtimeConnection , IMediaProvider, IDisposable, IRealtimeDeviceMonitor, IServerConnectionObserver
	{
		public event Action<IMediaMetadata> MediaAdded;
		public event Action<IMediaMetadata> MediaRemoved;
		/// <summary>
		/// The accessors are empty, so handlers attached here, including each observer's
		/// OnMediaCleared, are dropped and never called.
		/// </summary>
		public event Action MediaCleared { add { } remove { } }

		private readonly ObservableCollection<IMediaMetadata> _InternalCollection;
		private IObservableCollection<QueuedConversation> _ServerCollection;
		/// <summary>
		/// Reference counters; the Remove methods stop at zero, so adding twice and removing three
		/// times leaves 0 rather than -1.
		/// </summary>
		private int _References, _MonitorReferences;

		public IRealtimeServer RealtimeServer { get; private set; }
		
		public Guid DeviceID
		{
			get { return Queue.ID; }
		}

		public QueueBase Queue { get; private set; }
		public CompositeCollection Media { get; private set; }
		public bool HasReferences
		{
			get { return this._References > 0; }
		}

		public bool HasMonitorReferences
		{
			get { return this._MonitorReferences > 0; }
		}

		/// <summary>
		/// Guards every edit of the mirror and is registered with WPF, so bound views enumerate the
		/// mirror under the same lock.
		/// </summary>
		private readonly object _InternalCollectionLock = new object();

		private pFVisualQueueMonitor()
		{
		}

		public pFVisualQueueMonitor(QueueBase queue, IRealtimeServer realtimeServer)
		{
			this.RealtimeServer = realtimeServer;
			if (RealtimeServer == null)
			{
				throw new ArgumentNullException("realtimeServer", "Must provide a valid realtime server to the visual queue monitor.");
			}

			if (queue == null)
			{
				throw new ArgumentNullException("queue", "Most provide a valid queeu to monitor");
			}

			this.Queue = queue;
			this._InternalCollection = new ObservableCollection<IMediaMetadata>();
			this._InternalCollection.CollectionChanged += OnInternalCollectionChanged;
			// Registering the lock lets the mirror be changed from threads other than the UI
			// thread while bound views read it.
			BindingOperations.EnableCollectionSynchronization(this._InternalCollection, _InternalCollectionLock);
			this.RealtimeServer.AddObserver(this);
		    // The CollectionContainer holds the mirror itself, so bound views follow its live
		    // contents.
		    Media = new CompositeCollection() { new CollectionContainer() { Collection = _InternalCollection } };
		}

		public void AddReference()
		{
			this._References++;
		}

		public void RemoveReference()
		{
			if (this.HasReferences)
			{
				this._References--;
			}
		}
		
		public void AddMonitorReference()
		{
			this._MonitorReferences++;
		}
		
		public void RemoveMonitorReference()
		{
			if (this.HasMonitorReferences)
			{
				this._MonitorReferences--;
			}
		}

		#region IMediaProvider Members

		public void AddObserver(IMediaObserver observer)
		{
			if (observer == null)
			{
				return;
			}

			MediaAdded += observer.OnMediaAdded;
			MediaRemoved += observer.OnMediaRemoved;
			MediaCleared += observer.OnMediaCleared;
		}

		public void RemoveObserver(IMediaObserver observer)
		{
			if (observer == null)
			{
				return;
			}

			MediaAdded -= observer.OnMediaAdded;
			MediaRemoved -= observer.OnMediaRemoved;
			MediaCleared -= observer.OnMediaCleared;
		}

		#endregion

		#region IServerConnectionObserver Members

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

		/// <summary>
		/// The handler is first detached from the previous collection so that no change is ever
		/// applied twice. Passing null only detaches and leaves the old reference stored.
		/// </summary>
		internal void ObserveCallRecords(IObservableCollection<QueuedConversation> collection)
		{
			if (_ServerCollection != null)
			{
				_ServerCollection.CollectionChanged -= OnCollectionChanged;   
			}

			if (collection != null)
			{
				_ServerCollection = collection;
				_ServerCollection.CollectionChanged += OnCollectionChanged;
			}
		}

		private void OnCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
		{
			// A Replace is handled as a removal of the old items followed by an addition of the
			// new ones.
			if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
			{
				e.OldItems.OfType<QueuedConversation>().ForEach(item =>
				{
					lock (_InternalCollectionLock)
					{
						// Mirror items are matched by the string form of their ConversationId.
						// When none matches, Remove receives null and the mirror is unchanged.
						var callId = _InternalCollection.FirstOrDefault(a => a.ConversationId.ToString() == item.ConversationId);
						_InternalCollection.Remove(callId);
					}
				});
			}

			if ((e.Action == NotifyCollectionChangedAction.Add) ||
				(e.Action == NotifyCollectionChangedAction.Replace))
			{
				IEnumerable<QueuedConversation> items = e.NewItems.OfType<QueuedConversation>();
				foreach (QueuedConversation item in items)
				{
					lock (_InternalCollectionLock)
					{
						// Each added record enters the mirror as the result of
						// alroLix.Instance.Encapsulate. The mirror's CollectionChanged fires
						// inside this lock, so observers are notified while the lock is held.
						_InternalCollection.Add(alroLix.Instance.Encapsulate<IMediaMetadata>(item));
					}
				}
			}

			if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				// A Reset carries no item lists, so the mirror is emptied as a whole, at once, before
				// any later additions arrive.
				lock (_InternalCollectionLock)
				{
					// Items are removed one at a time from a ToList copy, because removing while
					// enumerating the mirror itself would throw. Each removal raises MediaRemoved
					// for its item, which a single Clear would not carry.
					this._InternalCollection.ToList().ForEach(item => this._InternalCollection.Remove(item));
				}
			}

		}

		/// <summary>
		/// Translates every change of the mirror into observer events, with removals raised before
		/// additions.
		/// </summary>
		private void OnInternalCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
		{
			if (!CollectionUtil.IsNullOrEmpty(e.OldItems))
			{
				e.OldItems.Cast<IMediaMetadata>().ForEach(a => RaiseMediaRemoved(a));
			}

			if (!CollectionUtil.IsNullOrEmpty(e.NewItems))
			{
				e.NewItems.Cast<IMediaMetadata>().ForEach(a => RaiseMediaAdded(a));
			}
		}

		private void RaiseMediaAdded(IMediaMetadata mediaItem)
		{
			if (MediaAdded != null)
			{
				MediaAdded(mediaItem);
			}
		}

		private void RaiseMediaRemoved(IMediaMetadata mediaItem)
		{
			if (MediaRemoved != null)
			{
				MediaRemoved(mediaItem);
			}
		}

		/// <summary>
		/// Assigns the clearing routine to Extension.ExecuteOnUIThread instead of clearing
		/// directly. When that routine runs, it empties the mirror item by item, so each item
		/// raises MediaRemoved, and any exception is logged rather than thrown.
		/// </summary>
		public void ClearInternalCollection()
		{
			Extension.ExecuteOnUIThread = delegate
			{
				try
				{
					lock (_InternalCollectionLock)
					{
						this._InternalCollection.Select(a => a).ToList().ForEach(item => this._InternalCollection.Remove(item));
					}
				}
				catch (Exception ex)
				{
					Logger.Log(this, Level.Error, "Unable to clear the queue's internal list: {0}", ex.Message);
				}
			};
		}

		#region IDisposable Members
		/// <summary>
		/// Stops server connection callbacks and detaches from the server collection; the mirror
		/// and its observers are left as they are.
		/// </summary>
		public void Dispose()
		{
			this.RealtimeServer.RemoveObserver(this);
			this.ObserveCallRecords(null);
		}

		#endregion
	}
}
