/*
 * Plays a greeting prompt and waits for speech recognition on the call through the IVoiceActions
 * extension. CacheMetadata binds the nine input arguments to runtime arguments so that their
 * values can be read from the context. BeginExecute reads every value and runs PerformAction on a
 * thread-pool thread through an asynchronous delegate invocation. PerformAction converts the
 * confidence from a percentage to a fraction and the timeouts from seconds to milliseconds, then
 * blocks until the provider's task ends. EndExecute schedules the next action, or logs a media
 * provider failure.
 */
using System;
using System.Activities;
using System.Diagnostics;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Speech;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// Activity to execute Prompts
    /// </summary>
    public class RecognizeSpeechAction : RoutingActivity
    {
        /// <summary>
        /// The parameter order must match PerformAction and the argument order in BeginExecute.
        /// ConfidenceThreshold is read as an int and widened to double when it is passed.
        /// </summary>
        private Action<IVoiceActions, IMediaRecord, Guid, bool, GrammarTypes, string, double, int, int, int, int>
            PerformActionDelegate;

        #region Input Properties

        public InArgument<Guid> GreetingPromptRefID { get; set; }

        public InArgument<bool> BargeInEnabled { get; set; }

        public InArgument<GrammarTypes> GrammarType { get; set; }
        
        public InArgument<string> SpeechGrammar { get; set; }
        
        public InArgument<int> ConfidenceThreshold { get; set; }

        public InArgument<int> NoSpeechTimeout { get; set; }

        public InArgument<int> RecognitionTimeout { get; set; }

        public InArgument<int> MinDigits { get; set; }

        public InArgument<int> MaxDigits { get; set; }
        #endregion

        #region Constructors

        public RecognizeSpeechAction()
        {
            IsAsync = true;
            PerformActionDelegate = PerformAction;
        }

        #endregion

        #region Methods
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // Each runtime argument is bound to its property and also added to the metadata. Get
            // in BeginExecute reads the values through these bindings.
            var greetingPromptIdInArgument = new RuntimeArgument("GreetingPromptRefID", typeof (Guid),
                ArgumentDirection.In);
            var bargeInEnabledInArgument = new RuntimeArgument("BargeInEnabled", typeof (bool), ArgumentDirection.In);
            var grammarTypeInArgument = new RuntimeArgument("GrammarType", typeof (GrammarTypes), ArgumentDirection.In);
            var speechGrammarInArgument = new RuntimeArgument("SpeechGrammar", typeof (string), ArgumentDirection.In);
            var confidenceInArgument = new RuntimeArgument("ConfidenceThreshold", typeof(int), ArgumentDirection.In);
            // The NoSpeechTimeout property is bound to a runtime argument named NoDigitTimeout, so
            // it appears under that name in the metadata.
            var noSpeechTimeoutInArgument = new RuntimeArgument("NoDigitTimeout", typeof(int), ArgumentDirection.In);
            var speechRecognitionTimeoutInArgument = new RuntimeArgument("RecognitionTimeout", typeof(int), ArgumentDirection.In);
            var minDigitsInArgument = new RuntimeArgument("MinDigits", typeof(int), ArgumentDirection.In);
            var maxDigitsInArgument = new RuntimeArgument("MaxDigits", typeof(int), ArgumentDirection.In);

            metadata.Bind(GreetingPromptRefID, greetingPromptIdInArgument);
            metadata.Bind(BargeInEnabled, bargeInEnabledInArgument);
            metadata.Bind(GrammarType, grammarTypeInArgument);
            metadata.Bind(SpeechGrammar, speechGrammarInArgument);
            metadata.Bind(ConfidenceThreshold, confidenceInArgument);
            metadata.Bind(NoSpeechTimeout, noSpeechTimeoutInArgument);
            metadata.Bind(RecognitionTimeout, speechRecognitionTimeoutInArgument);
            metadata.Bind(MinDigits, minDigitsInArgument);
            metadata.Bind(MaxDigits, maxDigitsInArgument);

            metadata.AddArgument(greetingPromptIdInArgument);
            metadata.AddArgument(bargeInEnabledInArgument);
            metadata.AddArgument(grammarTypeInArgument);
            metadata.AddArgument(speechGrammarInArgument);
            metadata.AddArgument(confidenceInArgument);
            metadata.AddArgument(noSpeechTimeoutInArgument);
            metadata.AddArgument(speechRecognitionTimeoutInArgument);
            metadata.AddArgument(minDigitsInArgument);
            metadata.AddArgument(maxDigitsInArgument);
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // All argument values are read here, on the workflow thread while the context is
            // valid, and copied into the delegate call.
            return PerformActionDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(), MediaRecord.Get(context), 
                GreetingPromptRefID.Get(context), BargeInEnabled.Get(context), GrammarType.Get(context), 
                SpeechGrammar.Get(context), ConfidenceThreshold.Get(context), NoSpeechTimeout.Get(context), 
                RecognitionTimeout.Get(context), MinDigits.Get(context), MaxDigits.Get(context), callback, state);
        }

        protected void PerformAction(IVoiceActions voiceMediaProvider, IMediaRecord mediaRecord, Guid promptId, bool bargeEnabled,
          GrammarTypes grammarType, string speechGrammar, double confidenceThreshold, int noSpeechTimeout,
          int recognitionTimeout, int minDigits, int maxDigits)
        {
            var sw = new Stopwatch();
            sw.Start();
            // The percentage becomes a fraction; for example, 75 becomes 0.75. The cast to double
            // keeps the division from truncating to zero.
            var confidenceThresholdMod = Convert.ToDouble((double)confidenceThreshold / 100);
            // Timeouts are given in seconds and sent in milliseconds; for example, 5 becomes 5000.
            voiceMediaProvider.PlayAndRecognizeSpeech(mediaRecord, promptId, bargeEnabled, grammarType, speechGrammar, confidenceThresholdMod,
                noSpeechTimeout * 1000, recognitionTimeout * 1000, minDigits, maxDigits).ContinueWith(
                 t =>
                 {
                     // A faulted task rethrows only its first inner exception. A cancelled task
                     // has no Exception, so it ends here without an error.
                     if (t.Exception != null)
                     {
                         throw t.Exception.InnerException;
                     }
                 }).GetAwaiter().GetResult();

            
            sw.Stop();
            
        }
        

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows whatever PerformAction threw. Only
                // MediaProviderFailureException is caught and logged, and ScheduleNextAction is
                // then skipped. Any other exception type leaves EndExecute.
                PerformActionDelegate.EndInvoke(result);
                ScheduleNextAction(context);
            }
            catch (MediaProviderFailureException ex)
            {
                Log(context, ex, true);
            }
        }

        #endregion

    }
}
