/*
 * Returns a WorkItemData whose RequestedData string holds a DSVA as XML. DataChangeSet offers a
 * typed view that parses that string on read and rewrites it on assignment.
 */
using System;
using System.Xml.Serialization;
using System.IO;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Tools;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [Serializable]
    public class AquireVADataJobResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Private Members
        private WorkItemData m_workItem;
        #endregion

        #region Public Properties
        public WorkItemData WorkItem
        {
            get { return m_workItem; }
            set { m_workItem = value; }
        }

        /// <summary>
        /// Excluded from XML serialization, so the data set is sent only once, as the WorkItem's
        /// RequestedData text.
        /// </summary>
        [XmlIgnore]
        public DSVA DataChangeSet
        {
            get
            {
                // Returns null when there is no work item or RequestedData is null or empty.
                // Otherwise each read builds a new DSVA, so edits to it are lost unless the result
                // is assigned back.
                DSVA dsVA = null;
                if (m_workItem != null &&
                    !string.IsNullOrEmpty(m_workItem.RequestedData))
                {
                    dsVA = new DSVA();
                    using (StringReader strReader = new StringReader(m_workItem.RequestedData))
                    {
                        dsVA.ReadXml(strReader);
                    }
                }
                return dsVA;
            }
            set
            {
                if (m_workItem != null)
                {
                    // A null value throws here, because GetXml is called on it.
                    string x = value.GetXml();

                    m_workItem.RequestedData = x;
                }
                else
                {
                    // Assigning before WorkItem is set throws, so WorkItem must be set first.
                    throw new ArgumentException("You must have a valid work item before assigning the datachangeset");
                }
            }
        }

        #endregion

        #region Constructors
        public AquireVADataJobResponse():base()
        {
        }
        #endregion
    }
}
