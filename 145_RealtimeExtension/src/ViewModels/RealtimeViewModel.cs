using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using RealtimeExtension.Views;

namespace RealtimeExtension.ViewModels
{
	/// <summary>
	/// Represents the viewmodel bound to the Realtime Dashboard
	/// </summary>
	public class RealtimeViewModel : ViewModelBase, IDashboardPanel, IEnterpriseStatusObserver
    {
		/// <summary>
		/// Profile keys for the saved card selection, the selected device view and the browser pane
		/// width; changing a key string orphans values already stored in users' profiles.
		/// </summary>
		private static readonly String ProfileKeyRealtimeSelection = "realtimeviewmonitorselection";
		private static readonly String ProfileKeyRealtimeDeviceView = "realtimeviewmonitordevicesview";
		private static readonly String ProfileKeyRealtimePaneWidths = "realtimeviewdevicepanewidths";
		private static List<Guid> EmptyIDList = new List<Guid>();
		#region Fields
		private CardsViewModel mSelectedDeviceView;
		private ImageBrush mCachedLastView;
		private Storyboard mLeftToRightStoryboard;
		private Storyboard mRightToLeftStoryboard;
		private Storyboard mResetStoryboard;
		private FrameworkElement mAnimationHost;
		private FrameworkElement mCachedFrameworkElement;
		private GridLength mDeviceBrowserPaneWidth = new GridLength(170, GridUnitType.Pixel);

		#endregion Fields

		#region Properties
		/// <summary>
		/// Realtime Feature
		/// </summary>
		public IFeature Feature { get; private set; }

		/// <summary>
		/// Host for the extension
		/// </summary>
		public IExtensionHost ExtensionHost { get; private set; }

		/// <summary>
		/// Reference to the Enterprise Assistant that is provided to extensions
		/// </summary>
		public IEnterpriseAssistant EnterpriseAssistant { get; private set; }

		/// <summary>
		/// Content added on left side of action bar
		/// </summary>
		public ObservableCollection<IContentAction> ActionBarLeftContent { get; private set; }

		/// <summary>
		/// Content added on right side of action bar
		/// </summary>
		public ObservableCollection<IContentAction> ActionBarRightContent { get; private set; }

		/// <summary>
		/// A list of all the device types that are available to monitor in realtime
		/// </summary>
		public ObservableCollection<CardsViewModel> DeviceViews { get; private set; }

		/// <summary>
		/// The width of the panel used for placement of the device browser
		/// </summary>
		public GridLength DeviceBrowserPaneWidth
		{
			get { return mDeviceBrowserPaneWidth; }
			set { SetPropertyValue(value, ref mDeviceBrowserPaneWidth, () => DeviceBrowserPaneWidth); }
		}

		/// <summary>
		/// Image of the previously displayed device view used during the selection animation
		/// </summary>
		public ImageBrush CachedLastView
		{
			get { return mCachedLastView; }
			set { SetPropertyValue(value, ref mCachedLastView, () => CachedLastView); }
		}

		/// <summary>
		/// The viewmodel of the currently selected device
		/// </summary>
		public CardsViewModel SelectedDeviceView
		{
			get { return mSelectedDeviceView; }
			set
			{
				// The image of the current content must be captured before the new view is
				// assigned, or the snapshot would show the incoming view instead of the outgoing
				// one.
				if (mCachedFrameworkElement != null)
					CachedLastView = mCachedFrameworkElement.CaptureImageForBrush();

				// Keep the outgoing view before the field is overwritten so the animation can tell
				// which way to slide.
				var previousContent = mSelectedDeviceView;
				SetPropertyValue(value, ref mSelectedDeviceView, () => SelectedDeviceView);

				// Only the view equal to the new value is flagged selected; a null value clears
				// the flag on every view.
				DeviceViews.ToList().ForEach(view => view.IsSelected = view == value);
				DeviceBrowserViewContent.SourceDevices = SelectedDeviceView == null ? null : SelectedDeviceView.SourceCards;
				
				// Runs after the selection and browser source are updated because the direction is
				// worked out from the index of the new SelectedDeviceView.
				StartDeviceViewSelectionAnimation(previousContent);
			}
		}

