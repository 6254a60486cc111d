/*
 * ConfigException subtype for a SIP address that is already in use. It offers only message and
 * inner-exception overloads.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class SipAddressInUseException : ConfigException
    {
        public SipAddressInUseException()
            : base()
        {

        }
        public SipAddressInUseException(string aMessage)
            : base(aMessage)
        {
        }

        public SipAddressInUseException(string aMessage, Exception aInnerException)
            : base(aMessage, aInnerException)
        {
        }

        /// <summary>
        /// The serialization constructor is public here, so ordinary code can call it as well as a
        /// formatter.
        /// </summary>
        public SipAddressInUseException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {
        }
    }
}
