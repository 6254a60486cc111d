/*
 * Slide viewer item acting as a power panel view, with a view model, a dismissal event and a
 * method to fire it.
 */
using System;
using System.Windows;
using Ignite.Extensibility.UI.Controls;

namespace Ignite.Extensibility.Extensions
{
    public interface IPowerPanelView : ISlideViewerItem
    {
        event Action DismissPowerPanel;

        IPowerPanelViewModel ViewModel { get; }

        void OnDismissed();
        void FireDismissPowerPanel();
    }
}
