using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
	/// <summary>
	/// This exception is used indicate that the username/password configured for access to the media server is invalid.
	/// </summary>
	/// <remarks>
	/// Concrete subclasses should document which media server implementation it applies to.
	/// </remarks>
	[Serializable]
	public class MediaServerCredentialsException : MediaServerException
	{
		#region Construction

        /// <summary>
        /// Derives from MediaServerException so callers can tell bad credentials apart from other
        /// server failures, or catch both together.
        /// </summary>
        public MediaServerCredentialsException()
		{}

		public MediaServerCredentialsException(string aMessage) : base(aMessage)
		{}

        public MediaServerCredentialsException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{}

		/// <summary>
		/// Constructor provided to support exception serialization.
		/// </summary>
		/// <param name="aInfo"></param>
		/// <param name="aContext"></param>
        public MediaServerCredentialsException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
		{}

		#endregion
	}
}
