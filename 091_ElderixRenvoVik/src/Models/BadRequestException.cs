/*
 * An exception type with a parameterless constructor and a message constructor.
 */
using System;

namespace Elderix.RenvoVik.Models
{
    public class BadRequestException : Exception
    {
        public BadRequestException()
        {
        }

        public BadRequestException(string message) : base(message)
        {
        }
    }
}
