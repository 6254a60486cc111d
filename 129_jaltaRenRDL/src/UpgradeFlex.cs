using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Settings = jaltaRen.BAL.Settings;

namespace jaltaRen.RDL
{
    /// <summary>
    /// Upgrades one flexible voice report in place. Set OriginalFile, then call Upgrade. The
    /// template and entity file are chosen from the stored procedure names found in the report
    /// text.
    /// </summary>
    public class UpgradeFlex
    {
        /// <summary>
        /// Counter for generated textbox names. It belongs to the instance, so names stay unique
        /// across every table copied in one upgrade but start again at 1 for a new UpgradeFlex.
        /// </summary>
        private int newNameIndex = 0;

        #region Properties

        /// <summary>
        /// Path to the original RDL file.
        /// </summary>
        public string OriginalFile { get; set; }

        /// <summary>
        /// Path to the template RDL file.
        /// </summary>
        private string TemplateFile { get; set; }
        #endregion Properties

        #region Constants
        private const string PROC_BYDEVICE = "proc_Reporting_FlexibleReports_VoiceDeviceByDevice";
        private const string PROC_BYPERIOD = "proc_Reporting_FlexibleReports_VoiceDeviceByPeriod";
        private const string PROC_TRACE = "proc_Reporting_FlexibleReports_VoiceTrace";
        private const string PROC_ANSPTS = "proc_Reporting_Voice_AnsweringPoints";
        private const string PROC_SUMMARY = "proc_Reporting_FlexibleReports_VoiceAgentSummary";

        private const string RDL_BYDEVICE = "byMemberTemplate.rdl";
        private const string RDL_BYPERIOD = "byPeriodTemplate.rdl";
        private const string RDL_TRACE = "voicetraceTemplate.rdl";
        private const string RDL_ANSPTS = "answeringPointsTemplate.rdl";
        private const string RDL_SUMMARY = "voiceAgentSummaryTemplate.rdl";

        private const string ENTITY_BYDEVICE = "groupByDevice.xml";
        private const string ENTITY_BYPERIOD = "DatabaseFields.xml";
        private const string ENTITY_TRACE = "VoiceTrace.xml";
        private const string ENTITY_ANSPTS = "bymember.xml";
        private const string ENTITY_SUMMARY = "agentEventSummary.xml";
        #endregion Constants

