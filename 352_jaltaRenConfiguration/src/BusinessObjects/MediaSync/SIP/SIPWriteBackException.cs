/*
 * Exception type for failed SIP write-backs to FreeSwitch, with the usual constructors and
 * serialization support.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
    [Serializable]
    public class SIPWriteBackException : ConfigException
    {
        #region Public Constructors

        public SIPWriteBackException()
        {
        }

        public SIPWriteBackException(string message)
            : base(message)
        {
        }

        public SIPWriteBackException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed with [Serializable] so the exception can be rebuilt when it is deserialized.
        /// </summary>
        public SIPWriteBackException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {
        }

        #endregion Public Constructors
    }
}
