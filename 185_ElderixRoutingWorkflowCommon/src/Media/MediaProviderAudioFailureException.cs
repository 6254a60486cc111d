using System;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Common.Media
{
    /// <summary>
    /// Media Provider exception, to be thrown upon detection that there is likely a problem with audio being
    /// streamed during a call. This is useful because this exception allows code to capture the specific file
    /// name that is likely causing the error.
    /// </summary>
    /// <remarks>
    /// A run-time exception thrown when a call is being processed that is caused by a problem with audio streaming.
    /// For instance, the announcement server may have been unable to load the audio file into memory for streaming.
    /// Therefore, we detect that an ADP (Activity Done) was returned much more quickly than expected leading us to
    /// believe there was a problem streaming audio.
    /// </remarks>
    public class MediaProviderAudioFailureException : MediaProviderFailureException
    {
        /// <summary>
        /// This is null when the parameterless or inner-exception constructor is used, so readers
        /// must check for null.
        /// </summary>
        public List<string> FileNames { get; set; }

        public MediaProviderAudioFailureException() :
            base()
        {
        }

        /// <summary>
        /// The list is stored by reference, so later changes by the caller are visible through this
        /// exception.
        /// </summary>
        public MediaProviderAudioFailureException(string message, List<string> fileNames) :
            base(message)
        {
            this.FileNames = fileNames;
        }

        public MediaProviderAudioFailureException(string message, System.Exception innerException) :
            base(message, innerException)
        {
        }
    }
}
