/*
 * Signals a wrong argument count; Main catches it and shows its message.
 */
using System;

namespace ResetZenvafenUserPassword
{
    class MissingArgumentException : Exception
    {
        public MissingArgumentException(string aDisplayMessage) : base (aDisplayMessage)
        {
        }
    }
}
