using System;
using System.Security;

namespace jaltaRen.Common
{
    /// <summary>
    /// Exception thrown when one of the wrapped security objects is missing 
    /// or unavailable.
    /// </summary>
    public class ShellSecurityException : SecurityException
    {
        /// <summary>
        /// Creates a new <see cref="ShellSecurityException"/>.
        /// </summary>
        public ShellSecurityException()
        {
        }

        /// <summary>
        /// Creates a new <see cref="ShellSecurityException"/>.
        /// </summary>
        /// <param name="message">The message to appear for the exception.</param>
        public ShellSecurityException( string message )
            : base( message )
        {
        }
    }
}
