using System.Windows;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using Elderix.Routing.Workflow.Presentation.Dialogs;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for AgentSurveyQuestionDesigner.xaml
    /// </summary>
    public partial class AgentSurveyQuestionDesigner
    {
        #region Constructor(s)

        /// <summary>
        /// Constructs an instance of the AgentSurveyQuestionDesigner class.
        /// </summary>
        public AgentSurveyQuestionDesigner()
            : base()
        {
            // Only loads the XAML template. The extra usings bring in no logic here.
            InitializeComponent();
        }
        #endregion Constructor(s)
    }
}
