/*
 * Supplies the extension's dashboard content to the host. The constructor registers the instance
 * with Extension.Instance and builds a vector glyph. Initialize then creates the feature view and
 * one MultimediaViewModel dashboard panel, and subscribes to realtime server connection events,
 * whose handlers do nothing. The realtime server is obtained lazily from the host's server
 * factory. SelectFolder and OnNotificationClicked find the multimedia view model in the dashboard
 * list to switch folders or claim a notification. Dispose releases the panels and unsubscribes.
 * Most descriptive properties return fixed values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.UI;
using MultimediaExtension.ViewModels;
using MultimediaExtension.Views;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace MultimediaExtension
{
    /// <summary>
    /// Links views and view models for the extension.
    /// </summary>
    public class Feature : ImplNotifyPropertyChanged, IFeature, IServerConnectionObserver
    {
        private IRealtimeServer mRealtimeServer;
        public IRealtimeServer RealtimeServer
        {
            // Created on first access from the host's server factory and cached. This requires
            // Extension.Initialize to have set ExtensionHost first.
            get { return this.mRealtimeServer ?? (this.mRealtimeServer = Extension.Instance.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>(null)); }
        }

        public List<IDashboardPanel> DashboardViewModels { get; private set; }

        public FrameworkElement FeatureView { get; private set; }

        /// <summary>
        /// Gets the collection of sidebar actions contributed by the extension.
        /// </summary>
        /// <value>The sidebar actions.</value>
        public System.Collections.ObjectModel.ReadOnlyObservableCollection<IContentInformation> SidebarActions
        {
            // Returns null, so this feature contributes no sidebar actions.
            get { return null; }
        }
        
        /// <summary>
        /// Gets the collection of power panel views contributed by the extension.
        /// </summary>
        /// <value>The power panel views.</value>
        public System.Collections.ObjectModel.ReadOnlyObservableCollection<IPowerPanelView> PowerPanelViews
        {
            get { return null; }
        }

        public ISidebarPopoverContent SidebarPopoverViewModel { get; private set; }

        public FrameworkElement DashboardBadge
        {
            get { return mDashboardBadge; }
            private set { this.SetPropertyValue(value, ref mDashboardBadge, "DashboardBadge"); }
        }
        private FrameworkElement mDashboardBadge;

        /// <summary>
        /// The setter ignores its value, so the title always comes from the resource string.
        /// </summary>
        public string Title { get { return Properties.Resources.MyFolders; } set { } }

        public Geometry Glyph { get; set; }

        /// <summary>Gets the ranking.</summary>
        /// <value>The ranking.</value>
        public int Rank { get { return 9999; } }

        public bool HasStatusPanels { get { return false; } }
        public string ExtensionTitle { get { return "Visual Queues Extension"; } }

        public string Version { get { return "7.1.0.0"; } }
        public string Copyright { get { return "© 2014 Elderix Networks Corporation,"; } }
        public string Summary { get { return "Provides employee review and interaction with customer communications."; } }

        public Feature()
        {
            // Registers with the extension first so that Shutdown can later dispose this instance.
            Extension.Instance.SetFeature(this);
            // Geometry.Parse reads path markup, and the glyph is rebuilt for each instance.
            Glyph = Geometry.Parse("M0.99742979,4.203L25.346209,28.554591C26.148203,29.356593,27.450394,29.356593,28.249788,28.554591L52.507408,4.2967504C53.002205,4.622181,53.333,5.1834612,53.333,5.8221421L53.333,37.045999C53.333,38.054597,52.512707,38.870999,51.504814,38.870999L1.8255461,38.870999C0.81774288,38.870999,3.5527137E-15,38.054597,0,37.045999L0,5.8221421C3.5527137E-15,5.1143713,0.40624696,4.5076808,0.99742979,4.203z M3.8227892,0L49.781002,0C49.7575,0.43676209,49.580402,0.86839604,49.236702,1.2031138L28.002371,22.319993C27.291473,23.015283,26.166477,23.017882,25.489378,22.324492L4.3045373,1.3085721C3.9529784,0.9478631,3.7967291,0.47130656,3.8227892,0z");
        }

        public void Initialize()
        {
            try
            {
                OnPropertyChanged("Title");
                this.FeatureView = new FeatureView();

                this.DashboardViewModels = new List<IDashboardPanel>()
                {
                    new MultimediaViewModel(Extension.Instance.ExtensionHost, this, this.RealtimeServer),
                };

                // The server observer is added only after the panels exist. Any exception in this
                // block is logged and swallowed, so properties assigned after the failing step
                // stay null.
                this.RealtimeServer.AddObserver(this);
            }
            catch (System.Exception e)
            {
                Logger.Log(this, Level.Error, "Error initializing feature: {0}", e);
            }
        }

        public void RegisterStatusPanels(IStatusPanelHost host)
        {
            // HasStatusPanels returns false, and this method throws NotSupportedException if it is
            // called anyway.
            throw new System.NotSupportedException();
        }

        internal void SelectFolder(string folderName)
        {
            // Takes the first MultimediaViewModel in the list and returns quietly when there is
            // none. It relies on Initialize having filled DashboardViewModels.
            MultimediaViewModel multimediaViewModel = this.DashboardViewModels.Where(vm => vm is MultimediaViewModel).FirstOrDefault() as MultimediaViewModel;
            if (multimediaViewModel == null)
                return;

            // Matches the folder by exact, case-sensitive name, and the first match wins when
            // names repeat. An unknown name leaves the selection unchanged.
            var unifiedFolderToOpen = multimediaViewModel.Folders.UnifiedFolders.Where(f => f.Name == folderName).FirstOrDefault();
            if (unifiedFolderToOpen == null)
                return;

            // Assigning SelectedFolder is the step that opens the folder.
            multimediaViewModel.Folders.SelectedFolder = unifiedFolderToOpen;
        }

        public IFeature OnNotificationClicked(string notificationKey)
        {
            MultimediaViewModel multimediaViewModel = this.DashboardViewModels.FirstOrDefault(vm => vm is MultimediaViewModel) as MultimediaViewModel;
            // Returns this feature only when the inbox holds an item matching the key. Otherwise
            // it returns null, including when no multimedia view model exists.
            if (multimediaViewModel != null && multimediaViewModel.InboxHasItemOfInterest(notificationKey))
                return this;

            return null;
        }

        public void Dispose()
        {
            if (this.DashboardViewModels != null)
            {
                // Each panel is disposed, but the list itself is kept.
                this.DashboardViewModels.ForEach(dashboard => dashboard.Dispose());
            }

            // Checks the backing field rather than the property, so Dispose never creates a server
            // just to unsubscribe from it.
            if (this.mRealtimeServer != null)
            {
                this.mRealtimeServer.RemoveObserver(this);
            }
        }

        internal void SetDashboardBadge(FrameworkElement badge)
        {
            this.DashboardBadge = badge;
        }

        #region Server connection events
        void IServerConnectionObserver.OnConnecting(IServerConnection server)
        { }

        void IServerConnectionObserver.OnConnectionFailed(IServerConnection server, string returnCode)
        { }

        void IServerConnectionObserver.OnConnectionFaulted(IServerConnection server, string errorMessage)
        { }

        void IServerConnectionObserver.OnConnected(IServerConnection server)
        { }

        void IServerConnectionObserver.OnDisconnecting(IServerConnection server)
        {}

        void IServerConnectionObserver.OnDisconnected(IServerConnection server)
        {}
        #endregion
    }
}
