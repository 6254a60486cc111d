/*
 * Replaces a raw AgentGroup data context with an AgentGroupControlViewModel built from that group
 * and the extension's employee assistant, so the control's XAML binds to the view model rather
 * than to the entity.
 */
using AgentControlExtension.ViewModels;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System.Windows;
using System.Windows.Controls;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for AgentGroupControlView.xaml
    /// </summary>
    public partial class AgentGroupControlView : UserControl
    {
        public AgentGroupControlView()
        {
            this.DataContextChanged += AgentGroupControlView_DataContextChanged;
            InitializeComponent();
        }

        void AgentGroupControlView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Assigning the view model raises this handler again, but the new value is no longer
            // an AgentGroup, so the wrap runs once instead of recursing.
            if (e.NewValue is AgentGroup)
            {
                this.DataContext = new AgentGroupControlViewModel(e.NewValue as AgentGroup, Extension.Instance.EmployeeAssistant);
            }
        }
    }
}