        #region Private Variables
        private string templateFile = string.Empty;
        private string entitiesFile = string.Empty;
        #endregion Private Variables

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UpgradeFlex()
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Returns true only after the converted report has been written. Any failure while
        /// loading, converting or saving is logged and rethrown, so callers never see false from a
        /// failed run.
        /// </summary>
        public bool Upgrade()
        {
            bool isUpgraded = false;
            // Determine which RDL and Entities to load
            setTemplateAndEntities();
            Logger.Log(Level.DEBUG, $"RDLDocument.UpgradeFlexDoc - Backing up original file {OriginalFile}");
            // The backup is taken before anything else is read or written, so the original
            // survives a failed conversion. An earlier "_bck" file of the same name is
            // overwritten.
            File.Copy(OriginalFile, OriginalFile + "_bck", true);

            // extract the report name from originalFile
            string fileName = OriginalFile.Substring(OriginalFile.LastIndexOf(@"\") + 1);

            // load the RDL file (FlexibleReports)
            RDLDocument reportDoc = new RDLDocument();
            // The original is loaded only to read from; all output is built on the template
            // document.
            reportDoc.LoadFromFile(OriginalFile);

            // create the template RDL object
            TemplateFile = $"{Settings.Common.FlexibleReportsRDLDir}\\{templateFile}";
            RDLDocument templateDoc = new RDLDocument();
            try
            {

                // set the body
                templateDoc.LoadFromFile(TemplateFile);

                // Body tables go in first. The header, style and parameters that follow come from
                // the original, while the template supplies its own datasets.
                templateDoc.SaveGridProperties(GetReportBody(reportDoc));
                templateDoc.PageHeaderItems = GetReportPageHeaderItems(templateDoc, reportDoc);
                templateDoc.PageHeaderStyle = reportDoc.PageHeaderStyle;

                // fix the datasets
                templateDoc.SetDataSet(templateDoc.GetCommandText());
                // Both the main and total datasets are rebuilt from the template's own command
                // text, not from the original report's query.
                templateDoc.SetDataSetTotal(templateDoc.GetCommandText());

                templateDoc.ReportParams = GetReportParameters(templateDoc, reportDoc);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "RDLDocument.UpgradeFlexDoc - An error was encountered CONVERTING the report. " + ex.ToString());
                throw ex;
            }
            try
            {
                // The output keeps the original file name but is written into
                // FlexibleReportsRDLDir. A file of that name already there is replaced.
                File.WriteAllText($"{Settings.Common.FlexibleReportsRDLDir}\\{fileName}", templateDoc.ToString());
                isUpgraded = true;
            } catch(Exception ex)
            {
                Logger.Log(Level.ERROR, "RDLDocument.UpgradeFlexDoc - An error was encountered SAVING the converted the report. " + ex.ToString());
                throw ex;
            }
            return isUpgraded;
        }
        #endregion Public Methods
      
        #region Private Methods
        /// <summary>
        /// Takes the source PageHeaderItems and updates the destination PageHeaderItems to render the same content.
        /// </summary>
        /// <param name="dest">Destination report to upgrade.</param>
        /// <param name="orig">Source/original report to upgrade.</param>
        /// <returns>List of PageHeaderItems that render the same tombstone content.</returns>
        private List<BaseHeaderItem> GetReportPageHeaderItems(RDLDocument dest, RDLDocument orig)
        {
            Logger.Log(Level.DEBUG, $"RDLDocument.GetReportPageHeaderItems - Updating the tombstone HeaderItems");
            foreach (BaseHeaderItem item in dest.PageHeaderItems)
            {
                // Only template items whose name contains "_value" (any case) and whose value is
                // literal text take the original's value. Expression values starting with "=" keep
                // the template's version. The match on the original is by exact, case-sensitive
                // name.
                if (item.Name.ToLower().Contains("_value") && !item.Value.StartsWith("="))
                {
                    var found = orig.PageHeaderItems.Find(e => e.Name == item.Name);
                    if (found != null)
                    {
                        item.Value = found.Value;
                    }
                }
            }
            return dest.PageHeaderItems;
        }

        /// <summary>
        /// Takes the source ReportParams and updates the destination ReportParams to render the same tombstone content.
        /// </summary>
        /// <param name="dest">Destination report to upgrade.</param>
        /// <param name="orig">Source/original report to upgrade.</param>
        /// <returns>List of ReportParameters that render the same tombstone content.</returns>
        /// <remarks>Note: Currently only DeviceTypes has any impact to the tombstone content.</remarks>
        private List<ReportParameter> GetReportParameters(RDLDocument dest, RDLDocument orig)
        {
            Logger.Log(Level.DEBUG, $"RDLDocument.GetReportParameters - Updating the report parameters");
            // Template parameters missing from the original keep the template's settings. Matched
            // ones take the Hidden flag, and DeviceTypes also takes its valid values.
            foreach (ReportParameter parm in dest.ReportParams)
            {
                var found = orig.ReportParams.Find(e => e.Name == parm.Name);
                if (found != null)
                {
                    parm.Hidden = found.Hidden;

                    // DeviceTypes is the only one we care about.
                    if (parm.Name.Contains("DeviceTypes"))
                    {
                        parm.Validvalues = found.Validvalues;
                    }
                }
            }
            return dest.ReportParams;
        }

        /// <summary>
        /// Copies elements that make up the body of the report. This includes the report labels and field values. It also
        /// updates all values to use the new dataset and XML file with the updated field names/headers.
        /// </summary>
        /// <param name="orig">Source/original report to upgrade.</param>
        /// <returns>List of Data items that make up the body of the report.</returns>
        private List<IData> GetReportBody(RDLDocument orig)
        {
            Logger.Log(Level.DEBUG, $"RDLDocument.GetReportBody - Copying report body");
            List<IData> sections = new List<IData>();
            // Just process DataSections and copy
            foreach (IData dt in orig.DataSections)
            {
                Table source = Copy(dt as Table);
                // A table named TOTAL (any case) is always placed 0.55in from the top, whatever
                // its original position.
                if (source.Name.ToUpper().Equals("TOTAL")) 
                {
                    source.Top = "0.55in";
                }
                sections.Add(source);
            }
            return sections;
        }

        private Table Copy(Table source) 
        {
            Table dest = new Table();
            dest.DataSetName = source.DataSetName;
            dest.Name = source.Name;
            // A top of exactly "0" becomes "0.01in". Any other value, including "0in", is copied
            // as is.
            dest.Top = source.Top == "0"?"0.01in":source.Top;
            dest.TableHeader.Height = source.TableHeader.Height;

            if(source.TableColumn != null)
            {
                dest.TableColumn = new List<TableColumn>();
                // The source list itself is assigned, not copied, so the renames below also change
                // the original document's columns.
                dest.TableColumn = source.TableColumn;
            }
            Logger.Log(Level.DEBUG, $"RDLDocument.UpgradeFlexDoc - Copying detail rows");
            if(source.TableDetail != null)
            {
                dest.TableDetail.TableRows = new List<TableRow>();
                // Only the first detail row is carried over. A detail section with no rows throws
                // here.
                dest.TableDetail.TableRows.Add(source.TableDetail.TableRows[0]);
            }
            Logger.Log(Level.DEBUG, $"RDLDocument.UpgradeFlexDoc - Copying report column headers");
            // set the header row
            if(source.TableHeader.ReportItems != null)
            {
                dest.TableHeader.ReportItems = new List<ReportItem>();
                // Shares the source header list, so the renames below also apply to the original
                // document's header items.
                dest.TableHeader.ReportItems = source.TableHeader.ReportItems;
            }
            EntityList el = new EntityList();
            var entitiesFilePath = $"{Settings.Common.FlexibleReportsRDLDir}\\{entitiesFile}";
            // Without the entity file, copied names and values are left exactly as in the
            // original.
            if (File.Exists(entitiesFilePath)) { 
                el = el.Load(entitiesFilePath);
                string currentVal = string.Empty;
                Entity ee = null;
                bool isTotal = false;

                // Iterate the header for the names
                foreach (ReportItem ri in dest.TableHeader.ReportItems)
                {
                    isTotal = false;
                    currentVal = ri.Name;
                    // Header names ending in "_total" are looked up without the suffix. For
                    // example, "Calls_total" uses key "Calls" and then takes the entity's total
                    // expression.
                    if (ri.Name.Contains("_total"))
                    {
                        currentVal = ri.Name.Replace("_total", "");
                        isTotal = true;
                    }

                    // Handle exceptions to use the newer column names other systems use.
                    string tmp = HandleExceptions(currentVal);
                    if(tmp != currentVal)
                    {
                        // Set the name for the datasource to use the new field name - this can be used still for when we lookup the client provided Entity.
                        ri.Name = string.IsNullOrEmpty(currentVal)? tmp : ri.Name.Replace(currentVal, tmp);
                        currentVal = tmp;
                    }

                    ee = el.FindByColumn(currentVal);
                    if (ee != null)
                    {
                        // The name keeps its suffix but swaps the old column key for the entity
                        // field, e.g. "Calls_total" becomes "<Field>_total".
                        ri.Name = ri.Name.Replace(currentVal, ee.Field);
                        if (isTotal)
                        {
                            ri.Value = ee.TotalReportItemValue;
                        }
                    } else
                    {
                        // A header with no entity becomes literal text. Replace drops every "=",
                        // not just the leading one, so "=A=B" becomes "AB".
                        ri.Value = ri.Value.StartsWith("=")? ri.Value.Replace("=", "") : ri.Value;
                    }
                }

                Logger.Log(Level.DEBUG, $"RDLDocument.UpgradeFlexDoc - Updating ReportItems to use the Entity Field.");
                // Like above, update all ReportItem names and values for the data columns as well to use the data field.
                if (dest.TableDetail.TableRows.Count > 0)
                {
                    // When a name lacks "_details", the whole name is used as the key, as in the
                    // header loop.
                    foreach (ReportItem ri in dest.TableDetail.TableRows[0].ReportItems)
                    {
                        currentVal = ri.Name;
                        // Find the column name - used as the key.
                        if (ri.Name.Contains("_details"))
                        {
                            currentVal = ri.Name.Replace("_details", "");
                        }

                        // Handle exceptions to use the newer column names other systems use.
                        string tmp = HandleExceptions(currentVal);
                        if (tmp != currentVal)
                        {
                            // Set the name for the datasource to use the new field name - this can be used still for when we lookup the client provided Entity.
                            ri.Name = string.IsNullOrEmpty(currentVal) ? tmp : ri.Name.Replace(currentVal, tmp);
                            currentVal = tmp;
                        }

                        // Lookup the entity by column name.
                        ee = el.FindByColumn(currentVal);
                        if (ee != null)
                        {
                            ri.Name = ri.Name.Replace(currentVal, ee.Field);
                            ri.Value = ee.ReportItemValue;
                        }
                        else
                        {
                            // A detail cell with no entity keeps its expression text without "=".
                            // Literal text is cleared to an empty string.
                            ri.Value = ri.Value.StartsWith("=")? ri.Value.Replace("=", "") : string.Empty;
                        }
                    }
                }
            }
            return dest;
        }

        /// <summary>
        /// Applied to header and detail keys alike. Each empty input uses up one counter value, so
        /// calling it twice yields two different names.
        /// </summary>
        private string HandleExceptions(string input)
        {
            // This is a typo in the flexible reports template
            if (input.Contains("AgentByAccountCodeDuraton")) 
            {
                input = input.Replace("AgentByAccountCodeDuraton", "AgentByAccountCodeDuration");
            }

            // Some reports need a name set, others call this twice - so we generate a unique name. 
            if (string.IsNullOrEmpty(input))
            {
                // Produces TextboxName_1, TextboxName_2 and so on, in order of use.
                input = $"TextboxName_{++newNameIndex}";
            }
            return input;
        }

        /// <summary>
        /// Lookup reports and match to RDL and Entities files
        /// </summary>
        private void setTemplateAndEntities()
        {
            // Every check runs, so when a report mentions several procedures the last match in
            // this order wins. When none match, both file names stay empty and the template path
            // points at the directory itself.
            string reportText = string.Empty;
            using (TextReader tr = new StreamReader(OriginalFile))
            {
                reportText = tr.ReadToEnd();
                if (reportText.Contains(PROC_BYDEVICE))
                {
                    templateFile = RDL_BYDEVICE;
                    entitiesFile = ENTITY_BYDEVICE;
                }
                if (reportText.Contains(PROC_BYPERIOD))
                {
                    templateFile = RDL_BYPERIOD;
                    entitiesFile = ENTITY_BYPERIOD;
                }
                if (reportText.Contains(PROC_TRACE))
                {
                    templateFile = RDL_TRACE;
                    entitiesFile = ENTITY_TRACE;
                }
                if (reportText.Contains(PROC_ANSPTS))
                {
                    templateFile = RDL_ANSPTS;
                    entitiesFile = ENTITY_ANSPTS;
                }
                if (reportText.Contains(PROC_SUMMARY))
                {
                    templateFile = RDL_SUMMARY;
                    entitiesFile = ENTITY_SUMMARY;
                }
            }
        }
        #endregion Private Methods
    }
}
