/*
 * Upgrades the version 6 workflow files on disk to version 7 XAML, and adjusts the transformed
 * DataSet for version 7: default schedules, callback extensions, callback workflows and the
 * default management subroutine. Convert60Workflows walks each compiled workflow directory,
 * upgrades its file through WorkflowXmlServices, patches the resulting XML against rows in the
 * transformed DataSet, validates it and writes a .xaml beside the source. The two Guid
 * dictionaries are shared state passed between steps.
 * EditDefaultBusinessSchedulesToHaveStaticGuids adds entries to oldToNewScheduleID, which
 * ConvertCallbackPlansToCallbackWorkflows then receives. Convert60Workflows only reads
 * inboundToOutboundCallbackMapping, so only entries added before it runs affect the callback nodes
 * it rewrites.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Activities.XamlIntegration;
using BackupRestorer.Properties;
using jaltaRen.ZENVAFEN;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;

namespace BackupRestorer.Transformations
{
    internal partial class Version7_0Transformer : TransformerBase
    {
        #region Show Callback Outbound Callflow

        /// <summary>
        /// Marks the legacy default outbound callback workflow row as visible and gives it the
        /// Response type. When the workflow table is absent or no row has that key, the DataSet is
        /// left unchanged.
        /// </summary>
        private static void ShowCallbackOutboundCallflow(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains(cWorkflowTable))
            {
                DataRow workflowRow = aTransformedData.Tables[cWorkflowTable].FindByPkey(TransformerChain.Legacy_DefaultCallbackOutboundWorkflowId);

                if (workflowRow != null)
                {
                    workflowRow["Visible"] = 1;
                    workflowRow["Type"] = WorkflowType.Response;
                }
            }

        }
        #endregion

        #region XAML Workflow Converter

        /// <summary>
        /// Each subdirectory of the compiled workflow directory holds one workflow, and its name
        /// ends in the workflow Guid. A directory is counted as succeeded or failed only when it
        /// holds a usable file and is not skipped. Validation and write errors are caught per
        /// directory, so one bad workflow does not stop the rest of the loop.
        /// </summary>
        private static void Convert60Workflows(DataSet aRawData, DataSet aTransformedData, Dictionary<Guid, Guid> inboundToOutboundCallbackMapping)
        {

            // Only the directories directly under the compiled directory are visited. Their full
            // paths are later cut down to their last 36 characters by GetWorkflowID.
            var workflowPaths = Directory.GetDirectories(SettingsWrapper.GetWorkflowCompiledDirr());
            var succeeded = 0;
            var failed = 0;

            Logger.Log(Level.Normal, "Converting 6 to 7 started, there are {0} paths", workflowPaths.Length);

            foreach (var workflowPath in workflowPaths)
            {
                Logger.Log(Level.Normal,"Converting {0} workflow", workflowPath);

                var isDefaultWorkflow = false;

                if (IsDefaultWorkflow(workflowPath))
                {
                    isDefaultWorkflow = true;
                    // The indexer cannot miss here because IsDefaultWorkflow has just confirmed
                    // that this key is in the dictionary.
                    Logger.Log(Level.Normal, "Identified as Default Workflow [{0}]",
                               TransformerChain.Legacy_DefaultWorkflowIDs[GetWorkflowID(workflowPath)]);
                }

                // DefaultIfEmpty(null).FirstOrDefault() gives the first matching file, or null
                // when there is none. If a directory holds several matches, only the first one
                // that GetFiles returns is used.
                FileInfo xocFile = WorkflowEntity<Callflow>.GetFiles(workflowPath, "*.xoml").DefaultIfEmpty(null).FirstOrDefault();
                FileInfo xamlFile = WorkflowEntity<Callflow>.GetFiles(workflowPath, "*.xaml").DefaultIfEmpty(null).FirstOrDefault();
                FileInfo file = null;

                #region Choose the correct File

                // A .xaml file takes precedence over a .xoml file. A directory that already has a
                // .xaml is therefore upgraded from that file, and the skip check below never runs
                // for it.
                if (xamlFile != null)
                {
                    file = xamlFile;
                }
                else if (xocFile != null)
                {
                    file = xocFile;

                    // Skip Old Callback, replace with the OutboundCallback
                    if (isDefaultWorkflow && GetWorkflowID(workflowPath) == TransformerChain.Legacy_DefaultCallbackOutboundWorkflowId &&
                        file.Extension == ".xoml")
                    {
                        // A skipped directory is counted as neither succeeded nor failed, so it
                        // does not appear in the final totals.
                        Logger.Log(Level.Normal, "Skipping Outbound Callback from version 6");
                        continue;
                    }
                }
                #endregion

                // A directory with neither a .xaml nor a .xoml file is passed over without a log
                // entry or a count.
                if (file != null)
                {
                    // The legacy ActivitySwapPrompt elements are read from the source file before
                    // the upgrade, because their prompt names are copied into the upgraded
                    // SwapPromptActivity nodes further down. The query is lazy, but the tree is
                    // already loaded, so each later lookup searches this in-memory copy.
                    IEnumerable<XElement> laProms = XElement.Load(file.FullName).Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == "activityswapprompt");

                    // Loads the file, upgrades it to the latest format, and serialises it back to
                    // XML text. During the upgrade, the data service gives the conversion access
                    // to both the raw and the transformed DataSets.
                    String xamlString = WorkflowXmlServices.GetXML(WorkflowXmlServices.GetLatest(WorkflowXmlServices.LoadFromFile(file.FullName), new BackupRestoreDataService(aRawData, aTransformedData)));

                    // The output keeps the source directory and base name and ends in .xaml. For
                    // example, Flow.xoml in a directory becomes Flow.xaml in the same directory,
                    // and an existing Flow.xaml is overwritten in place.
                    var output = string.Format("{0}{1}", Path.Combine(file.DirectoryName, Path.GetFileNameWithoutExtension(file.FullName)), ".xaml");

                    using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xamlString)))
                    {
                        // The upgraded text is parsed again so that attributes can be edited as
                        // XElements before the final write.
                        XElement rootNode = XElement.Load(stream);
                        // Only the direct children of the root are searched, and the element name
                        // is compared case-insensitively.
                        XElement canvasNode = rootNode.Elements().FirstOrDefault(n => n.Name.LocalName.ToLower() == "workflowcanvas");
                        string canvasType = null;

                        if (canvasNode != null)
                        {
                            canvasType = canvasNode.Attribute("Type").Value;

                            if (!string.IsNullOrEmpty(canvasType))
                            {
                                // The canvas type WorkflowType_Upiq is renamed to Upiq.
                                if (canvasType == "WorkflowType_Upiq")
                                {
                                    canvasNode.SetAttributeValue("Type", "Upiq");
                                }

                                if (canvasType == "Voice")
                                {
                                    // Voice workflows get ContinuouslyExecute in both the XAML and
                                    // the workflow table. The DataSet row and the written file
                                    // then agree.
                                    canvasNode.SetAttributeValue("ContinuouslyExecute", "True");

                                    #region Update REAL data set from the imported data set

                                    var pKey = GetWorkflowID(workflowPath);
                                    // The key comes from the directory name. A name that does not
                                    // end in a Guid yields Guid.Empty, which finds no row unless a
                                    // row has that key, and in that case the DataSet is left
                                    // unchanged.
                                    var workflowRow = aTransformedData.Tables[cWorkflowTable].Select(string.Format("Pkey = '{0}'", pKey)).FirstOrDefault();

                                    if (workflowRow != null)
                                    {
                                        workflowRow["ContinuouslyExecute"] = true;
                                    }
                                    #endregion
                                }
                            }
                        }

                        // This second pass takes the first root child whose name merely contains
                        // "canvas". It can be the same element handled above, in which case it is
                        // read after any rename to Upiq.
                        XElement anyCanvasNode = rootNode.Elements().FirstOrDefault(n => n.Name.LocalName.ToLower().Contains("canvas"));
                        string correctedType = null;

                        if (anyCanvasNode != null)
                        {
                            canvasType = anyCanvasNode.Attribute("Type").Value;

                            if (!string.IsNullOrEmpty(canvasType))
                            {
                                // Every space is removed, not only the leading and trailing ones.
                                // For example, a Type of "A B" becomes "AB".
                                correctedType = canvasType.Replace(" ", "");

                                if (canvasType != correctedType)
                                {
                                    Logger.Log(Level.Normal, string.Format("Trimming whitespace from canvas type from {0} to {1}", canvasType, correctedType));
                                    anyCanvasNode.SetAttributeValue("Type", correctedType);
                                }
                            }
                        }

                        // Each CallbackRequestActivity whose SubroutineId is a key in the mapping
                        // gets the matching outbound workflow Guid written into its
                        // OutboundSubroutineId attribute. Nodes that have no mapping keep the
                        // value they already had.
                        foreach (XElement callbackRequestNode in rootNode.Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == "callbackrequestactivity"))
                        {
                            string subroutineId = callbackRequestNode.Attribute("SubroutineId").Value;

                            if (!string.IsNullOrEmpty(subroutineId) && inboundToOutboundCallbackMapping.ContainsKey(new Guid(subroutineId)))
                            {
                                callbackRequestNode.Attribute("OutboundSubroutineId").SetValue(inboundToOutboundCallbackMapping[new Guid(subroutineId)]);
                            }
                        }

                        foreach (XElement node in rootNode.Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == "swappromptactivity"))
                        {
                            // The upgraded node is paired with its legacy counterpart by equal ID
                            // attribute text. A node with no counterpart keeps its upgraded prompt
                            // values.
                            XElement oldPromptNode = laProms.FirstOrDefault(n => n.Attribute("ID").Value == node.Attribute("ID").Value);

                            if (oldPromptNode != null)
                            {
                                string sourcePromptName = oldPromptNode.Attribute("SourcePromptName").Value;
                                string targetPromptName = oldPromptNode.Attribute("TargetPromptName").Value;

                                if (!string.IsNullOrEmpty(sourcePromptName))
                                {
                                    // Prompt rows are matched by Name after every ".wav" in the
                                    // file name is removed. For example, "Greeting.wav" is looked
                                    // up as "Greeting". When no row matches, the attribute keeps
                                    // its current value.
                                    DataRow sourcePrompt = aTransformedData.Tables["tblConfig_VWM_Prompts"].SelectByColumn("Name", sourcePromptName.Replace(".wav", "")).FirstOrDefault();

                                    if (sourcePrompt != null)
                                    {
                                        node.Attribute("SourcePrompt").SetValue(sourcePrompt["Pkey"]);
                                    }
                                }

                                if (!string.IsNullOrEmpty(targetPromptName))
                                {
                                    DataRow targetPrompt = aTransformedData.Tables["tblConfig_VWM_Prompts"].SelectByColumn("Name", targetPromptName.Replace(".wav", "")).FirstOrDefault();

                                    if (targetPrompt != null)
                                    {
                                        node.Attribute("TargetPrompt").SetValue(targetPrompt["Pkey"]);
                                    }
                                }
                            }
                        }

                        // The edited tree replaces the upgraded text, so the validation and the
                        // write below both use the patched XAML.
                        xamlString = rootNode.ToString();
                    }

                    // Loading through ActivityXamlServices throws on XAML that cannot build an
                    // activity tree. Such an exception is counted in "failed" like a write
                    // failure, and the rest of the directories are still converted.
                    try
                    {
                        // Validate runs before the write, so a file that fails to load is never
                        // written, and any earlier output at that path stays as it was.
                        Validate(xamlString);
                        File.WriteAllText(output, xamlString);
                        succeeded++;
                        Logger.Log(Level.Normal,"Conversion of '{0}' Successful", output);
                    }
                    catch (Exception ex)
                    {
                        failed++;
                        Logger.Log(Level.Warning,"Conversion of '{0}' Failed:", output);
                        Logger.Log(ex);
                    }
                }
            }
            // The totals cover only the directories that reached the validate-and-write step.
            Logger.Log(Level.Normal,"Workflow Conversion Complete ({0} Successful, {1} Failures)", succeeded, failed);
        }

        /// <summary>
        /// Parses the XAML as UTF-8 through ActivityXamlServices.Load and discards the result. Only
        /// whether the call throws matters. A new MemoryStream over a byte array already starts at
        /// position 0, and the Seek keeps it there.
        /// </summary>
        private static void Validate(string xaml)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
            {
                stream.Seek(0, SeekOrigin.Begin);
                ActivityXamlServices.Load(stream);
            }
        }

        private static bool IsDefaultWorkflow(string filepath)
        {
            // A path that does not end in a Guid maps to Guid.Empty. Such a path is reported as
            // default only if the dictionary has a Guid.Empty key.
            return TransformerChain.Legacy_DefaultWorkflowIDs.ContainsKey(GetWorkflowID(filepath));
        }

        private static Guid GetWorkflowID(string workflowFilepath)
        {
            Guid output;

            // Only the last 36 characters are parsed, the length of a hyphenated Guid. For
            // example, a path ending in 3f2504e0-4f89-11d3-9a0c-0305e82c3301 yields that Guid. A
            // shorter path, or one with any other ending, yields Guid.Empty.
            if (workflowFilepath.Length >= 36 && Guid.TryParse(workflowFilepath.Substring(workflowFilepath.Length - 36), out output))
            {
                return output;
            }

            return Guid.Empty;
        }

        #endregion
        
        /// <summary>
        /// Gives the default 24/7 and 9-to-5 schedules their static Ids. A schedule whose Pkey
        /// already contains the static Id is left alone. Otherwise the schedule is found by its
        /// resource description. If it still matches the default pattern, it is re-keyed to the
        /// static Id and the old-to-new pair is recorded. If it does not match, a new schedule is
        /// created under the static Id.
        /// </summary>
        private static void EditDefaultBusinessSchedulesToHaveStaticGuids(DataSet aTransformedData, Dictionary<Guid, Guid> oldToNewScheduleID)
        {
            Logger.Log(Level.Normal,"Updating Default Business Schedules");

            // The Pkey text is searched case-insensitively for the static Id as a substring.
            // DefaultIfEmpty(null), together with the c != null guard, makes an empty table yield
            // null.
            DataRow default247 = aTransformedData.Tables[cBusinessScheduleTable].AsEnumerable().DefaultIfEmpty(null).FirstOrDefault(c => c != null && c[cPKey].ToString().IndexOf(cDefaultSchedule247Id.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);
            DataRow default9to5 = aTransformedData.Tables[cBusinessScheduleTable].AsEnumerable().DefaultIfEmpty(null).FirstOrDefault(c => c != null && c[cPKey].ToString().IndexOf(cDefaultSchedule9to5Id.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);

            // This is read once, before either schedule can be created. The 9-to-5 name therefore
            // depends on whether the table was empty on entry, even if the 24/7 branch has added a
            // row since.
            var noSchedules = aTransformedData.Tables[cBusinessScheduleTable].Rows.Count == 0;

            //Handle Default 24/7
            if (default247 == null)
            {
                //we usually find the default schedule by its translated name, but sometimes the newly created customer schedules, have the same name
                DataRow embeddedDefault247 = aTransformedData.Tables[cBusinessScheduleTable].AsEnumerable().DefaultIfEmpty(null).FirstOrDefault(c =>c != null && c["Description"].ToString() == Properties.Resources.Schedule24_7);

                // IsSameBusinessSchedule returns false for a null row. When no row has the
                // resource description, a fresh 24/7 schedule is created.
                if (IsSameBusinessSchedule(embeddedDefault247, TimeIntervals.MidnightMonday, TimeIntervals.LateNightSunday, true))
                {
                    Logger.Log(Level.Normal,"Default 24/7 schedule remains intact. Updating Id");
                    //update the static id, so the default callflows can find the right schedule

                    //the guid in db and in cDefaultSchedule247Id must match
                    Guid oldID = new Guid(embeddedDefault247[cPKey].ToString());
                    // If the same old Id is already in the dictionary, the first mapping is kept.
                    // Dictionary.Add would throw on a duplicate key.
                    if (!oldToNewScheduleID.ContainsKey(oldID))
                    {
                        oldToNewScheduleID.Add(oldID, cDefaultSchedule247Id);
                    }
                    // The row is re-keyed in place. oldToNewScheduleID is passed on to the
                    // callback plan conversion, which receives the old-to-new pair recorded above.
                    embeddedDefault247[cPKey] = cDefaultSchedule247Id;
                }
                else
                {
                    Logger.Log(Level.Normal,"Default 24/7 schedule has changed. Creating new default 24/7 schedule");

                    //schedule has changed from default so recreate the default 24-7
                    //need static id to associate correct schedule with the rest of the default components
                    //if schedule with this name already exist, we will rename the old one
                    string schedule247Name = noSchedules ? Properties.Resources.Schedule24_7 : Properties.Resources.Schedule24_7 + " -1";

                    // The new schedule gets the same times and weekend flag that
                    // IsSameBusinessSchedule compares against, so a later comparison of this row
                    // against the 24/7 pattern would pass.
                    TransformerChain.CreateSchedule(aTransformedData.Tables[cBusinessScheduleTable],
                        cDefaultSchedule247Id, schedule247Name,
                        TimeIntervals.MidnightMonday,
                        TimeIntervals.LateNightSunday, true);
                }
            }
            else
            {
                Logger.Log(Level.Normal,"The Id for the new Default 24/7 already exist. No need to update.");
            }

            //Handle Default 9 to 5
            if (default9to5 == null)
            {
                // Descriptions longer than 50 characters are cut to their first 49. For example, a
                // 60-character description becomes 49 characters, and one of exactly 50 is kept
                // unchanged. The lookup below and any new schedule both use this value.
                var description9To5 = Properties.Resources.Schedule9to5.Length > 50 ? Properties.Resources.Schedule9to5.Substring(0, 49) : Properties.Resources.Schedule9to5;

                DataRow embeddedDefault9to5 = aTransformedData.Tables[cBusinessScheduleTable].AsEnumerable().DefaultIfEmpty(null).FirstOrDefault(c =>
                    c != null && c["Description"].ToString() == description9To5);

                // The weekend flag is false, so a matching row must have Saturday and Sunday
                // disabled. The same daily start and end times must still be stored for those days
                // as well.
                if (IsSameBusinessSchedule( embeddedDefault9to5, TimeIntervals.LateMorningMonday, TimeIntervals.CloseOfBusinessMonday, false))
                {
                    Logger.Log(Level.Normal,"Default 9 to 5 schedule remains intact. Changing Id");
                    //update the static id for 9-5, so the default callflows can find the right schedule 
                    //the guid in db and in cDefaultSchedule9to5Id must match

                    Guid oldID = new Guid(embeddedDefault9to5[cPKey].ToString());
                    if (!oldToNewScheduleID.ContainsKey(oldID))
                    {
                        oldToNewScheduleID.Add(oldID, cDefaultSchedule9to5Id);
                    }
                    embeddedDefault9to5[cPKey] = cDefaultSchedule9to5Id;
                }
                else
                {
                    Logger.Log(Level.Normal,"Default 9 to 5 schedule has changed. Creating new default 9 to 5 schedule");

                    //schedule has changed from default so recreate the default 9-5
                    //need static id to associate correct schedule with the rest of the default components
                    //if schedule with this name already exist, we will rename the old one
                    var workday9to5Name = noSchedules ? description9To5 : (description9To5) + " -1";

                    // Created with the same interval values and weekend flag that the comparison
                    // above checks.
                    TransformerChain.CreateSchedule(aTransformedData.Tables[cBusinessScheduleTable], cDefaultSchedule9to5Id,
                        workday9to5Name,
                        TimeIntervals.LateMorningMonday,
                        TimeIntervals.CloseOfBusinessMonday, false);
                }
            }
            else
            {
                Logger.Log(Level.Normal,"The Id for the new 9 to 5 schedule already exist. No need to update.");
            }

            Logger.Log(Level.Normal,"Updating Default Business Schedules - COMPLETE");

        }
        
        /// <summary>
        /// Reports whether the row holds exactly the given daily times on all seven days, the given
        /// weekday and weekend flags, and no exclusion list. A null row is treated as no match.
        /// </summary>
        private static bool IsSameBusinessSchedule(DataRow dr, TimeIntervals aDailyStartTime, TimeIntervals aDailyEndTime, bool aEnableWeekends)
        {
            if (dr == null)
            {
                return false;
            }

            // Each pair is a column name and its expected text. A DBNull cell compares as the text
            // "null", so FkExclusionDaysList must be empty. Sunday's end time is checked like the
            // other days. Boolean cells compare as "True" or "False", the output of
            // bool.ToString.
            string[][] searchArrays = new[]
            {
                new[] {"FKMonStartTime", Convert.ToInt64(aDailyStartTime).ToString()},
                new[] {"FKMonEndTime", Convert.ToInt64(aDailyEndTime).ToString()},
                new[] {"FKTuesStartTime", Convert.ToInt64(aDailyStartTime).ToString()},
                new[] {"FKTuesEndTime", Convert.ToInt64(aDailyEndTime).ToString()},
                new[] {"FKWedStartTime", Convert.ToInt64(aDailyStartTime).ToString()},
                new[] {"FKWedEndTime", Convert.ToInt64(aDailyEndTime).ToString()},
                new[] {"FKThursStartTime", Convert.ToInt64(aDailyStartTime).ToString()},
                new[] {"FKThursEndTime", Convert.ToInt64(aDailyEndTime).ToString()},
                new[] {"FKFriStartTime", Convert.ToInt64(aDailyStartTime).ToString()},
                new[] {"FKFriEndTime", Convert.ToInt64(aDailyEndTime).ToString()},
                new[] {"FKSatStartTime", Convert.ToInt64(aDailyStartTime).ToString()},
                new[] {"FKSatEndTime", Convert.ToInt64(aDailyEndTime).ToString()},
                new[] {"FKSunStartTime", Convert.ToInt64(aDailyStartTime).ToString()},
                new[] {"FKSunEndTime", Convert.ToInt64(aDailyEndTime).ToString()},
                new[] {"IsMonEnabled", true.ToString()},
                new[] {"IsTueEnabled", true.ToString()},
                new[] {"IsWedEnabled", true.ToString()},
                new[] {"IsThuEnabled", true.ToString()},
                new[] {"IsFriEnabled", true.ToString()},
                new[] {"IsSatEnabled", aEnableWeekends.ToString()},
                new[] {"IsSunEnabled", aEnableWeekends.ToString()},
                new[] {"FkExclusionDaysList", "null"}
            };

            // All 22 pairs must match, and the loop returns false at the first one that does not.
            foreach (string[] arr in searchArrays)
            {
                string drValue = dr[arr[0]] != DBNull.Value ? dr[arr[0]].ToString() : "null";

                if (drValue != arr[1])
                {             
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Every extension whose FKExtensionType text is "8" is switched to type "12" and pointed
        /// at the legacy default outbound callback workflow. A DataTable column lookup ignores case
        /// when there is no exact-case match, so FkExtensionType reaches the same column as
        /// FKExtensionType above.
        /// </summary>
        private static void ConvertExtensionTypeCallbacksToOutbound(DataSet aTransformedData)
        {
            var extensionAsEnumerable = aTransformedData.Tables["tblConfig_Extension"].AsEnumerable();
            var callbackExtensions = extensionAsEnumerable.Where(c => c["FKExtensionType"].ToString() == "8");

            foreach (DataRow extension in callbackExtensions)
            {
                extension["FkExtensionType"] = "12";
                extension["FKCallflow"] = TransformerChain.Legacy_DefaultCallbackOutboundWorkflowId;
            }
        }
        
        /// <summary>
        /// Creates the default management plan subroutine in the subroutine table while the thread
        /// runs under the installation culture. The culture is saved only after the license check,
        /// so the early return has nothing to restore.
        /// </summary>
        private static void CreateDefaultElderixWorkflows(DataSet aTransformedData)
        {

            // With a SIP license and no Elderix license, nothing is created. This is the same
            // check ConvertCallbackPlansToCallbackWorkflows makes.
            if (TransformUtil.GetLicenseInformation().IsLicensedForSIPCC && !TransformUtil.GetLicenseInformation().IsLicensedForElderixCC)
            {
                Logger.Log(Level.Normal,"SIP license, not going to attempt 'CreateDefaultElderixWorkflows'");
                return;
            }
            // Save original culture because method modifies the current thread.
            CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
            CultureInfo originalUICulture = Thread.CurrentThread.CurrentUICulture;

            TransformerChain.SetThreadCultureBasedOnIntallationLanguage();

            try
            {
                // The subroutine is created only when the MultiTenant key is present and set to
                // false. A missing key follows the multi-tenant branch.
                if (jaltaRen.BAL.Settings.Common.FeatureList.ContainsKey(DraleLioFeature.MultiTenant) &&
                    jaltaRen.BAL.Settings.Common.FeatureList[DraleLioFeature.MultiTenant] == false)
                {
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, TransformerChain.Legacy_DefaultManagementPlanSubroutineId,
                        DefaultWorkflowProvider.DefaultWorkflow.DefaultManagementPlanSubroutine,
                        WorkflowType.Subroutine, cSubroutineTable, true);
                }
                else
                {
                    Logger.Log(Level.Normal,"System is setup for Multi-Tenant, skipping the creation of Default Management Subroutine");
                }
            }
            finally
            {
                // Runs even if CreateDefaultWorkflow throws, so the thread's cultures are always
                // put back.
                TransformerChain.RevertThreadCultures(originalCulture, originalUICulture);
            }
        }
        
        /// <summary>
        /// Creates the default outbound callback workflow, then converts each legacy callback plan
        /// row. Voice plans become inbound callback workflows, and each plan with a non-empty
        /// inbound Id also gets an outbound workflow. The schedule mapping and the
        /// inbound-to-outbound mapping are handed through to the outbound upgrade. The thread
        /// culture is switched for the whole run and restored in finally, including after the early
        /// return for a missing or empty plan table.
        /// </summary>
        private static void ConvertCallbackPlansToCallbackWorkflows(DataSet aRawData, DataSet aTransformedData, Dictionary<Guid, Guid> oldToNewScheduleID, Dictionary<Guid, Guid> inboundToOutboundCallbackMapping)
        {
            //With a SIP only license there is nothing to convert
            if (TransformUtil.GetLicenseInformation().IsLicensedForSIPCC && !TransformUtil.GetLicenseInformation().IsLicensedForElderixCC)
            {
                Logger.Log(Level.Normal,"SIP only license, not going to attempt 'ConvertCallbackPlansToCallbackWorkflows'");
                return;
            }
            // Save original culture because method modifies the current thread.
            var originalCulture = Thread.CurrentThread.CurrentCulture;
            var originalUICulture = Thread.CurrentThread.CurrentUICulture;

            TransformerChain.SetThreadCultureBasedOnIntallationLanguage();


            try
            {
                if (aRawData.Tables.Contains("tblConfig_VWM_CallbackPlan") == false || aRawData.Tables["tblConfig_VWM_CallbackPlan"].Rows.Count == 0)
                {
                    Logger.Log(Level.Normal, "The table tblConfig_VWMCallbackPlan does not exist or is empty");
                    return;
                }
                //Migrate Callflows: Part 2, create the OutboundCallback workflow
                if (aRawData.Tables.Contains("tblConfig_VWM_CallbackPlan"))
                {
                    // The default outbound callback workflow is created before any plan is
                    // processed, so the row exists for the rename below.
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, TransformerChain.Legacy_DefaultCallbackOutboundWorkflowId,
                        DefaultWorkflowProvider.DefaultWorkflow.DefaultCallbackOutgoing,
                        WorkflowType.Response, cWorkflowTable, true);

                    // fix up default callback workflow information
                    if (aTransformedData.Tables.Contains(cWorkflowTable))
                    {
                        var callbackWorkflowRow = aTransformedData.Tables[cWorkflowTable].Select(
                            string.Format("Pkey = '{0}'", TransformerChain.Legacy_DefaultCallbackOutboundWorkflowId)).FirstOrDefault();

                        if (callbackWorkflowRow != null)
                        {
                            // The resource text is read while the culture set above is in effect.
                            callbackWorkflowRow["Name"] = Properties.Resources.DefaultCallbackOutgoing;
                        }
                    }

                    Logger.Log(Level.Normal, "Raw data set contains tblConfig_VWM_CallbackPlan");


                    //Create Inbound workflows from all the Voice Callback Plans in the original 
                    foreach (DataRow callbackPlanRowRaw in aRawData.Tables["tblConfig_VWM_CallbackPlan"].Rows)
                    {
                        // For example, a row with CallbackType "0" is upgraded to a voice inbound
                        // workflow and uses the Guid returned by that upgrade. A row with any
                        // other value uses its own Pkey, which new Guid parses from text.
                        Guid createdInboundCallbackID =

                            callbackPlanRowRaw["CallbackType"].ToString() == "0"
                            ? UpgradeCallbackPlanToVoiceInboundCallbackWorkflow(callbackPlanRowRaw, aTransformedData) //it is a Voice Callback, We turn it into an inbound workflow
                            : new Guid(callbackPlanRowRaw[cPKey].ToString()); //its already a digital callback, ignore it but proceed to make an outbound workflow

                        //if a valid inbound subroutine was created, then also create the corresponding outbound workflow
                        //this can only happen for voice callback plans, for digital callbacks createdInboundCallbackID = callbackPlanRowRaw["Pkey"]
                        //and it will never be Empty
                        if (createdInboundCallbackID != Guid.Empty)
                        {
                            UpgradeCallbackPlanToOutboundCallbackWorkflow(callbackPlanRowRaw, aRawData, aTransformedData, createdInboundCallbackID, oldToNewScheduleID, inboundToOutboundCallbackMapping);
                        }
                    }
                }
            }
            finally
            {
                TransformerChain.RevertThreadCultures(originalCulture, originalUICulture);
            }
        }
        
        /// <summary>
        /// Returns true only when the queue table exists, has a CallbackQueueConditionData column,
        /// and at least one row holds a non-empty string there. A DBNull cell is not a string, so
        /// such a row does not count. Because &amp;&amp; short-circuits, the table and the column
        /// are never indexed when they are missing.
        /// </summary>
        private static bool HasLegacyQueueCallbackConditionData(DataSet aRawData)
        {
            return aRawData.Tables.Contains(cQueueTable)
                    && aRawData.Tables[cQueueTable].Columns.Contains("CallbackQueueConditionData")
                    && aRawData.Tables[cQueueTable].Rows
                        .OfType<DataRow>()
                        .Any(q => q["CallbackQueueConditionData"] is string && !string.IsNullOrEmpty((string)q["CallbackQueueConditionData"]));
        }
    }
}
