/*
 * Config loader that reads site configuration from an extracted support-package database backup.
 * The constructor finds the install directory in the 32-bit registry view, unzips the first
 * matching database archive into a Temp folder and picks the backup XML file there. A failure in
 * any of these steps stops construction. LoadConfig swaps Global.YoursiteDS for the backup data
 * after saving the previous data set; RestoreSite deletes the Temp folder and puts the saved data
 * set back.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;
using System.IO;
using Xceed.Zip;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Data;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    public class RectificationConfigLoader : ConfigLoader
    {
        private string tempDirectory;
        private readonly string backupDirectory;
        private readonly string backupFilePath;
        private DSYourSite backupConfiguration;

        public RectificationConfigLoader()
        {
            // Set here because ExtractBackupFile, called later in this constructor, is the first
            // use of the zip library.
            Licenser.LicenseKey = "YOUR-XCEED-ZIP-LICENSE-KEY";

            RegistryKey zenvafenCommonKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common");
            // The InstallDir value is joined to the subpath with no separator added, so it must
            // end with a backslash for the path to be valid.
            this.backupDirectory = zenvafenCommonKey.GetValue("InstallDir") + @"SupportPackage\extracted\Database";

            this.ExtractBackupFile();
            this.backupFilePath = this.FindDatabaseXmlFile();
        }

        public override DSYourSite LoadConfig()
        {
            backupConfiguration = Global.YoursiteDS;

            // Constraints are off, so the XML loads even if rows break keys or relations.
            Global.YoursiteDS = new DSYourSite { EnforceConstraints = false };

            Global.YoursiteDS.ReadXmlSchema(backupFilePath);
            // The schema is read first from the same file. IgnoreSchema then loads only the data
            // into those tables.
            Global.YoursiteDS.ReadXml(backupFilePath, XmlReadMode.IgnoreSchema);

            var s = Global.YoursiteDS;

            return s;
        }

        public override LicenseInformation LoadLicense()
        {
            return null;
        }

        public void RestoreSite()
        {
            if (Directory.Exists(tempDirectory))
                Directory.Delete(tempDirectory, true);

            Global.YoursiteDS = new DSYourSite { EnforceConstraints = false };
            // If LoadConfig was never called, backupConfiguration is null, and null becomes
            // Global.YoursiteDS.
            Global.YoursiteDS = this.backupConfiguration;
            Global.IsTestMode = false;
        }

        private void ExtractBackupFile()
        {
            try
            {
                var files = Directory.GetFiles(this.backupDirectory);
                tempDirectory = this.backupDirectory + @"\Temp";

                if (Directory.Exists(tempDirectory))
                    Directory.Delete(tempDirectory, true);

                foreach (var file in files.Where(file => (file.ToLower().Contains(".zip") && file.ToLower().Contains("database"))))
                {
                    QuickZip.Unzip(file, tempDirectory, true, false, false, new string[] { @"\*" });
                    // Only the first file whose name contains both ".zip" and "database" (any
                    // case) is extracted.
                    break;
                }
            }
            catch
            {
                // Any failure, including a missing backup directory, is rethrown as this generic
                // exception without the original.
                throw new Exception("Unable to extract configuration database xml file from " + backupDirectory);
            }
        }

        private string FindDatabaseXmlFile()
        {
            // The name must contain both "backup" and ".xml" in any case. The first match is
            // returned.
            var files = Directory.GetFiles(this.tempDirectory).Where(file => file.ToLower().Contains("backup") && file.ToLower().Contains(".xml"));

            foreach (var file in files)
                return file;

            throw new Exception("Unable to find database xml file in ." + tempDirectory);
        }
    }
}
