/*
 * Power-panel page titled "Shut Down" that other code can close by calling FireDismissPowerPanel,
 * which raises DismissPowerPanel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI.Controls;
namespace AgentControlExtension.Views {
    public partial class ShutDownView : UserControl, IPowerPanelView, ISlideViewerItem  {
        public event Action DismissPowerPanel;

        public string Title => "Shut Down";

        public string ViewSource => "";

        public FrameworkElement View => this;

        /// <summary>
        /// Null when DataContext is unset or holds another type.
        /// </summary>
        public IPowerPanelViewModel ViewModel => DataContext as IPowerPanelViewModel;

        public ShutDownView() {
            this.InitializeComponent();
        }

        public void OnDismissed() {
        }

        /// <summary>
        /// With no subscribers, the null-conditional call does nothing.
        /// </summary>
        public void FireDismissPowerPanel() => DismissPowerPanel?.Invoke();
    }
}
