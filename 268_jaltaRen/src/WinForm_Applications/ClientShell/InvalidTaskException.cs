using System;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    /// <summary>
    /// An exception thrown if a Task requested fails.
    /// </summary>
    public class InvalidTaskException : Exception
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public InvalidTaskException()
        {
        }

        /// <summary>
        /// constructor with supplied message
        /// </summary>
        /// <param name="message"></param>
        public InvalidTaskException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// constructor with supplied message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public InvalidTaskException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
