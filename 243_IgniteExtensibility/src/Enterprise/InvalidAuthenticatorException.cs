/*
 * Exception whose message names an authentication type with no known server; authType must be
 * non-null.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class InvalidAuthenticatorException : Exception
    {
        public InvalidAuthenticatorException(Type authType)
            : base(string.Format("Requesting an authentication server for an unknown type {0}.", authType.Name))
        { }
    }
}
