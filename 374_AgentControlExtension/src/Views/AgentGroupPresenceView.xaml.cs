/*
 * Power panel view for agent group presence. The control itself is the panel content, and its data
 * context supplies the panel view model. On dismissal it calls Reset on an
 * AgentGroupPresenceViewModel context. Callers can close the panel through FireDismissPowerPanel.
 */
using AgentControlExtension.ViewModels;
using Ignite.Extensibility.Extensions;
using System;
using System.Windows;
using System.Windows.Controls;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for AgentGroupPresenceView.xaml
    /// </summary>
    public partial class AgentGroupPresenceView : UserControl, IPowerPanelView
    {
        public event Action DismissPowerPanel;

        public string Title
        {
            get
            {
                return "Agent Control";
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
                // This is null when the data context is unset or does not implement
                // IPowerPanelViewModel.
                return this.DataContext as IPowerPanelViewModel;
            }
        }

        public AgentGroupPresenceView()
        {
            InitializeComponent();
        }

        public void OnDismissed()
        {
            // Any other context type, or a null context, is left as it is on dismissal.
            if (this.DataContext != null && this.DataContext is AgentGroupPresenceViewModel)
            {
                (this.DataContext as AgentGroupPresenceViewModel).Reset();
            }
        }

        public void FireDismissPowerPanel()
        {
            // The event has no subscribers until the host attaches one, so the null check keeps
            // the call from throwing.
            if (DismissPowerPanel != null)
            {
                DismissPowerPanel();
            }
        }
    }
}
