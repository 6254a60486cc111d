/*
 * Finds the newest completed sync report file, reads it as an XML DataSet and turns its
 * golden-rule violation rows into validation results. SyncReport orders report file names by two
 * six-digit numbers. Start picks the directory, and RunValidator selects the file and calls
 * HandleSyncReport. HandleSyncReport loads the violation, rule, node and warning tables into
 * syncReportViolations, then resolves each violation row to a rule name, proper value and node
 * name. Identical rows are merged into counted entries in violationsAndInformation. All of this
 * runs in Start; Finish only reports a file warning, the remaining report warnings and then the
 * sorted violations.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

#endregion

namespace jaltaRen.Validation.Validators
{
    /// <summary>
    /// Orders report file names by the digits at positions 0-5 and 7-12. For example,
    /// "000002-000001.complete" is greater than "000001-000009.complete" because the first part
    /// decides unless the first parts are equal.
    /// </summary>
    public class SyncReport
    {
        private readonly int partOne;
        private readonly int partTwo;

        public SyncReport(string report)
        {
            // int.Parse throws on non-digit characters, and Substring throws on names shorter than
            // thirteen characters. During file selection, RunValidator's catch turns either
            // failure into the "Could not determine" warning.
            partOne = int.Parse(report.Substring(0, 6));
            partTwo = int.Parse(report.Substring(7, 6));
        }

        public static bool operator >(SyncReport newReport, SyncReport latestReport)
        {
            // When both parts are equal, both > and < return false, so an equal name never
            // replaces the current latest report.
            return newReport.partOne == latestReport.partOne ? newReport.partTwo > latestReport.partTwo : newReport.partOne > latestReport.partOne;
        }

        public static bool operator <(SyncReport newReport, SyncReport latestReport)
        {
            return newReport.partOne == latestReport.partOne ? newReport.partTwo < latestReport.partTwo : newReport.partOne < latestReport.partOne;
        }
    }

    public class SyncReportValidator : Validator
    {
        /// <summary>
        /// Despite its name, this holds every loaded table whose name contains Violations, Rule,
        /// Nodes or ReportWarnings, keyed by table name. The stored row collections are the tables'
        /// own, so removing a row from one changes the table.
        /// </summary>
        readonly Dictionary<string, DataRowCollection> syncReportViolations = new Dictionary<string, DataRowCollection>();
        /// <summary>
        /// Each entry holds six strings: count, rule name, detected value, proper value, node name
        /// and device id. The count is kept as text and incremented in place.
        /// </summary>
        readonly List<List<string>> violationsAndInformation = new List<List<string>>();
        /// <summary>
        /// Parses to 0 and 0, the floor that any selected report must beat.
        /// </summary>
        readonly SyncReport mostRecentSyncReport = new SyncReport("000000-000000.complete");
        /// <summary>
        /// Set whenever the directory, the file or its contents cannot be used; Finish then reports
        /// a warning carrying noSyncReportsError.
        /// </summary>
        bool noSyncReports;
        bool ruleFound;
        string tempDirectory;
        string syncReportFileName;
        string noSyncReportsError;
        /// <summary>
        /// This field and those below it are scratch values, overwritten for each violation row in
        /// DetermineViolationInformation.
        /// </summary>
        string ruleField;
        string ruleViewField;
        string rule;
        string ruleView;
        string detectedValue;
        string ruleName;
        string properValue;
        string node;
        string nodeName;
        string deviceID;

        public override string Name
        {
            get { return "Sync Report Golden Rules Validator"; }
        }

        public override string Description
        {
            get { return "Checks the latest sync report for golden rules violations."; }
        }

        /// <summary>
        /// Called before any data is read, can be used to do initialization
        /// </summary>
        public override void Start()
        {
            if (PackageFileName != null)
            {
                // Strips the folder and extension from the package path: "pkg\site.zip" gives
                // "<current directory>\site\syncreports". The name needs a dot after its last
                // backslash, otherwise Substring receives a negative length and throws.
                tempDirectory = Directory.GetCurrentDirectory() + "\\" + PackageFileName.Substring(PackageFileName.LastIndexOf('\\') + 1,
                    PackageFileName.LastIndexOf('.') - (PackageFileName.LastIndexOf('\\') + 1)) + "\\syncreports";
            }
            if (PackageFileName == null)
            {
                // Without a package, reports are read from PersistedReports\SyncReports under the
                // parent of Global.DataDirectory.
                tempDirectory = Directory.GetParent(Global.DataDirectory) + "\\PersistedReports\\SyncReports";
            }
            if (!Directory.Exists(tempDirectory))
            {
                noSyncReports = true;
                noSyncReportsError = "Sync report directory does not exist.";
                return;
            }
            // Every file in the folder is passed on; RunValidator filters the names down to those
            // containing ".complete".
            var allSyncReports = Directory.GetFiles(tempDirectory);
            RunValidator(allSyncReports);
        }

        /// <summary>
        /// Runs the sync report validator
        /// </summary>
        /// <param name="allSyncReports">Collection of sync report files</param>
        private void RunValidator(IEnumerable<string> allSyncReports)
        {
            try
            {
                // latestReport starts at the all-zero floor and is raised to each file that beats
                // it, so the highest ".complete" file is kept whatever the GetFiles order.
                var latestReport = mostRecentSyncReport;
                // The query is deferred, so its where clause compares each file against the
                // latestReport reassigned in the loop body rather than against the floor. With
                // 000001-000005, 000002-000001 and 000001-000009 in that order, the first two are
                // taken in turn and the third is rejected because 1 < 2.
                foreach (var file in from file in allSyncReports
                                     let temp = file.Substring(file.LastIndexOf("\\") + 1)
                                     where temp.Contains(".complete")
                                     let syncReport = new SyncReport(temp)
                                     where syncReport > latestReport
                                     select file)
                {
                    syncReportFileName = file;
                    latestReport = new SyncReport(file.Substring(file.LastIndexOf("\\") + 1));
                }
                // Null when no name beat the floor, which includes an empty folder and one holding
                // only "000000-000000" names.
                if (syncReportFileName == null)
                {
                    noSyncReports = true;
                    noSyncReportsError = "Could not find latest complete sync report.";
                    return;
                }
                HandleSyncReport();
            }
            catch (Exception exc)
            {
                // This catch covers file selection and HandleSyncReport alike. Entries already
                // added to violationsAndInformation before a failure are still reported in Finish,
                // next to this warning.
                noSyncReports = true;
                noSyncReportsError = "Could not determine latest complete sync report: " + exc.Message + Environment.NewLine + exc.StackTrace;
            }
        }

        /// <summary>
        /// Determines how it handles the sync report
        /// </summary>
        private void HandleSyncReport()
        {
            var dsSyncReport = new DataSet();
            // The schema is read first so the tables and columns exist; the data is then loaded
            // while ignoring any inline schema.
            dsSyncReport.ReadXmlSchema(syncReportFileName);
            dsSyncReport.ReadXml(syncReportFileName, XmlReadMode.IgnoreSchema);
            LoadUpSyncReportViolationDictionary(dsSyncReport);
            // Only tables whose names contain "Violations" are walked. The rule, rule view and
            // node tables serve as lookups, and ReportWarnings is reported separately.
            foreach (var violationField in from key in syncReportViolations.Keys
                                           where key.Contains("Violations")
                                           select key)
            {
                DetermineViolationInformation(violationField);
            }
        }

        /// <summary>
        /// Loads up the sync report dictionary with the violations, rules, nodes and report warnings tables.
        /// </summary>
        private void LoadUpSyncReportViolationDictionary(DataSet syncReportData)
        {
            foreach (var syncReportTable in from DataTable syncReportTable in syncReportData.Tables
                                            where syncReportTable.TableName.Contains("Violations") || syncReportTable.TableName.Contains("Rule") || syncReportTable.TableName.Contains("Nodes") || syncReportTable.TableName.Contains("ReportWarnings")
                                            select syncReportTable)
            {
                syncReportViolations.Add(syncReportTable.TableName, syncReportTable.Rows);
            }
        }

        /// <summary>
        /// Determines the current violation information
        /// </summary>
        /// <param name="violationField">String containing type of current violation</param>
        private void DetermineViolationInformation(string violationField)
        {
            // Assumes the table name ends in "Violations" and swaps that suffix: "AgentViolations"
            // gives "AgentRules" and "AgentRuleViews".
            ruleField = violationField.Remove(violationField.Length - "Violations".Length) + "Rules";
            ruleViewField = violationField.Remove(violationField.Length - "Violations".Length) + "RuleViews";
            var ruleFieldExists = syncReportViolations.ContainsKey(ruleField);
            var ruleViewFieldExists = syncReportViolations.ContainsKey(ruleViewField);
            // Columns are read by position: 0 is the rule id, the last is the rule view id, the
            // second-to-last is the node id and the third-to-last is the detected value. Column 1
            // is taken as the device id only when the row has exactly five columns.
            foreach (var row in syncReportViolations[violationField])
            {
                ruleFound = false;
                ruleName = "";
                properValue = "";
                nodeName = "";
                rule = ((DataRow)row).ItemArray[0].ToString();
                ruleView = ((DataRow)row).ItemArray[((DataRow)row).ItemArray.Length - 1].ToString();
                node = ((DataRow)row).ItemArray[((DataRow)row).ItemArray.Length - 2].ToString();
                detectedValue = ((DataRow)row).ItemArray[((DataRow)row).ItemArray.Length - 3].ToString();
                deviceID = ((DataRow)row).ItemArray.Length == 5 ? ((DataRow)row).ItemArray[1].ToString() : "";
                if (ruleFieldExists)
                {
                    // The first rule row whose column 0 equals the rule id supplies the name from
                    // column 1 and the proper value from column 2.
                    foreach (var currentRow in from DataRow currentRow in syncReportViolations[ruleField]
                                               where rule == currentRow[0].ToString()
                                               select currentRow)
                    {
                        // ruleName and properValue are reset for each row, so when a row finds no
                        // matching rule they stay empty.
                        ruleName = currentRow[1].ToString();
                        properValue = currentRow[2].ToString();
                        ruleFound = true;
                        break;
                    }
                }
                // The rule view table is the fallback. It gives a name but no proper value, which
                // selects the "improperly marked" wording in SyncReportViolations.
                if (!ruleFound & ruleViewFieldExists)
                {
                    foreach (var currentRow in from DataRow currentRow in syncReportViolations[ruleViewField]
                                               where ruleView == currentRow[0].ToString()
                                               select currentRow)
                    {
                        ruleName = currentRow[1].ToString();
                        properValue = "";
                        break;
                    }
                }
                // A table named exactly "Nodes" must have been loaded, or this indexer throws and
                // RunValidator's catch reports the failure. With no matching node row, nodeName
                // stays empty.
                foreach (var currentRow in from DataRow currentRow in syncReportViolations["Nodes"]
                                           where node == currentRow[0].ToString()
                                           select currentRow)
                {
                    nodeName = currentRow[1].ToString();
                    break;
                }
                var information = new List<string>();
                // The count starts at "1"; fields 1 to 5 identify the violation.
                information.AddRange(new[] { "1", ruleName, detectedValue, properValue, nodeName, deviceID });
                // Rows that agree in all five identifying fields merge into one entry, so three
                // such rows yield a single entry with count "3".
                if (!violationsAndInformation.Exists(a => AreEqual(a, information)))
                {
                    violationsAndInformation.Add(information);
                }
                else
                {
                    IncrementViolationCount(information);
                }
            }
        }

        /// <summary>
        /// Increments the violation count for a certain sync report violation
        /// </summary>
        /// <param name="information">List of strings containing information describing a sync report violation</param>
        private void IncrementViolationCount(IList<string> information)
        {
            // The index is found with the same comparison that the Exists check in
            // DetermineViolationInformation just passed, so it is not -1 here.
            var currentViolation = violationsAndInformation.FindIndex(a => AreEqual(a, information));
            var newViolationCount = int.Parse(violationsAndInformation[currentViolation][0]) + 1;
            violationsAndInformation[currentViolation][0] = newViolationCount.ToString();
        }

        /// <summary>
        /// Determines if two lists of strings are the same minus the first string of each list
        /// </summary>
        /// <param name="listOne">List of strings</param>
        /// <param name="listTwo">List of strings</param>
        private static bool AreEqual(IList<string> listOne, IList<string> listTwo)
        {
            // Starts at 1 to skip the count. It reads up to listOne's length, and every list built
            // here has six entries, so listTwo's indexer stays in range.
            for (var i = 1; i < listOne.Count; i++)
            {
                if (listOne[i] != listTwo[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Called after all the data has been received
        /// </summary>
        public override void Finish()
        {
            // Results are emitted in a fixed order: file problem, then report warnings, then
            // violations, each only when it has content.
            ReportErrors();
            base.Finish();
        }

        /// <summary>
        /// Reports sync report results as errors
        /// </summary>
        private void ReportErrors()
        {
            SyncReportFileError();
            SyncReportWarnings();
            SyncReportViolations();
        }

        /// <summary>
        /// Reports an error if an operation involving the syncreport file failed
        /// </summary>
        private void SyncReportFileError()
        {
            if (noSyncReports)
            {
                var report = new ValidationResult(ValidationResultType.Warning, Name, "Unable to access sync reports", Name);
                var problem = new StringBuilder();
                problem.AppendFormat("Unable to access sync reports:");
                problem.AppendLine();
                problem.Append(noSyncReportsError);
                report.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(problem.ToString()));
                Report(report);
            }
        }

        /// <summary>
        /// Reports the sync report warnings
        /// </summary>
        private void SyncReportWarnings()
        {
            // The lookup uses the exact name "ReportWarnings", although the table was stored under
            // whatever name contained that text.
            if (syncReportViolations.ContainsKey("ReportWarnings"))
            {
                // Filtering runs before the count, so the summary and the details reflect only the
                // rows left over.
                RemoveIrreleventWarnings();
                if (syncReportViolations["ReportWarnings"].Count > 0)
                {
                    var warningReport = new ValidationResult(ValidationResultType.Warning, Name, syncReportViolations["ReportWarnings"].Count + " Sync report warnings", Name);
                    foreach (var warning in syncReportViolations["ReportWarnings"])
                    {
                        var currentWarning = new StringBuilder();
                        // Only column 0 of each warning row becomes detail text.
                        currentWarning.Append(((DataRow)warning).ItemArray[0]);
                        warningReport.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(currentWarning.ToString()));
                    }
                    Report(warningReport);
                }
            }
        }

        /// <summary>
        /// Reports the sync report invoilations as errors
        /// </summary>
        private void SyncReportViolations()
        {
            if (violationsAndInformation.Count > 0)
            {
                SortViolations();
                // The summary counts distinct merged entries, not the total number of occurrences.
                var errorReport = new ValidationResult(ValidationResultType.Error, Name, violationsAndInformation.Count + " Sync report violations", Name);
                foreach (var currentViolation in violationsAndInformation)
                {
                    var violation = new StringBuilder();
                    // "H" and "Device N h" both complete the "{4}as" in the formats below, so the
                    // text reads "Has ..." or "Device N has ...".
                    var device = "H";
                    if (currentViolation[5] != "")
                    {
                        device = "Device " + currentViolation[5] + " h";
                    }
                    // With a proper value, the text states the expected value and omits the count.
                    // For example, rule "R", detected "x", proper "y" and node "N" give "R: Has a
                    // value marked as 'x' when it should be 'y' on node 'N'.".
                    if (currentViolation[3] != "")
                    {
                        violation.AppendFormat("{0}: {4}as a value marked as '{1}' when it should be '{2}' on node '{3}'.", currentViolation[1], currentViolation[2], currentViolation[3], currentViolation[4], device);
                    }
                    else if (currentViolation[0] == "1")
                    {
                        violation.AppendFormat("{0}: {3}as a value improperly marked as '{1}' on node '{2}'.", currentViolation[1], currentViolation[2], currentViolation[4], device);
                    }
                    else
                    {
                        // The placeholder order differs here: the rule name is argument 1 and the
                        // count is argument 0, giving for example "R: Has 3 values improperly
                        // marked as 'x' on node 'N'.".
                        violation.AppendFormat("{1}: {4}as {0} values improperly marked as '{2}' on node '{3}'.", currentViolation[0], currentViolation[1], currentViolation[2], currentViolation[4], device);
                    }
                    errorReport.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(violation.ToString()));
                }
                Report(errorReport);
            }
        }

        /// <summary>
        /// Sorts the violation lists of strings by their rule and node name then by device id
        /// </summary>
        private void SortViolations()
        {
            violationsAndInformation.Sort(delegate(List<string> listOne, List<string> listTwo)
                                              {
                                                  // string.CompareTo compares using the current
                                                  // culture, so the order of names can vary with the
                                                  // machine's culture settings.
                                                  var compareOne = listOne[1].CompareTo(listTwo[1]);
                                                  if (compareOne != 0)
                                                  {
                                                      return compareOne;
                                                  }
                                                  var compareTwo = listOne[4].CompareTo(listTwo[4]);
                                                  // Entries that tie on rule name, node name and
                                                  // device id, differing only in detected or proper
                                                  // value, have no defined relative order because
                                                  // List.Sort is not stable.
                                                  return compareTwo == 0 ? listOne[5].CompareTo(listTwo[5]) : compareTwo;
                                              });
        }

        /// <summary>
        /// Removes irrelevent warnings from the sync report
        /// </summary>
        private void RemoveIrreleventWarnings()
        {
            var commonRegex = InitializeIrreleventRegex();
            var common = new List<DataRow>();
            foreach (DataRow warning in syncReportViolations["ReportWarnings"])
            {
                // The two patterns begin with different literal text, so a row matches at most one
                // of them and is collected at most once.
                common.AddRange(from regex in commonRegex
                                where regex.IsMatch(warning.ItemArray[0].ToString())
                                select warning);
            }
            // Rows are removed only after enumeration, because changing the row collection while
            // iterating it would break the enumerator.
            foreach (var rows in common)
            {
                syncReportViolations["ReportWarnings"].Remove(rows);
            }
        }

        /// <summary>
        ///Initializes the irrelevent regex.
        /// </summary>
        /// <returns>IEnumerable of regexes</returns>
        private static IEnumerable<Regex> InitializeIrreleventRegex()
        {
            // Both patterns are anchored to the whole warning text. They use \d* for numbers and
            // dotted numeric groups, so any digits, including none, match in those places, and "
            // *" accepts any run of spaces.
            return new List<Regex>{
            new Regex(@"^PBX \d*\.\d*\.\d*\.\d* has a mixture of standard and hotdesking agents\. *This is against Elderix's best practices\.$"),
            new Regex(@"^Could not obtain remote agent group information\.Agent Group \[\d*\] not found on remote media \[\d*\.\d*\.\d*\.\d*\] *\- Local Media:\[\d*\.\d*\.\d*\.\d*\] Remote Cluster Element:\[\d*\]$")};
        }
    }
}
