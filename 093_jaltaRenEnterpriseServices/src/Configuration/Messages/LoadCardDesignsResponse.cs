/*
 * Carries monitor card designs back to the caller as a DSMonitorCardDesign held in one settable
 * property.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// The response from a previous <see cref="LoadCardDesignsRequest"/>.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "LoadCardDesignsResponse")]
    public class LoadCardDesignsResponse : Response
    {
        #region Fields
        DSMonitorCardDesign m_cardDesignData;
        #endregion
        #region ctor
        /// <summary>
        /// Standard constructor
        /// </summary>
        public LoadCardDesignsResponse() 
        { 
        }
        #endregion
        #region Properties
        /// <summary>
        /// Null until assigned; the class creates no empty set on demand, so readers of a fresh
        /// response should check for null before use.
        /// </summary>
        public DSMonitorCardDesign CardDesignData
        {
            get { return m_cardDesignData; }
            set { m_cardDesignData = value; }
        }
        #endregion
    }
}