		#endregion Properties

		public RealtimeViewModel(IExtensionHost host, IFeature feature)
			: base(false)
		{
			ExtensionHost = host;
			Feature = feature;
			ExtensionHost.AddObserver(this);
			DeviceBrowserViewContent = new DeviceBrowserViewModel(this);
		}

		#region IDashboardPanel implemented

		/// <summary>
		/// Tab Title
		/// </summary>
		public String Title { get { return "Realtime Monitor"; } }

		/// <summary>
		/// Tab Glyph
		/// </summary>
		public Geometry Glyph { get { return Geometry.Parse(Icon.Realtime); } }

		/// <summary>
		/// Gets properties that will be auto updated.
		/// </summary>
		public override List<String> GetAutoUpdatePropertyNames()
		{
			return null;
		}

		#endregion IDashboardPanel implemented
		#region Public Methods

		/// <summary>
		/// Registers the view with this viewmodel for references to storyboards
		/// </summary>
		/// <param name="view">The instance of the view being registered.</param>
		public void RegisterRealtimeView(RealtimeView view)
		{
			mLeftToRightStoryboard = (Storyboard)view.FindResource("SlideLeftToRightStoryboard");
			mRightToLeftStoryboard = (Storyboard)view.FindResource("SlideRightToLeftStoryboard");
			mResetStoryboard = (Storyboard)view.FindResource("ResetStoryboard");
			// Detaching before attaching keeps one Completed handler per storyboard when the view
			// is registered more than once.
			mLeftToRightStoryboard.Completed -= Storyboard_Completed;
			mLeftToRightStoryboard.Completed += Storyboard_Completed;
			mRightToLeftStoryboard.Completed -= Storyboard_Completed;
			mRightToLeftStoryboard.Completed += Storyboard_Completed;
			mAnimationHost = (FrameworkElement)view.FindName("PART_CachedCardViewer");
		}

		/// <summary>
		/// Registers the view for capturing image of content.
		/// </summary>
		/// <param name="animationHost">The instance of a veiw being registered.</param>
		public void RegisterAnimationCachedElement(FrameworkElement animationHost)
		{
			mCachedFrameworkElement = animationHost;
		}

		/// <summary>
		/// Changes the currently displayed tab to the previous tab
		/// </summary>
		public void PreviousView()
		{
			if (SelectedDeviceView == null)
				return;

			// Steps back with wrap-around: with five views, index 0 goes to 4.
			var previousIndex = DeviceViews.IndexOf(SelectedDeviceView);
			if (0 == previousIndex)
				previousIndex = DeviceViews.Count - 1;
			else
				previousIndex--;

			Logger.Log(Level.Verbose, "Selecting Realtime View {0}[{1}]", previousIndex, DeviceViews[previousIndex].ViewTitle);
			SelectedDeviceView = DeviceViews[previousIndex];
		}

		/// <summary>
		/// Changes the currently displayed tab to the next tab
		/// </summary>
		public void NextView()
		{
			if (SelectedDeviceView == null)
				return;

			// Steps forward with wrap-around: with five views, index 4 goes to 0.
			var previousIndex = DeviceViews.IndexOf(SelectedDeviceView);
			if (DeviceViews.Count - 1 == previousIndex)
				previousIndex = 0;
			else
				previousIndex++;

			Logger.Log(Level.Verbose, "Selecting Realtime View {0}[{1}]", previousIndex, DeviceViews[previousIndex].ViewTitle);
			SelectedDeviceView = DeviceViews[previousIndex];
		}

		/// <summary>
		/// Pins the specified card
		/// </summary>
		/// <param name="pinnedCard">The card to be pinned</param>
		public void PinDevice(CardViewModel pinnedCard)
		{
			DeviceBrowserViewContent.PinnedDevice = pinnedCard;
		}

