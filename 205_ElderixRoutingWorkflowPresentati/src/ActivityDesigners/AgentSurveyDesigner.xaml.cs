namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for AgentSurveyDesigner.xaml
    /// </summary>
    public partial class AgentSurveyDesigner
    {

        #region Constructor(s)

        /// <summary>
        /// Constructs an instance of the AgentSurveyDesigner class.
        /// </summary>
        public AgentSurveyDesigner()
            : base()
        {
            // Loads the XAML template; this designer adds no behaviour of its own.
            InitializeComponent();
        }

        #endregion Constructor(s)

    }
}
