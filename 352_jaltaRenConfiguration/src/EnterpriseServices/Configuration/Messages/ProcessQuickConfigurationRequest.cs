/*
 * Request that submits quick configuration input for processing, with the same fields as
 * PreprocessQuickConfigurationRequest plus DataType, which marks Data with one of DT_File or
 * DT_Dir. QuickConfig is created empty on first read; the remaining properties pass values through
 * unchanged.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "ProcessQuickConfigurationRequest")]
    public class ProcessQuickConfigurationRequest : Request
    {
        private Guid m_MediaServer;
        private Types.QuickConfiguration m_QuickConfig;
        private byte[] m_Data;
        private DATETYPE m_DataType;
        private String[] m_AvailableMediaServersNames;

        /// <summary>
        /// DT_File is the first member, value 0, so a request whose DataType is never set reports
        /// DT_File.
        /// </summary>
        public enum DATETYPE { DT_File, DT_Dir };

        public DATETYPE DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }

        public byte[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        public Types.QuickConfiguration QuickConfig
        {
            get
            {
                // Null, whether initial or assigned, is swapped for a new, empty
                // QuickConfiguration on the next read.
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
