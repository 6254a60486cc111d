/*
 * Holds one PBX node's connection details (key, node number, name, IP address, user name and
 * password) as read/write properties, so instances can be written to and read back from XML.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MitaiProxyServer
{
    /// <summary>
    /// This is the class definition of the PBX Information object that gets loaded into the MediaServerList
    /// objects from the configuration service.
    /// </summary>
    [Serializable]
    public class PbxInfo
    {
        int m_bNodeID;
        string m_bName;
        string m_bPbxIpAddress;
        Guid mPkey;
        string mUserName;
        string mPassword;

        /// <summary>
        /// XmlSerializer only writes and restores public members it can both read and set, so each
        /// backing field is exposed through a full get/set property.
        /// </summary>
        public Guid Pkey
        {
            get { return mPkey; }
            set { mPkey = value; }
        }
        public int NodeID
        {
            get { return m_bNodeID; }
            set { m_bNodeID = value; }
        }
        public string Name
        {
            get { return m_bName; }
            set { m_bName = value; }
        }
        public string PbxIpAddress
        {
            get { return m_bPbxIpAddress; }
            set { m_bPbxIpAddress = value; }
        }

        public string UserName
        {
            get { return mUserName; }  
            set { mUserName = value; }
        }
        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances when
        /// reading the cache file, then fills the fields through the setters.
        /// </summary>
        public PbxInfo() { }

        public PbxInfo(string pkey, int nodeId, string name, string pbxIp, string userName, string password)
        {
            // new Guid(string) throws FormatException for text that is not a GUID and
            // ArgumentNullException for null, so a bad key stops construction before any other
            // field is set.
            this.mPkey = new Guid(pkey);
            this.m_bNodeID = nodeId;
            this.m_bName = name;
            this.m_bPbxIpAddress = pbxIp;
            this.mUserName = userName;
            this.mPassword = password;
        }
    }
}// end of namespace jaltaRen.MitaiProxyServer
