/*
 * Holds SQL Server connection settings in two parallel sets, one for the main instance and one
 * prefixed Local. Each set has an instance name, authentication mode, username and password, and
 * there is also an optional database location.
 */
using System;
using System.Text;

namespace DraleLio.Installer.Core.Data
{
    public class SqlInfoData: BaseData
    {
        public string InstanceName { get; set; }
        public string LocalInstanceName { get; set; }
        public SqlAuthenticationMode Authentication { get; set; }
        public SqlAuthenticationMode LocalAuthentication { get; set; }
        public string Username { get; set; }
        public string LocalUsername { get; set; }
        public string Password { get; set; }
        public string LocalPassword { get; set; }
        public bool SpecifyDBLocation { get; set; }
        public string DBLocation { get; set; }

        /// <summary>
        /// Prints every value except Password and LocalPassword, one per line. The authentication
        /// modes are shown by enum name, so an undefined value prints as empty because Enum.GetName
        /// returns null.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            retVal.AppendLine("The following Server information data has been fetched:");
            retVal.AppendLine(string.Format("InstanceName: {0}", this.InstanceName));
            retVal.AppendLine(string.Format("LocalInstanceName: {0}", this.LocalInstanceName));
            retVal.AppendLine(string.Format("Authentication: {0}", Enum.GetName(typeof(SqlAuthenticationMode), this.Authentication)));
            retVal.AppendLine(string.Format("LocalAuthentication: {0}", Enum.GetName(typeof(SqlAuthenticationMode), this.LocalAuthentication)));
            retVal.AppendLine(string.Format("Username: {0}", this.Username));
            retVal.AppendLine(string.Format("LocalUsername: {0}", this.LocalUsername));
            retVal.AppendLine(string.Format("SpecifyDBLocation: {0}", this.SpecifyDBLocation));
            retVal.AppendLine(string.Format("DBLocation: {0}", this.DBLocation));
            return retVal.ToString();
        }
    }
}
