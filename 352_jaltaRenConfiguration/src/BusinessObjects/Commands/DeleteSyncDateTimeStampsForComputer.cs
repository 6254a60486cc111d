/*
 * When executed through the data portal, deletes the LastSyncDateTimeStamp files that belong to
 * one computer from the install directory. The computer name must appear as a whole word within
 * each file name.
 */
using Csla;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class DeleteSyncDateTimeStampsForComputer:CommandBase
    {

        public string ComputerName { get; set; }

        public DeleteSyncDateTimeStampsForComputer(string computerName)
        {
            ComputerName = computerName;
        }

        protected override void DataPortal_Execute()
        {
                DeletePreExistingSyncTimeStampsForThisComputer();
        }

        private void DeletePreExistingSyncTimeStampsForThisComputer()
        {
            // Matches the whole computer name within the file name, in the top level of the install
            // directory only. A failing delete stops the
            // remaining ones.
            Directory.GetFiles(SettingsCommonWrapper.InstallDir).Where(file => ContainsWholeName(Path.GetFileName(file), ComputerName) && Path.GetFileName(file).Contains("LastSyncDateTimeStamp")).ForEach(File.Delete);
        }

        private static bool ContainsWholeName(string fileName, string name)
        {
            // The name must be bounded on each side either by a character other than a letter,
            // digit or hyphen (or by the string edge), or directly by LastSyncDateTimeStamp. For
            // example, with PC1 the name PC1_LastSyncDateTimeStamp.txt matches, but
            // PC10_LastSyncDateTimeStamp.txt and MY-PC1_LastSyncDateTimeStamp.txt do not. Matching
            // is case-sensitive.
            var pattern = "(?:(?<![A-Za-z0-9-])|(?<=LastSyncDateTimeStamp))" + Regex.Escape(name) + "(?:(?![A-Za-z0-9-])|(?=LastSyncDateTimeStamp))";
            return Regex.IsMatch(fileName, pattern);
        }
    }
}
