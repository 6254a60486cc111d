namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    using System.Activities;
    using System.Activities.Expressions;
    using System.Activities.Statements;

    using global::Elderix.Routing.Workflow.Activities.Actions;
    using global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
    using global::Elderix.Routing.Workflow.Common.Media;

    /// <summary>
    /// AskActivity's body: sends the question to the caller, then collects the answer (keyed
    /// digits or a text reply) within the no-digit timeout and the bounds of the collection
    /// settings, and hands it out as CollectedDataOut (empty on a timeout).
    /// </summary>
    public class AskBody : Activity
    {
        public InArgument<IMediaRecord> MediaRecord { get; set; }

        public InArgument<int> NoDigitTimeout { get; set; }

        public InArgument<VariableCollectionSetting> CollectedDataSettings { get; set; }

        public OutArgument<string> CollectedDataOut { get; set; }

        public InArgument<string> Question { get; set; }

        public AskBody()
        {
            this.Implementation = () => new Sequence
            {
                Activities =
                {
                    new SendDataAction
                    {
                        MediaRecord = new ArgumentValue<IMediaRecord>("MediaRecord"),
                        Message = new ArgumentValue<string>("Question")
                    },
                    new CollectDataActivity
                    {
                        MediaRecord = new ArgumentValue<IMediaRecord>("MediaRecord"),
                        NoDigitTimeout = new ArgumentValue<int>("NoDigitTimeout"),
                        InterDigitTimeout = new ArgumentValue<int>("NoDigitTimeout"),
                        MinimumDigits = new InArgument<int>(c => this.CollectedDataSettings.Get(c).MinDigitCollect),
                        MaximumDigits = new InArgument<int>(c => this.CollectedDataSettings.Get(c).MaxDigitCollect),
                        TerminatingDigit = new InArgument<string>(c => this.CollectedDataSettings.Get(c).TerminatingDigit),
                        TimersEnabled = true,
                        CollectedData = new ArgumentReference<string>("CollectedDataOut")
                    }
                }
            };
        }
    }
}
