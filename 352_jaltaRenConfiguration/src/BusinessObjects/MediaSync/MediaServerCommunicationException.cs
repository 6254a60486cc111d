using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
	/// <summary>
	/// This exception is used to indicate that communication with the media server failed.
	/// </summary>
	/// <remarks>
	/// Concrete subclasses should document which media server implementation it applies to.
	/// </remarks>
	[Serializable]
	public class MediaServerCommunicationException : MediaServerException
	{
		#region Construction

        /// <summary>
        /// Derives from MediaServerException so a catch of the general media server error also
        /// catches communication failures.
        /// </summary>
        public MediaServerCommunicationException()
		{}

		public MediaServerCommunicationException(string aMessage) : base(aMessage)
		{}

        public MediaServerCommunicationException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{}

		/// <summary>
		/// Constructor provided to support exception serialization.
		/// </summary>
		/// <param name="aInfo"></param>
		/// <param name="aContext"></param>
        public MediaServerCommunicationException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
		{}

		#endregion
	}
}
