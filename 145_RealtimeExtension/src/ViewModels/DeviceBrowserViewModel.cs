/*
 * Backs a device picker. It keeps a source list of device cards, a title-sorted view filtered by a
 * search term, and a host-owned view that shows only the selected cards. Selection lives in each
 * card's IsSelected flag. Handlers on the collection and on each card push changes into a
 * registered ListBox and refresh the selected view, while two flags stop the ListBox and the bulk
 * loops from feeding back into each other. Pinning a card replaces the selection with the devices
 * related to it, taken from a collection built for the host's current device type and re-applied
 * whenever that collection changes. The selected view is only built if the host's
 * SelectedDeviceView exists when SourceDevices is assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Ignite.Extensibility.Models;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;

namespace RealtimeExtension.ViewModels
{
	
	public class DeviceBrowserViewModel : ViewModelBase
	{
		/// <summary>
		/// Default ordering of the browsable list, by card title from A to Z.
		/// </summary>
		private static readonly SortDescription TitleSortDescription = new SortDescription("Title", ListSortDirection.Ascending);
		/// <summary>
		/// Placed first in the browsable list only while a search term is active, so selected
		/// cards, which the search filter always keeps, sort above the title matches.
		/// </summary>
		private static readonly SortDescription SelectedSortDescription = new SortDescription("IsSelected", ListSortDirection.Descending);
		/// <summary>
		/// Shared values for the HasSelection tri-state, where null stands for a partial selection.
		/// </summary>
		private static bool? FalseValue = false;
		private static bool? TrueValue = true;
		private static bool? IndeterminateValue = null;

		private ObservableCollection<CardViewModel> mSourceDevices;
		/// <summary>
		/// Card whose related devices drive the selection; the PinnedDevice setter keeps its
		/// IsPinned flag in step.
		/// </summary>
		private CardViewModel mPinnedDevice;
		private string mSearchTerm;
		/// <summary>
		/// Set while a loop changes many IsSelected flags, so OnDevicePropertyChanged skips its
		/// per-card refresh of the selected view; each loop refreshes once when it is done.
		/// </summary>
		private bool mDeferSelectedUpdates;
		/// <summary>
		/// ListBox whose SelectedItems mirror the cards' IsSelected flags, set by
		/// RegisterDeviceListView.
		/// </summary>
		private ListBox mListView;
		/// <summary>
		/// Set while code itself writes the ListBox selection, so mListView_SelectionChanged does
		/// not turn those writes back into IsSelected changes.
		/// </summary>
		private bool mIgnoreListViewSelectionUpdates;

		public RealtimeViewModel HostViewModel { get; private set; }

		public ICollectionView FilterDevices { get; private set; }

		/// <summary>
		/// Null until the host has a SelectedDeviceView; otherwise it returns the host's
		/// DisplayCards view, which the SourceDevices setter replaces with one filtered to selected
		/// cards.
		/// </summary>
		public ICollectionView SelectedDevices
		{
			get
			{
                if (HostViewModel.SelectedDeviceView == null)
                {
                    return null;
                }
				return HostViewModel.SelectedDeviceView.DisplayCards;
			}
		}

		public ObservableCollection<CardViewModel> SourceDevices
		{
			get
			{
				return mSourceDevices;
			}
			set
			{
                // Held true through the whole swap so that rebuilding the views and re-syncing the
                // ListBox cannot write selections back into cards; it is cleared at the end.
                mIgnoreListViewSelectionUpdates = true;

                // Handlers come off the old collection before the field changes, because
                // afterwards mSourceDevices already points to the new one.
                UnregisterDeviceEventHandlers(mSourceDevices);
                SetPropertyValue(value, ref mSourceDevices);

                if (value != null)
                {
                    RegisterDeviceEventHandlers(mSourceDevices);
                    // A new view is built for every new collection, so the sort and the search
                    // filter are applied again below rather than carried over.
                    FilterDevices = new ListCollectionView(value);
                    FilterDevices.SortDescriptions.Add(TitleSortDescription);

                    if (HostViewModel.SelectedDeviceView != null)
                    {
                        // The host's display view is rebuilt over the same collection, so both
                        // views share the same cards and IsSelected flags.
                        HostViewModel.SelectedDeviceView.DisplayCards = new ListCollectionView(value);
                        SelectedDevices.Filter = (item) =>
                        {
                            return (item as CardViewModel).IsSelected;
                        };
                        // Each refresh of this view raises CollectionChanged, so every refresh
                        // re-announces the counts and the selection summaries.
                        SelectedDevices.CollectionChanged += (o, a) =>
                        {
                            SelectionPropertyUpdates();
                        };
                        SelectionPropertyUpdates();
                    }

                    // If a card is already pinned, the selection in the new collection is rebuilt
                    // from its related devices.
                    UpdatePinnedDeviceSelection();
                }
                else
                {
                    FilterDevices = null;
                    if (HostViewModel.SelectedDeviceView != null)
                    {
                        HostViewModel.SelectedDeviceView.DisplayCards = null;
                    }
                }

                // Clearing the search also drops the selected-first sort from the new view.
                SearchTerm = null;
                UpdateSearchFilter();

                // Refresh computed collection.
                OnPropertyChanged("FilterDevices");

                // Refresh the checked state of the list view.
                SyncListViewWithCurrentSelection();
                mIgnoreListViewSelectionUpdates = false;
            }
        }

		public ICollection PinnedRelatedDevices { get; private set; }

		/// <summary>
		/// Tri-state summary: false when no card is selected (or there is no list), null when some
		/// but not all are selected, true only when the list is non-empty and every card is
		/// selected.
		/// </summary>
		public bool? HasSelection
		{
			get
			{
                if (NoneSelected)
                {
                    return FalseValue;
                }
                else if (AnySelected)
                {
                    return IndeterminateValue;
                }
                return TrueValue;
			}
			// Works as a toggle and ignores the assigned value: from none or some it selects every
			// card passing the search filter, and from all it clears. Example: with A selected, B
			// not, and no search, any assignment selects A and B.
			set
			{
				if (NoneSelected || AnySelected)
				{
					SelectAllDevices();
				}
				else
				{
					SelectNoDevices();
				}
			}
		}

		/// <summary>
		/// An empty list counts as all selected here, but HasSelection tests NoneSelected first, so
		/// it still reports false.
		/// </summary>
		public bool AllSelected
		{
			get
			{
                if (SourceDevices == null)
                {
                    return false;
                }
				return SourceDevices.ToList().All(card => card.IsSelected);
			}
		}

		public bool AnySelected
		{
			get
			{
				if (SourceDevices == null)
				{
					return false;
				}
				// True only for a partial selection: at least one card selected and at least one
				// not.
				return SourceDevices.ToList().Any(card => card.IsSelected) && !AllSelected;
			}
		}

		public bool NoneSelected
		{
			get
			{
				if (SourceDevices == null)
				{
					return true;
				}
				return SourceDevices.ToList().All(card => !card.IsSelected);
			}
		}

		/// <summary>
		/// True when the host's selected cards are exactly the pinned related devices: every
		/// selected card's ServerData is in the related collection and the counts are equal.
		/// Example: related A and B with cards A and B selected gives true; only A selected gives
		/// false. It reads the host's SourceCards, not SourceDevices.
		/// </summary>
		public bool PinnedRelatedDevicesMatchSelection
		{
			get
			{
				if (PinnedRelatedDevices == null)
				{
					return false;
				}

                if (HostViewModel.SelectedDeviceView != null)
                {
                    var selectedCards = HostViewModel.SelectedDeviceView.SourceCards.ToList().Where(card => card.IsSelected);
                    return selectedCards.All(card => PinnedRelatedDevices.Contains(card.ServerData)) && PinnedRelatedDevices.Count == selectedCards.Count();
                }
                return false;
			}
		}

		public string SearchTerm
		{
			get
			{
				return mSearchTerm;
			}
			set
			{
				// Setting the term only re-filters; in the registered search box, pressing Enter
				// is what copies typed text into it.
				SetPropertyValue(value, ref mSearchTerm);

				// Update filtering.
				UpdateSearchFilter();
			}
		}

		public CardViewModel PinnedDevice
		{
			get
			{
				return mPinnedDevice;
			}
			set
			{
                // Even when the same card is assigned again, it is unpinned here and pinned again
                // below, which also rebuilds its related collection.
                if (PinnedDevice != null)
                {
                    PinnedDevice.IsPinned = false;
                    UnregisterPinnedRelatedDevicesEvents();
                }

                // A different pin clears the search, and pinning a card (not unpinning) clears the
                // selection before the related devices are selected.
                if (mPinnedDevice != value)
                {
                    SearchTerm = null;
                    if (value != null)
                    {
                        SelectNoDevices();
                    }
                }

                // Both names are passed so that HasPinnedDevice is reported along with
                // PinnedDevice.
                SetPropertyValue(value, ref mPinnedDevice, "PinnedDevice", "HasPinnedDevice");

                if (PinnedDevice != null)
                {
                    PinnedDevice.IsPinned = true;
                    SelectRelatedDevices();
                }

                // Update filtering and display.
                if (FilterDevices != null)
                {
                    // Re-runs the filter and sort of both views against the new selection.
                    FilterDevices.Refresh();
                }
                if (SelectedDevices != null)
                {
                    SelectedDevices.Refresh();
                }
			}
		}

		public bool HasPinnedDevice
		{
			get
			{
                return PinnedDevice != null;
			}
		}

		public int SourceDeviceCount
		{
			get
			{
				if (SourceDevices == null)
				{
					return 0;
				}
				// Counts the whole list, including cards the search filter hides.
				return SourceDevices.ToList().Count();
			}
		}

		public int SelectedDeviceCount
		{
			get
			{
				if (SourceDevices == null)
				{
					return 0;
				}
				// Counts selected cards among all cards, including those the search hides.
				return SourceDevices.ToList().Sum(card => (card.IsSelected) ? 1 : 0);
			}
		}

		private DeviceBrowserViewModel()
			: base(false)
		{

		}

		/// <summary>
		/// The host is required because the selection members read its SelectedDeviceView.
		/// </summary>
		public DeviceBrowserViewModel(RealtimeViewModel hostViewModel)
			: base(false)
		{
			if (hostViewModel == null)
			{
				throw new ArgumentNullException("hostViewModel");
			}
			HostViewModel = hostViewModel;
		}

		public void RegisterDeviceListView(object control)
		{
            // A non-ListBox argument leaves mListView null, which stops ListBox syncing until a
            // ListBox registers.
            mListView = (control as ListBox);
            if (mListView == null)
            {
                return;
            }

            // Removing before adding keeps the handler from being attached twice when the same
            // ListBox registers again.
            mListView.SelectionChanged -= mListView_SelectionChanged;
            mListView.SelectionChanged += mListView_SelectionChanged;

            // Sync selections now that list view is attached and loaded.
            SyncListViewWithCurrentSelection();
		}

		public void RegisterSearchTextBox(object control)
		{
            TextBox textBox = control as TextBox;
            if (textBox == null)
            {
                return;
            }

            textBox.KeyUp += OnSearchTextBoxKeyUp;
            // The key handler is detached when the box unloads, so a box that loads again must be
            // registered again.
            textBox.Unloaded += (o, e) =>
            {
                (o as TextBox).KeyUp -= OnSearchTextBoxKeyUp;
            };
		}

		/// <summary>
		/// Selects exactly the cards visible through the search filter and clears the rest.
		/// Example: with cards A, B and C and a search that hides C, A and B end selected and C
		/// cleared. One refresh of the selected view follows the loop instead of one per card.
		/// </summary>
		public void SelectAllDevices()
		{
            if (!SourceDevices.IsNullOrEmpty())
            {
                mDeferSelectedUpdates = true;
                SourceDevices.ToList().ForEach(card =>
                {
                    card.IsSelected = FilterDevices.Contains(card);
                });
                mDeferSelectedUpdates = false;
                SelectedDevices.Refresh();
            }
		}

		/// <summary>
		/// Does nothing when no card is selected, so in that case no refresh is raised.
		/// </summary>
		public void SelectNoDevices()
		{
            if (!SourceDevices.IsNullOrEmpty())
            {
                if (SourceDevices.Any(card => card.IsSelected))
                {
                    mDeferSelectedUpdates = true;
                    SourceDevices.ToList().ForEach(card =>
                    {
                        card.IsSelected = false;
                    });
                    mDeferSelectedUpdates = false;
                    SelectedDevices.Refresh();
                }
            }
		}

		/// <summary>
		/// Same as UpdatePinnedDeviceSelection(); with no pin it only refreshes the selected view.
		/// </summary>
		public void SelectRelatedDevices()
		{
            UpdatePinnedDeviceSelection();
		}

		/// <summary>
		/// Rebuilds the pinned card's related collection for the host's current device type,
		/// subscribes to it, and selects exactly the cards whose ServerData it contains. With no
		/// host view or no pin, it only refreshes the selected view.
		/// </summary>
		public void UpdatePinnedDeviceSelection()
		{
            if (HostViewModel.SelectedDeviceView == null ||
                PinnedDevice == null)
            {
                if (SelectedDevices != null)
                {
                    SelectedDevices.Refresh();
                }
                return;
            }

            // Unsubscribes from the old collection before replacing it, so that its later changes
            // no longer re-apply the selection.
            UnregisterPinnedRelatedDevicesEvents();

            // This is null when the device type has no case, the pinned ServerData matches no
            // entity type, or the result is not an ICollection; the selection is then left as it
            // was.
            PinnedRelatedDevices = GenerateCrossFilterCollection(PinnedDevice.ServerData, HostViewModel.SelectedDeviceView.DeviceType) as ICollection;

            RegisterPinnedRelatedDevicesEvents();

            UpdatePinnedDeviceSelection(PinnedRelatedDevices);
		}

		/// <summary>
		/// Turns user clicks in the ListBox into IsSelected changes, touching only the items added
		/// to or removed from its selection.
		/// </summary>
		private void mListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            // Reflect selections made via the list view to the select tree structure.
            if (mIgnoreListViewSelectionUpdates)
            {
                return;
            }

            // Per-card refreshes are suppressed during the two loops, and one refresh follows.
            mDeferSelectedUpdates = true;
            e.AddedItems.OfType<CardViewModel>().ForEach(card => card.IsSelected = true);
            e.RemovedItems.OfType<CardViewModel>().ForEach(card => card.IsSelected = false);
            mDeferSelectedUpdates = false;
            SelectedDevices.Refresh();
		}

        /// <summary>
        /// Sets each card's IsSelected to whether its ServerData is in relatedDevices, so unrelated
        /// cards are cleared. Example: with related A and cards A and B both selected, A stays
        /// selected and B is cleared. A null collection leaves the selection unchanged.
        /// </summary>
        private void UpdatePinnedDeviceSelection(ICollection relatedDevices)
        {
            if (relatedDevices == null)
            {
                return;
            }
            
            // Handle the case where no devices match the pinned device, but there are other devices
            // selected.  This typically occurs when more devices are already selected than the
            // selection limit.
            mDeferSelectedUpdates = true;
            SourceDevices.ToList().ForEach(card =>
            {
                card.IsSelected = relatedDevices.Contains(card.ServerData);
            });
            mDeferSelectedUpdates = false;
            SelectedDevices.Refresh();
        }

		/// <summary>
		/// Subscribes to collection changes when the collection raises them, and to each current
		/// card's PropertyChanged; cards added later are hooked by
		/// OnSourceDevicesCollectionChanged.
		/// </summary>
		private void RegisterDeviceEventHandlers(IEnumerable<CardViewModel> devices)
		{
			if (devices == null)
			{
				return;
			}

            if (devices is INotifyCollectionChanged)
            {
                (devices as INotifyCollectionChanged).CollectionChanged += OnSourceDevicesCollectionChanged;
            }

            devices.ForEach(device =>
            {
                device.PropertyChanged += OnDevicePropertyChanged;
            });
		}

		/// <summary>
		/// Mirrors RegisterDeviceEventHandlers and must receive the same collection instance that
		/// was registered.
		/// </summary>
		private void UnregisterDeviceEventHandlers(IEnumerable<CardViewModel> devices)
		{
            if (devices == null)
            {
                return;
            }

            if (devices is INotifyCollectionChanged)
            {
                (devices as INotifyCollectionChanged).CollectionChanged -= OnSourceDevicesCollectionChanged;
            }

            devices.ForEach(device =>
            {
                device.PropertyChanged -= OnDevicePropertyChanged;
            });
		}

        /// <summary>
        /// Only collections that report changes are watched; any other collection is applied once
        /// by UpdatePinnedDeviceSelection.
        /// </summary>
        private void RegisterPinnedRelatedDevicesEvents()
        {
            if (PinnedRelatedDevices == null)
            {
                return;
            }

            if (PinnedRelatedDevices is INotifyCollectionChanged)
            {
                (PinnedRelatedDevices as INotifyCollectionChanged).CollectionChanged += OnPinnedRelatedCollectionChanged;
            }
        }

        private void UnregisterPinnedRelatedDevicesEvents()
        {
            if (PinnedRelatedDevices == null)
            {
                return;
            }

            if (PinnedRelatedDevices is INotifyCollectionChanged)
            {
                (PinnedRelatedDevices as INotifyCollectionChanged).CollectionChanged -= OnPinnedRelatedCollectionChanged;
            }
        }

		/// <summary>
		/// A Replace runs both branches: old cards are unhooked and cleared, new cards are hooked
		/// and cleared, with one refresh after each. Added cards always start unselected. Move and
		/// Reset match neither branch.
		/// </summary>
		private void OnSourceDevicesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
            if (e.Action == NotifyCollectionChangedAction.Replace ||
                e.Action == NotifyCollectionChangedAction.Remove)
            {
                mDeferSelectedUpdates = true;
                e.OldItems.OfType<CardViewModel>().ForEach(device =>
                {
                    device.PropertyChanged -= OnDevicePropertyChanged;
                    // The handler is removed before the flag is cleared, so this change does not
                    // reach the ListBox through OnDevicePropertyChanged.
                    device.IsSelected = false;
                });
                mDeferSelectedUpdates = false;
                SelectedDevices.Refresh();
            }

            if (e.Action == NotifyCollectionChangedAction.Replace ||
                e.Action == NotifyCollectionChangedAction.Add)
            {
                mDeferSelectedUpdates = true;
                e.NewItems.OfType<CardViewModel>().ForEach(device =>
                {
                    device.PropertyChanged += OnDevicePropertyChanged;
                    device.IsSelected = false;
                });
                mDeferSelectedUpdates = false;
                SelectedDevices.Refresh();
            }
		}

		/// <summary>
		/// Copies a card's IsSelected into the ListBox selection, with the guard set so the
		/// resulting SelectionChanged is ignored, then refreshes the selected view unless a bulk
		/// loop is running.
		/// </summary>
		private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            if (e.PropertyName == "IsSelected")
            {
                var card = sender as CardViewModel;
                if (card != null)
                {
                    // Refresh selected list view items.
                    mIgnoreListViewSelectionUpdates = true;
                    if (mListView != null)
                    {
                        if (card.IsSelected)
                        {
                            if (!mListView.SelectedItems.Contains(card))
                            {
                                mListView.SelectedItems.Add(card);
                            }
                        }
                        else
                        {
                            if (mListView.SelectedItems.Contains(card))
                            {
                                mListView.SelectedItems.Remove(card);
                            }
                        }
                    }
                    mIgnoreListViewSelectionUpdates = false;
                }

                // Re apply selected filtering.
                if (!mDeferSelectedUpdates)
                {
                    SelectedDevices.Refresh();
                }
            }
		}

        private void OnPinnedRelatedCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdatePinnedDeviceSelection(PinnedRelatedDevices);
        }

        /// <summary>
        /// Rebuilds the ListBox selection from scratch by clearing it and adding every selected
        /// card; it runs when the source list changes and when a ListBox registers.
        /// </summary>
        private void SyncListViewWithCurrentSelection()
        {
            if (mListView == null || SourceDevices == null)
            {
                return;
            }

            mIgnoreListViewSelectionUpdates = true;

            // Clear current selections.
            mListView.SelectedItems.Clear();

            // Add all of the currently selected device cards.
            SourceDevices.Where(card => card.IsSelected).ForEach(card =>
            {
                mListView.SelectedItems.Add(card);
            });

            mIgnoreListViewSelectionUpdates = false;
        }

        private void OnSearchTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter applies the search, so typing alone leaves the filter as it was.
            if (e.Key != Key.Return ||
                sender == null)
            {
                return;
            }

            TextBox searchBox = sender as TextBox;
            if (searchBox != null)
            {
                // Marks the key as handled so Enter is not processed further.
                e.Handled = true;

                SearchTerm = searchBox.Text;
                UpdateSearchFilter();
            }
        }

        /// <summary>
        /// Adds the selected-first sort while a term is active and removes it when the term is
        /// blank. It then installs a filter that keeps every card when the term is blank, and
        /// otherwise keeps selected cards plus cards whose Title contains the trimmed term,
        /// ignoring case. Example: with the term " ab ", titles "Lab 1" and "ABC" pass, as does any
        /// selected card.
        /// </summary>
        private void UpdateSearchFilter()
        {
            // Update filtering.
            if (FilterDevices != null)
            {
                if (string.IsNullOrWhiteSpace(SearchTerm))
                {
                    FilterDevices.SortDescriptions.Remove(SelectedSortDescription);
                }
                else if (!FilterDevices.SortDescriptions.Contains(SelectedSortDescription))
                {
                    FilterDevices.SortDescriptions.Insert(0, SelectedSortDescription);
                }

                // The lambda reads SearchTerm each time it runs, not when it is assigned, and
                // assigning Filter refreshes the view.
                FilterDevices.Filter = (item) =>
                {
                    if (string.IsNullOrWhiteSpace(SearchTerm))
                    {
                        return true;
                    }

                    CardViewModel card = item as CardViewModel;
                    if (card == null)
                    {
                        return false;
                    }

                    if (card.IsSelected)
                    {
                        return true;
                    }

                    return card.Title.Contains(SearchTerm.Trim(), StringComparison.InvariantCultureIgnoreCase);
                };
            }
        }

        /// <summary>
        /// Re-announces every derived selection property; it runs after each refresh of the
        /// selected view and when the source list is set.
        /// </summary>
        private void SelectionPropertyUpdates()
        {
            OnPropertyChanged("AllSelected");
            OnPropertyChanged("AnySelected");
            OnPropertyChanged("NoneSelected");
            OnPropertyChanged("HasSelection");
            OnPropertyChanged("SelectedDeviceCount");
            OnPropertyChanged("SourceDeviceCount");
            OnPropertyChanged("PinnedRelatedDevicesMatchSelection");
        }

        /// <summary>
        /// Maps the host's device type to the entity type of the related collection, while the
        /// pinned object's own runtime type picks the conversion. Device types without a case give
        /// null.
        /// </summary>
        private object GenerateCrossFilterCollection(object obj, SystemDeviceType entityDeviceType)
        {
            switch (entityDeviceType)
            {
            case SystemDeviceType.Agent:
                return GenerateCrossFilterCollection<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent>(obj);
            case SystemDeviceType.AgentGroup:
                return GenerateCrossFilterCollection<jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup>(obj);
            case SystemDeviceType.Queue:
                return GenerateCrossFilterCollection<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase>(obj);
            case SystemDeviceType.QueueGroup:
                return GenerateCrossFilterCollection<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup>(obj);
            case SystemDeviceType.Employee:
                return GenerateCrossFilterCollection<jaltaRen.Configuration.BusinessObjects.Employee>(obj);
            }
            return null;
        }

        #region ObservableEntity Cross-Filter Implementation

        /// <summary>
        /// Dispatches on the runtime type of obj, and the first matching check wins. A null obj, or
        /// one of any other type, gives null.
        /// </summary>
        private IObservableCollection<CollectionEntityType> GenerateCrossFilterCollection<CollectionEntityType>(object obj)
            where CollectionEntityType : IEntity
        {
            if (obj != null)
            {
                if (obj is jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent)
                {
                    return AgentToCrossFilterCollection<CollectionEntityType>(obj as jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent);
                }
                else if (obj is jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup)
                {
                    return AgentGroupToCrossFilterCollection<CollectionEntityType>(obj as jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup);
                }
                else if (obj is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase)
                {
                    return QueueToCrossFilterCollection<CollectionEntityType>(obj as jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase);
                }
                else if (obj is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup)
                {
                    return QueueGroupToCrossFilterCollection<CollectionEntityType>(obj as jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup);
                }
                else if (obj is jaltaRen.Configuration.BusinessObjects.Employee)
                {
                    return EmployeeToCrossFilterCollection<CollectionEntityType>(obj as jaltaRen.Configuration.BusinessObjects.Employee);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the agent itself when the requested type is Agent. Otherwise it returns a
        /// factory collection built with the SynchronizationContext current on the calling thread.
        /// Queues are narrowed to those sharing the agent's MediaServerType.
        /// </summary>
        private IObservableCollection<CollectionEntityType> AgentToCrossFilterCollection<CollectionEntityType>(Agent agent)
            where CollectionEntityType : IEntity
        {
            var currentSynchronizationContext = SynchronizationContext.Current;
            Type typeFilter = typeof(CollectionEntityType);

            if (typeFilter == typeof(Agent))
                return (IObservableCollection<CollectionEntityType>)agent.ToEnumerable().ToObservableCollection();
            else if (typeFilter == typeof(AgentGroup))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToAgentGroupObservable(agent, currentSynchronizationContext);
            else if (typeFilter == typeof(QueueBase))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToQueueObservable(agent, currentSynchronizationContext)
                    // Make sure we only match queues that support the current Agents media server type.
                    .Query(collection => collection.Where(queue => queue.MediaServerType == agent.MediaServerType).ToObservableCollection());
            else if (typeFilter == typeof(QueueGroup))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToQueueGroupObservable(agent, currentSynchronizationContext);
            else if (typeFilter == typeof(Employee))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToEmployeeObservable(agent, currentSynchronizationContext);

            return null; // No entity type matches the specified filter.
        }

        /// <summary>
        /// Returns the group itself when the requested type is AgentGroup, and otherwise a factory
        /// collection built with the calling thread's SynchronizationContext.
        /// </summary>
        private IObservableCollection<CollectionEntityType> AgentGroupToCrossFilterCollection<CollectionEntityType>(AgentGroup agentGroup)
            where CollectionEntityType : IEntity
        {
            var currentSynchronizationContext = SynchronizationContext.Current;
            Type typeFilter = typeof(CollectionEntityType);

            if (typeFilter == typeof(Agent))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToAgentObservable(agentGroup, currentSynchronizationContext);
            else if (typeFilter == typeof(AgentGroup))
                return (IObservableCollection<CollectionEntityType>)agentGroup.ToEnumerable().ToObservableCollection();
            else if (typeFilter == typeof(QueueBase))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToQueueObservable(agentGroup, currentSynchronizationContext);
            else if (typeFilter == typeof(QueueGroup))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToQueueGroupObservable(agentGroup, currentSynchronizationContext);
            else if (typeFilter == typeof(Employee))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToEmployeeObservable(agentGroup, currentSynchronizationContext);

            return null; // No entity type matches the specified filter.
        }

        /// <summary>
        /// Returns the queue itself when the requested type is QueueBase. Otherwise it returns a
        /// factory collection, with agents narrowed to those sharing the queue's MediaServerType.
        /// </summary>
        private IObservableCollection<CollectionEntityType> QueueToCrossFilterCollection<CollectionEntityType>(QueueBase queue)
            where CollectionEntityType : IEntity
        {
            var currentSynchronizationContext = SynchronizationContext.Current;
            Type typeFilter = typeof(CollectionEntityType);

            if (typeFilter == typeof(Agent))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToAgentObservable(queue, currentSynchronizationContext)
                    // Make sure we only match agents that support the current Queues media server type.
                    .Query(collection => collection.Where(agent => agent.MediaServerType == queue.MediaServerType).ToObservableCollection());
            else if (typeFilter == typeof(AgentGroup))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToAgentGroupObservable(queue, currentSynchronizationContext);
            else if (typeFilter == typeof(QueueBase))
                return (IObservableCollection<CollectionEntityType>)queue.ToEnumerable().ToObservableCollection();
            else if (typeFilter == typeof(QueueGroup))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToQueueGroupObservable(queue, currentSynchronizationContext);
            else if (typeFilter == typeof(Employee))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToEmployeeObservable(queue, currentSynchronizationContext);

            return null; // No entity type matches the specified filter.
        }

        /// <summary>
        /// Returns the group itself when the requested type is QueueGroup, and otherwise a factory
        /// collection built with the calling thread's SynchronizationContext.
        /// </summary>
        private IObservableCollection<CollectionEntityType> QueueGroupToCrossFilterCollection<CollectionEntityType>(QueueGroup queueGroup)
            where CollectionEntityType : IEntity
        {
            var currentSynchronizationContext = SynchronizationContext.Current;
            Type typeFilter = typeof(CollectionEntityType);

            if (typeFilter == typeof(Agent))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToAgentObservable(queueGroup, currentSynchronizationContext);
            else if (typeFilter == typeof(AgentGroup))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToAgentGroupObservable(queueGroup, currentSynchronizationContext);
            else if (typeFilter == typeof(QueueBase))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToQueueObservable(queueGroup, currentSynchronizationContext);
            else if (typeFilter == typeof(QueueGroup))
                return (IObservableCollection<CollectionEntityType>)queueGroup.ToEnumerable().ToObservableCollection();
            else if (typeFilter == typeof(Employee))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToEmployeeObservable(queueGroup, currentSynchronizationContext);

            return null; // No entity type matches the specified filter.
        }

        /// <summary>
        /// Returns the employee itself when the requested type is Employee, and otherwise a factory
        /// collection built with the calling thread's SynchronizationContext.
        /// </summary>
        private IObservableCollection<CollectionEntityType> EmployeeToCrossFilterCollection<CollectionEntityType>(Employee employee)
            where CollectionEntityType : IEntity
        {
            var currentSynchronizationContext = SynchronizationContext.Current;
            Type typeFilter = typeof(CollectionEntityType);

            if (typeFilter == typeof(Agent))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToAgentObservable(employee, currentSynchronizationContext);
            else if (typeFilter == typeof(AgentGroup))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToAgentGroupObservable(employee, currentSynchronizationContext);
            else if (typeFilter == typeof(QueueBase))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToQueueObservable(employee, currentSynchronizationContext);
            else if (typeFilter == typeof(QueueGroup))
                return (IObservableCollection<CollectionEntityType>)ObservableEntityCollectionFactory.ToQueueGroupObservable(employee, currentSynchronizationContext);
            else if (typeFilter == typeof(Employee))
                return (IObservableCollection<CollectionEntityType>)employee.ToEnumerable().ToObservableCollection();

            return null; // No entity type matches the specified filter.
        }

        #endregion

		public override List<string> GetAutoUpdatePropertyNames()
		{
			return null;
		}
	}
}