		/// <summary>
		/// Unpin the specified card if it is currently pinned
		/// </summary>
		/// <param name="pinnedCard">The card to be unpinned</param>
		public void UnpinDevice(CardViewModel pinnedCard)
		{
			if (DeviceBrowserViewContent.PinnedDevice != pinnedCard)
				return;
			DeviceBrowserViewContent.PinnedDevice = null;
		}

		/// <summary>
		/// Replaces the display card list of the selected device browser view
		/// </summary>
		/// <param name="filteredView">The list that will be used as the displayed cards</param>
		public void UpdateVisibleCards(ICollectionView filteredView)
		{
			if (SelectedDeviceView == null)
				return;
			SelectedDeviceView.DisplayCards = filteredView;
			SelectedDeviceView.DisplayCards.Refresh();
		}


		#endregion Public Methods
		#region Event Handlers
		/// <summary>
		/// Handles the Storyboard.Completed event for the device view selection animation.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e"></param>
		private void Storyboard_Completed(object sender, EventArgs e)
		{
			ResetAnimationHost();
		}

		#endregion Event Handlers
		#region Private Methods

        void IEnterpriseStatusObserver.OnApplicationSignedIn(Object sender, IAuthenticationDetails credentials) { }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
		{
			// Saves state before sign-out while the views and the pinned card are still loaded.
			SaveProfileState();
		}

        void IEnterpriseStatusObserver.OnApplicationSignedOut(Object sender, IAuthenticationDetails credentials) { }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(Object sender, IEmployeeAssistant assistant)
		{
			Extension.ExecuteOnUIThread = () =>
			{
				// Views are rebuilt on each employee load and must exist before the saved
				// selection, view and width are applied below.
				DeviceViews = new ObservableCollection<CardsViewModel>
				{
					new CardsViewModel(this, SystemDeviceType.QueueGroup) { ViewTitle = Properties.Resources.QueueGroup },
					new CardsViewModel(this, SystemDeviceType.Queue) { ViewTitle = Properties.Resources.Queue },
					new CardsViewModel(this, SystemDeviceType.AgentGroup) { ViewTitle = Properties.Resources.AgentGroup },
					new CardsViewModel(this, SystemDeviceType.Employee) { ViewTitle = Properties.Resources.Agent },
					new CardsViewModel(this, SystemDeviceType.Undefined) { ViewTitle = Properties.Resources.Employee }
				};

				OnPropertyChanged("DeviceViews");

				UpdatePersistedCardSelection();
				UpdatePersistedDeviceViewSelection();
				UpdatePersistedPaneWidths();
			};
		}

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(Object sender, IEmployeeAssistant assistant)
		{
			Extension.ExecuteOnUIThread = () =>
			{
				DeviceBrowserViewContent.PinnedDevice = null;
				if (DeviceViews != null)
				{
					// Clearing the selection before disposing the views removes the browser's
					// reference to their cards first.
					SelectedDeviceView = null;
					DeviceViews.ForEach(vm => vm.Dispose());
					DeviceViews.Clear();
				}
			};
		}

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(Object sender, IEnterpriseAssistant enterpriseAssistant)
		{
			EnterpriseAssistant = enterpriseAssistant;
		}

		/// <summary>
		/// Stops receiving sign-in and employee notifications from the host before the browser
		/// viewmodel is released.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
			ExtensionHost.RemoveObserver(this);
			DeviceBrowserViewContent.Dispose();
			DeviceBrowserViewContent = null;
		}

		public DeviceBrowserViewModel DeviceBrowserViewContent { get; private set; }

