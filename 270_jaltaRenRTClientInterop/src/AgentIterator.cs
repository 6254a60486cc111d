#region

using System.Collections;
using System.Runtime.InteropServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

#endregion

namespace jaltaRen.RTClient.Interop
{
    #region IAgentIterator

    /// <summary>
    /// Dual COM interface; keep the GUID and member order stable for existing clients.
    /// </summary>
    [
    Guid("5E14077E-3A10-4c23-AEE8-F3E9E6C88D64"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAgentIterator
    {
        /// <summary>
        /// Resets the iterator
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the next agent.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="nodeID">The node ID.</param>
        /// <param name="reporting">The reporting.</param>
        /// <param name="name">The name.</param>
        /// <returns>True if the next element was enumerated, otherwise false</returns>
        bool GetNext(out string pkey, out int nodeID, out string reporting, out string name);
    }

    #endregion

    #region AgentIterator

    /// <summary>
    /// Used both for all agents and for the associated-agent list, whose enumerator is invalidated
    /// by the next GetAssociatedAgentIterator call.
    /// </summary>
    [
    Guid("6733EB30-E507-4720-9166-2A7D1495163B"),
    ClassInterface(ClassInterfaceType.None),
    ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter")
    ]
    public class AgentIterator : IAgentIterator
    {
        private IEnumerator m_enumerator;

        internal AgentIterator(IEnumerator enumerator)
        {
            m_enumerator = enumerator;
        }

        #region IAgentIterator Members

        /// <summary>
        /// Resets the iterator
        /// </summary>
        void IAgentIterator.Reset()
        {
            // For the associated-agent list, Reset fails once that list was refilled.
            m_enumerator.Reset();
        }

        /// <summary>
        /// Gets the next agent.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="nodeID">The node ID.</param>
        /// <param name="reporting">The reporting.</param>
        /// <param name="name">The name.</param>
        /// <returns>True if the next element was enumerated, otherwise false</returns>
        bool IAgentIterator.GetNext(out string pkey, out int nodeID, out string reporting, out string name)
        {
            bool result = false;

            if (m_enumerator.MoveNext())
            {
                DSYourSite.tblConfig_AgentRow agentRow = (DSYourSite.tblConfig_AgentRow)m_enumerator.Current;
                pkey = agentRow.Pkey.ToString();
                // A row without a parent node row throws here.
                nodeID = agentRow.tblEnterpriseConfig_NodeRow.NodeID;
                reporting = agentRow.Reporting;
                // Name is "Last, First", for example "Smith, Ann".
                name = string.Format("{0}, {1}", agentRow.LastName, agentRow.FirstName);
                result = true;
            }
            else
            {
                pkey = string.Empty;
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
