#region

using System.Runtime.InteropServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using System.Collections;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

#endregion

namespace jaltaRen.RTClient.Interop
{
    #region IMediaServerIterator

    /// <summary>
    /// Dual interface, so late-bound and early-bound COM clients both call it; the GUID and member
    /// order must stay unchanged for existing clients.
    /// </summary>
    [
    Guid("5FF53D4D-3222-4839-8ECA-B873BE531C1D"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IMediaServerIterator
    {
        /// <summary>
        /// Resets the iterator
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the next.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="nodeID">The node ID.</param>
        /// <param name="name">The name.</param>
        /// <param name="ipAddress">The IP address.</param>
        /// <param name="port">The port.</param>
        /// <param name="nodeType">Type of the node. see BAL::NodeTypes</param>
        /// <returns>
        /// True if the next element was enumerated, otherwise false
        /// </returns>
        bool GetNext(out string pkey, out int nodeID, out string name, out string ipAddress, out int port, out int nodeType);
    }

    #endregion

    #region MediaServerIterator

    /// <summary>
    /// Created only by DBConfig around a DataTable row enumerator. The ProgId is the same one
    /// DBConfig declares.
    /// </summary>
    [
    Guid("02EED972-1344-44ec-8360-308817C9EF60"),
    ClassInterface(ClassInterfaceType.None),
    ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter")
    ]
    public class MediaServerIterator : IMediaServerIterator
    {
        private IEnumerator m_enumerator;

        internal MediaServerIterator(IEnumerator enumerator)
        {
            m_enumerator = enumerator;
        }

        #region IMediaServerIterator Members

        /// <summary>
        /// Resets the iterator
        /// </summary>
        void IMediaServerIterator.Reset()
        {
            // Restarts from before the first row; a DataTable enumerator fails on Reset or
            // MoveNext once rows were added or removed after it was created.
            m_enumerator.Reset();
        }

        /// <summary>
        /// Gets the next.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="nodeID">The node ID.</param>
        /// <param name="name">The name.</param>
        /// <param name="ipAddress">The IP address.</param>
        /// <param name="port">The port.</param>
        /// <param name="nodeType">Type of the node. see BAL::NodeTypes</param>
        /// <returns>
        /// True if the next element was enumerated, otherwise false
        /// </returns>
        bool IMediaServerIterator.GetNext(out string pkey, out int nodeID, out string name, out string ipAddress, out int port, out int nodeType)
        {
            bool result = false;

            // Past the last row every out value is set to empty or zero, so COM callers always
            // receive initialized values.
            if (m_enumerator.MoveNext())
            {
                DSYourSite.tblEnterpriseConfig_NodeRow nodeRow = (DSYourSite.tblEnterpriseConfig_NodeRow)m_enumerator.Current;
                pkey = nodeRow.Pkey.ToString();
                nodeID = nodeRow.NodeID;
                name = nodeRow.Name;
                ipAddress = nodeRow.IPAddress;
                port = nodeRow.IPPort;
                nodeType = nodeRow.FKNodeType;
                result = true;

            }
            else
            {
                pkey = string.Empty;
                nodeID = 0;
                name = string.Empty;
                ipAddress = string.Empty;
                port = 0;
                // nodeType is 0 here, not -1 as in DBConfig's lookups, so callers must check the
                // return value, not the type.
                nodeType = 0;
                result = false;
            }

            return result;
        }
        #endregion
    }
    #endregion
}