		/// <summary>
		/// Persists the current state of the selected devices displayed on the Dashboard
		/// </summary>
		private void SaveProfileState()
		{
			// Saved format is either "pinned:<id>" when a card is pinned, or
			// "<DeviceType>:<id>;<id>|<DeviceType>:..." listing the selected cards of each view. A
			// pinned card replaces the whole per-view selection.
			var persistedSelectionState = "";
			if (DeviceBrowserViewContent.PinnedDevice != null)
			{
				persistedSelectionState = String.Format("pinned:{0}", DeviceBrowserViewContent.PinnedDevice.DeviceID);
			}
			else if (DeviceViews != null)
			{
				DeviceViews.ForEach(view =>
				{
					persistedSelectionState += String.Format("{0}:", view.DeviceType);
					persistedSelectionState += String.Join(";", view.SourceCards.Where(card => card.IsSelected)
																			.Select(card => card.DeviceID.ToString()));
					persistedSelectionState += "|";
				});

				// Strips the trailing "|" left by the loop. A view with no selected cards still
				// writes "Type:", which loads back as no cards selected.
				persistedSelectionState = persistedSelectionState.Trim('|');
			}
			
			ExtensionHost.StoreProfileData(ProfileKeyRealtimeSelection, persistedSelectionState);

			if (SelectedDeviceView != null)
				ExtensionHost.StoreProfileData(ProfileKeyRealtimeDeviceView, SelectedDeviceView.DeviceType.ToString());

			// Only the numeric width is stored, so the unit is lost and is taken as pixels again
			// on load.
			ExtensionHost.StoreProfileData(ProfileKeyRealtimePaneWidths, DeviceBrowserPaneWidth.Value.ToString());
		}

		/// <summary>
		/// Resets the animation host.
		/// </summary>
		private void ResetAnimationHost()
		{
			CachedLastView = null;
			mAnimationHost.BeginStoryboard(mResetStoryboard);
		}

		/// <summary>
		/// Updates the persisted card selection.
		/// </summary>
		private void UpdatePersistedCardSelection()
		{
			var getPersistedSelection = "";
			ExtensionHost.LoadProfileData(ProfileKeyRealtimeSelection, out getPersistedSelection);

			if (String.IsNullOrEmpty(getPersistedSelection))
				return;

			// A pinned card wins over any per-view selection. If the id matches no card, PinDevice
			// receives null and nothing stays pinned.
			if (getPersistedSelection.Contains("pinned"))
			{
				Guid deviceId = Guid.Empty;
				if (Guid.TryParse(getPersistedSelection.Replace("pinned:", ""), out deviceId))
				{
					PinDevice(DeviceViews.SelectMany(view => view.SourceCards).Where(card => card.DeviceID == deviceId).FirstOrDefault());
				}
			}
			else
			{
				getPersistedSelection.Split('|').ToList().ForEach(selection =>
				{
					if (String.IsNullOrEmpty(selection))
						return;
					
					var deviceType = selection.Substring(0, selection.IndexOf(':'));
					var selectedIdList = selection.Substring(selection.IndexOf(':') + 1);

					// Ids that fail to parse become Guid.Empty and so match no real card. The
					// query is evaluated again for each card.
					var selectedDeviceIds = selectedIdList.Split(';').Select(guidString =>
					{
						Guid deviceId = Guid.Empty;
						Guid.TryParse(guidString, out deviceId);
						return deviceId;
					});

					// An unknown device type name is logged and skipped, so the other views still
					// get their selection back.
					try
					{
						var deviceEnumType = (SystemDeviceType)Enum.Parse(typeof(SystemDeviceType), deviceType);
						DeviceViews.Where(view => view.DeviceType == deviceEnumType).ForEach(view =>
						{
							view.SourceCards.ForEach(card =>	card.IsSelected = selectedDeviceIds.Contains(card.DeviceID));
						});
					}
					catch (Exception ex)
					{
						Logger.Log(this, Level.Error, "Error: {0}", ex);
					}
				});
			}
		}

