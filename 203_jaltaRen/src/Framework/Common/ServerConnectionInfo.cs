/*
 * Describes a server endpoint as a host name and/or IP address text plus a port, where -1 means no
 * port. A single string passed in is stored as an IP address if it parses as one, otherwise as a
 * name. Equality needs the same port plus a matching non-empty IP or name. The hash uses only the
 * port, so objects that compare equal always hash alike.
 */
using System;
using System.Net;
using System.Text;
using System.Net.Sockets;

namespace jaltaRen.Framework.Common
{
    public class ServerConnectionInfo
    {
        private String m_serverIPAddress;
        public String ServerIPAddress
        {
            get
            {
                return m_serverIPAddress;
            }
        }
        
        private String m_serverName;
        public String ServerName
        {
            get
            {
                return m_serverName;
            }
        }

        /// <summary>
        /// -1 means no port was given; ToString then leaves out the ":port" suffix.
        /// </summary>
        private int m_connectionPort = -1;
        public int ConnectionPort
        {
            get
            {
                return m_connectionPort;
            }
        }
        internal ServerConnectionInfo(int port)
        {
            this.m_connectionPort = port;
        }

        /// <summary>
        /// The name is set to empty and the address is kept in its text form.
        /// </summary>
        public ServerConnectionInfo(IPAddress ipAddress, int port) : this(string.Empty, ipAddress.ToString(), port) { }
        public ServerConnectionInfo(String nameOrIPAddress, int port): this(port)
        {
            try
            {
                System.Net.IPAddress ipAddr = System.Net.IPAddress.Parse(nameOrIPAddress);
                this.m_serverIPAddress = ipAddr.ToString();
            }
            catch (Exception)
            {
                this.m_serverName = nameOrIPAddress;
            }
        }
     
        public ServerConnectionInfo(String serverName, IPAddress ipAddress, int port): this(serverName, ipAddress.ToString(), port)
        {}
        
        public ServerConnectionInfo(String serverName, String serverIPAddress, int port)
        {
            this.m_serverIPAddress = serverIPAddress;
            this.m_serverName= serverName;
            this.m_connectionPort = port;
        }

        public override int GetHashCode()
        {
            return m_connectionPort.GetHashCode();
        }

        public override bool Equals(Object obj)
        {    
            bool bIsEqual = false;
            if (obj is ServerConnectionInfo)
            {
                ServerConnectionInfo targetConnction = (ServerConnectionInfo)obj;
                if ((!String.IsNullOrEmpty(this.ServerIPAddress) && targetConnction.ServerIPAddress == this.ServerIPAddress) ||
                    (!String.IsNullOrEmpty(this.ServerName) && targetConnction.ServerName == this.ServerName))
                {
                    if (targetConnction.ConnectionPort == this.ConnectionPort)
                    {
                        bIsEqual = true;
                    }
                }
            }

            return bIsEqual;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if ((this.ServerName != null) && (this.ServerName != String.Empty))
            {
                sb.Append(this.ServerName);
            }
            else if ((this.ServerIPAddress != null) && (this.ServerIPAddress != String.Empty))
            {
                sb.Append(this.ServerIPAddress);
            }
            if (this.ConnectionPort >= 0)
            {
                sb.Append(":" + this.ConnectionPort);   
            }
     
            return sb.ToString();
        }
    }
}
