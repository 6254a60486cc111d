/*
 * Keeps one lazily created controller that owns the application's shared view models and a dynamic
 * bag of commands. Creating the instance publishes the command bag into the application resources
 * under "Commands", so commands added through RegisterAppCommand become members of that resource.
 * CreateViewModel turns a type name into a view model. The dashboard is created once and reused,
 * while each floating view model is new, kept in a list and added to one merged Rx stream of
 * PropertyChanged events. Removing a floating view model rebuilds that stream from the dashboard
 * and the remaining list, and every change disposes the previous subscription before subscribing
 * once to the whole merge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using Ignite.Extensibility.Extensions;
using Ignite.ViewModels;

namespace Ignite.Controllers
{
    /// <summary>
    /// This class is used to maintain space for all the dynamics view models that
    /// are to be exposed to the framework and customisations.
    /// </summary>
    internal class ApplicationStateController
    {
        #region Instance Data And Constructor

        /// <summary>
        /// Backing field for Instance; it is set on the first read and then returned on every later
        /// read.
        /// </summary>
        private static ApplicationStateController _instance;

        private ApplicationStateController()
        {
            // Application.Current must exist here, because the next step adds to its resources and
            // a second add under the same key would throw.
            RegisterRx();

            // We now propogate framework level commands into the application
            // static resource setion for the customisation.
            Application.Current.Resources.Add("Commands", Commands);
        }

        public static ApplicationStateController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ApplicationStateController();
                }

                return _instance;
            }
        }

        /// <summary>
        /// ExpandoObject implements IDictionary&lt;string, object&gt;, which RegisterAppCommand
        /// uses to add each command as a named member of this object.
        /// </summary>
        private object mCommands = new ExpandoObject();

        public object Commands => mCommands;

        #endregion

        #region Public Members

        public DashboardViewModel DashboardViewModel { get; private set; }

        /// <summary>
        /// Returns false and keeps the existing command when the key is already present.
        /// </summary>
        public bool RegisterAppCommand(string key, ICommand command)
        {
            var collection = Commands as IDictionary<string, object>;

            if (collection != null && collection.ContainsKey(key)) return false;

            collection.Add(key, command);

            return true;
        }

        /// <summary>
        /// This method is called when a property on any observed viewmodel property
        /// </summary>
        private void OnViewModelPropertyChanged( object sender, PropertyChangedEventArgs args )
        {
            // Receives merged notifications with the raising view model as sender; the switch has
            // no cases, so they have no effect here.
            switch ( args.PropertyName )
            {
            }
        }

        /// <summary>
        /// This method will be expanded to encapsulate all viewmodels that can
        /// be dynamically created in the UI. This method implements a factory
        /// pattern.
        /// </summary>
        public object CreateViewModel(string type)
        {
            return CreateViewModel(type, null);
        }

        public object CreateViewModel(string type, object data)
        {
            switch (type)
            {
                case "DashboardViewModel":
                {
                    // Later calls return the same dashboard and ignore data; it is not observed
                    // here, so its events join the merge only when
                    // RebuildAggregatePropertyChangedEvents runs.
                    return DashboardViewModel ?? (DashboardViewModel = new DashboardViewModel());
                }

                case "FloatingViewModel":
                {
                    // Data that is not an IFeature reaches the constructor as null.
                    var viewModel = new FloatingViewModel(data as IFeature);

                    // Adds this view model to the merged stream and resubscribes; the list entry
                    // lets a later rebuild include it again.
                    ObserveAggregatePropertyChangedEventsFrom(viewModel);

                    this.mFloatingViewModels.Add(viewModel);

                    return (viewModel);
                }

                // Unknown names, null included, give null.
                default:
                {
                    return null;
                }
            }
        }

        private List<FloatingViewModel> mFloatingViewModels = new List<FloatingViewModel>();

        public void RemoveFloatingViewModel( FloatingViewModel toRemove )
        {
            if (toRemove == null)
                return;
            
            this.mFloatingViewModels.Remove( toRemove );

            // A merged stream cannot drop one source, so the whole merge is rebuilt from the
            // remaining view models.
            this.RebuildAggregatePropertyChangedEvents();
        }

        #endregion

        #region Rx Support Stuff
        private void RegisterRx()
        {
            ObserveAggregatePropertyChangedEventsFrom(DashboardViewModel);
        }

        private void UnregisterRx()
        {
            mMergedEvents = null;
            mObserveCompositeViewModelPropertyChangeEvents.Dispose();
        }

        /// <summary>
        /// Grows by one Merge per observed source; dashboard plus two floating models gives
        /// Merge(Merge(d, f1), f2).
        /// </summary>
        private IObservable<EventPattern<PropertyChangedEventArgs>> mMergedEvents;
        private IDisposable mObserveCompositeViewModelPropertyChangeEvents;

        private void ObserveAggregatePropertyChangedEventsFrom(object toObserve)
        {
            // Sources without INotifyPropertyChanged are skipped without error.
            if (toObserve == null || !(toObserve is INotifyPropertyChanged))
                return;

            // FromEventPattern attaches the handler on subscription and detaches it on disposal.
            var observable = Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs
                >(h => (toObserve as INotifyPropertyChanged).PropertyChanged += h,
                    h => (toObserve as INotifyPropertyChanged).PropertyChanged -= h);

            if (mMergedEvents == null)
                mMergedEvents = observable;
            else
                mMergedEvents = Observable.Merge(mMergedEvents, observable);

            // Disposing first detaches handlers from all earlier sources, so each event reaches
            // OnViewModelPropertyChanged once after resubscribing.
            if (mObserveCompositeViewModelPropertyChangeEvents != null)
                mObserveCompositeViewModelPropertyChangeEvents.Dispose();

            mObserveCompositeViewModelPropertyChangeEvents =
                mMergedEvents.Subscribe(p => OnViewModelPropertyChanged(p.Sender, p.EventArgs));
        }

        private void RebuildAggregatePropertyChangedEvents()
        {
            if (mObserveCompositeViewModelPropertyChangeEvents != null)
                mObserveCompositeViewModelPropertyChangeEvents.Dispose();

            // Without this reset, view models observed again would be merged a second time and
            // each event would arrive twice.
            mMergedEvents = null;

            ObserveAggregatePropertyChangedEventsFrom(DashboardViewModel);

            this.mFloatingViewModels.ForEach( vm => 
            {
                ObserveAggregatePropertyChangedEventsFrom( vm );
            });
        }
        #endregion

        private void UpdateFloatingContent( IFeature feature )
        {
            // Only the floating view models whose Feature equals the given feature get
            // BringToFront true; all others are set false.
            this.mFloatingViewModels.ForEach(vm =>
            {
                vm.BringToFront = vm.Feature == feature;
            } );
        }
    }
}
