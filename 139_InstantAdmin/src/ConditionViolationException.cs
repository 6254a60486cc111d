/*
 * Exception that carries an InstantAdminReturnCode with its message. Checks deep in the program
 * use it to choose the exit code that Main returns when it catches the exception.
 */
using System;

namespace InstantAdmin
{
    class ConditionViolationException : Exception
    {
        public InstantAdminReturnCode ReturnCode { get; private set; }

        public ConditionViolationException(InstantAdminReturnCode aReturnCode, string aDisplayMessage)
            : base(aDisplayMessage)
        {
            ReturnCode = aReturnCode; 
        }

        protected ConditionViolationException(System.Runtime.Serialization.SerializationInfo aInfo, 
            System.Runtime.Serialization.StreamingContext aContext) : base(aInfo, aContext)
        {
        }
    }
}
