/*
 * Holds the login fields a client needs and loads and saves them through the settings classes and
 * per-user registry values, encrypting the stored password with a key derived from the username.
 * ProservUnifiedLoginData gathers the username, password, address, SSL flag and per-user options.
 * SaveData encrypts the password with CryptoProvider keyed by the username before storing it, and
 * LoadData decrypts it with the same key. CryptoProvider hashes its key string with MD5 into a
 * TripleDES key and uses ECB mode; Encrypt returns Base64 text that Decrypt reverses.
 */
using System;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;


namespace jaltaRen.CallControl.Toolkit.Proserv
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain hold a proxy and
    /// their property access reaches this instance.
    /// </summary>
    public class ProservUnifiedLoginData : MarshalByRefObject
    {
        internal const string c_REGISTRY_SUBKEY_BASE                = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\";
        internal const string c_CLIENT_REGISTRY_SUBKEY              = "Client";
        internal const string c_LOGINAUTOMATICALLY                  = "LoginAutomatically";
        internal const string c_AGENTID                             = "AgentID";
        internal const string c_EXTENSION                           = "Extension";
        internal const string c_NODE                                = "Node";

        /// <summary>
        /// A single provider is shared by SaveData and LoadData. Each sets EncryptionKey to the
        /// username just before use, so no earlier key is relied on.
        /// </summary>
        private CryptoProvider m_crypt = new CryptoProvider();

        /// <summary>
        /// With LoadData false, every property keeps its default: null strings and false flags.
        /// With true, LoadData runs, and any exception it throws, such as one from a malformed
        /// LoginAutomatically value, escapes the constructor.
        /// </summary>
        public ProservUnifiedLoginData(bool LoadData)
        {
            if (LoadData)
            {
                RemeberCredentials = false;
                LoginAutomatically = false;
                this.LoadData();
            }
        }

        #region Public Properties

        public string Username
        {
            get; set;
        }

        public string Password
        {
            get; set;
        }

        public string EnterpriseIPAddress
        {
            get; set;
        }

        public bool SSL
        {
            get; set;
        }

        public bool RemeberCredentials
        {
            get; set;
        }

        public bool LoginAutomatically
        {
            get; set;
        }

        public string AgentID
        {
            get; set;
        }

        public string Extension
        {
            get; set;
        }

        #endregion

        public void SaveData()
        {
            Settings.Client.Username = this.Username;

            // An empty username stores an empty password instead of encrypting, since Encrypt
            // rejects an empty key. The key is read back from Settings.Client.Username, the same
            // source LoadData uses for decryption.
            if (this.Username != "")
            {
                string password = this.Password;
                m_crypt.EncryptionKey = Settings.Client.Username;
                Settings.Client.Password = m_crypt.Encrypt(password);
            }
            else
            {
                Settings.Client.Password = "";
            }
            // These go through the Common setters, which change nothing unless the process runs as
            // an administrator.
            Settings.Common.EnterpriseIPAddress = this.EnterpriseIPAddress;
            Settings.Common.SSL = SSL;
            Settings.Client.RememberCredentials = this.RemeberCredentials;

            // Per-user values go to HKEY_CURRENT_USER. The bool is stored as the text "True" or
            // "False", which LoadData reads back with bool.Parse.
            Registry.CurrentUser.CreateSubKey(c_REGISTRY_SUBKEY_BASE + "Client").SetValue(c_LOGINAUTOMATICALLY, LoginAutomatically);
            Registry.CurrentUser.CreateSubKey(c_REGISTRY_SUBKEY_BASE + "Client").SetValue(c_AGENTID, AgentID);
            Registry.CurrentUser.CreateSubKey(c_REGISTRY_SUBKEY_BASE + "Client").SetValue(c_EXTENSION, Extension);
        }

        public void LoadData()
        {
            this.Username = Settings.Client.Username;
            // Decryption is keyed by the loaded username, so a password saved under one username
            // only decrypts under that same name. Stored text that is not Base64 makes Decrypt
            // throw out of LoadData.
            if (this.Username != "")
            {
                string password = Settings.Client.Password;
                this.m_crypt.EncryptionKey = this.Username;
                Password = this.m_crypt.Decrypt(password);
            }
            else
            {
                Password = "";
            }

            this.EnterpriseIPAddress        = Settings.Common.EnterpriseIPAddress;
            this.SSL                                            = Settings.Common.SSL;
            this.RemeberCredentials         = Settings.Client.RememberCredentials;

            // A missing value defaults to "false"; any text other than a case-insensitive true or
            // false makes bool.Parse throw.
            this.LoginAutomatically = bool.Parse((string)Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").GetValue(c_LOGINAUTOMATICALLY, "false"));
            this.AgentID = (string)Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").GetValue(c_AGENTID, String.Empty);
            this.Extension = (string)Registry.CurrentUser.CreateSubKey(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Client").GetValue(c_EXTENSION, String.Empty);
        }
    }


    /// <summary>
    /// This class provides encryption functionality using 
    /// TripleDES
    /// </summary>
    public class CryptoProvider
    {

        /// <summary>
        /// Null until it is set through the constructor or EncryptionKey; Encrypt and Decrypt throw
        /// ArgumentException while it is null or empty.
        /// </summary>
        private string m_encryptionKey = null;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CryptoProvider()
        {
        }

        /// <summary>
        /// Constructor that allows you to set the encryption key
        /// </summary>
        public CryptoProvider(string encryptionKey)
        {
            m_encryptionKey = encryptionKey;
        }

        public string EncryptionKey
        {
            get { return m_encryptionKey; }
            set { m_encryptionKey = value; }
        }

        /// <summary>
        /// This method encrypts a string
        /// </summary>
        public string Encrypt(string original)
        {
            if (String.IsNullOrEmpty(m_encryptionKey))
            {
                throw (new System.ArgumentException("You must set the encryption key first"));
            }

            TripleDESCryptoServiceProvider crypto = null;

            try
            {

                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                // MD5 produces a 16-byte hash, which TripleDES accepts as its key length. The key
                // string is converted with ASCII encoding before hashing.
                byte[] key = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(m_encryptionKey));
                md5 = null;

                crypto = new TripleDESCryptoServiceProvider();
                crypto.Key = key;
                // ECB uses no IV, so Decrypt needs only the same key to reverse the output, and
                // equal text under an equal key always gives equal output.
                crypto.Mode = CipherMode.ECB;

                // The plaintext is ASCII-encoded too, so characters outside ASCII become '?':
                // "pässword" round-trips as "p?ssword".
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(original);

                return Convert.ToBase64String(crypto.CreateEncryptor().TransformFinalBlock(buffer, 0, buffer.Length));
            }
            finally
            {
                crypto = null;
            }
        }


        /// <summary>
        /// This method decrypts a string that has been encrypted by the Encrypt
        /// method
        /// </summary>
        public string Decrypt(string encrypted)
        {
            if (String.IsNullOrEmpty(m_encryptionKey))
            {
                throw (new System.ArgumentException("You must set the encryption key first"));
            }

            TripleDESCryptoServiceProvider crypto = null;
            string retVal;

            try
            {

                // Base64 decoding comes first, so malformed input throws FormatException before
                // any key work. No exception is caught here; the finally only clears the local
                // reference.
                byte[] buffer = Convert.FromBase64String(encrypted);

                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] key = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(m_encryptionKey));
                md5 = null;

                crypto = new TripleDESCryptoServiceProvider();
                crypto.Key = key;
                crypto.Mode = CipherMode.ECB;
                // Key derivation, mode and text encoding must match Encrypt for the text to
                // round-trip.
                retVal = System.Text.Encoding.ASCII.GetString(crypto.CreateDecryptor().TransformFinalBlock(buffer, 0, buffer.Length));

            }
            finally
            {
                crypto = null;
            }
            return retVal;
        }
    }

}
