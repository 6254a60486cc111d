/*
 * Replaces a raw Agent data context with an AgentControlViewModel built from that agent and the
 * extension's employee assistant, so the control's XAML binds to the view model rather than to the
 * entity.
 */
using AgentControlExtension.ViewModels;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System.Windows;
using System.Windows.Controls;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for AgentControlView.xaml
    /// </summary>
    public partial class AgentControlView : UserControl
    {
        public AgentControlView()
        {
            this.DataContextChanged += AgentControlView_DataContextChanged;
            InitializeComponent();
        }

        void AgentControlView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Assigning the view model raises this handler again, but the new value is not an
            // Agent, so the replacement happens once and does not loop.
            if (e.NewValue is Agent)
            {
                this.DataContext = new AgentControlViewModel(e.NewValue as Agent, Extension.Instance.EmployeeAssistant);
            }
        }
    }
}
