/*
 * Holds service account credentials and keeps both passwords only in encrypted form. AdminPassword
 * and Password are views over EncryptedAdminPassword and EncryptedPassword: setting one encrypts
 * through the CryptoProvider of GlobalData.ConfigurationData, and reading one decrypts. XmlIgnore
 * keeps the plain forms out of serialized XML, so only the encrypted strings are written.
 */
using jaltaRen.Common;
using System;
using System.Text;
using System.Xml.Serialization;

namespace DraleLio.Installer.Core.Data
{
    public class ServiceCredsData : BaseData
    {
        public string AdminUsername { get; set; }

        public string EncryptedAdminPassword { get; set; }

        [XmlIgnore()]
        public string AdminPassword
        {
            get
            {
                // An unset encrypted value reads back as an empty string rather than being passed
                // to the decryptor.
                if (EncryptedAdminPassword == null)
                {
                    return string.Empty;
                }
                return GlobalData.ConfigurationData.CryptoProvider.Decrypt(this.EncryptedAdminPassword);
            }
            set
            {
                this.EncryptedAdminPassword = GlobalData.ConfigurationData.CryptoProvider.Encrypt(value);
            }
        }

        public string Username { get; set; }        

        public string EncryptedPassword { get; set; }

        [XmlIgnore()]
        public string Password
        {
            get
            {
                if (EncryptedPassword == null)
                {
                    return string.Empty;
                }
                return GlobalData.ConfigurationData.CryptoProvider.Decrypt(this.EncryptedPassword);
            }
            set
            {
                this.EncryptedPassword = GlobalData.ConfigurationData.CryptoProvider.Encrypt(value);
            }
        }
        public bool TestCredsPerformed { get; set; }

        public AuthenticationType AuthType { get; set; }

        public string CloudLinkAdminAccountUsername { get; set; }

        /// <summary>
        /// Leaves out both passwords and the admin username. The CloudLink admin account line
        /// appears only when AuthType is CloudLink. An AuthType that matches no enum name prints as
        /// empty, since Enum.GetName returns null.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            retVal.AppendLine("The following Server information data has been fetched:");
            retVal.AppendLine(string.Format("Username: {0}", this.Username));            
            retVal.AppendLine(string.Format("AuthType: {0}", Enum.GetName(typeof(AuthenticationType), AuthType)));
            if (AuthType.Equals(AuthenticationType.CloudLink))
            {
                retVal.AppendLine(string.Format("CloudLink Admin Account Username: {0}", this.CloudLinkAdminAccountUsername));
            }
            return retVal.ToString();
        }
    }
}
