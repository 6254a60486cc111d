using System;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.ErrorHandling;
using jaltaRen.ResourceManager;
using jaltaRen.Tools;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Sends a DSPhoneNumber change set for update. The type name is part of the XML contract.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdatePhoneNumberDataRequest")]
    [Serializable]
    public class UpdatePhoneNumberDataRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        #region Private Member

        private DSPhoneNumber m_dataChangeSet;

        #endregion
        #region Public Properties
        public DSPhoneNumber DataChangeSet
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
