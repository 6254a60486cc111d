/*
 * Event payload carrying a server's new address, serializable both by the runtime and as a data
 * contract, with the address exposed through one read-write member.
 */
using System;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ServerAddressChangedEventArgs : EventArgs
    {
        private string m_newAddress;

        /// <summary>
        /// Leaves the address null until NewAddress is set.
        /// </summary>
        public ServerAddressChangedEventArgs() { }

        public ServerAddressChangedEventArgs(string newAddress)
        {
            m_newAddress = newAddress;
        }

        [System.Runtime.Serialization.DataMember]
        public string NewAddress
        {
            set { m_newAddress = value; }
            get
            {
                return m_newAddress;
            }
        }
    }
}
