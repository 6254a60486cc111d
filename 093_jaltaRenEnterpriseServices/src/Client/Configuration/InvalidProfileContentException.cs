using System;

namespace jaltaRen.EnterpriseServices.Client.Configuration
{
    /// <summary>
    /// This exception gets thrown if the profile content holds no profile entry.
    /// </summary>
    public class InvalidProfileContentException : Exception
    {
        #region Constructors

        /// <summary>
        /// Instantiates a new instance of this exception.
        /// </summary>
        public InvalidProfileContentException() : base() { }

        /// <summary>
        /// Instantiates a new instance of this exception.
        /// </summary>
        /// <param name="message"></param>
        public InvalidProfileContentException(string message) : base(message) { }

        #endregion

    }
}