		/// <summary>
		/// Updates the persisted device view selection.
		/// </summary>
		private void UpdatePersistedDeviceViewSelection()
		{
			var selectedDeviceView = "";
			ExtensionHost.LoadProfileData(ProfileKeyRealtimeDeviceView, out selectedDeviceView);
			// Falls back to the first view when the saved type is missing or no longer matches any
			// view.
			var deviceTypeView = DeviceViews.FirstOrDefault(view => view.DeviceType.ToString() == selectedDeviceView);
			if (deviceTypeView == null)
			{
				deviceTypeView = DeviceViews.Count > 0 ? DeviceViews.First() : null;
			}
			SelectedDeviceView = deviceTypeView;
		}

		/// <summary>
		/// Updates the persisted pane widths.
		/// </summary>
		private void UpdatePersistedPaneWidths()
		{
			var devicePaneWidths = "";
			ExtensionHost.LoadProfileData(ProfileKeyRealtimePaneWidths, out devicePaneWidths);

			if (!String.IsNullOrEmpty(devicePaneWidths))
			{
				double dWidth = double.NaN;
				if (Double.TryParse(devicePaneWidths, out dWidth))
				{
					if (!double.IsNaN(dWidth))
						DeviceBrowserPaneWidth = new GridLength(Math.Max(dWidth, 50), GridUnitType.Pixel);
				}
			}
		}

		private void StartDeviceViewSelectionAnimation(CardsViewModel previousContent)
		{
			if (DeviceViews.Any())
			{
				var previousIndex = DeviceViews.IndexOf(previousContent);
				var currentIndex = DeviceViews.IndexOf(SelectedDeviceView);
				var lastIndex = DeviceViews.IndexOf(DeviceViews.Any() ? DeviceViews.Last() : null);

				if (mAnimationHost != null)
				{
					// Wrap-around cases come first so that cycling past an end slides the same way
					// as the step that caused it. With five views, going from index 4 to 0 slides
					// right-to-left like a forward step, even though 0 < 4.
					if (currentIndex == 0 && previousIndex == lastIndex)
					{
						mRightToLeftStoryboard.Begin(mAnimationHost, true);

						// With animations turned off the storyboard is still started and then
						// jumped to its end, so Completed fires and the animation host is reset as
						// usual.
						if (!AllowAnimations())
							mRightToLeftStoryboard.SkipToFill(mAnimationHost);
					}
					else if (currentIndex == lastIndex && previousIndex == 0)
					{
						mLeftToRightStoryboard.Begin(mAnimationHost, true);

						if (!AllowAnimations())
							mLeftToRightStoryboard.SkipToFill(mAnimationHost);
					}
					else if (currentIndex > previousIndex)
					{
						mRightToLeftStoryboard.Begin(mAnimationHost, true);

						if (!AllowAnimations())
							mRightToLeftStoryboard.SkipToFill(mAnimationHost);
					}
					else if (currentIndex < previousIndex)
					{
						mLeftToRightStoryboard.Begin(mAnimationHost, true);

						if (!AllowAnimations())
							mLeftToRightStoryboard.SkipToFill(mAnimationHost);
					}
				}
			}
		}

		/// <summary>
		/// Updates the selected devices.
		/// </summary>
		/// <param name="selection">The selection.</param>
		private void UpdateSelectedDevices(string selection)
		{
			if (String.IsNullOrEmpty(selection))
				return;

			var deviceType = selection.Substring(0, selection.IndexOf(':'));
			var selectedIdList = selection.Substring(selection.IndexOf(':') + 1);

			var selectedDeviceIds = selectedIdList.Split(';').Select(guidString =>
			{
				Guid deviceId = Guid.Empty;
				Guid.TryParse(guidString, out deviceId);
				return deviceId;
			});

			try
			{
				var deviceEnumType = (SystemDeviceType)Enum.Parse(typeof(SystemDeviceType), deviceType);
				DeviceViews.Where(view => view.DeviceType == deviceEnumType).ForEach(view =>
				{
					view.SourceCards.ForEach(card => card.IsSelected = selectedDeviceIds.Contains(card.DeviceID));
				});
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "Error: {0}", ex);
			}
		}

		#endregion Private Methods
	}
}
