#region

using System;
using System.Collections;
using System.Runtime.InteropServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

#endregion

namespace jaltaRen.RTClient.Interop
{
    #region IQueueIterator
    /// <summary>
    /// Dual COM interface whose GUID and member order must stay stable for existing clients.
    /// </summary>
    [
    Guid("9EB8176E-CF8F-4c0a-9BEE-45B5F716F59B"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IQueueIterator
    {
        /// <summary>
        /// Resets the iterator
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the next queue information
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="nodeID">The node ID.</param>
        /// <param name="dialable">The dialable.</param>
        /// <param name="reporting">The reporting.</param>
        /// <param name="name">The name.</param>
        ///<returns>True if the next element was enumerated, otherwise false</returns>
        bool GetNext(out string pkey, out int nodeID, out string dialable, out string reporting, out string name);
    }
    #endregion
    #region QueueIterator
    /// <summary>
    /// Wraps an enumerator over queue rows of the DataSet that was current when the iterator was
    /// created.
    /// </summary>
    [
    Guid("0A6C6D30-5883-4592-9D28-C5FE612377C3"),
    ClassInterface(ClassInterfaceType.None),
    ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter")
    ]
    public class QueueIterator : IQueueIterator
    {
        private IEnumerator m_enumerator;

        internal QueueIterator(IEnumerator enumerator)
        {
            m_enumerator = enumerator;
        }

        #region IQueueIterator Members

        /// <summary>
        /// Resets the iterator
        /// </summary>
        void IQueueIterator.Reset()
        {
            // Fails when the queue table changed after the iterator was made.
            m_enumerator.Reset();
        }

        /// <summary>
        /// Gets the next queue information
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="nodeID">The node ID.</param>
        /// <param name="dialable">The dialable.</param>
        /// <param name="reporting">The reporting.</param>
        /// <param name="name">The name.</param>
        ///<returns>True if the next element was enumerated, otherwise false</returns>
        bool IQueueIterator.GetNext(out string pkey, out int nodeID, out string dialable, out string reporting, out string name)
        {
            bool result = false;

            // Each element must be a queue row; the cast throws otherwise.
            if (m_enumerator.MoveNext())
            {
                DSYourSite.tblConfig_QueueRow queueRow = (DSYourSite.tblConfig_QueueRow)m_enumerator.Current;
                pkey = queueRow.Pkey.ToString();
                // Follows the parent node relation, so a queue with no node row throws here.
                nodeID = queueRow.tblEnterpriseConfig_NodeRow.NodeID;
                dialable = queueRow.Dialable;
                reporting = queueRow.Reporting;
                name = queueRow.Name;
                result = true;
            }
            else
            {
                // The out values are filled with empty strings and zero when the end is reached,
                // since COM out values must always be set.
                pkey = string.Empty;
                dialable = string.Empty;
                reporting = string.Empty;
                name = string.Empty;
                nodeID = 0;
                result = false;
            }
            return result;
        }

        #endregion
    }

    #endregion
}
