/*
 * Narrows the GetDataResponse payload to DSPhoneNumbers.
 */
using System;
using System.Xml.Serialization;


using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetPhoneNumberDataResponse")]
    [Serializable]
    public class GetPhoneNumberDataResponse : GetDataResponse
    {
        #region Constructors
        public GetPhoneNumberDataResponse()
        {
        }
        #endregion
        /// <summary>
        /// The getter uses as, so if base Data holds another type it reads as null instead of
        /// throwing.
        /// </summary>
        public new DSPhoneNumbers Data 
        { 
            get { return base.Data as DSPhoneNumbers; }
            set { base.Data = value; }
        }

        /// <summary>
        /// Installs a new, empty DSPhoneNumbers as Data.
        /// </summary>
        public override void CreateDataSet()
        {
            DSPhoneNumbers ds = new DSPhoneNumbers();
            Data = ds;
        }
    }
}
