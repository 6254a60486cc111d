/*
 * Exception carrying an error message plus an optional message size string; the one-argument
 * constructor chains to the two-argument one with an empty size.
 */
using System;

namespace jaltaRen.MCC.Server.Common.Models {
    public class MessageSizeLimitExceededException : Exception {
        public MessageSizeLimitExceededException(string error)
            : this(error, string.Empty) {
        }

        /// <summary>
        /// Public field, not a property; stays empty when the one-argument constructor is used.
        /// </summary>
        public string MessageSize = string.Empty;

        public MessageSizeLimitExceededException(string error, string messageSize)
            : base(error) {
            this.MessageSize = messageSize;
        }
    }
}
