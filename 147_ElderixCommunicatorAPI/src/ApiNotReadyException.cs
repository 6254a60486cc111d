/*
 * Parameterless exception with a fixed message, so callers can't add details.
 */
using System;

namespace Elderix.Communicator.API
{
    public class ApiNotReadyException : Exception
    {
        public ApiNotReadyException() : base("UCA API is not ready or not licensed.")
        { 
        }
    }
}
