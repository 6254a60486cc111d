/*
 * MenuBody is a workflow activity whose body is loaded from a XAML component into each new
 * instance. Callers pass it barge-in, timing, media and collected-data settings and receive the
 * collected data as a string. The constructor and ISupportInitialize.EndInit both route through
 * InitializeComponent, which loads only once.
 */
namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    using System.Activities;
    using System.ComponentModel;

    using global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
    using global::Elderix.Routing.Workflow.Common.Media;

    public partial class MenuBody : Activity
    {
        #region Arguments

        public InArgument<bool> BargeIn { get; set; }

        public InArgument<VariableCollectionSetting> CollectedDataSettings { get; set; }

        public InArgument<int> MultiDigitDelay { get; set; }

        public InArgument<IMediaRecord> MediaRecord { get; set; }

        public InArgument<int> NoDigitTimeout { get; set; }

        public OutArgument<string> CollectedDataOut { get; set; }

        #endregion Arguments
    }

    /// <summary>
    /// The XAML build task's half of MenuBody (it was not in the tree): loading the compiled
    /// MenuBody.g.xaml into the instance, and the state the compiled expressions share.
    /// </summary>
    public partial class MenuBody : ISupportInitialize
    {
        /// <summary>
        /// Set before loading, so a second call to InitializeComponent returns early instead of
        /// loading the component over the same instance again.
        /// </summary>
        private bool _contentLoaded;

        private bool forImplementation = true;

        private Activity rootActivity;

        private object dataContextActivities;

        public MenuBody()
        {
            this.InitializeComponent();
        }

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            XamlStaticHelperNamespace._XamlStaticHelper.LoadComponent(typeof(MenuBody), this);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        /// <summary>
        /// The constructor has already loaded the component, so this call normally returns at the
        /// _contentLoaded check.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the fixed string "C#" regardless of instance state.
        /// </summary>
        public string GetLanguage()
        {
            return "C#";
        }
    }
}
