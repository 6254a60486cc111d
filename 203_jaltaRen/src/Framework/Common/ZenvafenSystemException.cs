using System;

namespace jaltaRen.Framework.Common
{
    /// <summary>
    /// An exception that carries a ZenvafenSystemMessage. The logger reads the message to decide
    /// whether the event still goes to the event viewer or is suspended.
    /// </summary>
    public class ZenvafenSystemException : Exception
    {
        public ZenvafenSystemException(ZenvafenSystemMessage aSystemMessage)
            : base(aSystemMessage == null ? null : aSystemMessage.ToString())
        {
            SystemMessage = aSystemMessage;
        }

        public ZenvafenSystemException(ZenvafenSystemMessage aSystemMessage, Exception aInnerException)
            : base(aSystemMessage == null ? null : aSystemMessage.ToString(), aInnerException)
        {
            SystemMessage = aSystemMessage;
        }

        public ZenvafenSystemMessage SystemMessage { get; private set; }
    }
}
