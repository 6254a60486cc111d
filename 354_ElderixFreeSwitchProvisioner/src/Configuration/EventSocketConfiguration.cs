using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Elderix.FreeSwitch_Provisioner.CustomException;

namespace Elderix.FreeSwitch_Provisioner.Configuration
{
    public class EventSocketConfiguration : BaseConfiguration
    {
        public static string GetEventSocketFile()
        {
            return Path.Combine(Path.Combine(SettingsWrapper.ConferenceFolder, "autoload_configs"), "event_socket.conf.xml");
        }

        public override void Add(List<KeyValuePair<string, string>> pair)
        {
            ////enable allowed IP to access EventSocket

            AddEventSocketConfAllowedIP();
            ////add allowed IP ACl to ACL file
            AddAclValuesForAllowedIP(pair, AclConfiguration.GetAclFile());

            HttpFS_Client.ReloadAcl();
            HttpFS_Client.ReloadXml();
        }

        public override void Update(List<KeyValuePair<string, string>> pair)
        {
            throw new ProvisionException("EventSocketConfiguration::Update - Not Supported");
        }

        public override void Delete(List<KeyValuePair<string, string>> pair)
        {
            DeleteAclValuesForAllowedIP(pair, AclConfiguration.GetAclFile());
            HttpFS_Client.ReloadAcl();
            HttpFS_Client.ReloadXml();
        }

        /// <summary>
        /// setting is a deferred query over every descendant of settings elements, re-evaluated on
        /// each use, so the lookup below sees the file after listen-ip is changed. An existing
        /// apply-inbound-acl param keeps its current value. A missing one is appended after the
        /// last such descendant, which throws if settings has no children.
        /// </summary>
        private void AddEventSocketConfAllowedIP()
        {
            string file = GetEventSocketFile();

            var doc = XElement.Load(file);
            var setting = doc.Descendants("settings").Descendants();

            Utility.SetParamValue(setting, "name", "listen-ip", "value", "0.0.0.0");

            var found = setting.FirstOrDefault(param =>
                param.Attribute("name") != null && param.Attribute("name").Value == "apply-inbound-acl");

            if (found == null)
            {
                var element = new XElement("param",
                    new XAttribute("name", "apply-inbound-acl"),
                    new XAttribute("value", "AllowedIP"));

                setting.Last().AddAfterSelf(element);
            }

            doc.Save(file);
        }


        /// <summary>
        /// A list counts as present when its first attribute, whatever its name, has the value
        /// AllowedIP.
        /// </summary>
        public void AddAclValuesForAllowedIP(List<KeyValuePair<string, string>> pair, string filename)
        {
            bool isAllowedIpExist = false;

            var doc = XElement.Load(filename);

            foreach (var x in doc.Descendants("list"))
            {
                if (x.FirstAttribute.Value == "AllowedIP")
                {
                    isAllowedIpExist = true;
                    break;
                }
            }

            if (isAllowedIpExist == true)
            {
                var accountlist = doc.Descendants("list").Where(ele => ele.Attribute("name").Value == "AllowedIP").Descendants();

                foreach (var item in pair)
                {
                    var found = accountlist.FirstOrDefault(n => n.Attribute("cidr") != null && n.Attribute("cidr").Value == item.Value);

                    if (found == null)
                    {
                        var node = new XElement("node");
                        node.SetAttributeValue("type", "allow");
                        node.SetAttributeValue("cidr", item.Value);

                        accountlist.Last().AddAfterSelf(node);

                        Logger.CustomLog(FreeSWITCH.LogLevel.Info, string.Format("AclConfiguration AllowedIP - Adding node: {0}", item.Value));

                        continue;
                    }

                    Logger.CustomLog(FreeSWITCH.LogLevel.Warning, string.Format("AclConfiguration AllowedIP - Failed to add node: {0} - Already exists.", found.ToString()));
                }
            }
            else
            {
                // A new list denies by default and gets one allow node per pair, with no duplicate
                // check. It is placed after the last child of network-lists.
                var list = new XElement("list");
                list.SetAttributeValue("name", "AllowedIP");
                list.SetAttributeValue("default", "deny");

                foreach (var ip in pair)
                {
                    var node = new XElement("node");
                    node.SetAttributeValue("type", "allow");
                    node.SetAttributeValue("cidr", ip.Value);

                    list.Add(node);
                }

                doc.Descendants("network-lists").Elements().Last().AddAfterSelf(list);
            }

            doc.Save(filename);
        }

        /// <summary>
        /// Removes at most one node per pair value: the first whose cidr matches exactly. Values
        /// not found are skipped silently, and the file is saved only when an AllowedIP list
        /// exists.
        /// </summary>
        public void DeleteAclValuesForAllowedIP(List<KeyValuePair<string, string>> pair, string filename)
        {
            bool isAllowedIpExist = false;

            var doc = XElement.Load(filename);

            foreach (var x in doc.Descendants("list"))
            {
                if (x.FirstAttribute.Value == "AllowedIP")
                {
                    isAllowedIpExist = true;
                    break;
                }
            }

            if (isAllowedIpExist == true)
            {
                // Nodes are grouped by whether they carry a cidr attribute, and only the group
                // that carries one is searched.
                var nodes = doc.Descendants("list").Where(ele => ele.Attribute("name").Value == "AllowedIP").Descendants().GroupBy(n => n.Attribute("cidr") != null);
                // size counts groups, not nodes: 0 for an empty list, otherwise 1 or 2. The
                // grouping is deferred, so each pair's search re-reads the tree after earlier
                // removals.
                int size = nodes.Count();

                if (nodes != null && size > 0)
                {
                    foreach (var item in pair)
                    {
                        var found = nodes.Where(g => g.Key).SelectMany(g => g).Where(n => n.Attribute("cidr").Value == item.Value).FirstOrDefault();
                        if (found != null)
                        {
                            found.Remove();
                        }
                    }
                }
                doc.Save(filename);
            }
        }
    }
}
