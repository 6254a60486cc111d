// Sms.Common exceptions, written from their callers in 355 (the first commit does not hold the
// Sms.Common library).
using System;

namespace Sms.Common.Exceptions
{
    public class ConfigChangeTimeoutException : Exception
    {
        public ConfigChangeTimeoutException(string message) : base(message) { }
    }

    public class SendSmsException : Exception
    {
        public SendSmsException(string message) : base(message) { }
    }

    /// <summary>The configuration text as a whole could not be read.</summary>
    public class InvalidServiceConfigurationException : Exception
    {
        public InvalidServiceConfigurationException(string configuration, string message, Exception inner = null)
            : base(message, inner)
        {
            Configuration = configuration;
        }

        public string Configuration { get; }
    }

    /// <summary>One connection of the configuration is invalid.</summary>
    public class InvalidConnectionConfigurationException : Exception
    {
        public InvalidConnectionConfigurationException(string configuration, string message)
            : base(message)
        {
            Configuration = configuration;
        }

        public string Configuration { get; }
    }

    public class ConnectionCreationException : Exception
    {
        public ConnectionCreationException(string phoneNumber, string format, params object[] args)
            : base(args == null || args.Length == 0 ? format : string.Format(format, args))
        {
            PhoneNumber = phoneNumber;
        }

        public ConnectionCreationException(string phoneNumber, string message, Exception inner)
            : base(message, inner)
        {
            PhoneNumber = phoneNumber;
        }

        public ConnectionCreationException(Exception inner, string phoneNumber, string message)
            : this(phoneNumber, message, inner)
        {
        }

        public string PhoneNumber { get; }
    }

    public class SaveConfigurationException : Exception
    {
        public SaveConfigurationException(string filePath, string message, Exception inner = null)
            : base(message, inner)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }
    }
}
