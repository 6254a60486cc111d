/*
 * Workflow designer on the platform designer base that refuses delete, cut and drops onto itself
 * by marking the routed queries and events as handled.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using Elderix.Routing.Workflow.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation;
using System.Windows.Input;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for FailureDesigner.xaml
    /// </summary>
    public partial class FailureDesigner : System.Activities.Presentation.ActivityDesigner
    {
        public FailureDesigner()
        {
            InitializeComponent();
            MinWidth = 100;
        }

        private void DesignerDeleteCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disables the command here and stops the query from routing further, so no enclosing
            // element can re-enable it; the cut handler below does the same.
            e.ContinueRouting = false;
            e.CanExecute = false;
            e.Handled = true;
        }
        private void DesignerCutCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.ContinueRouting = false;
            e.CanExecute = false;
            e.Handled = true;
        }

        private void ActivityDesigner_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            
        }

        private void ActivityDesigner_PreviewDrop(object sender, System.Windows.DragEventArgs e)
        {
            // Marking the tunneling preview handled stops the drop before the designer or any
            // child can accept dragged items.
            e.Handled = true;
        }
    }
}
