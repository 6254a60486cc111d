/*
 * Defines the memberless response to a phone number update, plus a static Empty property.
 */
using System;
using System.Xml.Serialization;


namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdatePhoneNumberDataResponse")]
    [Serializable]
    public class UpdatePhoneNumberDataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructors
        public UpdatePhoneNumberDataResponse()
        {
        }

        #endregion
        #region Public Properties
        /// <summary>
        /// Builds a new response on every read, so changing one result does not affect what later
        /// reads return.
        /// </summary>
        public static UpdatePhoneNumberDataResponse Empty
        {
            get { return new UpdatePhoneNumberDataResponse(); }
        }
        #endregion
    }
}
