/*
 * Builds the card view models shown for each kind of enterprise device and keeps them in step with
 * the device lists. GenerateObservableCardCollection picks the static card collection and fill
 * routine for the device type. Each fill first calls ResetCardCollection, which disposes the
 * type's earlier subscriptions and clears its cards. It then adds one card per current device and
 * subscribes to add and remove events on the source collection. Employee cards also follow the
 * media server list, and a monitor is added to or removed from every employee card as servers come
 * and go.
 */
using Ignite.Extensibility.Enterprise;
using static Ignite.Extensibility.UI.UniversalResources;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using RealtimeExtension.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;

namespace RealtimeExtension.Controllers
{
    class DeviceCardFactory
    {
        // Define card collections 
        private static ObservableCollection<CardViewModel> mAgentCards = null;
        /// <summary>
        /// Created on first access and never replaced afterwards, so anything holding this instance
        /// sees each later refill; the other four card properties work the same way.
        /// </summary>
        public static ObservableCollection<CardViewModel> AgentCards { get { return mAgentCards ?? (mAgentCards = new ObservableCollection<CardViewModel>()); } }

        private static ObservableCollection<CardViewModel> mAgentGroupCards = null;
        public static ObservableCollection<CardViewModel> AgentGroupCards { get { return mAgentGroupCards ?? (mAgentGroupCards = new ObservableCollection<CardViewModel>()); } }

        private static ObservableCollection<CardViewModel> mQueueCards = null;
        public static ObservableCollection<CardViewModel> QueueCards { get { return mQueueCards ?? (mQueueCards = new ObservableCollection<CardViewModel>()); } }

        private static ObservableCollection<CardViewModel> mQueueGroupCards = null;
        public static ObservableCollection<CardViewModel> QueueGroupCards { get { return mQueueGroupCards ?? (mQueueGroupCards = new ObservableCollection<CardViewModel>()); } }

        private static ObservableCollection<CardViewModel> mEmployeeCards = null;
        public static ObservableCollection<CardViewModel> EmployeeCards { get { return mEmployeeCards ?? (mEmployeeCards = new ObservableCollection<CardViewModel>()); } }

        // Subscriptions made by the last fill of each device type's card collection
        private static readonly Dictionary<SystemDeviceType, List<IDisposable>> mSubscriptions = new Dictionary<SystemDeviceType, List<IDisposable>>();

