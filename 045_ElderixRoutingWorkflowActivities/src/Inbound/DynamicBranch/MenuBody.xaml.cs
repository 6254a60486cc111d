namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    using System.Activities;

    using global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
    using global::Elderix.Routing.Workflow.Common.Media;

    public partial class MenuBody : Activity
    {
        #region Arguments

        /// <summary>
        /// When true, the caller's keypress may interrupt the prompt, so digits entered during
        /// playback are collected.
        /// </summary>
        public InArgument<bool> BargeIn { get; set; }

        public InArgument<VariableCollectionSetting> CollectedDataSettings { get; set; }

        public InArgument<int> MultiDigitDelay { get; set; }

        public InArgument<IMediaRecord> MediaRecord { get; set; }

        /// <summary>
        /// Time allowed for the first digit before no-input applies.
        /// </summary>
        public InArgument<int> NoDigitTimeout { get; set; }

        /// <summary>
        /// Holds the collected keypad digits.
        /// </summary>
        public OutArgument<string> CollectedDataOut { get; set; }

        #endregion Arguments
    }
}
