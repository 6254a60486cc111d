/*
 * Declares a workflow activity that takes prompts, a media record, a filename, a recording timeout
 * and a terminating digit as inputs and returns collected data as output. Its body is loaded into
 * the instance by InitializeComponent, which both the constructor and EndInit call.
 */
namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.Activities.Presentation.Model;
    using System.Activities.Statements;
    using System.Linq.Expressions;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Telephony;

    /// <summary>
    /// Interaction logic for RecordBody.xaml
    /// </summary>
    public partial class RecordBody
    {
        public InArgument<Guid> ConfirmationPrompt { get; set; }
        public InArgument<IMediaRecord> MediaRecord { get; set; }
        public InArgument<string> Filename { get; set; }
        public InArgument<int> RecordingTimeout { get; set; }
        public InArgument<eDigitNoDefault> TerminatingDigit { get; set; }
        public InArgument<Guid> InstructionPrompt { get; set; }
        public OutArgument<string> CollectedDataOut { get; set; }
    }

    /// <summary>
    /// The XAML build task's half of RecordBody.xaml (it was not in the tree): the activity
    /// class, and loading the compiled RecordBody.g.xaml into the instance.
    /// </summary>
    public partial class RecordBody : Activity, ISupportInitialize
    {
        /// <summary>
        /// This flag is set before loading, so only the first InitializeComponent call loads
        /// content.
        /// </summary>
        private bool _contentLoaded;

        public RecordBody()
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
            XamlStaticHelperNamespace._XamlStaticHelper.LoadComponent(typeof(RecordBody), this);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            // If the constructor already loaded the content, the flag makes this call do nothing.
            this.InitializeComponent();
        }
    }
}
