using System;

namespace jaltaRen.MCC.Server.Common.Models {
    /// <summary>
    /// a custom exception used to describe instances where the caller attempted to load a system configured record (macro, signature, etc)
    /// that did not exist.  
    /// </summary>
    public class MissingRecordException : Exception {
        /// <summary>
        /// the Id of the record the caller attepted to load.
        /// </summary>
        public string RecordId { get; private set; }

        /// <summary>
        /// constructor.  create a new exception for the missing record problem.
        /// </summary>
        /// <param name="recordId">the Id of the record the caller attepted to load.</param>
        /// <param name="message">the error message</param>
        public MissingRecordException(string recordId, string message)
            : base(message) {
            // Kept separate from the message so handlers can report which record id was requested
            // without parsing text.
            this.RecordId = recordId;
        }
    }
}
