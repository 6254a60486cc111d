using AgentControlExtension.ViewModels;
using Ignite.Extensibility.Extensions;
using System;
using System.Windows;
using System.Windows.Controls;


namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : UserControl, IPowerPanelView
    {
        public event Action DismissPowerPanel;

        public string Title
        {
            get
            {
                return "Settings";
            }
        }

        public string ViewSource
        {
            get
            {
                return "";
            }
        }

        public FrameworkElement View
        {
            get
            {
                return this;
            }
        }

        public IPowerPanelViewModel ViewModel
        {
            get
            {
                // Null unless the DataContext implements IPowerPanelViewModel.
                return this.DataContext as IPowerPanelViewModel;
            }
        }

        public SettingsView()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent because SettingsTabControl exists only once the
            // markup has loaded.
            SettingsTabControl.SelectionChanged += new SelectionChangedEventHandler(SettingsTab_SelectionChanged);

        }

        /// <summary>
        /// Switching tabs resets the settings view model, so edits left on the previous tab do not
        /// carry over. SelectionChanged bubbles, so selection changes raised by child controls
        /// inside the tabs are ignored here.
        /// </summary>
        private void SettingsTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.DataContext is SettingsViewModel && e.OriginalSource == SettingsTabControl)
            {
                (this.DataContext as SettingsViewModel).Reset();
            }
        }

        /// <summary>
        /// Closing the panel resets the view model, so reopening shows a fresh state.
        /// </summary>
        public void OnDismissed()
        {
            if (this.DataContext is SettingsViewModel)
            {
                (this.DataContext as SettingsViewModel).Reset();
            }
        }

        /// <summary>
        /// Raises DismissPowerPanel for the host to close the panel; with no subscribers nothing
        /// happens.
        /// </summary>
        public void FireDismissPowerPanel()
        {
            if (DismissPowerPanel != null)
            {
                DismissPowerPanel();
            }
        }
    }
}
