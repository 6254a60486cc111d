/*
 * Gives callers a distinct exception type to catch, optionally carrying a message.
 */
using System;

namespace jaltaRen
{
    public class PrivilegeException : Exception
    {
        public PrivilegeException()
            : base()
        {
        }

        public PrivilegeException(string message)
            : base(message)
        {
        }
    }
}
