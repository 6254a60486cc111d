/*
 * Applies global and SIP profile settings from a list of key/value pairs by editing XML files on
 * disk, then asks the switch to reload. Only Update does work; Add and Delete throw
 * NotImplementedException. Update resolves three file paths, edits each file that exists, and
 * makes its HttpFS_Client calls only after every file is saved. Each UpdateAndSave method loads
 * its file with XElement.Load, changes matching nodes and saves it back, so two methods on the
 * same file run one after the other, each reading what the previous one wrote. A key missing from
 * the list comes back from List.Find as a default pair whose Key and Value are null.
 */
using FreeSWITCH;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Elderix.FreeSwitch_Provisioner.Configuration
{
    public class GlobalConfiguration : BaseConfiguration
    {
        public override void Add(List<KeyValuePair<string, string>> pair)
        {
            throw new NotImplementedException("GlobalConfiguration does not support ADD");
        }

        /// <summary>
        /// The vars file is skipped when absent, but the profile checks below normally pass,
        /// because the profile getters copy a template in first; a failed copy throws out of Update
        /// before any file is edited.
        /// </summary>
        public override void Update(List<KeyValuePair<string, string>> pair)
        {
            // Update the vars.xml file for global config variable
            // `<X-PRE-PROCESS cmd="set" data="bind_server_ip=IP_ADDRESS"/>`
            // `global_codec_prefs=G729,PCMU,PCMA`
            // `outbound_codec_prefs=G729,PCMU,PCMA`

            string globalFile = GetGlobalFile();
            // Both profile paths are resolved before any edit, so a missing template stops the
            // whole update rather than leaving it half done.
            string profileInternalFile = GetProfileInternalFile();
            string profileExternalFile = GetProfileExternalFile();

            if (File.Exists(globalFile))
            {
                UpdateAndSaveGlobalValues(pair, globalFile);               
            }

            if (File.Exists(profileInternalFile))
            {
                UpdateAndSaveProfileValues(pair, profileInternalFile);
                // The internal profile gets the shared TLS edits first, then the internal-only
                // ones; the second call reloads the file the first one just saved.
                UpdateAndSaveInternalProfileValues(pair, profileInternalFile);
            }

            if (File.Exists(profileExternalFile))
            {
                UpdateAndSaveProfileValues(pair, profileExternalFile);
            }

            // The reload calls come after every save, so the switch reads only the final file
            // contents.
            HttpFS_Client.ReloadXml();
            HttpFS_Client.ReloadScanProfiles();
        }

        public override void Delete(List<KeyValuePair<string, string>> pair)
        {
             throw new NotImplementedException("GlobalConfiguration does not support DELETE");
        }

        /// <summary>
        /// Unlike the profile getters, this never creates the file from a template, so the returned
        /// path may not exist.
        /// </summary>
        public static string GetGlobalFile()
        {
            string globalFile = Path.Combine(SettingsWrapper.ConferenceFolder, SettingsWrapper.VarsConfFile);
            return globalFile;
        }

        /// <summary>
        /// Joins ConferenceFolder with the configured external profile name, and if that file is
        /// missing copies "external.xml" from RunningDirectory/TemplateFolder into place; File.Copy
        /// throws if the template is not there.
        /// </summary>
        public static string GetProfileExternalFile()
        {
            string externalProfileFile = Path.Combine(SettingsWrapper.ConferenceFolder, SettingsWrapper.SipExternalConfFile);
            Logger.CustomLog(LogLevel.Info, string.Format("GetProfileExternalFile is {0}", externalProfileFile));

            if (!File.Exists(externalProfileFile))
            {
                Logger.CustomLog(LogLevel.Info, string.Format("GetProfileExternalFile: could not find file is {0}, moving default version", externalProfileFile));
                File.Copy(Path.Combine(Path.Combine(SettingsWrapper.RunningDirectory, SettingsWrapper.TemplateFolder), "external.xml"), externalProfileFile);
            }

            return externalProfileFile;
        }

        /// <summary>
        /// Same as the external getter but with the internal profile name and the "internal.xml"
        /// template.
        /// </summary>
        public static string GetProfileInternalFile()
        {
            string internalProfileFile = Path.Combine(SettingsWrapper.ConferenceFolder, SettingsWrapper.SipInternalConfFile);
            Logger.CustomLog(LogLevel.Info, string.Format("GetProfileInternalFile is {0}", internalProfileFile));

            if (!File.Exists(internalProfileFile))
            {
                Logger.CustomLog(LogLevel.Info, string.Format("GetProfileInternalFile: could not find file is {0}, moving default version", internalProfileFile));
                File.Copy(Path.Combine(Path.Combine(SettingsWrapper.RunningDirectory, SettingsWrapper.TemplateFolder), "internal.xml"), internalProfileFile);
            }

            return internalProfileFile;
        }

        /// <summary>
        /// Handles the two settings that only the internal profile carries, writing each incoming
        /// value unchanged into a param element's value attribute.
        /// </summary>
        private void UpdateAndSaveInternalProfileValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            XElement root = XElement.Load(filename);

            // List.Find returns a default pair when nothing matches; the null Key test below is
            // how absence is detected.
            var isDirectMediaEnabled = pair.Find(f => f.Key == "IsDirectMediaEnabled");

            if (isDirectMediaEnabled.Key != null)
            {
                // Searches every descendant for the first element whose name attribute is
                // "disable-transcoding", and copies the IsDirectMediaEnabled value into it as
                // given, e.g. "true".
                var param = root.Descendants().FirstOrDefault(n => n.Attribute("name") != null && n.Attribute("name").Value == "disable-transcoding");

                if (param != null)
                {
                    param.Attribute("value").SetValue(isDirectMediaEnabled.Value);
                    Logger.CustomLog(LogLevel.Info, string.Format("Updating IsDirectMediaEnabled to {0}", isDirectMediaEnabled.Value));
                }
            }
            else
            {
                // Only a missing key is logged; a present key with no matching param changes
                // nothing and logs nothing.
                Logger.CustomLog(LogLevel.Warning, string.Format("could not find IsDirectMediaEnabled to update"));
            }

            var proxyReferReplaces = pair.Find(f => f.Key == "proxy-refer-replaces");

            if (proxyReferReplaces.Key != null)
            {
                // An existing param is overwritten; when there is none, a new param is created
                // under the first settings element.
                var param = root.Descendants().FirstOrDefault(n => n.Attribute("name") != null && n.Attribute("name").Value == "proxy-refer-replaces");

                if (param != null)
                {
                    param.Attribute("value").SetValue(proxyReferReplaces.Value);
                    Logger.CustomLog(LogLevel.Info, string.Format("Updating ProxyReferReplaces to {0}", proxyReferReplaces.Value));
                }
                else
                {
                    // The new param is placed directly after the first child node of settings,
                    // whatever kind of node that is, so it becomes the second child.
                    var content = root.DescendantNodes().FirstOrDefault(c => c is XElement && (c as XElement).Name == "settings");

                    if (content != null)
                    {
                        XElement newElement = new XElement("param",
                            new XAttribute("name", "proxy-refer-replaces"),
                            new XAttribute("value", proxyReferReplaces.Value));

                        (content as XElement).FirstNode.AddAfterSelf(newElement);
                    }

                }
            }

            // The file is saved even when no setting was present.
            root.Save(filename);

        }

        /// <summary>
        /// Rewrites X-PRE-PROCESS entries in the vars file. Each entry is found by the prefix of
        /// its data attribute, which holds "name=value", and its new text comes from a Utility
        /// format string filled with the incoming value. IP entries are written whether or not
        /// their key is present; string.Format renders a null Value as empty. The codec entries
        /// change only when a non-empty value is given.
        /// </summary>
        private void UpdateAndSaveGlobalValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            XElement root = XElement.Load(filename);

            // Update bind_server_ip
            var bindServerIP = pair.Find(f => f.Key == "bindServerIP");

            // Matching is by prefix of the whole data text, so the first entry starting with
            // "bind_server_ip" is taken.
            var globalBindServer = root.Descendants().FirstOrDefault(n => n.Attribute("data").Value.StartsWith("bind_server_ip"));
            globalBindServer.Attribute("data").SetValue(string.Format(Utility.BindServerIPData, bindServerIP.Value));

            // local_ip_v4 reuses the bindServerIP value rather than having its own key.
            var localIPV4            = root.Descendants().FirstOrDefault(n => n.Attribute("data").Value.StartsWith("local_ip_v4"));
            if (localIPV4 != null)
            {
                localIPV4.Attribute("data").SetValue(string.Format(Utility.LocalIPV4Data, bindServerIP.Value));
            }
            else
            {
                // add the local_ip_v4 variable before the domain setting

                var existingNode = root.Descendants().FirstOrDefault(n => n.Attribute("data").Value.StartsWith("domain=$${local_ip_v4}"));
                // The new set entry goes before the "domain=$${local_ip_v4}" line, so the variable
                // is defined before the line that refers to it.
                XElement newElement = new XElement("X-PRE-PROCESS",
                            new XAttribute("cmd", "set"),
                            new XAttribute("data", string.Format(Utility.LocalIPV4Data, bindServerIP.Value)));

                existingNode.AddBeforeSelf(newElement);
            }

            // Update external_rtp_ip
            var externalRtpIP = pair.Find(f => f.Key == "externalRtpIP");

            var externalRTPIP = root.Descendants().FirstOrDefault(n => n.Attribute("data").Value.StartsWith("external_rtp_ip"));
            externalRTPIP.Attribute("data").SetValue(string.Format(Utility.ExternalRtpIpData, externalRtpIP.Value));

            // Update external_sip_ip
            var externalSipIP = pair.Find(f => f.Key == "externalSipIP");

            var externalSIPIP = root.Descendants().FirstOrDefault(n => n.Attribute("data").Value.StartsWith("external_sip_ip"));
            externalSIPIP.Attribute("data").SetValue(string.Format(Utility.ExternalSipIpData, externalSipIP.Value));

            // Update global_codec_prefs
            var globalCodec = pair.Find(f => f.Key == "globalCodecPref");

            var globalCodecs = root.Descendants().FirstOrDefault(n => n.Attribute("data").Value.StartsWith("global_codec_prefs"));
            // An empty or missing globalCodecPref leaves the existing codec list as it is.
            if (!String.IsNullOrEmpty(globalCodec.Value))
            {
                globalCodecs.Attribute("data").SetValue(string.Format(Utility.GlobalCodecPrefData, globalCodec.Value));
            }

            // Update outbound_codec_prefs
            var outboundCodec = pair.Find(f => f.Key == "outboundCodecPref");

            var outboundCodecs = root.Descendants().FirstOrDefault(n => n.Attribute("data").Value.StartsWith("outbound_codec_prefs"));
            if (!String.IsNullOrEmpty(outboundCodec.Value))
            {
                outboundCodecs.Attribute("data").SetValue(string.Format(Utility.OutboundCodecPrefData, outboundCodec.Value));
            }
            
            root.Save(filename);
            
        }
        
        /// <summary>
        /// Writes TLS settings shared by both SIP profiles. tls-cert-dir follows from the
        /// passphrase: when one is given, e.g. "abc", the cert dir becomes "$${base_dir}/conf/ssl";
        /// when it is empty or absent, both values are cleared to empty strings.
        /// </summary>
        private void UpdateAndSaveProfileValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            XElement root = XElement.Load(filename);
            var tlsPassphrase = pair.Find(f => f.Key == "tls-passphrase");
            var tlsPassphrase1 = root.Descendants().FirstOrDefault(n => n.Attribute("name") != null && n.Attribute("name").Value == "tls-passphrase");
            if (tlsPassphrase1 != null)
            {
                // An absent tls-passphrase key gives null here, which is written as an empty
                // value.
                tlsPassphrase1.Attribute("value").SetValue(tlsPassphrase.Value ?? string.Empty);
            }
            var tlsCertDir = pair.Find(f => f.Key == "tls-cert-dir");
            var tlsCertDir1 = root.Descendants().FirstOrDefault(n => n.Attribute("name") != null && n.Attribute("name").Value == "tls-cert-dir");
            string tlsCertDirValue = "";
            // The cert dir value comes from the passphrase, not from any tls-cert-dir key in the
            // list.
            if (!String.IsNullOrEmpty(tlsPassphrase.Value))
            {
                tlsCertDirValue = "$${base_dir}/conf/ssl";
            }
            if (tlsCertDir1 != null)
            {
                tlsCertDir1.Attribute("value").SetValue(tlsCertDirValue);
            }
            // Saved even when neither param exists in the file.
            root.Save(filename);
        }

        /// <summary>
        /// Delete Acl Values
        /// </summary>
        /// <param name="pair"></param>
        /// <param name="filename"></param>
        private void DeleteAclValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            // Looks for an ACL entry only among descendants of list elements named "domains",
            // matched by its cidr attribute.
            XElement root = XElement.Load(filename);
            IEnumerable<XElement> domains = (from ele in root.Descendants("list")
                                            where ele.Attribute("name").Value == "domains"
                                            select ele).Descendants();

            var cidr = pair.Find(p => p.Key == "cidr");
            var subnet = pair.Find(p => p.Key == "subnet");

            string cidrValue = string.Format("{0}/{1}", cidr.Value, subnet.Value);

            var existingNode = domains.FirstOrDefault(n => n.Attribute("cidr") != null && n.Attribute("cidr").Value == cidrValue);

            if (existingNode == null)
            {
                Logger.CustomLog(LogLevel.Warning, string.Format("could not find domain {0} to delete", cidrValue));
            }
            else
            {
                // Only the first matching entry is removed.
                existingNode.Remove();

                // The removed element keeps its content after Remove, so ToString still shows what
                // was deleted.
                Logger.CustomLog(LogLevel.Notice, string.Format("AclConfiguration - Deleting node: {0}", existingNode.ToString()));
            }

            root.Save(filename);
        }
    }
}
