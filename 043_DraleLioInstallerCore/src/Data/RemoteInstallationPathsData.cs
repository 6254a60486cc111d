/*
 * Holds the settings for a remote installation: the target path, the enterprise server and updater
 * addresses, an SSL flag, and whether a test of the enterprise server address succeeded.
 */
using System.Text;

namespace DraleLio.Installer.Core.Data
{
    public class RemoteInstallationPathsData: BaseData
    {
        public string InstallationPath { get; set; }
        public string EnterpriseServerIP { get; set; }
        public string UpdaterIP { get; set; }
        public bool SSL { get; set; }
        public bool EnterpriseServerIPTestSucceeded { get; set; }

        /// <summary>
        /// Prints all five values below a header line, one name: value line each; null values print
        /// as empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            retVal.AppendLine("The following Remote installation paths data has been fetched:");
            retVal.AppendLine(string.Format("InstallationPath: {0}", this.InstallationPath));
            retVal.AppendLine(string.Format("EnterpriseServerIP: {0}", this.EnterpriseServerIP));
            retVal.AppendLine(string.Format("UpdaterIP: {0}", this.UpdaterIP));
            retVal.AppendLine(string.Format("SSL: {0}", this.SSL));
            retVal.AppendLine(string.Format("EnterpriseServerIPTestSucceeded: {0}", this.EnterpriseServerIPTestSucceeded));
            return retVal.ToString();
        }
    }
}
