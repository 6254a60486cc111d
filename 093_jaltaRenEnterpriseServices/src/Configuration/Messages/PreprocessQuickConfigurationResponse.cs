/*
 * Returns the outcome of a quick configuration preprocessing pass as a set of per-category form
 * counts plus a list of media server names.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "PreprocessQuickConfigurationResponse")]
    public class PreprocessQuickConfigurationResponse : Response
    {
        #region Fields
        /// <summary>
        /// All eight counters start at zero and are plain ints with no range checks, so a negative
        /// or inconsistent value set by the producer is passed on as is.
        /// </summary>
        int m_numberofAgentGroupForms;
        int m_numberofQueueForms;
        int m_numberofExtensionForms;
        int m_numberofTrunkForms;
        int m_numberofTrunkGroupForms;
        int m_numberofTelDirForms;
        int m_numberofOpsManTelDirForms;
        /// <summary>
        /// Separate from the other counters; nothing in this class adds it to or derives it from
        /// them.
        /// </summary>
        int m_numberofUnknownForm;
        /// <summary>
        /// Null until set; no getter creates an empty list, so a reader must allow for null when
        /// the producer assigned nothing.
        /// </summary>
        List<string> m_MediaServersatTelDirForm;
        #endregion
        public List<string> MediaServersatTelDirForm
        {
            get { return m_MediaServersatTelDirForm; }
            set { m_MediaServersatTelDirForm = value; }
        }
        /// <summary>
        /// NumberofOpsManTelDirForms and NumberofTelDirForms are independent fields; nothing here
        /// makes one part of the other.
        /// </summary>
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
