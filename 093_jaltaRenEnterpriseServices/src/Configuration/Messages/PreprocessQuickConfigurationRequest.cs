/*
 * Carries the inputs for preprocessing a quick configuration: raw bytes, a QuickConfiguration
 * object, a media server id and a list of server names.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "PreprocessQuickConfigurationRequest")]
    public class PreprocessQuickConfigurationRequest : Request
    {
        #region Fields
        /// <summary>
        /// Guid.Empty until MediaServerID is set.
        /// </summary>
        Guid m_MediaServer;
        QuickConfiguration m_QuickConfig;
        byte[] m_Data;
        #endregion
        /// <summary>
        /// Null until set, as is Data; neither array is checked or copied by these properties,
        /// which store the caller's reference.
        /// </summary>
        string[] m_AvailableMediaServersNames;
        public byte[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
        public QuickConfiguration QuickConfig
        {
            get
            {
                // Created on first read so callers can set members on QuickConfig without null
                // checks.
                if ( m_QuickConfig == null )
                {
                    m_QuickConfig = new QuickConfiguration();
                }
                return m_QuickConfig;
            }
            // Accepts null; the next read then creates a fresh, empty QuickConfiguration rather
            // than returning null.
            set { m_QuickConfig = value; }
        }
        public Guid MediaServerID
        {
            get { return m_MediaServer; }
            set { m_MediaServer = value; }
        }
        public string[] AvailableMediaServersNames
        {
            get { return m_AvailableMediaServersNames; }
            set { m_AvailableMediaServersNames = value; }
        }
    }
}
