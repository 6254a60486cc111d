/*
 * Reads and writes e-mail media-server settings through the GetValue and SetValue accessors
 * inherited from MediaServerBase. The parameterless constructor addresses the shared "EMail" key,
 * and the numbered constructor addresses one server's subkey beneath it. Both expose the same
 * properties, so which stored values a property sees depends only on which constructor built the
 * object.
 */
using System;

namespace jaltaRen.Server.Registry
{
    public class Email : MediaServerBase
    {
        protected const string c_EMAIL_SERVERS = "EMail";
        protected const string c_NUMBER_OF_MEDIA_SERVERS = "NumberOfMediaServers";
        protected const string c_NODE_ID_KEY = "EnterpriseNodeID";
        protected const string c_LOGGING_LEVEL_KEY = "LoggingLevel";
        protected const string c_MEDIA_TYPE_ID = "MediaTypeID";
        protected const string c_SERVER_PORT = "ThisServerIPPORT";
        protected const string c_SERVER_IP = "ThisSeverIPADDRESS";
        protected const string c_SUBKEY_NAME_BASE = "MediaServer_";

        /// <summary>
        /// Each integer property passes 0 as the GetValue default and converts the result with
        /// Convert.ToInt32, which throws FormatException if the stored value is non-numeric text.
        /// </summary>
        public int NodeID
        {
            get
            {
                return Convert.ToInt32(GetValue(c_NODE_ID_KEY, 0));
            }
            set
            {
                SetValue(c_NODE_ID_KEY, value);
            }
        }

        public int LoggingLevel
        {
            get
            {
                return Convert.ToInt32(GetValue(c_LOGGING_LEVEL_KEY, 0));
            }
            set
            {
                SetValue(c_LOGGING_LEVEL_KEY, value);
            }
        }

        public int MediaServerPort
        {
            get
            {
                return Convert.ToInt32(GetValue(c_SERVER_PORT, 0));
            }
            set
            {
                SetValue(c_SERVER_PORT, value);
            }
        }

        /// <summary>
        /// Passes an empty string as the GetValue default, and returns the stored text unparsed.
        /// </summary>
        public string MediaServerIP
        {
            get
            {
                return Convert.ToString(GetValue(c_SERVER_IP, ""));
            }
            set
            {
                SetValue(c_SERVER_IP, value);
            }
        }

        public int MediaTypeID
        {
            get
            {
                return Convert.ToInt32(GetValue(c_MEDIA_TYPE_ID, 0));
            }
            set
            {
                SetValue(c_MEDIA_TYPE_ID, value);
            }
        }

        public int NumberOfMediaServers
        {
            get
            {
                return Convert.ToInt32(GetValue(c_NUMBER_OF_MEDIA_SERVERS, 0));
            }
            set
            {
                SetValue(c_NUMBER_OF_MEDIA_SERVERS, value);
            }
        }

        public Email()
            : base(c_EMAIL_SERVERS)
        {
        }

        /// <summary>
        /// Builds the per-server path from the number: iServerID 2 gives "EMail\MediaServer_2",
        /// which the base class receives as its key name.
        /// </summary>
        public Email(int iServerID)
           : base(c_EMAIL_SERVERS + "\\" + c_SUBKEY_NAME_BASE + iServerID)
        {
        }

        /// <summary>
        /// Deletes each subkey that GetSubKeyNames lists under this object's key, such as the
        /// MediaServer_N keys when called on an object from the parameterless constructor. Values
        /// stored directly on the key, like NumberOfMediaServers, are not touched by this loop.
        /// </summary>
        public void DeleteMediaServerSubTree()
        {
            foreach (string sName in GetSubKeyNames())
                DeleteSubKey(sName);
        }
    }
}
