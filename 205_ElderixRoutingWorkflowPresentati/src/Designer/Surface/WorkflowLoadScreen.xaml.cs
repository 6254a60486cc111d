/*
 * A load-screen user control that exposes an EditingContext dependency property. The design
 * surface sets it; assigning it only stores the value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.Designer.Surface
{
    /// <summary>
    /// Interaction logic for WorkflowLoadScreen.xaml
    /// </summary>
    public partial class WorkflowLoadScreen : UserControl
    {
        /// <summary>
        /// The change callback HostChanged has an empty body, so context assignments have no
        /// further effect here.
        /// </summary>
        public static DependencyProperty ContextProperty = DependencyProperty.Register("Context", typeof(System.Activities.Presentation.EditingContext), typeof(WorkflowLoadScreen), new PropertyMetadata(new PropertyChangedCallback(HostChanged)));

        public System.Activities.Presentation.EditingContext Context
        {
            get { return (System.Activities.Presentation.EditingContext)this.GetValue(ContextProperty); }
            set { this.SetValue(ContextProperty, value); }
        }

        public WorkflowLoadScreen()
        {
            InitializeComponent();
        }

        private static void HostChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {

        }
    }
}
