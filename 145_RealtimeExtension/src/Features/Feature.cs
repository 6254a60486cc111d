/*
 * Dashboard feature that acts as its own view model. The constructor registers the object with
 * Extension.Instance and sets its glyph, and Initialize, called later, builds the main view and
 * one RealtimeViewModel panel. Initialize also subscribes to enterprise status through the
 * extension and to connection events through RealtimeServer. That server is fetched once from the
 * host's ServerFactory and cached, so it needs Extension.Initialize to have run. The feature
 * follows the loaded employee assistant by moving its PropertyChanged handler to each new one.
 * Dispose unhooks that handler, disposes the panels and removes the server observer, and most
 * other members return fixed metadata.
 */
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using RealtimeExtension.ViewModels;
using RealtimeExtension.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace RealtimeExtension.Features
{
    /// <summary>
    /// Primary class implementing an extension feature.
    /// Represents the dashboard UI and also acts as the ViewModel to the view.
    /// </summary>
    public class Feature : ImplNotifyPropertyChanged, IFeature, IContentLabelModel, IDisposable, IEnterpriseStatusObserver, IServerConnectionObserver
    {
        #region Fields

        #region mEmployeeAssistant - Member

        /// <summary>
        /// Kept so the PropertyChanged handler can be detached when another employee loads or when
        /// the feature is disposed.
        /// </summary>
        private IEmployeeAssistant mEmployeeAssistant = null;

        #endregion

        #region mGlyph - Member

        /// <summary>
        /// Backing field for Glyph, filled by the constructor.
        /// </summary>
        private Geometry mGlyph = null;

        #endregion

        #region mDashboardPanels - Member

        /// <summary>
        /// Null until Initialize; Dispose uses a null-conditional call, so disposing before
        /// Initialize skips the panels.
        /// </summary>
        private List<IDashboardPanel> mDashboardPanels = null;

        #endregion

        #region RealtimeServer - Member

        /// <summary>
        /// Filled through ??= on the first read of RealtimeServer. That read goes through
        /// Extension.Instance.ExtensionHost, so it needs the extension to be initialized.
        /// </summary>
        private IRealtimeServer mRealtimeServer = null;

        #endregion

        #endregion

        #region Properties
        #region Color
        /// <summary>
        /// The hex string is parsed into a new Color on every read.
        /// </summary>
        public Color Color { get => (Color)ColorConverter.ConvertFromString("#AA3DA1D2"); }
        #endregion

        /// <summary>
        /// Gets a reference to the realtime server.
        /// </summary>
        public IRealtimeServer RealtimeServer => mRealtimeServer ??= Extension.Instance.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>();


        #region DashboardViewModels - Member

        /// <summary>
        /// Exposes the same list object as mDashboardPanels, which Initialize assigns and Dispose
        /// walks.
        /// </summary>
        public List<IDashboardPanel> DashboardViewModels
        {
            get => mDashboardPanels;
            private set => mDashboardPanels = value;
        }

        #endregion

        #region SidebarActions - Member

        /// <summary>
        /// Gets the feature's sidebar actions.
        /// </summary>
        public ReadOnlyObservableCollection<IContentInformation> SidebarActions { get; private set; } = null!;

        #endregion

        #region PowerPanelViews - Member

        /// <summary>
        /// Gets the collection of power panel views.
        /// </summary>
        public ReadOnlyObservableCollection<IPowerPanelView> PowerPanelViews { get; private set; } = null!;

        #endregion

        #region SidebarPopoverViewModel - Member

        /// <summary>
        /// Gets the view model for the sb popover.
        /// </summary>
        public ISidebarPopoverContent SidebarPopoverViewModel { get; private set; } = null!;

        #endregion

        #region DashboardBadge - Member

        /// <summary>
        /// Gets the feature's dashboard badge.
        /// </summary>
        public FrameworkElement DashboardBadge => null;

        #endregion

        #region HasStatusPanels - Member

        /// <summary>
        /// Gets a value indicating whether the feature has status panels.
        /// </summary>
        public bool HasStatusPanels => false;

        #endregion

        #region Title - Member

        public string Title
        {
            // The title always comes from the resource string; the setter discards any assigned
            // value.
            get => Properties.Resources.RealtimeMonitor;
            set { }
        }

        #endregion

        #region Glyph - Member

        public Geometry Glyph
        {
            get => mGlyph;
            set
            {
                mGlyph = value;
                // Raises the change notification by literal name, which has to match the property
                // name for bindings to refresh.
                OnPropertyChanged("Glyph");
            }
        }

        #endregion

        #region Rank - Member

        public int Rank
        {
            // The rank is fixed at 9998, and assigning only raises a change notification without
            // storing the value.
            get => 9998;
            set => OnPropertyChanged("Rank");
        }

        #endregion

        /// <summary>
        /// Gets the view to display at the content panel.
        /// </summary>
        public FrameworkElement FeatureView { get; private set; } = null!;

        #region TitleMetaData

        /// <summary>
        /// Gets ExtensionTitle.
        /// </summary>
        public string ExtensionTitle => "Realtime Monitor Extension";

        #endregion

        #region TitleMetaData

        /// <summary>
        /// Gets Version.
        /// </summary>
        public string Version => "7.1.0.0";

        #endregion

        #region Copyright - Member

        /// <summary>
        /// Gets the copyright content.
        /// </summary>
        public string Copyright => "© 2014 Sample Vendor Ltd.,";

        #endregion

        #region Summary - Member

        /// <summary>
        /// Gets the content summary.
        /// </summary>
        public string Summary => "Provides agent enterprise realtime status.";

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Expects Extension.Instance to be set, because the first statement dereferences it.
        /// </summary>
        public Feature()
        {
            // Registers this object so that Extension.Feature refers to it.
            Extension.Instance.SetFeature(this);
            // Parses path markup into a Geometry; assigning through the property also raises the
            // Glyph notification.
            Glyph = Geometry.Parse("M37.24749,26.223C36.273693,26.223 35.481998,26.863556 35.481998,27.6474 35.481998,28.433744 36.273693,29.073 37.24749,29.073L57.500103,29.073C58.4753,29.073 59.266994,28.433744 59.266994,27.6474 59.266994,26.863556 58.4753,26.223 57.500103,26.223z M22.067123,22.228001L20.107557,29.49395 19.171373,29.501749 17.620497,26.010784 18.837978,23.752874 16.296419,23.752874 17.568499,25.95738 16.207922,29.52655 15.00996,29.536951 13.381027,22.562717C7.3655553,23.229349,5.3590002,30.58,5.3590002,30.58L29.751997,30.58C29.085308,23.899981,22.067123,22.228001,22.067123,22.228001z M38.202145,17.392C37.225574,17.392 36.433994,18.0326 36.433994,18.8165 36.433994,19.6017 37.225574,20.240999 38.202145,20.240999L58.454147,20.240999C59.42942,20.240999 60.220997,19.6017 60.220997,18.8165 60.220997,18.0326 59.42942,17.392 58.454147,17.392z M17.388794,7.9650002C13.668797,7.9650002 10.652998,10.978045 10.652998,14.69819 10.652998,18.416956 13.668797,21.434 17.388794,21.434 21.105051,21.434 24.121998,18.416956 24.121998,14.69819 24.121998,10.978045 21.105051,7.9650002 17.388794,7.9650002z M0,0L64,0 64,39.734001 0,39.734001z");
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize the feature.
        /// </summary>
        public void Initialize()
        {
            // Prompts bindings to re-read Title from the resources.
            OnPropertyChanged("Title");

            // Sets the feature's main view
            FeatureView = new FeatureView();

            // Creates one dashboard panel and hands it the host together with this feature.
            DashboardViewModels = new List<IDashboardPanel>
            {
                new RealtimeViewModel(Extension.Instance.ExtensionHost, this)
            };

            // Goes through the extension, which skips the registration if its host is not set yet.
            Extension.Instance.AddEnterpriseStatusObserver(this);
            // This first read of RealtimeServer creates and caches the server object.
            RealtimeServer.AddObserver(this);
        }

        public void RegisterStatusPanels(IStatusPanelHost host)
        {
        }

        #endregion

        #region Event Handlers

        #region OnEmployeePropertyChanged - Event Handler

        private void OnEmployeePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        #endregion

        #endregion
        #region IDisposable Members

		/// <summary>
		/// Clean up any native or service object here and Free Memory.
		/// </summary>
        public void Dispose()
        {
            // Detaches from the most recently loaded employee assistant, the only one still
            // holding the handler.
            if (mEmployeeAssistant != null)
            {
                mEmployeeAssistant.PropertyChanged -= OnEmployeePropertyChanged;
            }
            mDashboardPanels?.ForEach((dashboard) => dashboard.Dispose());
            // Reads the field rather than the property, so disposing never creates a server that
            // was not already obtained.
            mRealtimeServer?.RemoveObserver(this);
        }
    
        public IFeature OnNotificationClicked(string notificationKey)
        {
            // Returns no feature for any notification key.
            return null;
        }
        #endregion

        #region IEnterpriseStatusObserver Members

        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            // The old assistant is unhooked before the new one is stored, so the handler is
            // attached to one assistant at a time.
            if (mEmployeeAssistant != null)
            {
                mEmployeeAssistant.PropertyChanged -= OnEmployeePropertyChanged;
            }

            mEmployeeAssistant = assistant;
            // The incoming assistant must be non-null, because it is subscribed to directly.
            mEmployeeAssistant.PropertyChanged += OnEmployeePropertyChanged;
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
        {
        }
        #endregion

        #region IServerConnectionObserver members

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
}
