/*
 * Declares the request type that carries phone number changes to the service. Its whole payload is
 * one DSPhoneNumbers reference, held in a private field and accessed through DataChangeSet.
 */
using System;
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Tools;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Sends a DSPhoneNumbers change set for update. The type name is part of the XML contract.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdatePhoneNumberDataRequest")]
    [Serializable]
    public class UpdatePhoneNumberDataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region Private Member

        private DSPhoneNumbers m_dataChangeSet;

        #endregion
        #region Public Properties
        /// <summary>
        /// Neither copies nor validates, so it accepts any DSPhoneNumbers, null included, which is
        /// also its value after the parameterless constructor.
        /// </summary>
        public DSPhoneNumbers DataChangeSet
        {
            get { return m_dataChangeSet; }
            set { m_dataChangeSet = value; }
        }
        #endregion

        #region Constructors
        public UpdatePhoneNumberDataRequest()
        {
        }
        #endregion
    }
}
