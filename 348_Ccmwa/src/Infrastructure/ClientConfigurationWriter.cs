/*
 * Writes client configuration files to disk. CopyConfigAsync duplicates an existing file verbatim.
 * WriteConfigAsync regenerates a file from clientConfig.ConfigSections as a JavaScript function,
 * wrapping each section in its own start and end delimiters, with "key:value" lines separated by
 * commas. The overload taking newLocation retargets ConfigLocation, then calls the full writer
 * with empty messages and a no-op callback. The full writer reports through the callback only
 * after the file is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Ccmwa.Common.Enums;
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen.Ccmwa;
using jaltaRen.Framework.Common.Logging;
using System.IO;
using Ccmwa.Common;

namespace Ccmwa.Infrastructure
{
    public class ClientConfigurationWriter : IClientConfigurationWriter
    {
        /// <summary>
        /// Copies text in 4096-character chunks; File.CreateText creates or truncates the target,
        /// so an existing file there is replaced.
        /// </summary>
        public async Task CopyConfigAsync(string sourceConfig, string targetConfig, ClientConfigurationType configType)
        {
            using (var SourceReader = File.OpenText(sourceConfig))
            {
                using (var DestinationWriter = File.CreateText(targetConfig))
                {
                    char[] buffer = new char[4096];
                    int charsRead;
                    while ((charsRead = await SourceReader.ReadAsync(buffer, 0, buffer.Length)) != 0)
                    {
                        await DestinationWriter.WriteAsync(buffer, 0, charsRead);
                    }
                }
            }
            // Logged after both streams are disposed, so the copy is complete when the message
            // appears.
            Logger.Log(Level.Info, "ClientConfigurationManager :: New {0} config file created.  Ready for manual updates.", configType.Description());
        }

        public Task UpdateConfigAsync(ClientConfiguration clientConfig)
        {
            return null;
        }

        /// <summary>
        /// Writes the config to newLocation, which becomes its ConfigLocation.
        /// </summary>
        public Task WriteConfigAsync(ClientConfiguration clientConfig, bool updateVersion, string newLocation)
        {
            // Set before delegating because the full writer opens the file at ConfigLocation; the
            // new location stays on clientConfig afterwards.
            clientConfig.ConfigLocation = newLocation;
            return WriteConfigAsync(clientConfig, updateVersion, string.Empty, string.Empty, (caller, comparison, action) => { });
        }

        public async Task WriteConfigAsync(ClientConfiguration targetConfig, bool updateVersion, string comparisonMessage, string actionMessage,
            Action<string, string, string> callback)
        {
            // This StreamWriter constructor overwrites any existing file rather than appending.
            using (StreamWriter clientConfigLine = new StreamWriter(targetConfig.ConfigLocation))
            {
                // The first line records version and iteration: "//-v", the version's Description,
                // a dot, then the iteration, so iteration 1 ends the line in ".1".
                if (updateVersion)
                {
                    string versionLine = string.Format("//-v{0}.{1}", targetConfig.ConfigVersion.Description(),
                        targetConfig.ConfigVersionIteration);

                    clientConfigLine.WriteLine(versionLine);
                }

                string lineOfTxt;

                // The type's Description has all whitespace removed; a description such as
                // "Contact Us" would give window.populateContactUsConfig.
                lineOfTxt = "window.populate" + targetConfig.ConfigType.Description().StripAllWhiteSpace() + "Config = function() {";
                clientConfigLine.WriteLine(lineOfTxt);
                //skip nested configs (queue only?) that have null or empty string value
                foreach (KeyValuePair<ClientConfigurationSection, Dictionary<string, string>> item in targetConfig.ConfigSections)
                {
                    clientConfigLine.WriteLine("");
                    clientConfigLine.WriteLine(item.Key.SectionStartDelimiter);

                    // A null or empty section still gets its start and end delimiters, with no
                    // lines between them.
                    if (item.Value != null && item.Value.Count() > 0)
                    {
                        // Only the section named Queue holds nested records; each value is one
                        // queue's key/value text, written out as its own nested block.
                        if (item.Key.SectionName == "Queue")
                        {
                            // KeyValuePair equality compares key and value, and dictionary keys
                            // are unique, so only the final entry matches lastQueue.
                            KeyValuePair<string, string> lastQueue = item.Value.Last();

                            foreach (KeyValuePair<string, string> queueSectionLine in item.Value)
                            {
                                Dictionary<string, string> queueRecord = null;

                                try
                                {
                                    string tempPattern = ClientConfigurationManagerRegexPattern.Comma;
                                    Regex clientSplitPattern = new Regex(tempPattern);

                                    // When the plain comma pattern yields at most one piece, the
                                    // record is re-split with CommaOutsideQuotes instead.
                                    if (clientSplitPattern.Split(queueSectionLine.Value).Count() <= 1) //only 1 or zero matches found
                                        tempPattern = ClientConfigurationManagerRegexPattern.CommaOutsideQuotes;

                                    queueRecord =
                                        Utilities.DictionaryFromStringOfKeyValuePairs(queueSectionLine.Value, false, tempPattern,
                                                                                      ClientConfigurationManagerRegexPattern.Colon,
                                                                                      ':');
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(Level.Error,
                                        "ClientConfigurationManager :: ClientConfigurationWriter :: Could not parse the record for queue {0} to a dictionary. This queue will not get written to the file and will use the default config until a new entry is made manually. :: {1}",
                                        queueSectionLine.Key, ex.Message);
                                    // A record that fails to parse is left out of the file rather
                                    // than stopping the whole write.
                                    continue;
                                }

                                if (queueRecord == null || queueRecord.Count == 0)
                                {
                                    Logger.Log(Level.Error,
                                        "ClientConfigurationManager :: ClientConfigurationWriter :: Could not parse the record for queue {0} to a dictionary. It was null or had no fields. This queue will not get written to the file and will use the default config until a new entry is made manually.",
                                        queueSectionLine.Key);
                                    continue;
                                }

                                // Each record opens with the nested start delimiter and closes
                                // with the nested end delimiter, except the section's last record,
                                // whose end delimiter loses its final character.
                                clientConfigLine.WriteLine(item.Key.NestedSectionStartDelimiter);

                                //Write out all the lines for this queue record
                                KeyValuePair<string, string> lastQueueRecordLine = queueRecord.Last();

                                foreach (KeyValuePair<string, string> queueRecordLine in queueRecord)
                                {
                                    // Every record line but the last ends with a comma; the last
                                    // takes NestedLastLineDelimiter.
                                    if (queueRecordLine.Equals(lastQueueRecordLine))
                                        clientConfigLine.WriteLine(string.Format("{0}:{1}{2}", queueRecordLine.Key, queueRecordLine.Value,
                                                                                 item.Key.NestedLastLineDelimiter));
                                    else
                                        clientConfigLine.WriteLine(string.Format("{0}:{1},", queueRecordLine.Key, queueRecordLine.Value));
                                }

                                //Finally, close the queue record out
                                if (queueSectionLine.Equals(lastQueue))
                                    clientConfigLine.WriteLine(item.Key.NestedSectionEndDelimiter.Substring(0,
                                                                                                            item.Key.NestedSectionEndDelimiter.
                                                                                                                 Length - 1));
                                else
                                    clientConfigLine.WriteLine(item.Key.NestedSectionEndDelimiter);
                            }
                        }
                        else
                        {
                            // Flat sections follow the same rule: a comma after each line but the
                            // last, which takes LastLineDelimiter.
                            KeyValuePair<string, string> lastLine = item.Value.Last();

                            foreach (KeyValuePair<string, string> configSectionLine in item.Value)
                            {
                                if (configSectionLine.Equals(lastLine))
                                    clientConfigLine.WriteLine(string.Format("{0}:{1}{2}", configSectionLine.Key, configSectionLine.Value,
                                                                             item.Key.LastLineDelimiter));
                                else
                                    clientConfigLine.WriteLine(string.Format("{0}:{1},", configSectionLine.Key, configSectionLine.Value));
                            }
                        }
                    }

                    clientConfigLine.WriteLine(item.Key.SectionEndDelimiter);
                }
                // Written after all sections, closing the function opened before the loop.
                clientConfigLine.WriteLine("};");
                clientConfigLine.WriteLine("}");
                clientConfigLine.WriteLine("");
            }
            // Runs only after the using block has disposed the writer, and is skipped if writing
            // throws.
            callback("ClientConfigurationWriter - WriteConfigAsync", comparisonMessage, actionMessage);
        }
    }
}
