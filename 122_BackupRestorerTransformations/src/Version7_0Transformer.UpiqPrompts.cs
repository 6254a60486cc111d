/*
 * Reads UPIQ settings and prompt position rows from a raw backup DataSet so they can be migrated.
 * CheckUpiqSettings takes every enabled settings row and groups rows whose eight compared fields
 * match, keeping the first row of each group as the key and collecting the FKQueue id of every
 * member. GetUpiqPositionalPrompts returns, for one settings id, the position ranges and the
 * prompt each range plays. Both return an empty collection when their table is absent.
 */
using jaltaRen.Framework.Common.Logging;
using RDL = jaltaRen.Reporting.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common;
using System.Linq;
using System.Data.SqlClient;

namespace BackupRestorer.Transformations
{
    internal partial class Version7_0Transformer : TransformerBase
    {
        /// <summary>
        /// Returns an empty list when the position table is missing or has no rows for this
        /// settings id.
        /// </summary>
        private static List<Tuple<int, int, Guid>> GetUpiqPositionalPrompts(DataSet aRawData, Guid upiqSettingsId)
        {
            List<Tuple<int, int, Guid>> upiqPromptPositions = new List<Tuple<int, int, Guid>>();

            if (aRawData.Tables.Contains(cUpiqPromptPositionTable))
            {
                DataRow[]
                    promptPositions = aRawData.Tables[cUpiqPromptPositionTable].Select(String.Format("FKUpiqSettings = '{0}'", upiqSettingsId));
                if (!promptPositions.IsNullOrEmpty())
                {
                    foreach (DataRow position in promptPositions)
                    {
                        // For example, a row with PositionFrom 3 and PositionTo 5 becomes the
                        // tuple (3, 5, FKPrompt).
                        Tuple<int, int, Guid> promptPosition = new Tuple<int, int, Guid>(Convert.ToInt32(position["PositionFrom"]
                        ), Convert.ToInt32(position["PositionTo"]), new Guid(position["FKPrompt"].ToString()));
                        upiqPromptPositions.Add(promptPosition);
                        Logger.Log(Level.Info, "Adding prompt programming positions {0}-{1} plays prompt ID {2}", promptPosition.Item1, promptPosition.Item2, promptPosition.Item3);
                    }
                }
            }

            return upiqPromptPositions;
        }

        /// <summary>
        /// Keys are representative settings rows; values are the FKQueue ids of all rows that share
        /// their settings.
        /// </summary>
        private static Dictionary<DataRow, List<Guid>> CheckUpiqSettings(DataSet aRawData)
        {
            Dictionary<DataRow, List<Guid>> uniqueUpiqSettings = new Dictionary<DataRow, List<Guid>>();

            if (aRawData.Tables.Contains(cUpiqSettingsTable))
            {
                // Disabled settings rows are never migrated.
                foreach (DataRow upiqSetting in aRawData.Tables[cUpiqSettingsTable].Select("IsEnabled = True"))
                {
                    bool match = false;
                    // The first enabled row has nothing to compare against, so it starts the first
                    // group directly.
                    if (!uniqueUpiqSettings.Any())
                    {
                        uniqueUpiqSettings.Add(upiqSetting, new List<Guid> { new Guid(upiqSetting["FKQueue"].ToString()) });
                    }
                    else
                    {
                        List<DataRow> data = uniqueUpiqSettings.Keys.ToList();
                        try
                        {
                            data.ForEach(n =>
                            {
                                // Fields are compared as strings, so two DBNull values count as
                                // equal because both give the same text. A new key is added only
                                // when it matches no existing key, so keys never match each other
                                // and a row joins at most one group.
                                if (n["InitialDelay"].ToString() == upiqSetting["InitialDelay"].ToString() && n["Frequency"].ToString() == upiqSetting["Frequency"].ToString() &&
                                    n["IsUpdateCallerInQueuePosition"].ToString() == upiqSetting["IsUpdateCallerInQueuePosition"].ToString() &&
                                    n["MinPositionToReport"].ToString() == upiqSetting["MinPositionToReport"].ToString() && n["MaxPositionToReport"].ToString() == upiqSetting["MaxPositionToReport"].ToString() &&
                                    n["IsRoundedToMinute"].ToString() == upiqSetting["IsRoundedToMinute"].ToString() && n["FKDefaultPrompt"].ToString() == upiqSetting["FKDefaultPrompt"].ToString() &&
                                    n["Options"].ToString() == upiqSetting["Options"].ToString())
                                {
                                    uniqueUpiqSettings[n].Add(new Guid(upiqSetting["FKQueue"].ToString()));
                                    match = true;
                                }
                            });
                            // An unmatched row starts a new group holding only its own queue.
                            if (!match)
                            {
                                uniqueUpiqSettings.Add(upiqSetting, new List<Guid> { new Guid(upiqSetting["FKQueue"].ToString()) });
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure here, such as an FKQueue value that is not a Guid, is
                            // logged and only that row is skipped.
                            Logger.Log(Level.Error, "An error occurred while migrating UPIQ settings: {0}", ex);
                        }
                    }
                }
            }
            else
            {
                Logger.Log(Level.Info, "There are no UPIQ settings to migrate.");
            }

            return uniqueUpiqSettings;
        }
    }
}
