/*
 * Creates, renames and deletes gateway files in the external SIP profile folder, one XML file per
 * gateway named after it. Names come from the pairs' newname and oldname keys and pass through
 * GetGatewayFile, which appends .xml and rejects names that resolve outside that folder. A new
 * file starts as a copy of the SIP template and is then filled in by UpdateAndSaveGatewayValues.
 * Profiles are rescanned after each change, except that Delete skips the rescan when no file
 * existed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Elderix.FreeSwitch_Provisioner.CustomException;

namespace Elderix.FreeSwitch_Provisioner.Configuration
{
    public class GatewayConfiguration : BaseConfiguration
    {
        public override void Add(List<KeyValuePair<string, string>> pair)
        {
            // The key is matched ignoring case. If it is absent, FirstOrDefault gives a pair with
            // a null Value, and GetGatewayFile throws on it.
            string newProfileName = pair.Where(p => p.Key.ToLower() == "newname").FirstOrDefault().Value;
            if (!File.Exists(GetGatewayFile(newProfileName)))
            {
                CreateAndSaveGatewayValues(pair, GetGatewayFile(newProfileName));
            }

            UpdateAndSaveGatewayValues(pair, GetGatewayFile(newProfileName));

            HttpFS_Client.ReloadScanProfiles();
        }

        public override void Update(List<KeyValuePair<string, string>> pair)
        {
            // Both names are resolved to paths before comparing, so oldname gw1 and newname
            // gw1.xml give the same path and nothing is deleted or recreated. A real rename
            // deletes the old file and starts the new one from the template.
            string oldProfileName = GetGatewayFile((pair.Where(p => p.Key.ToLower() == "oldname").FirstOrDefault().Value));
            string newGatewayName = GetGatewayFile((pair.Where(p => p.Key.ToLower() == "newname").FirstOrDefault().Value));

            if (oldProfileName != newGatewayName)
            {
                if (File.Exists(GetGatewayFile(oldProfileName)))
                {
                    File.Delete(GetGatewayFile((oldProfileName)));
                }

                CreateAndSaveGatewayValues(pair, GetGatewayFile(newGatewayName));
            }

            UpdateAndSaveGatewayValues(pair, GetGatewayFile(newGatewayName));

            HttpFS_Client.ReloadScanProfiles();
        }

        public override void Delete(List<KeyValuePair<string, string>> pair)
        {
            string profileName = GetGatewayFile((pair.Where(p => p.Key.ToLower() == "oldname").FirstOrDefault().Value));
            if (File.Exists(GetGatewayFile((profileName))))
            {
                File.Delete(GetGatewayFile((profileName)));
                HttpFS_Client.ReloadScanProfiles();
            }
        }

        /// <summary>
        /// The .xml suffix is added unless already present, with a case-sensitive check. The folder
        /// prefix gets a trailing separator so a sibling such as external2 fails the StartsWith
        /// test. A name like ../internal/gw resolves outside the folder and throws
        /// ProvisionException. The combined path is returned, not the normalized one.
        /// </summary>
        public static string GetGatewayFile(string filename)
        {
            if (!filename.EndsWith(".xml"))
            {
                filename += ".xml";
            }

            string folder = GetGatewayFolder();
            string path = Path.Combine(folder, filename);

            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            if (!fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new ProvisionException("GatewayConfiguration::GetGatewayFile - Invalid gateway name");
            }

            return path;
        }

        public static string GetGatewayFolder()
        {
            return Path.Combine(SettingsWrapper.ConferenceFolder, @"sip_profiles\external");
        }

        /// <summary>
        /// Writes the template unchanged, after logging its XML. Both callers run
        /// UpdateAndSaveGatewayValues next to fill in the values.
        /// </summary>
        private void CreateAndSaveGatewayValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            var doc = XElement.Load(Path.Combine(SettingsWrapper.RunningDirectory, SettingsWrapper.SipTemplate));

            Logger.CustomLog(FreeSWITCH.LogLevel.Notice, String.Format("GatewayConfiguration - creating new gateway: {0}", doc.ToString()));

            doc.Save(filename);
        }

        /// <summary>
        /// Keys newname and proxy are matched ignoring case; username, password and transport are
        /// matched exactly. A missing key yields a null Value through List.Find's default. realm is
        /// set to the gateway name, and register-transport is written only when a transport value
        /// is given.
        /// </summary>
        private void UpdateAndSaveGatewayValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            var doc = XElement.Load(filename);

            var all = doc.Descendants();

            var newName = pair.Find(p => p.Key.ToLower() == "newname");

            Utility.SetParamValue(all, "name", newName.Value);

            var existingusername = doc.Descendants("gateway").Descendants();
            Utility.GetParamValue(existingusername, "name", "username", "value");
            var username = pair.Find(p => p.Key == "username");
            Utility.SetParamValue(existingusername, "name", "username", "value", username.Value);

            var existingpassword = doc.Descendants("gateway").Descendants();
            Utility.GetParamValue(existingpassword, "name", "password", "value");
            var password = pair.Find(p => p.Key == "password");
            Utility.SetParamValue(existingpassword, "name", "password", "value", password.Value);

            var realm = doc.Descendants("gateway").Descendants();
            Utility.SetParamValue(realm, "name", "realm", "value", newName.Value);

            var proxy = pair.Find(p => p.Key.ToLower() == "proxy");
            Utility.SetParamValue(existingpassword, "name", "proxy", "value", proxy.Value);

            var transport = pair.Find(p => p.Key == "transport");
            if (transport.Value != null)
                Utility.SetParamValue(existingpassword, "name", "register-transport", "value", transport.Value);

            doc.Save(filename);
        }
    }
}
