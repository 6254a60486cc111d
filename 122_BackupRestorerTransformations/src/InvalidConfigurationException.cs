/*
 * Declares an internal exception type for configuration errors with the four standard
 * constructors: empty, message, message with inner exception, and the protected serialization
 * constructor that rebuilds the exception from SerializationInfo and StreamingContext.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace BackupRestorer.Transformations
{
	class InvalidConfigurationException : Exception
	{
		public InvalidConfigurationException()
			: base()
		{
			// do nothing
		}

		public InvalidConfigurationException(string aMessage)
			: base(aMessage)
		{
			// do nothing
		}


		public InvalidConfigurationException(string aMessage, Exception
			aInnerException)
			: base(aMessage, aInnerException)
		{
			// do nothing
		}


		protected InvalidConfigurationException(SerializationInfo aInfo, StreamingContext aContext )
			: base(aInfo, aContext)
		{
			// do nothing
		}

	}
}