        // Generates an observable collection of CardViewModels based off of the device type that is passed into the function
        internal static ObservableCollection<CardViewModel> GenerateObservableCardCollection(RealtimeViewModel hostVM, SystemDeviceType deviceType, IEnterpriseAssistant enterpriseAssistant)
        {
            // The same shared collection is returned on every call; each call empties it and
            // ends the previous call's subscriptions before filling and subscribing it again.
            try
            {
                // A device type with no case here falls through to the empty collection at the end
                // without any log entry.
                switch (deviceType)
                {
                    case SystemDeviceType.InteractiveAgent:
                        InitializeCardCollection(hostVM, enterpriseAssistant.Agents, deviceType, DeviceCardFactory.AgentCards);
                        return DeviceCardFactory.AgentCards;

                    case SystemDeviceType.AgentGroup:
                        InitializeCardCollection(hostVM, enterpriseAssistant.AgentGroups, deviceType, DeviceCardFactory.AgentGroupCards);
                        return DeviceCardFactory.AgentGroupCards;

                    case SystemDeviceType.Queue:
                        InitializeCardCollection(hostVM, enterpriseAssistant.Queues, deviceType, DeviceCardFactory.QueueCards);
                        return DeviceCardFactory.QueueCards;

                    case SystemDeviceType.QueueGroup:
                        InitializeCardCollection(hostVM, enterpriseAssistant.QueueGroups, deviceType, DeviceCardFactory.QueueGroupCards);
                        return DeviceCardFactory.QueueGroupCards;

                    case SystemDeviceType.Employee:
                        InitializeEmployeeCardCollection(hostVM, enterpriseAssistant.Employees);
                        return DeviceCardFactory.EmployeeCards;
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged; the lines below record which inputs were
                // null, to help trace where the failure came from.
                Logger.Log(Level.Error, "Attempting to create real time device cards for device type {0} produces exception: {1}", new object[] { deviceType, e.Message });
                Logger.Log(Level.Error, "\tValid host VM: {0}", new object[] { hostVM != null ? "true" : "false" });
                Logger.Log(Level.Error, "\tValid enterprise assistant: {0}", new object[] { enterpriseAssistant != null ? "true" : "false" });
                // This lists the same five types the switch handles, so "false" means the type has
                // no card collection.
                Logger.Log(Level.Error, "\tValid device type: {0}", new object[] { deviceType == SystemDeviceType.Employee
                                                                                       || deviceType == SystemDeviceType.AgentGroup
                                                                                       || deviceType == SystemDeviceType.Queue
                                                                                       || deviceType == SystemDeviceType.QueueGroup
                                                                                       || deviceType == SystemDeviceType.InteractiveAgent
                                                                                       ? "true" : "false" });
            }
            // Reached after an exception or for an unhandled type; it is a new, unshared
            // collection, so no subscription ever updates it. The shared collection may be left
            // partly filled after an exception.
            return new ObservableCollection<CardViewModel>();
        }

        /// <summary>
        /// The same generic fill serves agents, agent groups, queues and queue groups; each source
        /// item is passed as-is to the CardViewModel constructor.
        /// </summary>
        private static void InitializeCardCollection<T>(RealtimeViewModel hostVM, IObservableCollection<T> sourceCollection, SystemDeviceType deviceType, ObservableCollection<CardViewModel> cardCollection) where T : INotifyPropertyChanged
        {
            // Must run before any card or subscription is added, so the new subscriptions go into
            // the fresh list and the old ones are already disposed.
            var subscriptions = ResetCardCollection(deviceType, cardCollection);

            // Initialize card collection
            sourceCollection.ToSafeList().ForEach(device =>
            {
                // ToSafeList gives a list to iterate, so one card is added per device present at
                // this moment; later changes arrive through the subscriptions below.
                cardCollection.Add(new CardViewModel(hostVM, deviceType, device));
            });

            // Watch device collection for additions and removals
            subscriptions.Add(sourceCollection.AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems).Subscribe(device => { cardCollection.Add(new CardViewModel(hostVM, deviceType, device)); }));
            // A removed device takes away every card whose ServerData is that same device object.
            subscriptions.Add(sourceCollection.AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                .SelectMany(args => args.OldItems).Subscribe(device => { cardCollection.RemoveWhere(card => card.ServerData == (object)device); }));
        }
        /// <summary>
        /// Same pattern as the generic fill, but fixed to employees, EmployeeCards and
        /// EmployeeCardViewModel, and each card also receives the provider's media server
        /// collection.
        /// </summary>
        private static void InitializeEmployeeCardCollection(RealtimeViewModel hostVM, IObservableCollection<Employee> employeeCollection)
        {
            // Runs before the config provider is fetched, so the previous employee and media
            // server subscriptions stop before new ones are made.
            var subscriptions = ResetCardCollection(SystemDeviceType.Employee, EmployeeCards);

            // Initialize configuration provider
            var configProvider = Extension.Instance.ExtensionHost.ServerDataFactory.Encapsulate<IConfigProvider>(null);

            // Initialize card collection
            employeeCollection.ToSafeList().ForEach(device =>
            {
                // GetMediaServers is called once per card here and again in each subscription
                // below.
                EmployeeCards.Add(new EmployeeCardViewModel(hostVM, device, configProvider.GetMediaServers()));
            });

            // Watch device collection for additions and removals
            subscriptions.Add(employeeCollection.AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems)
                .Subscribe(device => { EmployeeCards.Add(new EmployeeCardViewModel(hostVM, device, configProvider.GetMediaServers())); }));
            // Matched on ServerData in the same way as the generic fill, but without the cast to
            // object.
            subscriptions.Add(employeeCollection.AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems)
                .Subscribe(device => { EmployeeCards.RemoveWhere(card => card.ServerData == device); }));

            //Watch for changes to media severs collection - used to add and remove media server monitors on the cards
            subscriptions.Add(configProvider.GetMediaServers().AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems)
                .Subscribe(server =>
                {
                    // The cast relies on every card in EmployeeCards being an
                    // EmployeeCardViewModel, which is all this method adds. A new server is added
                    // to each existing card.
                    EmployeeCards.ForEach(x => ((EmployeeCardViewModel)x).AddMediaServerMonitor(server));
                }));
            subscriptions.Add(configProvider.GetMediaServers().AsCollectionObservable().Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                .SelectMany(args => args.OldItems)
                .Subscribe(server =>
                {
                    // The subscriptions last until the next fill for this type ends them, so the
                    // cards stay updated until then.
                    EmployeeCards.ForEach(x => ((EmployeeCardViewModel)x).RemoveMediaServerMonitor(server));
                }));
        }

        /// <summary>
        /// Ends the subscriptions of an earlier fill for the device type and empties its card
        /// collection, so a repeat call refills it once instead of adding a second set of cards.
        /// </summary>
        private static List<IDisposable> ResetCardCollection(SystemDeviceType deviceType, ObservableCollection<CardViewModel> cardCollection)
        {
            // Holds the type's subscription list from the previous fill, if there was one.
            List<IDisposable> subscriptions;
            // On the first fill for a type there is no entry, so nothing is disposed.
            if (mSubscriptions.TryGetValue(deviceType, out subscriptions))
            {
                // Disposing before Clear stops the old add and remove handlers, so none of them
                // act on the collection while it is emptied or refilled.
                subscriptions.ForEach(subscription => subscription.Dispose());
            }
            // Clearing keeps the same collection instance, so existing bindings stay attached and
            // see the refill.
            cardCollection.Clear();
            // The new list is stored and also returned, so every subscription the caller adds is
            // recorded for the next reset of this type.
            return mSubscriptions[deviceType] = new List<IDisposable>();
        }
    }
}
