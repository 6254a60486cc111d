/*
 * Turns configuration entity changes and data provider switches into one filtered DataChanged
 * event. Create builds a merged observable of the enterprise config service's EntityDataChanged
 * events and provider-change signals, the latter recast as a synthetic Enterprise edit. The event
 * accessors subscribe to that source only while at least one handler is attached. Each arriving
 * event is copied with its change list passed through ChangesFilter and tagged with EventFilter,
 * then forwarded only if it matches and still holds changes.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Linq;
using System.Security.Permissions;

namespace jaltaRen.Configuration.BusinessObjects.Util {
    /// <summary>
    /// Allows a relationship to be established between an entity data changed referenece and the method on an object that needs to be invoked when the event is triggered. 
    /// </summary>
    /// <remarks>The object invoking the event must implement the <see cref="INotifyDataChanged"/> interface.</remarks>
    public class FilteredEntityChangeHandler : INotifyDataChanged
    {
        /// <summary>
        /// Static, so the one service created by the first subscription is shared by every handler
        /// instance and reused by later ones.
        /// </summary>
        private static EnterpriseConfigService mEnterpriseConfigService;
        private readonly IObservable<EntityDataChangedEventArgs> mEntityDataChangedSource;
        private EventHandler<EntityDataChangedEventArgs> mEntityDataChangedHandler;
        private IDisposable mUnsubscribeToken;

        /// <summary>
        /// Both filters are optional; null values mean no expression is attached and the change
        /// list passes through untouched.
        /// </summary>
        public static FilteredEntityChangeHandler Create(string eventFilter = null, Func<IEnumerable<EntityDataChange>, IEnumerable<EntityDataChange>> changesFilter = null)
        {
            var source = new LazyObservable<EntityDataChangedEventArgs>(() =>
            {
                mEnterpriseConfigService = mEnterpriseConfigService ?? ServiceFactory.Configuration.CreateEnterpriseConfigService();

                var configChangeSource =
                    Observable
                        .FromEventPattern<EntityDataChangedEventArgs>
                        (
                            action => mEnterpriseConfigService.EntityDataChanged += action,
                            action => mEnterpriseConfigService.EntityDataChanged -= action
                        )
                        .Select(pattern => pattern.EventArgs);
                //
                // Since Enterprise is just a cache to the provider's configuration settings we need to treat a provider switch as an explicit
                // change event.
                //
                var providerChangeSource =
                    Observable
                        .FromEvent
                        (
                            action => DataProviderManager.CurrentProviderChanged += action,
                            action => DataProviderManager.CurrentProviderChanged -= action
                        )
                        .Select((_) =>
                        {
                            // A provider switch carries no change data of its own, so it is
                            // represented as a single Edit change naming the Enterprise type, with
                            // placeholder values in the remaining fields.
                            Type enterpriseType = typeof(Enterprise);
                            return new EntityDataChangedEventArgs
                            {
                                ChangeList = new List<EntityDataChange>
                                {
                                    new EntityDataChange(Guid.Empty, null, EntityDataChangeType.Edit, enterpriseType.Name, enterpriseType.FullName, DateTime.MinValue, null, null, -1, null)
                                }
                            };
                        });
                //
                // Return a merged signal for both configuration entity changes and provider changes.
                //
                return
                    configChangeSource.Merge(providerChangeSource);
            });

            return new FilteredEntityChangeHandler(source)
            {
                EventFilter = eventFilter,
                ChangesFilter = changesFilter
            };
        }
        /// <summary>
        /// Accepts any source, so the filtering pipeline can run over an observable other than the
        /// one Create builds.
        /// </summary>
        internal FilteredEntityChangeHandler(IObservable<EntityDataChangedEventArgs> entityDataChangedSource)
        {
            mEntityDataChangedSource = entityDataChangedSource;
        }

        public event EventHandler<EntityDataChangedEventArgs> DataChanged
        {
            add
            {
                // The pipeline is subscribed only when the first handler arrives; later handlers
                // just join the delegate, so one subscription serves them all.
                if (mUnsubscribeToken == null)
                {
                    mUnsubscribeToken =
                        mEntityDataChangedSource
                            .Select(FilterChanges)
                            .Where(MeetsFilterCriteria)
                            .Subscribe(RaiseEntityDataChanged);        
                }

                mEntityDataChangedHandler = (EventHandler<EntityDataChangedEventArgs>)DelegateHelper.AddHandler(mEntityDataChangedHandler, value);
            }
            remove
            {
                mEntityDataChangedHandler = (EventHandler<EntityDataChangedEventArgs>)DelegateHelper.RemoveHandler(mEntityDataChangedHandler, value);

                // Once the last handler is removed the subscription is disposed and cleared, which
                // lets a later add subscribe afresh.
                if (mEntityDataChangedHandler == null && mUnsubscribeToken != null)
                {
                    mUnsubscribeToken.Dispose();
                    mUnsubscribeToken = null;
                }
            }
        }

        /// <summary>
        /// A custom filter expression a consumer can supply that indicates the types of entity changes it'd like to receive.
        /// </summary>
        /// <seealso cref="EntityChangeFilterDefinitions"/>
        public string EventFilter { get; set; }
        /// <summary>
        /// Optional projection over each event's change list, whose result is copied into a list;
        /// like EventFilter it is read on every event, so changing it later affects subsequent
        /// events.
        /// </summary>
        public Func<IEnumerable<EntityDataChange>, IEnumerable<EntityDataChange>> ChangesFilter { get; set; }

        /// <summary>
        /// Raises the <see cref="DataChanged"/> event.
        /// </summary>
        /// <param name="args">The <see cref="EntityDataChangedEventArgs"/> instance containing the event data.</param>
        private void RaiseEntityDataChanged(EntityDataChangedEventArgs args)
        {
            if (mEntityDataChangedHandler != null)
            {
                mEntityDataChangedHandler(this, args);
            }
        }

        /// <summary>
        /// Builds a new args object instead of altering the received one; its FilterExpression is
        /// set from EventFilter here, before MeetsFilterCriteria reads IsMatch, which is why Select
        /// comes before Where in the pipeline.
        /// </summary>
        private EntityDataChangedEventArgs FilterChanges(EntityDataChangedEventArgs args)
        {
            return
                new EntityDataChangedEventArgs
                (
                    args.LastModifiedBy,
                    args.LastModified,
                    args.SyncStamp,
                    ChangesFilter == null ? args.ChangeList : ChangesFilter(args.ChangeList).ToList()
                )
                {
                    FilterExpression = EventFilter
                };
        }

        /// <summary>
        /// An event goes on only when IsMatch holds and at least one change survives ChangesFilter,
        /// so a filter that returns nothing suppresses the event entirely.
        /// </summary>
        private static bool MeetsFilterCriteria(EntityDataChangedEventArgs args)
        {
            return args.IsMatch && !args.ChangeList.IsNullOrEmpty();
        }
    }
}
