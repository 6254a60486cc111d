using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
	/// <summary>
	///Generic Exception raised if the interaction with a media server fails.
	/// </summary>
	[Serializable]
    public class MediaServerException : ConfigException
	{
		#region Construction

        public MediaServerException()
		{}

		public MediaServerException(string aMessage) : base(aMessage)
		{}

        public MediaServerException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{}

        /// <summary>
        /// Needed so derived exceptions can chain to it during deserialization.
        /// </summary>
        public MediaServerException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        { }

		#endregion
	}
}
