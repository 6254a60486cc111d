/*
 * Contract for a feature that contributes UI to several parts of the shell: a main view, dashboard
 * panels, sidebar actions and a popover, power panels, a dashboard badge and optional status
 * panels.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System;
using Ignite.Extensibility.UI;

namespace Ignite.Extensibility.Extensions
{
    public interface IFeature : IContentLabelModel, IDisposable
    {
        int Rank { get; }
        List<IDashboardPanel> DashboardViewModels { get; }
        ISidebarPopoverContent SidebarPopoverViewModel { get; }

        FrameworkElement FeatureView { get; }
        ReadOnlyObservableCollection<IContentInformation> SidebarActions { get; }
        ReadOnlyObservableCollection<IPowerPanelView> PowerPanelViews { get; }
        FrameworkElement DashboardBadge { get; }
        string ExtensionTitle { get; }
        string Version { get; }
        string Copyright { get; }
        string Summary { get; }
        bool HasStatusPanels { get; }

        void Initialize();
        void RegisterStatusPanels(IStatusPanelHost host);
        /// <summary>
        /// Takes a notification key and returns a feature, which need not be this instance, so
        /// callers act on the returned value.
        /// </summary>
        IFeature OnNotificationClicked(string notificationKey);
    }
}
