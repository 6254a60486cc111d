/*
 * Brings backups in line with a new CallbackCustomerLanguage variable and removes duplicate SMDR
 * options. Transform first creates a <<CallbackCustomerLanguage>> constant variable. It then
 * rewrites variable-compare conditions, first in the database and then in compiled workflow files,
 * so that the numeric language code ending a branch name becomes the name of the matching
 * Languages enum member. Last, it keeps one tblConfig_SMDROptions row per FKNode. The workflow
 * step reads and rewrites .xaml files on disk rather than the DataSet.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.Data; 
using System.Text;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections.Generic;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Lookup;

namespace BackupRestorer.Transformations
{
    class Version7_1SP3Transformer : TransformerBase
    {
        #region Private Constants

        private const string mVWMVariables = "tblConfig_VWM_Variables";
        private const string mVWMConditionBranches = "tblConfig_VWM_ConditionBranches";
        private const string mBranchFriendlyName = "BranchFriendlyName";
        private const string mCallbackCustomerLanguage = "CallbackCustomerLanguage";
        private const string mConditionFriendlyName = "ConditionFriendlyName";
        /// <summary>
        /// Exact ConditionFriendlyName value that marks a condition as a variable comparison; the
        /// comparison with it is case-sensitive.
        /// </summary>
        private const string mVariableCompare = "Variable Compare";
        private const string mConfig_SMDROptions = "tblConfig_SMDROptions";

        #endregion

        #region TransformerBase Members

        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            // update the CallbackCustomerLanguage variable to <<CallbackCustomerLanguage>> -  DB Conversion
            ChangeSystemCallVariable(transformedData);
            // Database conversion: Conditions where "Langauge" Variable compare equals "CallbackCustomerLanguage" need to be updated so that the value lookup is the new lookup of languages
            UpdateCallbackCustomerLanguageVariable(transformedData);
            // Workflow Conversion: Same as above for the conditions found inside the workflows
            UpdateCallbackCustomerLanguageVariableInWorkflows(rawData, transformedData);
            // 7.1.0.24: Removed duplicate SMDR Options
            RemoveDuplicateRowsFromConfig_SMDROptions(transformedData);
        }

        #endregion

        #region Private Methods

        private static void ChangeSystemCallVariable(DataSet transformedData)
        {
            //update the CallbackCustomerLanguage variable to <<CallbackCustomerLanguage>> 
            if (transformedData.Tables.Contains(mVWMVariables))
            {
                // Called only when the variables table exists, so backups without that table get
                // no new variable.
                TransformUtil.CreateVariable(transformedData, "<<CallbackCustomerLanguage>>", Elderix.Routing.Workflow.Common.Variable.VariableType.Constant, CategoryType.Custom,
                    "CallbackCustomerLanguageDescription", "Voice", true, DateFormatType.DDMMYY, TimeFormatType.Military, true, false);
            }
        }

        private static void UpdateCallbackCustomerLanguageVariable(DataSet transformedData)
        {
            if (transformedData.Tables.Contains(mVWMConditionBranches))
            {
                foreach (DataRow row in transformedData.Tables[mVWMConditionBranches].Rows)
                {
                    if (row[mConditionFriendlyName].ToString() == mVariableCompare && row[mBranchFriendlyName].ToString().Contains(mCallbackCustomerLanguage)) 
                    {
                        // The language code is taken as the last space-separated word of the
                        // branch name. For example, a name ending in ' 3' gives the token '3',
                        // which Convert.ToDecimal reads as 3 and Enum.GetName maps to the
                        // Languages member with value 3, if any.
                        string[] temp = row[mBranchFriendlyName].ToString().Split(' ');
                        try
                        {
                            string newLanguageName;
                            // A non-numeric last word makes Convert.ToDecimal throw, and the catch
                            // below logs it and leaves the row unchanged.
                            Int32 identicalLanguageCodeFileID = (int)Convert.ToDecimal(temp.Last());
                            // For a code with no Languages member this returns null, and the
                            // check below then throws, so the row is logged and left
                            // unchanged.
                            newLanguageName = Enum.GetName(typeof(Languages), identicalLanguageCodeFileID);
                            if (newLanguageName == null) throw new InvalidOperationException("Unknown language code " + identicalLanguageCodeFileID);
                            row[mBranchFriendlyName] = row[mBranchFriendlyName].ToString().Replace(temp.Last(), newLanguageName);
                            Logger.Log(Level.Warn, "CallbackCustomerLanguage variable was updated: {0}", row[mBranchFriendlyName]);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Warn, "Enable to update CallbackCustomerLanguage variable => {0}: {1}",
                                row[mBranchFriendlyName], ex);
                        }
                    }
                }
            }
        }

        private void UpdateCallbackCustomerLanguageVariableInWorkflows(DataSet rawData, DataSet transformedData)
        {
            // Each subdirectory of the compiled workflow directory is handled on its own, and only
            // its first .xaml file, if any, is converted.
            foreach (string aPath in Directory.GetDirectories(SettingsWrapper.GetWorkflowCompiledDirr()))
            {
                // DefaultIfEmpty(null) makes FirstOrDefault yield null for a folder with no .xaml
                // file, which is then skipped.
                FileInfo lWorkflowInfo = WorkflowEntity<Callflow>.GetFiles(aPath, "*.xaml").DefaultIfEmpty(null).FirstOrDefault();
                FileInfo lWorkflow = null;
                
                if (lWorkflowInfo != null)
                {
                    lWorkflow = lWorkflowInfo;
                }

                if (lWorkflow != null)
                {
                    // Rebuilds the path from the directory, the base name and '.xaml', so the
                    // converted text overwrites the file it was read from.
                    string lTargetFile = string.Format("{0}{1}", Path.Combine(lWorkflow.DirectoryName, Path.GetFileNameWithoutExtension(lWorkflow.FullName)), ".xaml");

                    Logger.Log(Level.Info,"Converting '{0}'", lTargetFile);

                    // The file is first brought to the latest workflow format through
                    // WorkflowXmlServices, with a BackupRestoreDataService built from both
                    // DataSets, and only then scanned for language conditions.
                    string converted = WorkflowXmlServices.GetXML(
                        WorkflowXmlServices.GetLatest(
                            WorkflowXmlServices.LoadFromFile(lWorkflow.FullName),
                            new BackupRestoreDataService(rawData, transformedData)
                    ));

                    //find all variable compare elements with CallbackCustomerLanguage patterns
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(converted.ToString())))
                    {
                        XElement xmlElement = XElement.Load(ms);
                        // Elements().Descendants() searches from the root's grandchildren
                        // downward, matching element names case-insensitively and ignoring
                        // namespaces.
                        foreach (XElement variableCompareNode in xmlElement.Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == "branchvariablecompare"))
                        {
                            //update the condition's display name
                            string branchDisplayname = (string)variableCompareNode.Attribute("DisplayName");

                            if (!string.IsNullOrEmpty(branchDisplayname) && branchDisplayname.Contains(mCallbackCustomerLanguage))
                            {
                                string[] temp = branchDisplayname.Split(' ');
                                try
                                {
                                    string newUIDName;
                                    Int32 identicalLanguageCodeFileID = (int)Convert.ToDecimal(temp.Last());
                                    newUIDName = Enum.GetName(typeof(Languages), identicalLanguageCodeFileID);
                                    if (newUIDName == null) throw new InvalidOperationException("Unknown language code " + identicalLanguageCodeFileID);
                                    // The display name is changed before the inner conditions. If
                                    // a later step throws, the catch logs it but the new display
                                    // name stays.
                                    variableCompareNode.Attribute("DisplayName").SetValue(branchDisplayname.Replace(temp.Last(), newUIDName));

                                    //update the lookup value
                                    foreach (XElement compareNode in variableCompareNode.Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == "variablecomparecondition"))
                                    {
                                        // Each variablecomparecondition below the branch gets the
                                        // enum name as its ValueToEvaluate, so the comparison uses
                                        // the language name instead of the numeric code.
                                        compareNode.Attribute("ValueToEvaluate").SetValue(newUIDName);
                                    }

                                    Logger.Log(Level.Warn, "Workflow {0} was updated", aPath);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(Level.Warn, "Enable to update workflow {0}: {1}", aPath, ex);
                                }
                            }
                        }

                        // Serializes the edited tree back to text; the edits were made on this
                        // parsed copy, so without this step the file would be written unchanged.
                        converted = xmlElement.ToString();
                    }

                    // Validate throws on XAML that cannot be loaded as an activity. It runs
                    // outside the try, so such a failure stops the transformer before the file is
                    // written.
                    Validate(converted);
                    try
                    {
                        File.WriteAllText(lTargetFile, converted);
                        Logger.Log(Level.Info, "Conversion of '{0}' Successful", lTargetFile);
                    }
                    catch (Exception e)
                    {
                        // Write errors are only logged, so the remaining workflow folders are
                        // still processed.
                        Logger.Log(Level.Error, "Conversion of '{0}' Failed: {1}", lTargetFile, e);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the text as an activity purely so that invalid XAML raises an exception; the
        /// loaded activity is discarded.
        /// </summary>
        private static void Validate(string xaml)
        {
            using (MemoryStream vStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml.ToString())))
            {
                vStream.Seek(0, SeekOrigin.Begin);

                Activity lValidate = System.Activities.XamlIntegration.ActivityXamlServices.Load(vStream);
            }
        }

        private static void RemoveDuplicateRowsFromConfig_SMDROptions(DataSet transformedData)
        {
            DataTable smroptionsTable = transformedData.Tables[mConfig_SMDROptions];
            if (smroptionsTable != null && smroptionsTable.Columns.Contains("FKNode"))
            {
                // Keyed by FKNode as text; each value is the row with the latest CreatedOn seen so
                // far for that node.
                Dictionary<string, DataRow> uniqueRows = new Dictionary<string, DataRow>();
                foreach (DataRow row in smroptionsTable.Rows)
                {
                    if (!row.IsNull("FKNode"))
                    {
                        DataRow existingRow;
                        uniqueRows.TryGetValue(row["FKNode"].ToString(), out existingRow);
                        // TryGetValue leaves existingRow null when the node is new. A later row
                        // replaces the stored one only when its CreatedOn is strictly later, so
                        // among equal times the first row in table order is kept.
                        if (existingRow == null)
                        {
                            uniqueRows.Add(row["FKNode"].ToString(), row);
                        }
                        else if ((DateTime)row["CreatedOn"] > (DateTime)existingRow["CreatedOn"])
                        {
                            // Replace existing row with the most recent row!
                            uniqueRows[row["FKNode"].ToString()] = row;
                        }
                    }
                }
                // A count difference means some rows were not kept. For example, three rows for
                // one node with CreatedOn ranked 1, 3 and 2 keep the one ranked 3, and the other
                // two are selected below.
                if (smroptionsTable.Rows.Count != uniqueRows.Count)
                {
                    // SelectNotIn returns the rows whose Pkey is not among the kept rows' keys,
                    // which are parsed back into Guids for the comparison.
                    IEnumerable<DataRow> dupes = DataSetUtil.SelectNotIn<Guid>(smroptionsTable, "Pkey", uniqueRows.Values.Select(row => new Guid(row["Pkey"].ToString())));
                    foreach (DataRow dup in dupes)
                    {
                        Logger.Log(Level.Warn, "Remove duplicate row from tblConfig_SMDROptions: Pkey {0}, CreatedOn {1}, FKNode {2}",
                            dup["Pkey"], dup["CreatedOn"], dup["FKNode"]);

                        dup.Delete();
                    }
                }
            }
        } 
        #endregion
    }
}
