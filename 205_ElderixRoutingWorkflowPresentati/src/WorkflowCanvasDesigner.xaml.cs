/*
 * Code-behind for the workflow canvas designer. It builds the visual tree defined in markup and
 * sets the localized placeholder text that the sequence presenter shows when it has no activities.
 */
using System.Activities;
using System.Activities.Presentation.Hosting;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.Toolbox;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.Components;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using Elderix.Routing.Workflow.Presentation.Properties;

namespace Elderix.Routing.Workflow.Presentation
{
    /// <summary>
    /// Interaction logic for WorkflowCanvasDesigner.xaml
    /// </summary>
    public partial class WorkflowCanvasDesigner : MiActivityDesignerTemplate, IRehostedActivityDesigner
    {
        #region Constructors

        public WorkflowCanvasDesigner()
        {
            InitializeComponent();
            // SequencePresenter exists only after InitializeComponent has run, so the hint text
            // has to be assigned after that call.
            this.SequencePresenter.HintText = Properties.Resources.DropActivitiesHere;
        }

        #endregion Constructors
    }
}
