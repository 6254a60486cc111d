/*
 * Designer whose layout comes from its markup on the shared template base. It adds only a public
 * static key string whose value matches its field name.
 */
using System.Activities.Presentation.Model;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for ConnectToCallerDesigner.xaml
    /// </summary>
    public partial class ConnectToCallerDesigner : MiActivityDesignerTemplate
    {

        #region Java Support
        public static string AssignSubroutine = "AssignSubroutine";
        #endregion
        public ConnectToCallerDesigner()
        {
            InitializeComponent();
        }
        }

}
