/*
 * Exception that only passes a caller's message on to the base Exception.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class InvalidMediaActionException : Exception
    {
        public InvalidMediaActionException(string message) : base(message)
        {
        }
    }
}
