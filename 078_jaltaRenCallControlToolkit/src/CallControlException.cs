/*
 * Base exception for this toolkit, carrying an ExceptionCode alongside the usual message and inner
 * exception. Every constructor chains to the three-argument one, which stores the code. Overloads
 * that take no code use ExceptionCode.Unknown.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    
    public class CallControlException : Exception
    {
        private ExceptionCode code;

        public ExceptionCode Code
        {
            get
            {
                return code;
            }
        }

        internal CallControlException() : this("A CallControlException has occurred", null, ExceptionCode.Unknown)
        {
        }

        internal CallControlException(Exception innerException) : this("A CallControlException has occurred", innerException, ExceptionCode.Unknown)
        {
        }

        internal CallControlException(string message, Exception innerException) : this(message, innerException, ExceptionCode.Unknown)
        {
        }

        internal CallControlException(string message, ExceptionCode code) : this(message, null, code)
        {
        }

        /// <summary>
        /// Unlike the other overloads, this one sets an empty message instead of the default text.
        /// </summary>
        internal CallControlException(Exception ex, ExceptionCode code) : this(string.Empty, ex, code)
        {
        }

        internal CallControlException(string message, Exception innerException, ExceptionCode code) : base(message, innerException)
        {
            this.code = code;
        }
    }
}
