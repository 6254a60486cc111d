using System;

namespace jaltaRen.MCC.Server.Common.Models {
    /// <summary>
    /// execption thrown if the email content is too length
    /// </summary>
    public class ContentTooLongException : Exception {
        /// <summary>
        /// constructor.  create a new ContentTooLongException
        /// </summary>
        public ContentTooLongException()
            : base("content_too_long_exception") {
        }
    }
}
