/*
 * Holds the install, logs, reports, data, backup and multimedia storage directories chosen in the
 * installer, plus whether features to enable are to be specified.
 */
using System.Text;

namespace DraleLio.Installer.Core.Data
{
    public class InstallPathAndFoldersData: BaseData
    {
        public bool SpecifyFeaturesToEnable { get; set; }
        public string InstallDir { get; set; }
        public string LogsDir { get; set; }
        public string ReportsDir { get; set; }
        public string DataDir { get; set; }
        public string BackupDir { get; set; }
        public string MultimediaStorageDir { get; set; }

        /// <summary>
        /// Writes a header line followed by one name: value line per property, in declaration
        /// order; a null path prints as an empty value.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            retVal.AppendLine("The following Install path and Folder data has been fetched:");
            retVal.AppendLine(string.Format("SpecifyFeaturesToEnable: {0}", this.SpecifyFeaturesToEnable));
            retVal.AppendLine(string.Format("InstallDir: {0}", this.InstallDir));
            retVal.AppendLine(string.Format("LogsDir: {0}", this.LogsDir));
            retVal.AppendLine(string.Format("ReportsDir: {0}", this.ReportsDir));
            retVal.AppendLine(string.Format("DataDir: {0}", this.DataDir));
            retVal.AppendLine(string.Format("BackupDir: {0}", this.BackupDir));
            retVal.AppendLine(string.Format("MultimediaStorageDir: {0}", this.MultimediaStorageDir));
            return retVal.ToString();
        }
    }
}
