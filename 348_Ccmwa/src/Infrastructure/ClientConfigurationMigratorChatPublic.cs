using System;
using System.Collections.Generic;
using System.Linq;
using Ccmwa.Common;
using Ccmwa.Models;
using jaltaRen.Ccmwa;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Infrastructure
{
    /// <summary>
    /// Carries customised chat public client settings from a source configuration into a target
    /// one. Migrate keeps the target's key set, and Update keeps the source's key set.
    /// </summary>
    public class ClientConfigurationMigratorChatPublic : IClientConfigurationMigrator
    {
        private readonly IClientConfigurationMetaData mClientConfigMetaData;

        /// <summary>
        /// The metadata supplies the section definitions (admin, default, queue) that sections are
        /// matched against.
        /// </summary>
        public ClientConfigurationMigratorChatPublic(IClientConfigurationMetaData ClientConfigMetaData)
        {
            mClientConfigMetaData = ClientConfigMetaData;
        }

        /// <summary>
        /// loads source configuration parameters into the target configuration.  
        /// </summary>
        /// <param name="sourceConfig">The existing config with data to migrate from.</param> <param name="targetConfig">The new target configuration.</param>
        public bool Migrate(ClientConfiguration sourceConfig, ClientConfiguration targetConfig, Common.Enums.ClientConfigUpdateType configUpdateType)
        {
            // Stays false unless the target is v8100 or newer and the whole section loop runs
            // without an early return.
            var retVal = false;

            // Null configs or a type mismatch stop the call before anything in the target changes.
            if (!ValidateConfigs(sourceConfig, targetConfig))
            {
                return false;
            }

            // Configuration update policy: ONLY served and published configs should be upgraded!!!
            if (targetConfig.ConfigVersion >= Common.Enums.ClientConfigurationVersion.v8_1_0_0)
            {
                foreach (var targetSection in targetConfig.ConfigSections)
                {
                    // This check does not depend on the section, so it ends the whole call on the
                    // first pass. Nothing is written to the target and the shipped defaults stay
                    // as they are.
                    if (sourceConfig.ConfigVersion <= Common.Enums.ClientConfigurationVersion.v7_0_1_0)
                    {
                        Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: No client configuration existed for version {0}. Shipped defaults will be applied.", sourceConfig.ConfigType.Description());
                        return false; // nothing to migrate
                    }

                    //If gathering admin section, but source version is greater than 7111, and source config version isn't "none", then go ahead migrateloadParams
                    if (targetSection.Key.Equals(mClientConfigMetaData.AdminSectionDefinition) && sourceConfig.ConfigVersion <= Common.Enums.ClientConfigurationVersion.v7_1_1_1 && sourceConfig.ConfigVersion != Common.Enums.ClientConfigurationVersion.Unknown)
                    {
                        // Admin sections from sources up to v7111 (other than none) are skipped,
                        // so the target keeps its admin defaults.
                        continue;
                    }

                    // ***(369241, 371266) : Migrating queue config section
                    if (targetSection.Key.Equals(mClientConfigMetaData.QueueSectionDefinition))
                    {
                        Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migrating version {0} queue section to target queue section.", sourceConfig.ConfigType.Description());

                        //Get our source queues section
                        var sourceChatQueues = sourceConfig.ConfigSections[mClientConfigMetaData.QueueSectionDefinition];
                        // The indexer result is compared with null. A queue section missing from
                        // the source is treated as absent here and is only logged.
                        if (sourceChatQueues != null)
                        {
                            Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Processing {0} section with {1} records.", mClientConfigMetaData.QueueSectionDefinition.SectionName, sourceChatQueues.Count);

                            //Get our default config too
                            var defaultConfig = targetConfig.ConfigSections[mClientConfigMetaData.DefaultSectionDefinition];
                            // Each queue record is built on top of the target's default section,
                            // so without that section no queue record can be produced.
                            if(defaultConfig == null)
                            {
                                Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migration failed for the chat queues section. Cannot update queue config section. \r\nThe defaultConfig could not be found/loaded to update to.");
                                continue;
                            }

                            //*** go through each sourceChatQueue record
                            foreach (var sourceChatQueue in sourceChatQueues)
                            {
                                //Build a dic of our source chat queue
                                var chatQueueDic = Utilities.DictionaryFromStringOfKeyValuePairs(sourceChatQueue.Value, false, ClientConfigurationManagerRegexPattern.Comma, ClientConfigurationManagerRegexPattern.Colon, ':');
                                //if there was any issue creatine the dictionary, log and move on
                                if (chatQueueDic == null || chatQueueDic.Count == 0)
                                {
                                    // A record that is unparsable or empty is dropped. That queue
                                    // then falls back to the default config.
                                    Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Cannot update queue config section record {0}. Could not parse the record to a dictionary. \r\nThis queue will use the default config until a new entry is made manually.", sourceChatQueue.Key);
                                    continue;
                                }

                                //Prepare our queue record to migrate - we will build with our current and update record
                                var targetSectionRecord = new Dictionary<string, string>(defaultConfig);
                                //We need to add the queue id to our base/default record
                                targetSectionRecord.Add("QueueId", sourceChatQueue.Key);

                                //Go through each dic, action on items based on key name
                                foreach (var queueConfig in chatQueueDic)
                                {

                                    // Only keys that exist in the defaults, plus QueueId, can
                                    // reach the target record. Keys that are only in the source
                                    // are discarded.
                                    if (targetSectionRecord.ContainsKey(queueConfig.Key))
                                    {
                                        // A source value that equals the default is left alone. A
                                        // differing value replaces the default, because a
                                        // customised value wins.
                                        if (targetSectionRecord[queueConfig.Key].Equals(queueConfig.Value))
                                        {
                                            //we don't want to do anything here, as it's the target value we are going to insert
                                            Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migrating version {0} {1} section to target {1} section. \r\nThe current configuration field for {2} matches the default value in the new configuration of {3}.",
                                                sourceConfig.ConfigType.Description(), mClientConfigMetaData.QueueSectionDefinition.SectionName, queueConfig.Key, targetSectionRecord[queueConfig.Key]);
                                        }
                                        else
                                        {
                                            //we are assuming for now (per meeting) that if we found a value that doesn't match our default, we want to use it
                                            targetSectionRecord[queueConfig.Key] = queueConfig.Value;
                                            // The default value has already been overwritten at
                                            // this point, so the log message shows the new value
                                            // in both the default and current slots.
                                            Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migrating version {0} {1} section to target {1} section. \r\nThe current configuration field for {2} has a default value in the new configuration of {3}. The current value is {4} and will be used.",
                                                sourceConfig.ConfigType.Description(), mClientConfigMetaData.QueueSectionDefinition.SectionName, queueConfig.Key, targetSectionRecord[queueConfig.Key], queueConfig.Value);
                                        }
                                    }
                                    else
                                    {
                                        //we don't need to do anything, as we dont want the item added, it just wont be included
                                        Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migrating version {0} {1} section to target {1} section. \r\nThe current config field for {2} no longer exists in the new configuration. ",
                                            sourceConfig.ConfigType.Description(), mClientConfigMetaData.QueueSectionDefinition.SectionName, queueConfig.Key);
                                    }

                                } //***end go through each source entry
                                //Prepare and insert our completed target record for this queue
                                try
                                {
                                    // This uses Add, not an assignment. If the target queue
                                    // section already holds this queue key, Add throws, the catch
                                    // logs it, and the existing record is kept.
                                    targetSection.Value.Add(sourceChatQueue.Key, Utilities.DictionaryToString(targetSectionRecord, ",", ":"));
                                    Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Updated target section {0} with {1}", targetSection.Key.SectionName, sourceChatQueue.Key);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: {3} {4} Cannot update target section {0}. with source {1} :: {2} ", targetSection.Key.SectionName, sourceChatQueue.Key,
                                        sourceChatQueue.Value, ex.Message, ex.StackTrace);
                                }
                            } //*** end go through each sourceChatQueue record
                            Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Processing {0} section done.", mClientConfigMetaData.QueueSectionDefinition.SectionName);
                        }
                        else
                        {
                            Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Cannot update target section {0}. Source was null.", targetSection.Key.SectionName);
                        }

                    }
                    // *** Normal section going across - default and admin sections
                    else
                    {
                        // Sections are matched by definition equality. A target section with no
                        // matching source section keeps its shipped values.
                        foreach (var sourceSection in sourceConfig.ConfigSections)
                        {
                            if (targetSection.Key.Equals(sourceSection.Key))
                            {
                                Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migrating version {0} {1} section to target {2} section.",
                                    sourceConfig.ConfigType.Description(), sourceSection.Key, targetSection.Key);

                                // The misspelled key is copied to the correct spelling in the
                                // target and removed from the source. The loop below then never
                                // sees the old key, and the source config is changed as a side
                                // effect.
                                if (sourceSection.Key.Equals(mClientConfigMetaData.DefaultSectionDefinition) || sourceSection.Key.Equals(mClientConfigMetaData.QueueSectionDefinition))
                                {
                                    if (sourceSection.Value.ContainsKey("ShowBussinessHours"))
                                    {
                                        //this key was incorrect, added to fix it. Wont involve much fixing, only keys that currently exist in the live files. 
                                        //               Not tested below v9200, but all settings have been migrated
                                        var showBusinessHours = sourceSection.Value["ShowBussinessHours"];

                                        targetSection.Value["ShowBusinessHours"] = showBusinessHours;

                                        sourceSection.Value.Remove("ShowBussinessHours");
                                    }
                                }

                                // Values are copied only for keys the target already has.
                                // Source-only keys are logged and dropped.
                                foreach (var item in sourceSection.Value)
                                {
                                    // do we have something to update in the target?
                                    if (targetSection.Value != null && targetSection.Value.Count > 0 && targetSection.Value.ContainsKey(item.Key))
                                    {
                                        //if source and target value are the same, no need to update, else update (VALUES DIFFER)
                                        if (!targetSection.Value[item.Key].Equals(sourceSection.Value[item.Key]))
                                        {
                                            //we are assuming for now (per meeting) that if we found a value that doesn't match our default, we want to use it
                                            targetSection.Value[item.Key] = item.Value;
                                            Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migrating version {0} {1} section to target {2} section. \r\nThe current configuration field for {3} has a default value in the new configuration of {4}. The current value is {5} and will be used.",
                                                sourceConfig.ConfigType.Description(), sourceSection.Key, targetSection.Key, item.Key, targetSection.Value[item.Key], item.Value);
                                        }

                                    }
                                    else // no, nothing to update - 
                                    {
                                        //We will not be updating these fields - they are invalid, have been removed or are not applicable. Only way to update w/new setting is manually
                                        //if the field no longer exists, just want to log that there was a field in the config at some point that is no longer compatible 
                                        Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migrating version {0} {1} section to target {2} section. \r\nThe current config field for {3} no longer exists in the new configuration. ",
                                            sourceConfig.ConfigType.Description(), sourceSection.Key, targetSection.Key, item.Key);
                                    }

                                } // end foreach (var item in sourceSection.Value)

                            } // end if

                        } // end foreach (var sourceSection in sourceConfig.ConfigSections)

                    }//end processing queue vs. normal sections

                } // end foreach (var targetSection in targetConfig.ConfigSections)

                // This runs only after every target section has been processed. It sets the
                // description, location and iteration for the given update type.
                UpdateConfigMetaData(sourceConfig, targetConfig, configUpdateType);
                retVal = true;

            } // end configversion >= 8100

            return retVal;
        }


        /// <summary>
        /// Intended for updating ALL config pieces, not just version. 
        /// </summary>
        /// <param name="sourceConfig">The existing config with data to migrate from.</param> <param name="targetConfig">The new target configuration.</param>
        public bool Update(ClientConfiguration sourceConfig, ClientConfiguration targetConfig)
        {
            // Same gates as Migrate. Unlike Migrate, this method never calls UpdateConfigMetaData.
            var retVal = false;

            if (!ValidateConfigs(sourceConfig, targetConfig))
            {
                return false;
            }

            // Configuration update policy: ONLY served and published configs should be upgraded!!!
            if (targetConfig.ConfigVersion >= Common.Enums.ClientConfigurationVersion.v8_1_0_0)
            {
                foreach (var targetSection in targetConfig.ConfigSections)
                {
                    // This ends the call on the first section, before any change is made to the
                    // target.
                    if (sourceConfig.ConfigVersion <= Common.Enums.ClientConfigurationVersion.v7_0_1_0)
                    {
                        Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: No client configuration existed for version {0}. Shipped defaults will be applied.", sourceConfig.ConfigType.Description());
                        return false; // nothing to migrate
                    }

                    //If gathering admin section, but source version is greater than 7111, and source config version isn't "none", then go ahead migrateloadParams
                    if (targetSection.Key.Equals(mClientConfigMetaData.AdminSectionDefinition) && sourceConfig.ConfigVersion <= Common.Enums.ClientConfigurationVersion.v7_1_1_1 && sourceConfig.ConfigVersion != Common.Enums.ClientConfigurationVersion.Unknown)
                    {
                        // Same admin section skip as Migrate, for sources up to v7111.
                        continue;
                    }

                    // ***(369241, 371266) : Migrating queue config section
                    if (targetSection.Key.Equals(mClientConfigMetaData.QueueSectionDefinition))
                    {
                        Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Updating version {0} queue section into target queue section.", sourceConfig.ConfigType.Description());

                        //Get our source queues section
                        var sourceChatQueues = sourceConfig.ConfigSections[mClientConfigMetaData.QueueSectionDefinition];
                        // As in Migrate, a null source queue section is only logged.
                        if (sourceChatQueues != null)
                        {
                            Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Processing {0} section.", mClientConfigMetaData.QueueSectionDefinition.SectionName);

                            //Get our default config too
                            var defaultConfig = targetConfig.ConfigSections[mClientConfigMetaData.DefaultSectionDefinition];
                            // Queue records are rebuilt from the target defaults, so a missing
                            // default section skips the queue section.
                            if (defaultConfig == null)
                            {
                                Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Update failed for the chat queues section. Cannot update queue config section. \r\nThe defaultConfig could not be found/loaded to update to.");
                                continue;
                            }

                            //*** go through each sourceChatQueue record
                            foreach (var sourceChatQueue in sourceChatQueues)
                            {
                                //Build a dic of our source chat queue
                                var chatQueueDic = Utilities.DictionaryFromStringOfKeyValuePairs(sourceChatQueue.Value, false, ClientConfigurationManagerRegexPattern.Comma, ClientConfigurationManagerRegexPattern.Colon, ':');
                                //if there was any issue creatine the dictionary, log and move on
                                if (chatQueueDic == null || chatQueueDic.Count == 0)
                                {
                                    // An unparsable record is dropped, and any record already in
                                    // the target under that key is left unchanged.
                                    Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Cannot update queue config section record {0}. Could not parse the record to a dictionary. \r\nThis queue will use the default config until a new entry is made manually.", sourceChatQueue.Key);
                                    continue;
                                }

                                //Prepare our queue record to migrate - we will build with our current and update record
                                var targetSectionRecord = new Dictionary<string, string>(defaultConfig);
                                //We need to add the queue id to our base/default record
                                targetSectionRecord.Add("QueueId", sourceChatQueue.Key);

                                //Go through each dic, action on items based on key name
                                foreach (var queueConfig in chatQueueDic)
                                {

                                    // Keys from the source that are not among the defaults are
                                    // left out of the rebuilt record.
                                    if (targetSectionRecord.ContainsKey(queueConfig.Key))
                                    {
                                        // A differing source value replaces the default in the
                                        // rebuilt record.
                                        if (targetSectionRecord[queueConfig.Key].Equals(queueConfig.Value))
                                        {
                                            //we don't want to do anything here, as it's the target value we are going to insert
                                            Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Updating version {0} {1} section into target {1} section. \r\nThe current configuration field for {2} matches the default value in the new configuration of {3}.",
                                                sourceConfig.ConfigType.Description(), mClientConfigMetaData.QueueSectionDefinition.SectionName, queueConfig.Key, targetSectionRecord[queueConfig.Key]);
                                        }
                                        else
                                        {
                                            //we are assuming for now (per meeting) that if we found a value that doesn't match our default, we want to use it
                                            targetSectionRecord[queueConfig.Key] = queueConfig.Value;
                                            // The log message shows the overwritten value in both
                                            // the default and current slots.
                                            Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Updating version {0} {1} section into target {1} section. \r\nThe current configuration field for {2} has a default value in the new configuration of {3}. The current value is {4} and will be used.",
                                                sourceConfig.ConfigType.Description(), mClientConfigMetaData.QueueSectionDefinition.SectionName, queueConfig.Key, targetSectionRecord[queueConfig.Key], queueConfig.Value);
                                        }
                                    }
                                    else
                                    {
                                        //we don't need to do anything, as we dont want the item added, it just wont be included
                                        Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migrating version {0} {1} section to target {1} section. \r\nThe current config field for {2} no longer exists in the new configuration. ",
                                            sourceConfig.ConfigType.Description(), mClientConfigMetaData.QueueSectionDefinition.SectionName, queueConfig.Key);
                                    }

                                } //***end go through each source entry
                                //Prepare and insert our completed target record for this queue
                                try
                                {
                                    // Removing the key first turns the Add into a replace, so a
                                    // queue key that already exists does not throw. Remove of an
                                    // absent key is harmless on a dictionary.
                                    targetConfig.ConfigSections[targetSection.Key].Remove(sourceChatQueue.Key);
                                    targetConfig.ConfigSections[targetSection.Key].Add(sourceChatQueue.Key, Utilities.DictionaryToString(targetSectionRecord, ",", ":"));

                                    // This log message does not include the queue key, unlike
                                    // Migrate.
                                    Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Updated target section {0}", targetSection.Key.SectionName);
                                }
                                catch (Exception ex)
                                {
                                    // Any remaining failure is logged and the loop moves on to the
                                    // next queue.
                                    Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: {3} {4} Cannot update target section {0}. with source {1} :: {2} ", targetSection.Key.SectionName, sourceChatQueue.Key,
                                        sourceChatQueue.Value, ex.Message, ex.StackTrace);
                                }
                            } //*** end go through each sourceChatQueue record
                            Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Processing {0} section done.", mClientConfigMetaData.QueueSectionDefinition.SectionName);
                        }
                        else
                        {
                            Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Cannot update target section {0}. Source was null.", targetSection.Key.SectionName);
                        }

                    }
                    // *** Normal section going across - default and admin sections
                    else
                    {
                        // In Update the source key set wins. Target keys missing from the source
                        // are removed, and source keys missing from the target are added with the
                        // source value.
                        foreach (var sourceSection in sourceConfig.ConfigSections)
                        {

                            if (targetSection.Key.Equals(sourceSection.Key))
                            {

                                Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Updating version {0} {1} in target section to source {2} section.",
                                    targetConfig.ConfigType.Description(), targetSection.Key, sourceSection.Key);

                                // The result is materialised with ToList before removing, because
                                // removing keys while a live Keys enumeration is open would throw.
                                var configKeysToRemove = targetSection.Value.Keys.Except(sourceSection.Value.Keys).ToList();

                                foreach (var configKey in configKeysToRemove)
                                {
                                    // This writes through the indexer to the same section being
                                    // processed as targetSection.Value.
                                    targetConfig.ConfigSections[targetSection.Key].Remove(configKey);
                                }

                                if (configKeysToRemove.Count > 0)
                                {
                                    Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: Updating version {0} {1} section to target {2} section. \r\nThere were config options found in the existing configuration that are no longer supported in the new configuration. They have been removed. ",
                                       sourceConfig.ConfigType.Description(), sourceSection.Key, targetSection.Key);
                                }

                                // Keys the target already has keep the target's value. Update
                                // never overwrites an existing value here, only adds missing ones.
                                foreach (KeyValuePair<string, string> item in sourceSection.Value)
                                {
                                    if (targetSection.Value != null && targetSection.Value.Count > 0 && targetSection.Value.ContainsKey(item.Key))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // Add is safe here because ContainsKey was just false for
                                        // this key.
                                        targetConfig.ConfigSections[targetSection.Key].Add(item.Key, item.Value);

                                        Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: UPDATE :: updating version {0} {1} section to target {2} section. \r\nThe new config field for {3} has been added to the target config. ",
                                            sourceConfig.ConfigType.Description(), sourceSection.Key, targetSection.Key, item.Key);
                                    }
                                } // end foreach (var item in sourceSection.Value)
                            } // end if
                        } // end foreach (var sourceSection in sourceConfig.ConfigSections)

                    }//end processing queue vs. normal sections

                } // end foreach (var targetSection in targetConfig.ConfigSections)

                retVal = true;

            } // end configversion >= 8100

            return retVal;
        }

        #region private
        // Validate configs
        private bool ValidateConfigs(ClientConfiguration sourceConfig, ClientConfiguration targetConfig)
        {
            // Target is checked first, so when both are null only the missing target is logged.
            if (targetConfig == null)
            {
                Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Target configuration is missing.  Nowhere to migrate.");
                return false;
            }

            if (sourceConfig == null)
            {
                Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Existing source configuration is missing.  Nothing to migrate.");
                return false;
            }

            // Migrating between client types is refused, for example a chat agent config into a
            // chat public config.
            if (sourceConfig.ConfigType != targetConfig.ConfigType)
            {
                Logger.Log(Level.ERROR, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Configuration type mismatch.  Cannot migrate a {0} configuration to a {1} configuration.", sourceConfig.ConfigType.Description(), targetConfig.ConfigType.Description());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only Migrate calls this. The Update branch below can run only if Migrate is called with
        /// the Update type.
        /// </summary>
        private void UpdateConfigMetaData(ClientConfiguration sourceConfig, ClientConfiguration targetConfig, Common.Enums.ClientConfigUpdateType configUpdateType)
        {
            if (configUpdateType == Common.Enums.ClientConfigUpdateType.DefaultConfigMigration)
            {
                targetConfig.ConfigDescription = "MigratedDefault";
                // This replaces every ".js" in the path. For example, "a/chat.js" becomes
                // "a/chat_MIGRATED.js".
                targetConfig.ConfigLocation = targetConfig.ConfigLocation.Replace(".js", "_MIGRATED.js");
                Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Migrating version {0} completed in memory.", targetConfig.ConfigType.Description());
            }

            //Set the version iteration...
            if (targetConfig.ConfigVersion == sourceConfig.ConfigVersion)
            {
                targetConfig.ConfigVersionIteration = sourceConfig.ConfigVersionIteration;
                Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: Source and target configuration iterations synchronized in memory.");
            }

            // The Update type always copies the source iteration, location and description,
            // whatever the versions are.
            if (configUpdateType == Common.Enums.ClientConfigUpdateType.CustomerFileUpdate)
            {
                targetConfig.ConfigVersionIteration = sourceConfig.ConfigVersionIteration;
                targetConfig.ConfigLocation = sourceConfig.ConfigLocation;
                targetConfig.ConfigDescription = sourceConfig.ConfigDescription;
                Logger.Log(Level.INFO, "ClientConfigurationManager :: ClientConfigurationMigratorChatPublic :: {0} configuration version iteration, location and description synchronized to target from source in memory.", targetConfig.ConfigDescription);
            }
        }
        #endregion
    }
}
