/*
 * Request that passes quick configuration input for preprocessing: raw bytes in Data, a
 * QuickConfiguration object, a media server id and the names of the available media servers. Only
 * QuickConfig does any work; the other properties store and return values as given, so Data and
 * the name array may be null.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "PreprocessQuickConfigurationRequest")]
    public class PreprocessQuickConfigurationRequest : Request
    {
        private Guid m_MediaServer;
        private Types.QuickConfiguration m_QuickConfig;
        private byte[] m_Data;
        private String[] m_AvailableMediaServersNames;

        public byte[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        public Types.QuickConfiguration QuickConfig
        {
            get
            {
                // Creates an empty QuickConfiguration on read, and an assigned null is replaced
                // again on the next read, so callers never see null here.
                if (m_QuickConfig == null)
                    m_QuickConfig = new Types.QuickConfiguration();
                return m_QuickConfig;
            }
            set { m_QuickConfig = value; }
        }
        
        public Guid MediaServerID
        {
            get { return m_MediaServer; }
            set { m_MediaServer = value; }
        }
        public String[] AvailableMediaServersNames
        {
            get { return m_AvailableMediaServersNames; }
            set { m_AvailableMediaServersNames = value; }
        }
        
    }
}
