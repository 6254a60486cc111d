using System;
using System.Collections;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
	/// <summary>
	/// Exception is used whenever an endpoint is in use (In use, specifically indicates that the endpoint is deleted.)
	/// </summary>
	[Serializable]
	public class MediaServerEndpointInUseException : UniqueConstraintException
	{
		#region Constructors

		public MediaServerEndpointInUseException()
		{
		}

        /// <summary>
        /// The constraints table is handed to the base, which is expected to describe the
        /// conflicting values.
        /// </summary>
        public MediaServerEndpointInUseException(Hashtable aConstraints) : base(aConstraints)
        {
        }

        public MediaServerEndpointInUseException(string aMessage) : base(aMessage)
		{
		}

        public MediaServerEndpointInUseException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{
		}

		/// <summary>
		/// Needed so the exception can cross a serialization boundary; without it deserialization
		/// would fail.
		/// </summary>
		public MediaServerEndpointInUseException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
		{
		}
	}
	#endregion  	
}
