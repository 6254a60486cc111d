namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    using System;
    using System.Activities;
    using System.Activities.Presentation.Model;
    using System.Activities.Statements;
    using System.Linq.Expressions;
    using global::Elderix.Routing.Workflow.Activities.PlayPrompt;
    using global::Elderix.Routing.Workflow.Activities.RecordMessage;
    using global::Elderix.Routing.Workflow.Activities.RetrieveText;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.ServiceDiscovery;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using global::Elderix.Routing.Workflow.Reports.Messages;

    /// <summary>
    /// Interaction logic for RecordBody.xaml
    /// </summary>
    public partial class RecordBody
    {
        /// <summary>
        /// Prompt played after recording. Guid identifies the prompt, not its content.
        /// </summary>
        public InArgument<Guid> ConfirmationPrompt { get; set; }
        public InArgument<IMediaRecord> MediaRecord { get; set; }
        public InArgument<string> Filename { get; set; }
        /// <summary>
        /// Maximum recording length; units are set by the recorder.
        /// </summary>
        public InArgument<int> RecordingTimeout { get; set; }
        /// <summary>
        /// Key that ends recording early. Defaults to ONE in RecordBody.xaml when not bound.
        /// </summary>
        public InArgument<eDigitNoDefault> TerminatingDigit { get; set; }
        public InArgument<Guid> InstructionPrompt { get; set; }
        /// <summary>
        /// Receives the data the caller entered once the step completes.
        /// </summary>
        public OutArgument<string> CollectedDataOut { get; set; }
    }
}
