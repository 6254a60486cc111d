/*
 * Recognition completion causes and one interpretation result record; Success is zero and is the
 * default.
 */
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Common.MRCP
{
    public enum RecogCompletionCause
    {
        Success = 0,
        NoMatch = 1,
        Timeout = 2,
        UnsupprtedLanguage = 3,
        GrammarFailure = 4,
        Error = 5,
        SilenceTimeout = 6,
        MaxSpeechTimeout = 7
    }

    /// <summary>
    /// A struct, so copies are independent except for Instances, a shared List reference that is
    /// null in default(SpeechInterpretation).
    /// </summary>
    public struct SpeechInterpretation
    {
        public string Mode;
        public string Grammar;
        public string Input;
        public List<string> Instances;
        public double Confidence;
    }
}
