/*
 * Response reporting the result of preprocessing a quick configuration as eight int counts of
 * forms, one each for the AgentGroup, Queue, Extension, Trunk, TrunkGroup, TelDir, OpsManTelDir
 * and unknown kinds, plus a list of media server names tied by its name to TelDir forms. Every
 * property is a plain field pass-through with no range check.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "PreprocessQuickConfigurationResponse")]
    public class PreprocessQuickConfigurationResponse : Response
    {
        private int m_numberofAgentGroupForms;
        private int m_numberofQueueForms;
        private int m_numberofExtensionForms;
        private int m_numberofTrunkForms;
        private int m_numberofTrunkGroupForms;
        private int m_numberofTelDirForms;
        private int m_numberofOpsManTelDirForms;
        /// <summary>
        /// Named in the singular, unlike the other counts, and the XML element follows the property
        /// name NumberofUnknownForm as written.
        /// </summary>
        private int m_numberofUnknownForm;
        /// <summary>
        /// Left null until set, unlike the counts, which default to 0; a caller reading it needs a
        /// null check if the response was built without setting it.
        /// </summary>
        private List<String> m_MediaServersatTelDirForm;
        public List<String> MediaServersatTelDirForm
        {
            get { return m_MediaServersatTelDirForm; }
            set { m_MediaServersatTelDirForm = value; }
        }

        public int NumberofOpsManTelDirForms
        {
            get { return m_numberofOpsManTelDirForms; }
            set { m_numberofOpsManTelDirForms = value; }
        }
        
        public int NumberofTelDirForms
        {
            get { return m_numberofTelDirForms; }
            set { m_numberofTelDirForms = value; }
        }
        public int NumberofTrunkGroupForms
        {
            get { return m_numberofTrunkGroupForms; }
            set { m_numberofTrunkGroupForms = value; }
        }
        public int NumberofTrunkForms
        {
            get { return m_numberofTrunkForms; }
            set { m_numberofTrunkForms = value; }
        }
        public int NumberofExtensionForms
        {
            get { return m_numberofExtensionForms; }
            set { m_numberofExtensionForms = value; }
        }
        public int NumberofQueueForms
        {
            get { return m_numberofQueueForms; }
            set { m_numberofQueueForms = value; }
        }
        public int NumberofAgentGroupForms
        {
            get { return m_numberofAgentGroupForms; }
            set { m_numberofAgentGroupForms = value; }
        }
        public int NumberofUnknownForm
        {
            get { return m_numberofUnknownForm; }
            set { m_numberofUnknownForm = value; }
        }
    }
}
