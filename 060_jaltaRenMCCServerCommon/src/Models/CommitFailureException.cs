using System;

namespace jaltaRen.MCC.Server.Common.Models
{
    /// <summary>
    /// Thrown when an update of an index record could not be committed within the allowed retries.
    /// </summary>
    public class CommitFailureException : Exception
    {
        /// <summary>
        /// The Id of the record whose update failed.
        /// </summary>
        public string RecordId { get; private set; }

        public CommitFailureException(string recordId, string message)
            : base(message)
        {
            RecordId = recordId;
        }
    }
}
