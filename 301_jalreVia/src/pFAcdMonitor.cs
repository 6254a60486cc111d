using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Data;
using Ignite.Extensibility;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.UI;
using jaltaRen.Framework.Common.Collections;

namespace jalreVia
{
    // This class accessed and modified only through the Ignite.Extension.Current thread.
    public class pFAcdMonitor<TInput, TOutput> : TransformingObservable<IObservableCollection<TInput>, TInput, TOutput>, IMediaRealtimeConnection
        where TInput : INotifyPropertyChanged
        where TOutput : class, IMediaMetadata, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when new media is provided by this realtime channel.
        /// </summary>
        public event Action<IMediaMetadata> MediaAdded;
        /// <summary>
        /// Raised when media is removed by this realtime channel.
        /// </summary>
        public event Action<IMediaMetadata> MediaRemoved;
        /// <summary>
        /// Raised when all media is cleared. 
        /// </summary>
        public event Action MediaCleared { add { } remove { } }

        /// <summary>
        /// The unique device ID for this driver.
        /// </summary>
        public Guid DeviceID
        {
            get;
            private set;
        }

        /// <summary>
        /// We should be able to return our data easily from here as a composite collection, which might be
        /// a bit more performant and consistent with how the Ignite UI is hooked up.
        /// </summary>
        public CompositeCollection Media
        {
            get;
            private set;
        }

        /// <summary>
        /// Whether or not this monitor has references.
        /// </summary>
        public bool HasReferences
        {
            get;
            private set;
        }

        /// <summary>
        /// Empty constructor
        /// </summary>
        private pFAcdMonitor() : base(null, null, null)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="monitoredCollection">The collection being monitored by this driver</param>
        /// <param name="objectConverter">The function that will generate new TOutput objects when TInput objects are added or updated.</param>
        /// <param name="context">The context on which to execute collection-altering code.</param>
        public pFAcdMonitor(IObservableCollection<TInput> monitoredCollection,
                            Func<TInput, TOutput> objectConverter,
                            SynchronizationContext context)
            : base(monitoredCollection, objectConverter, context)
        {
            // Our context must always be passed on explicitly!
            if (context == null)
                throw new ArgumentNullException("context", "Must provide a valid synchronization context");

            HasReferences = false;
            // The composite collection wraps this monitor in a container, so bindings see the transformed
            // items directly.
            Media = new CompositeCollection { new CollectionContainer { Collection = this } };

            // Only changes to the transformed collection are relayed, so observers receive TOutput
            // records and never the raw inputs.
            CollectionChanged += OnCollectionChanged;
        }

        /// <summary>
        /// Adds a media observer to this implementation, which will be updated when our CompositeCollection is modified.
        /// </summary>
        /// <param name="observer"></param>
        public void AddObserver(IMediaObserver observer)
        {
            // Handlers are added with no duplicate check. Adding the same observer twice makes it
            // receive every event twice, until it is removed twice.
            MediaAdded += observer.OnMediaAdded;
            MediaRemoved += observer.OnMediaRemoved;
            // MediaCleared has empty accessors, so subscriptions are discarded and it is never
            // raised.
            MediaCleared += observer.OnMediaCleared;
        }

        /// <summary>
        /// Removes a media observer from this implementation, which in this case will now be free from Ignite LSA collection modifications.
        /// </summary>
        /// <param name="observer"></param>
        public void RemoveObserver(IMediaObserver observer)
        {
            MediaAdded -= observer.OnMediaAdded;
            MediaRemoved -= observer.OnMediaRemoved;
            MediaCleared -= observer.OnMediaCleared;
        }

        /// <summary>
        /// Adds a reference to this pump collection.  It would normally be launched
        /// on the first reference, but in this case it has already been launched.
        /// </summary>
        public void AddReference ()
        {
        }

        /// <summary>
        /// Removes a reference.  Nothing to do for this implementation.
        /// </summary>
        public void RemoveReference ()
        {
        }

        /// <summary>
        /// The internal _records collection has been modified and we need to forward this information along.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnCollectionChanged (object sender, NotifyCollectionChangedEventArgs args)
        {
            string oldItems = "", newItems = "";
            if (args.OldItems != null && args.OldItems.Count > 0)
            {
                // The IDs are logged by casting to pFAcdRecord, so any other TOutput type would
                // throw here before observers are notified.
                oldItems = args.OldItems.Cast<pFAcdRecord>().Aggregate(oldItems, (current, oldItem) => current + (oldItem.ConversationId + ", "));
                Extension.LogVerbose("ACD {0} ID: {1}", args.Action, oldItems);
            }
            if (args.NewItems != null && args.NewItems.Count > 0)
            {
                newItems = args.NewItems.Cast<pFAcdRecord>().Aggregate(newItems, (current, newItem) => current + (newItem.ConversationId + ", "));
                Extension.LogVerbose("ACD {0} ID: {1}", args.Action, newItems);
            }

            // Removals are raised before additions, so a Replace reaches observers as
            // remove-then-add.
            if (!args.OldItems.IsNullOrEmpty())
                args.OldItems.Cast<TOutput>().ForEach(RaiseMediaRemoved);
            if (!args.NewItems.IsNullOrEmpty())
                args.NewItems.Cast<TOutput>().ForEach(RaiseMediaAdded);
        }

        /// <summary>
        /// Notify observers that a new item has been added.
        /// </summary>
        /// <param name="mediaItem">The new item to add.</param>
        private void RaiseMediaAdded(IMediaMetadata mediaItem)
        {
            // This tests the field and then invokes it. It relies on all access happening through
            // the one context the class comment names.
            if (MediaAdded != null)
            {
                MediaAdded(mediaItem);
            }
        }

        /// <summary>
        /// Notify observers that an item has been removed.
        /// </summary>
        /// <param name="mediaItem">The item to remove.</param>
        private void RaiseMediaRemoved(IMediaMetadata mediaItem)
        {
            if (MediaRemoved != null)
            {
                MediaRemoved(mediaItem);
            }
        }
    }
}
