using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ccmwa.Models;
using jaltaRen.Ccmwa;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Infrastructure
{
    /// <summary>
    /// Reads a named area from a config file's text and turns it into key/value pairs or per-record
    /// strings.
    /// </summary>
    public class ClientConfigurationLoader : IClientConfigurationLoader
    {
        private string prepareConfigSection(ClientConfiguration clientConfig, string configAreaPattern)
        {
            string configSection = string.Empty;
            // The file is read from ConfigLocation only once, and the cached text is reused by
            // later section reads on the same config.
            if (string.IsNullOrEmpty(clientConfig.ConfigFile))
            {
                clientConfig.ConfigFile = Utilities.ReadFileToString(clientConfig.ConfigLocation);
            }

            Regex configAreaRegex = new Regex(configAreaPattern);
            Match configArea = configAreaRegex.Match(clientConfig.ConfigFile);
            // The pattern's first capture group must hold the section body. With no match the
            // result is an empty string.
            if (configArea.Success)
            {
                configSection = Utilities.StripAllComments(configArea.Groups[1].Value);
            }

            return configSection;
        }

        /// <summary>
        /// An empty or null result is only logged at INFO level, because a missing section is
        /// expected for some versions.
        /// </summary>
        public Dictionary<string, string> loadConfigValues(ClientConfiguration clientConfig, bool includeTrailingComma, string configAreaPattern, string delimeterPattern, 
                                                            string configArea, string keyValPairDelimeterPattern, char keyValPairDelimeter)
        {
            var retVal = Utilities.DictionaryFromStringOfKeyValuePairs(prepareConfigSection(clientConfig, configAreaPattern), includeTrailingComma, delimeterPattern, keyValPairDelimeterPattern, keyValPairDelimeter);
            
            //*** bug 368449 : bad logging leading to false sense of parsing issues. only log if empty 
            if (retVal == null || retVal.Count == 0)
            {
                Logger.Log(Level.INFO, string.Format("ClientConfigurationManager :: loadConfigValues :: {0} section not found in the {1} {2} {3} config file during initial stages of the upgrade process.  May not be possible to upgrade if a version is not deteremined.", configArea, clientConfig.ConfigType, clientConfig.ConfigDescription, clientConfig.ConfigVersion));
            }

            return retVal;
        }

        /// <summary>
        /// Splits one section into records keyed by the recordsetKey capture. For example, "{
        /// QueueId:q1, x:1 }" becomes the key "q1" and the value " QueueId:q1, x:1 " with its
        /// braces removed.
        /// </summary>
        public Dictionary<string, string> loadConfigRecordSet(ClientConfiguration clientConfig, string recordsetDelimeter, string recordsetKey, bool includeTrailingComma, string configAreaPattern,
                                                                string delimeterPattern, string configArea, string keyValPairDelimeterPattern, char keyValPairDelimeter)
        {
            //  bug 369241: Chat queues have unique config records, which are migrated seperately. will need all its records seperated and migrated

            // prepare our target section to convert. should just need the full section string
            string strConfigSection = prepareConfigSection(clientConfig, configAreaPattern);

            //ok we have our section, need ot separate our records and send to a dic
            if (!string.IsNullOrWhiteSpace(strConfigSection))
            {
                //split the section into its records
                string[] recordSet = Regex.Split(strConfigSection, recordsetDelimeter);

                // Each entry is stored as "key~record" and split again when the dictionary is
                // built.
                List<string> tempList = new List<string>();

                //for each record, strip braces and make records-keys dictionary
                foreach (string record in recordSet)
                {
                    //trim the space
                    var trimRecord = record.Trim();
                    //get rid of the }
                    trimRecord = trimRecord.Replace("}", "");
                    //most likely wont ever be any excess {, but just in case, also remove them. would throw everything off i would think
                    trimRecord = trimRecord.Replace("{", "");

                    // The key comes from capture group 1. With no match the key is the empty
                    // string.
                    Regex queueKey = new Regex(recordsetKey);
                    Match keyMatch = queueKey.Match(trimRecord);
                    string key = string.Empty;

                    //did we find a match for queue name?
                    if (keyMatch.Success)
                    {
                        //lets extract it
                        key = keyMatch.Groups[1].Value;
                    }

                    //get ready to append the key name and record
                    string finalrecord = key + "~" + trimRecord;
                    //add to dictionary
                    tempList.Add(finalrecord);


                }
                //put our list in a dic to prepare for confirm/update
                return tempList.GroupBy(k => k.Split('~')[0]).ToDictionary(g => g.Key, g => g.First().Split(new[] { '~' }, 2)[1]);
            }
            else
            {
                // A blank section gives an empty dictionary rather than null.
                return new Dictionary<string, string>();
            }
        }

    }
}
