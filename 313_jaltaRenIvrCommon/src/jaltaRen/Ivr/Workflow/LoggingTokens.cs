using jaltaRen.Framework.Common.Logging;
namespace jaltaRen.Ivr.Workflow
{
    /// <summary>
    /// Defines logging tokens that are used by ivr components.
    /// </summary>
    public class LoggingTokens
    {
        /// <summary>
        /// Token names are the strings logging configuration refers to; renaming one disconnects it
        /// from its settings.
        /// </summary>
        private const string cWorkflowTokenName = "vwmWorkflow";
        private const string cRealTimeTokenName = "vwmRealTime";

        /// <summary>
        /// Gets the IVR Manager service logging token.
        /// </summary>
        public static Token RealTime { get; private set; }

        /// <summary>
        /// Gets the workflow logging token.
        /// </summary>
        public static Token Workflow { get; private set; }

        /// <summary>
        /// Gets the performance logging token.
        /// </summary>
        public static Token Performance { get; private set; }

        /// <summary>
        /// Gets the reporting logging token
        /// </summary>
        public static Token Reporting { get; private set; }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static LoggingTokens()
        {
            // All four tokens are created once, when the type is first used.
            RealTime = new Token(cRealTimeTokenName);
            Workflow = new Token(cWorkflowTokenName);
            Performance = new Token("vwmPerformance");
            Reporting = new Token("vwmReporting");
        }
    }
}
