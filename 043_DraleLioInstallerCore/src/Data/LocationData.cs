/*
 * Holds location settings: an IP address, country, language, time zone and whether SSL is used.
 * ToString prints each one under a header line as name: value, with UseSSL shown as True or False.
 */
using System.Text;

namespace DraleLio.Installer.Core.Data
{
    public class LocationData: BaseData
    {
        public string IPAddress { get; set; }
        public string Country { get; set; }
        public string Language { get; set; }
        public string TimeZone { get; set; }
        public bool UseSSL { get; set; }

        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            retVal.AppendLine("The following Location data has been fetched:");
            retVal.AppendLine(string.Format("IPAddress: {0}", this.IPAddress));
            retVal.AppendLine(string.Format("Country: {0}", this.Country));
            retVal.AppendLine(string.Format("Language: {0}", this.Language));
            retVal.AppendLine(string.Format("TimeZone: {0}", this.TimeZone));
            retVal.AppendLine(string.Format("UseSSL: {0}", this.UseSSL));
            return retVal.ToString();
        }
    }
}
