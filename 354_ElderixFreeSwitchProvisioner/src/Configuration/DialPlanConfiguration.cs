/*
 * Keeps FreeSWITCH dial plan XML files in step with provisioning requests that arrive as key/value
 * lists. Each Add, Update or Delete edits one extension in the file for the request's context. For
 * a tenant context, the same change is then mirrored into the shared public dial plan file through
 * a copy of the request made by UpdateContext. After that, HttpFS_Client.ReloadXml is called.
 * GetDialPlanFile finds the file or creates it from a template, and GetContext picks the context
 * from the "dialplan" and "tenant" keys. Add falls through to Update when an equivalent extension
 * already exists, and Update falls through to Add when no extension of that name is found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using FreeSWITCH;
using Elderix.FreeSwitch_Provisioner.CustomException;

namespace Elderix.FreeSwitch_Provisioner.Configuration
{
    /// <summary>
    /// Request keys are looked up with List.Find, so a missing key yields a pair whose Key and
    /// Value are null, and a repeated key resolves to its first occurrence.
    /// </summary>
    public class DialPlanConfiguration : BaseConfiguration
    {
        public override void Add(List<KeyValuePair<string, string>> pair)
        {
            Logger.CustomLog(LogLevel.Info, "DialPlanConfig: Add");
            // GetDialPlanFile runs before the load, so a missing tenant file is first created from
            // the template.
            AddAndSaveDialPlanValues(pair, this.GetDialPlanFile(pair));
            if (GetContext(pair) != "public")
            {
                // The copy carries dialplan=public, so GetContext returns "public" for it and the
                // extension is built with ring_ready/park actions instead of the tenant's hold
                // music and playback.
                List<KeyValuePair<string, string>> newPair = this.UpdateContext(pair, "public");
                AddAndSaveDialPlanValues(newPair, GetPublicDialPlanFile());
            }
            // The reload comes after both files are saved, so one reload picks up both edits.
            HttpFS_Client.ReloadXml();
        }

        public override void Update(List<KeyValuePair<string, string>> pair)
        {
            Logger.CustomLog(LogLevel.Info, "DialPlanConfig: Updating");
            string filename = this.GetDialPlanFile(pair);
            // When the file is absent nothing is edited and no reload is requested.
            if (System.IO.File.Exists(filename))
            {
                UpdateAndSaveDialPlanValues(pair, filename);

                if (GetContext(pair) != "public")
                {
                    // update the public dialplan
                    List<KeyValuePair<string, string>> newPair = this.UpdateContext(pair, "public");
                    UpdateAndSaveDialPlanValues(newPair, GetPublicDialPlanFile());
                }

                HttpFS_Client.ReloadXml();
            }

        }

        public override void Delete(List<KeyValuePair<string, string>> pair)
        {
            Logger.CustomLog(LogLevel.Info, "DialPlanConfig: Delete");
            string filename = this.GetDialPlanFile(pair);
            // Deletion matches by name only, and the file is saved even when nothing matched.
            DeleteDialPlanValues(pair, filename);
            if (GetContext(pair) != "public")
            {
                // delete the public dialplan
                List<KeyValuePair<string, string>> newPair = this.UpdateContext(pair, "public");
                DeleteDialPlanValues(newPair, GetPublicDialPlanFile());
            }

            HttpFS_Client.ReloadXml();
        }

        private string GetPublicDialPlanFile()
        {
            // The public file sits beside the tenant files in ConferenceFolder/DialPlanFolder.
            string fileName = Path.Combine(Path.Combine(SettingsWrapper.ConferenceFolder, SettingsWrapper.DialPlanFolder), SettingsWrapper.DialPlanPublicFile);
            Logger.CustomLog(LogLevel.Info, string.Format("GetPublicDialPlanFileName is {0}", fileName));
            if (!System.IO.File.Exists(fileName))
            {
                Logger.CustomLog(LogLevel.Info, string.Format("GetDialPlanFileName: could not find file is {0}, moving default version", fileName));
                // The missing public file is seeded from the template of the same name under
                // RunningDirectory/TemplateFolder; File.Copy throws if that template does not
                // exist either.
                File.Copy(Path.Combine(Path.Combine(SettingsWrapper.RunningDirectory, SettingsWrapper.TemplateFolder), SettingsWrapper.DialPlanPublicFile), fileName);
            }

            return fileName;
        }

        public string GetDialPlanFile(List<KeyValuePair<string, string>> pair)
        {
            if (GetContext(pair) != "public")
            {
                KeyValuePair<string, string> kvp = pair.Find(p => p.Key == "tenant");
                string dialPlanFolder = Path.Combine(SettingsWrapper.ConferenceFolder, SettingsWrapper.DialPlanFolder);
                // The file name is the same RemoveSpaces tenant value that GetContext returns, so
                // the file name matches the context name written into it.
                string fileName = Path.Combine(dialPlanFolder, string.Format("{0}.xml", Utility.RemoveSpaces(kvp.Value)));
                // The containment check runs before anything is created, so a tenant value that
                // resolves outside the folder throws without touching the disk.
                EnsureInsideFolder(dialPlanFolder, fileName);

                if (!System.IO.File.Exists(fileName))
                {
                    XElement XmlTemplate = XElement.Load(Path.Combine(SettingsWrapper.RunningDirectory, SettingsWrapper.TenantDialPlanFile));
                    // Only the template's first context element is renamed; the add, update and
                    // delete queries later select contexts by this name.
                    XmlTemplate.DescendantsAndSelf("context").FirstOrDefault().Attribute("name").SetValue(Utility.RemoveSpaces(kvp.Value));

                    XmlTemplate.Save(fileName);
                }

                Logger.CustomLog(LogLevel.Info, string.Format("GetDialPlanFileName is {0}", fileName));

                return fileName;
            }

            return GetPublicDialPlanFile();
        }

        private static void EnsureInsideFolder(string folder, string fileName)
        {
            // Combining with "." and resolving normalises the folder, and the trailing separator
            // stops a sibling such as ".../dialplan2" from passing as inside ".../dialplan". For
            // example, a tenant value of "../x" resolves to ".../x.xml", which lacks the
            // ".../dialplan/" prefix and throws.
            string baseFull = Path.GetFullPath(Path.Combine(folder ?? string.Empty, "."));
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;

            string fullPath = Path.GetFullPath(fileName);
            // The prefix test ignores case.
            if (!fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Tenant name does not map to a file in the dial plan folder.");
        }

        private string GetContext(List<KeyValuePair<string, string>> pair)
        {
            // Only the exact value "public" selects the public context; any other or missing
            // "dialplan" value falls through to the tenant name.
            KeyValuePair<string, string> kvpContext = pair.Find(p => p.Key == "dialplan");
            if (kvpContext.Value == "public")
                return kvpContext.Value;

            return
                Utility.RemoveSpaces(pair.Find(p => p.Key == "tenant")
                    .Value); // it's the tenant name to split out
        }

        private List<KeyValuePair<string, string>> UpdateContext(List<KeyValuePair<string, string>> pair, string newContext)
        {
            List<KeyValuePair<string, string>> newPair = new List<KeyValuePair<string, string>>();
            // Entries are copied into a new list so the caller's request keeps its original
            // dialplan value for the tenant-side edit.
            pair.ForEach(n => newPair.Add(n));
            
            KeyValuePair<string, string> kvpContext = pair.Find(p => p.Key == "dialplan");
            // Remove drops the first pair equal in both key and value. With no "dialplan" key,
            // Find returns a default pair and nothing is removed before the new one is appended.
            newPair.Remove(kvpContext);

            newPair.Add(new KeyValuePair<string, string>("dialplan", newContext));

            return newPair;
        }

        private void AddAndSaveDialPlanValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            XElement XmlTemplate = XElement.Load(filename);
            // The query is lazy: it is re-run on each use, with GetContext evaluated per context
            // element. It covers every descendant of the matching context, not only its
            // extensions.
            IEnumerable<XElement> node = XmlTemplate.Descendants("context").Where(ele => ele.Attribute("name").Value == GetContext(pair)).Descendants();
            XElement newNode = null;
            KeyValuePair<string, string> kvpName = pair.Find(p => p.Key == "name");
            KeyValuePair<string, string> kvpExpression = pair.Find(p => p.Key == "expression");
            XElement existingNode = node.FirstOrDefault(n => n.Attribute("name") != null && n.Attribute("name").Value == kvpName.Value);
            KeyValuePair<string, string> kvpPlayList = pair.Find(p => p.Key == "playlist");
            KeyValuePair<string, string> kvpTenant = pair.Find(p => p.Key == "tenant");
            string context = this.GetContext(pair);
            // Unlike the other keys here, this one matches case-insensitively.
            KeyValuePair<string, string> kvpAlternateRingtone = pair.Find(p => string.Compare(p.Key, "alternateringtone", StringComparison.InvariantCultureIgnoreCase) == 0);

            // Checks run in order, so a request lacking both name and expression reports the
            // missing name.
            if (string.IsNullOrEmpty(kvpName.Value))
            {
                throw new CustomException.ProvisionException("FSProvisionerErrorMissingEndpointName");
            }
            else if (string.IsNullOrEmpty(kvpExpression.Value))
            {
                throw new CustomException.ProvisionException("FSProvisionerErrorMissingEndpointValue");
            }
            else if (kvpTenant.Key == null)
            {
                throw new CustomException.ProvisionException("FSProvisionerErrorSiteNotAssociated");
            }

            newNode = CreateDialPlanNode(kvpName.Value, kvpExpression.Value, kvpPlayList.Value, context, Utility.RemoveSpaces(kvpTenant.Value), kvpAlternateRingtone.Value);

            // canAddNode returns false only when an extension of this name is equal to the new one
            // once hold music is ignored. The update path then reapplies the playlist and ringtone
            // values.
            if (!canAddNode(existingNode, newNode)) // the node is the same just let it go to save
            {
                UpdateAndSaveDialPlanValues(pair, filename);
                return;
            }


            Logger.CustomLog(LogLevel.Info, string.Format("DialPlanConfig: Adding node {0}", newNode));
            // Inserting before the first descendant puts the new extension ahead of the existing
            // ones in document order.
            XElement targetElement = node.FirstOrDefault();
            if (targetElement != null)
                targetElement.AddBeforeSelf(newNode);
            else
            {
                // If the requested context has no descendants in this file, the file's public
                // context is tried instead, with its own duplicate check.
                IEnumerable<XElement> nodePublic = XmlTemplate.Descendants("context").Where(ele => ele.Attribute("name").Value == "public").Descendants();
                XElement existingNodePublic = nodePublic.FirstOrDefault(n => n.Attribute("name") != null && n.Attribute("name").Value == kvpName.Value);

                if (canAddNode(existingNodePublic, newNode))
                {
                    Logger.CustomLog(LogLevel.Info, string.Format("DialPlanConfig: Adding node {0}", newNode));
                    targetElement = nodePublic.FirstOrDefault();
                    if (targetElement != null)
                        targetElement.AddBeforeSelf(newNode);
                    else
                        XmlTemplate.Descendants("context").FirstOrDefault().Add(newNode);
                }
                else
                {
                    Logger.CustomLog(LogLevel.Info, string.Format("DialPlanConfig: Adding node {0} already exists", newNode));
                }
            }

            XmlTemplate.Save(filename);
            Logger.CustomLog(LogLevel.Info, string.Format("DialPlanConfig: Added Successsfully"));
        }

        private void UpdateAndSaveDialPlanValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            XElement XmlTemplate = XElement.Load(filename);
            string context = GetContext(pair);
            IEnumerable<XElement> node = XmlTemplate.Descendants("context").Where(ele => ele.Attribute("name").Value == context).Descendants();

            // oldname & oldexpression should get filled in from the web service, but don't required that behavior
            string existingName = pair.Find(p => p.Key == "oldname").Value;
            if (string.IsNullOrEmpty(existingName))
                existingName = pair.Find(p => p.Key == "name").Value;

            string existingExpression = pair.Find(p => p.Key == "oldexpression").Value;
            if (string.IsNullOrEmpty(existingExpression))
                existingExpression = pair.Find(p => p.Key == "expression").Value;


            XElement existingNode = node.FirstOrDefault(n => n.Attribute("name") != null && n.Attribute("name").Value == existingName);
            if (existingNode == null)
            {
                Logger.CustomLog(LogLevel.Info, string.Format("There was no dial plan found, going to add it"));
                // No match turns the update into an add, after passing the request through
                // Utility.CreateAddKeyValue.
                AddAndSaveDialPlanValues(Utility.CreateAddKeyValue(pair), filename);
                return; // create a new one
            }

            // New values come from the new* keys and fall back to the plain keys, so a request
            // carrying only name and expression rewrites the extension in place.
            KeyValuePair<string, string> kvpName = pair.Find(p => p.Key == "newname");
            if (string.IsNullOrEmpty(kvpName.Value))
                kvpName = pair.Find(p => p.Key == "name");

            KeyValuePair<string, string> kvpExpression = pair.Find(p => p.Key == "newexpression");
            if (string.IsNullOrEmpty(kvpExpression.Value))
                kvpExpression = pair.Find(p => p.Key == "expression");

            if (string.IsNullOrEmpty(kvpName.Value))
            {
                throw new CustomException.ProvisionException("FSProvisionerErrorMissingEndpointName");
            }
            else if (string.IsNullOrEmpty(kvpExpression.Value))
            {
                throw new CustomException.ProvisionException("FSProvisionerErrorMissingEndpointValue");
            }

            KeyValuePair<string, string> kvpPlayList = pair.Find(p => p.Key == "newplaylist");
            if (string.IsNullOrEmpty(kvpPlayList.Value))
                kvpPlayList = pair.Find(p => p.Key == "playlist");

            KeyValuePair<string, string> kvpTenant = pair.Find(p => p.Key == "tenant");

            // update the XML
            existingNode.Attribute("name").Value = kvpName.Value;

            KeyValuePair<string, string> kvpAlternateRingtone = pair.Find(p => p.Key == "newalternateringtone");
            if (string.IsNullOrEmpty(kvpAlternateRingtone.Value))
                kvpAlternateRingtone = pair.Find(p => p.Key == "alternateringtone");

            IEnumerable<XElement> conditions = existingNode.Descendants("condition");
            // The new expression gets "+" escaped as in CreateDialPlanNode, e.g. "+4420" becomes
            // "\+4420", because condition expressions are regular expressions.
            Utility.SetParamValue(conditions, "expression", existingExpression, "expression", kvpExpression.Value.Replace("+", "\\+"));

            // Public extensions only get the name and expression change; hold music and playback
            // belong to tenant extensions.
            if (context != "public")
            {
                // The hold-music action is recognised by application "export" with data starting
                // "hold_music=local_stream:", which matches what CreateMOHXElement writes when
                // Utility.MusicOnHoldData has that prefix.
                XElement musicOnHold = conditions.Descendants("action").FirstOrDefault(n => n.Attribute("application").Value == "export" && n.Attribute("data").Value.StartsWith("hold_music=local_stream:"));
                if (!string.IsNullOrEmpty(kvpPlayList.Value))
                {
                    if (musicOnHold == null)
                    {
                        musicOnHold = this.CreateMOHXElement(kvpExpression.Value, kvpPlayList.Value);
                        conditions.First().Nodes().FirstOrDefault().AddBeforeSelf(musicOnHold);
                    }


                    // The data is reset in both branches, so an existing action is repointed to
                    // the new playlist.
                    musicOnHold.Attribute("data").SetValue(string.Format(Utility.MusicOnHoldData, kvpPlayList.Value));
                    Logger.CustomLog(LogLevel.Info, string.Format("DialPlanConfig: Updating node {0}", musicOnHold));
                }
                else
                {
                    // An empty playlist removes the hold-music action.
                    Logger.CustomLog(LogLevel.Info, string.Format("DialPlanCOnfig: Clearing playlist for  {0}", existingName));
                    if (musicOnHold != null)
                        musicOnHold.Remove();
                }
                
                XElement playback = conditions.Descendants("action").FirstOrDefault(n => n.Attribute("application").Value == "playback");
                if (!string.IsNullOrEmpty(kvpAlternateRingtone.Value))
                {

                    // A "tone_stream" value is used as is; any other value gets a timeout prefix,
                    // e.g. "ring.wav" becomes "{timeout=4000}ring.wav".
                    string t = kvpAlternateRingtone.Value.StartsWith("tone_stream", StringComparison.InvariantCultureIgnoreCase) ? kvpAlternateRingtone.Value : "{timeout=4000}" + kvpAlternateRingtone.Value;
                    if (playback == null)
                    {
                        playback = new XElement("action",
                            new XAttribute("application", "playback"),
                            new XAttribute("data", t));
                        // A newly inserted playback goes to the front of the condition, ahead of
                        // any export and park actions. That order differs from CreateDialPlanNode,
                        // and canAddNode's comparison is order-sensitive.
                        conditions.First().Nodes().FirstOrDefault().AddBeforeSelf(playback);
                        Logger.CustomLog(LogLevel.Info, string.Format("DialPlanConfig: Adding node {0}", playback));
                    }
                    else
                    {
                        playback.Attribute("data").SetValue(t);
                        Logger.CustomLog(LogLevel.Info, string.Format("DialPlanConfig: Updating node {0}", playback));
                    }
                }
                else
                {
                    // An empty ringtone removes the playback action.
                    Logger.CustomLog(LogLevel.Info, string.Format("DialPlanCOnfig: Removing alternate ringtone for {0}", existingName));
                    if (playback != null)
                        playback.Remove();
                }
            }

            XmlTemplate.Save(filename);
            Logger.CustomLog(LogLevel.Info, string.Format("DialPlanConfig: Updated Successsfully"));
        }

        private void DeleteDialPlanValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            XElement XmlTemplate = XElement.Load(filename);
            IEnumerable<XElement> node = XmlTemplate.Descendants("context").Where(ele => ele.Attribute("name").Value == GetContext(pair)).Descendants();

            string existingName = pair.Find(p => p.Key == "name").Value;
            string existingExpression = pair.Find(p => p.Key == "expression").Value;

            // The match compares the name attribute only; the expression value read above plays no
            // part.
            XElement existingNode = node.FirstOrDefault(n => n.Attribute("name") != null && n.Attribute("name").Value == existingName);

            if (existingNode != null)
            {
                Logger.CustomLog(LogLevel.Info, string.Format("DialPlanCOnfig: Removing node {0}", existingName));

                existingNode.Remove();
            }

            XmlTemplate.Save(filename);
            Logger.CustomLog(LogLevel.Info, string.Format("DialPlanConfig: Deleted Successsfully"));
        }

        

        /// <summary>
        /// A tenant extension gets an optional hold-music export, then park, then playback; a
        /// public extension gets ring_ready then park. Both match on destination_number.
        /// </summary>
        private XElement CreateDialPlanNode(string name, string expression, string playlistName, string context, string tenantName, string alternateRingtone)
        {
            XElement xmlFile = new XElement("extension",
              new XAttribute("name", name));

            XElement condition = new XElement("condition",
                new XAttribute("field", "destination_number"),
                new XAttribute("expression", expression.Replace("+", "\\+")));

            if (context != "public")
            {
                XElement musicOnHold = null;
                if (!string.IsNullOrEmpty(playlistName))
                {
                    musicOnHold = this.CreateMOHXElement(expression, playlistName);
                }

                if (musicOnHold != null)
                    condition.Add(musicOnHold);

                XElement park = new XElement("action",
                    new XAttribute("application", "park"));

                condition.Add(park);

                // With no ringtone, the playback data is just "{timeout=4000}".
                string t = !string.IsNullOrEmpty(alternateRingtone) && alternateRingtone.StartsWith("tone_stream", StringComparison.InvariantCultureIgnoreCase) ? alternateRingtone : "{timeout=4000}" + alternateRingtone;

                XElement playback = new XElement("action",
                        new XAttribute("application", "playback"),
                        new XAttribute("data", t));

                condition.Add(playback);
            }
            else
            {
                XElement ring_ready = new XElement("action",
                    new XAttribute("application", "ring_ready"));

                condition.Add(ring_ready);
                XElement park = new XElement("action",
                    new XAttribute("application", "park"));

                condition.Add(park);
            }

            xmlFile.Add(condition);

            return xmlFile;
        }
     
        private XElement CreateMOHXElement(string expression, string playlistName)
        {
            // The data is Utility.MusicOnHoldData formatted with the playlist name.
            return new XElement("action",
                        new XAttribute("application", "export"),
                        new XAttribute("data", string.Format(Utility.MusicOnHoldData, playlistName)));

        }


        /// <summary>
        /// Defaults to true, so a missing node on either side, or any exception during the
        /// comparison, lets the add go ahead.
        /// </summary>
        private bool canAddNode(XElement existingNode, XElement newNode)
        {
            bool canAdd = true;
            try
            {
                if (existingNode != null && newNode != null)
                {
                    XElement a = getNodeWithExpressionAndTenantOnly(existingNode);
                    XElement b = getNodeWithExpressionAndTenantOnly(newNode);

                    // DeepEquals compares element names, attributes in order, and child sequence,
                    // so reordered actions count as a difference.
                    canAdd = !XNode.DeepEquals(a, b);

                }

            }
            catch (Exception)
            {
            }

            return canAdd;
        }

        private XElement getNodeWithExpressionAndTenantOnly(XElement node)
        {
            // The constructor deep-copies the node, so stripping hold music never alters the live
            // document or the new node.
            XElement nodeOnlyCommon = new XElement(node);

            try
            {
                IEnumerable<XElement> condition = nodeOnlyCommon.Descendants("condition");
                // just get the expression out of it do dont really care about MOH in this check
                condition = nodeOnlyCommon.Descendants("action").Where(ele => ele.Attribute("data").Value.Contains("hold_music"));
                // ElementAt(0) stops at the first match. If no hold_music action exists, or an
                // action without a data attribute is reached first (such as park or ring_ready),
                // an exception is caught and the copy is returned unchanged.
                if (condition != null)
                    condition.ElementAt(0).Remove();
            }
            catch (Exception)
            {

            }

            return nodeOnlyCommon;
        }
    }
}
