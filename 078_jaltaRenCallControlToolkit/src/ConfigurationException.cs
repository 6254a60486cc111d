/*
 * Configuration-failure exception. Each constructor passes ExceptionCode.Configuration to
 * CallControlException, using a default message when none is given.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    
    public class ConfigurationException : CallControlException
    {
        internal ConfigurationException() : this("A ConfigurationException has occurred")
        {
        }

        internal ConfigurationException(string message) : base(message, null, ExceptionCode.Configuration)
        {
        }

        internal ConfigurationException(Exception innerException) : base("A ConfigurationException has occurred", innerException, ExceptionCode.Configuration)
        {
        }
    }
}
