/*
 * Power-panel page titled "Statistics", built like the shut-down page: the view is the control
 * itself, and its view model is whatever DataContext holds.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI.Controls;
namespace AgentControlExtension.Views {
    public partial class StatisticsView : UserControl, IPowerPanelView, ISlideViewerItem {
        public event Action DismissPowerPanel;

        public string Title => "Statistics";

        public string ViewSource => "";

        public FrameworkElement View => this;

        public IPowerPanelViewModel ViewModel => DataContext as IPowerPanelViewModel;

        public StatisticsView() {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing when the panel is dismissed.
        /// </summary>
        public void OnDismissed() {
        }

        /// <summary>
        /// Raises DismissPowerPanel; a no-op if nothing has subscribed.
        /// </summary>
        public void FireDismissPowerPanel() => DismissPowerPanel?.Invoke();
    }
}
