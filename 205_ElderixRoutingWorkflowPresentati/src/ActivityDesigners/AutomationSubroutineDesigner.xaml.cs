/*
 * Code-behind for the automation subroutine designer. After the XAML loads, each of two click
 * handlers takes one property of the designed activity's ModelItem. It passes that property to the
 * ActivityConfigurationProvider from the editing context, tagged with a request name.
 */
using System.Windows;
using System.Activities.Presentation.Model;

using Elderix.Routing.Workflow.Presentation.Dialogs;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for AutomationSubroutineDesigner.xaml
    /// </summary>
    public partial class AutomationSubroutineDesigner
    {
        #region Constructor(s)

        /// <summary>
        /// Constructs an instance of the AutomationSubroutineDesigner class.
        /// </summary>
        public AutomationSubroutineDesigner()
            : base()
        {
            InitializeComponent();
        }

        #endregion Constructor(s)

        #region Command / Event Handler(s)


        /// <summary>
        /// Targets the InputParameters property under the "SetInputParams" tag, so the provider can
        /// tell this request apart from the subroutine one.
        /// </summary>
        void ConfigInParams_Click(object sender, RoutedEventArgs e)
        {
            this.ModelItem.GetEditingContext().Services.GetService<ActivityConfigurationProvider>().RequestConfiguration(this.ModelItem.Properties["InputParameters"], "SetInputParams");
        }

        /// <summary>
        /// Same path as the input-parameter handler, but for the SubroutineId property under the
        /// "SetAutoSubroutine" tag.
        /// </summary>
        void ConfigSubroutine_Click(object sender, RoutedEventArgs e)
        {
            this.ModelItem.GetEditingContext().Services.GetService<ActivityConfigurationProvider>().RequestConfiguration(this.ModelItem.Properties["SubroutineId"], "SetAutoSubroutine");
        }

        #endregion Command / Event Handler(s)
    }
}
