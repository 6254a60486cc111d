/*
 * Edits the Nuance MRCP profile XML in place; adding or deleting entries is refused with a
 * ProvisionException. Update resolves the profile path, and when the file exists it rewrites only
 * the client-port, server-port and server-ip parameters named in the request. It then asks
 * HttpFS_Client to reload mod_unimrcp with the force flag set.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Elderix.FreeSwitch_Provisioner;
using Elderix.FreeSwitch_Provisioner.Configuration;
using Elderix.FreeSwitch_Provisioner.CustomException;

namespace Elderix.FreeSwitchProvisioner.Configuration
{
    public class MrcpConfiguration : BaseConfiguration
    {
        /// <summary>
        /// Resolves to &lt;install dir&gt;/conf/mrcp_profiles/nuance-mrcp-v2.xml. It is recomputed
        /// on every access, so it follows later changes to FreeSwitchInstallDir.
        /// </summary>
        private static string MrcpProfileFile => Path.Combine(Path.Combine(SettingsWrapper.ConferenceFolder, SettingsWrapper.MrcpProfileFolder), SettingsWrapper.NuanceFile);

        public override void Add(List<KeyValuePair<string, string>> pair)
        {
            throw new ProvisionException("MrcpConfiguration::Add - Not Supported");
        }

        public override void Update(List<KeyValuePair<string, string>> pair)
        {
            string dest = MrcpProfileFile;

            // A missing profile file makes Update return silently, without an error and without a
            // module reload.
            if (File.Exists(dest))
            {
                SetAndSaveMrcpProfileValues(pair, dest, ActionType.Update);

                HttpFS_Client.ReloadModule("mod_unimrcp", true);
            }
        }

        public override void Delete(List<KeyValuePair<string, string>> pair)
        {
            throw new ProvisionException("MrcpConfiguration::Delete - Not Supported");
        }

        private void SetAndSaveMrcpProfileValues(List<KeyValuePair<string, string>> pair, string filename, ActionType type)
        {
            var document = XElement.Load(filename);
            // This takes every element at any depth below any profile element. A parameter is
            // therefore found wherever it is nested, but each of those elements must carry a name
            // attribute for the lookup in SetParamValue.
            IEnumerable<XElement> nuanceProfile = document.Descendants("profile").Descendants();

            // List.Find returns a default pair when the key is absent, and that pair's Key is
            // null, so absent keys are skipped. A present key with a null value throws, while an
            // empty string is written as is.
            KeyValuePair<string, string> data = pair.Find(p => p.Key == "client-port");
            if (data.Key != null)
            {
                if (data.Value == null)
                    throw new ProvisionException("FSProvisionerErrorMissingClientPort");

                // For example, ("client-port","6090") sets value="6090" on the first element whose
                // name is "client-port".
                Utility.SetParamValue(nuanceProfile, "name", "client-port", "value", data.Value);
            }

            data = pair.Find(p => p.Key == "server-port");
            if (data.Key != null)
            {
                if (data.Value == null)
                    throw new ProvisionException("FSProvisionerErrorMissingServerPort");

                Utility.SetParamValue(nuanceProfile, "name", "server-port", "value", data.Value);
            }

            data = pair.Find(p => p.Key == "server-ip");
            if (data.Key != null)
            {
                if (data.Value == null)
                    throw new ProvisionException("FSProvisionerErrorMissingServerIp");

                Utility.SetParamValue(nuanceProfile, "name", "server-ip", "value", data.Value);
            }

            // This writes to the same path that Update passed in, because both come from
            // MrcpProfileFile.
            document.Save(MrcpProfileFile);
        }
    }
}
