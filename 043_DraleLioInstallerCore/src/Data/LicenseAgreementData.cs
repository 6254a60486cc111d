/*
 * Records the license key entered and whether the agreement was accepted; ToString prints both
 * under a header line, one per line.
 */
using System.Text;

namespace DraleLio.Installer.Core.Data
{
    public class LicenseAgreementData: BaseData
    {
        public string LicenseKey { get; set; }
        public bool IsLicenseAccepted { get; set; }

        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            retVal.AppendLine("The following License agreement data has been fetched:");
            retVal.AppendLine(string.Format("LicenseKey: {0}", this.LicenseKey));
            retVal.AppendLine(string.Format("IsLicenseAccepted: {0}", this.IsLicenseAccepted));
            return retVal.ToString();
        }
    }
}
