using Csla;
using System;
using System.IO;
using System.Linq;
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
            // Matches by substring anywhere in the full path, in the top level of the install
            // directory only. So "PC1" also deletes files for "PC10". A failing delete stops the
            // remaining ones.
            Directory.GetFiles(SettingsCommonWrapper.InstallDir).Where(file => file.Contains(ComputerName) && file.Contains("LastSyncDateTimeStamp")).ForEach(File.Delete);
        }
    }
}
