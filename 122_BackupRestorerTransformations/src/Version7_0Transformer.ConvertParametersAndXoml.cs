/*
 * Upgrades restored backup data to the 7.0 layout: it rewrites stored report parameter sets into
 * their newer names and shapes, remaps callback plan keys to outbound workflow keys through a
 * caller-supplied dictionary, upgrades workflow XML held in rule tables, copies queue control and
 * currency-format values into their new columns, and rewrites report definition files line by
 * line. Several methods take the raw DataSet read from the backup and the transformed DataSet
 * being built, read old rows from the first and write into the row of the second with the same
 * Pkey. Absent raw tables or columns usually make a method a no-op, while the transformed tables
 * are expected to exist. The callback methods only fill keys the mapping already holds, so the
 * mapping must be built before they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;

namespace BackupRestorer.Transformations
{
    internal partial class Version7_0Transformer : TransformerBase
    {
        /// <summary>
        /// Builds the newer parameter set from one stored report row: it loads the serialized
        /// ReportParameters text, rewrites each old-style parameter it finds into its replacement,
        /// then adds forecast and language parameters. A null row yields null. Each rewrite block
        /// runs only when its old parameter is present, so a set lacking all of them comes back
        /// with just what LoadContent produced plus, at most, the forecast and Language entries.
        /// </summary>
        static Parameters ConvertParameters(DataRow sourceOptions, int language)
        {
            if (sourceOptions == null)
            {
                return null;
            }

            var ret = new Parameters();
            // LoadContent's return value replaces ret, so whatever it returns is the collection
            // every later step edits and the one returned.
            ret = ret.LoadContent(sourceOptions["ReportParameters"].ToString());

            //Convert parameter "intervals" to the "FKLowInterval" and "FKHighInterval" used to select from our settings in previous versions of the reporting module
            var intervalsParam = ret.Find("Intervals");
            // Intervals carries two interval numbers in Value and Value2; both must be integer
            // strings, since int.Parse throws a FormatException otherwise and nothing here catches
            // it. The old parameter is replaced by a low and a high parameter that keep the
            // numbers as values and add a clock-time display, e.g. 34 and 68 give
            // FKLowTimeInterval 34 shown as 08:30 and FKHighTimeInterval 68 shown as 17:00.
            if (intervalsParam != null)
            {
                int originalLowInterval = int.Parse(intervalsParam.Value);
                int originalHighInterval = int.Parse(intervalsParam.Value2);
                var lowIntervalDisplay = ConvertIntervalToDisplay(originalLowInterval);
                var highIntervalDisplay = ConvertIntervalToDisplay(originalHighInterval);

                ret.Remove(intervalsParam);
                ret.Add(
                    new ReportParameter
                    {
                        Name = "FKLowTimeInterval",
                        Value = originalLowInterval.ToString(),
                        Display = lowIntervalDisplay
                    }
                );
                ret.Add(
                    new ReportParameter
                    {
                        Name = "FKHighTimeInterval",
                        Value = originalHighInterval.ToString(),
                        Display = highIntervalDisplay
                    }
                );
            }

            //Get rid of the parameter "SortBy" and replace it with "Sorting"
            var sortParam = ret.Find("SortBy");
            // SortBy holds a column name in Value and a direction in Value2. It becomes Sorting,
            // carrying the numeric code from ConvertSortString, and Sorting_Display, keeping the
            // original column name, e.g. Cost with Descending yields Sorting 3 and Sorting_Display
            // Cost.
            if (sortParam != null)
            {
                var origSortDisplay = sortParam.Value;
                var origSortValue = ConvertSortString(sortParam.Value, sortParam.Value2);
                ret.Remove(sortParam);
                ret.Add(
                    new ReportParameter
                    {
                        Name = "Sorting",
                        Value = origSortValue
                    }
                );
                ret.Add(
                    new ReportParameter
                    {
                        Name = "Sorting_Display",
                        Value = origSortDisplay
                    }
                );
            }

            //get rid of the parameter "TopN" and replace it with "NumberOfRows"
            var topRowsParam = ret.Find("TopN");
            // NumberOfRows takes only the Value of TopN; Value2, Display and any other fields of
            // the old parameter are not carried over.
            if (topRowsParam != null)
            {
                var origNumRows = topRowsParam.Value;
                ret.Remove(topRowsParam);
                ret.Add(
                    new ReportParameter
                    {
                        Name = "NumberOfRows",
                        Value = origNumRows
                    }
                );
            }

            //Get rid of the parameter "ReportPeriod" and replace it with "FKReportPeriod"
            var reportPeriodParam = ret.Find("ReportPeriod");
            // The replacement keeps only the Value of ReportPeriod, stored under the name
            // FKReportPeriodInterval.
            if (reportPeriodParam != null)
            {
                var reportPeriodVal = reportPeriodParam.Value;
                ret.Remove(reportPeriodParam);
                ret.Add(
                    new ReportParameter
                    {
                        Name = "FKReportPeriodInterval",
                        Value = reportPeriodVal
                    }
                );
            }

            //Device selection is "ReportingNodePk - FullName" where ReportingNodePk needs to be "MediaServerName - Reporting" where FKNodeType == Reporting
            //there is no longer a need for "MediaServerName" to be concatenated with device full name
            var deviceParam = ret.Find("Device");
            // Device is renamed in place, so its Value stays; only Display is rebuilt from the
            // Reporting and FullName columns of the source row, e.g. Reporting 100 and FullName
            // Desk give 100 - Desk.
            if (deviceParam != null)
            {
                deviceParam.Name = "FKDevice";
                deviceParam.Display = string.Format("{0} - {1}", sourceOptions["Reporting"], sourceOptions["FullName"]);
                // A DBNull media server name turns into an empty string through ToString, so only
                // a non-empty name adds the bracketed prefix, e.g. MS1 turns the display into
                // [MS1] 100 - Desk.
                if (sourceOptions["MediaServerName"].ToString().Length > 0)
                {
                    deviceParam.Display = string.Format("[{0}] {1}", sourceOptions["MediaServerName"], deviceParam.Display);
                }
            }

            //convert the cost param to multivalue from old format of value, value2, and operator
            var costParam = ret.Find("Cost");
            // The Cost parameter itself stays in the collection; its bounds and operator are
            // additionally copied out into separate CostValue1, CostValue2 and operator
            // parameters.
            if (costParam != null)
            {
                // An empty upper bound is filled with 1000000 before it is copied, so CostValue2
                // is never empty; a non-empty Value2 is kept as it is.
                costParam.Value2 = costParam.Value2.Length > 0 ? costParam.Value2 : "1000000";
                ret.Add(
                    new ReportParameter
                    {
                        Name = "CostValue1",
                        Value = costParam.Value
                    }
                );
                ret.Add(
                    new ReportParameter
                    {
                        Name = "CostValue2",
                        Value = costParam.Value2
                    }
                );
                string display;
                int display2;
                // ConvertOperator turns the stored operator into a display text and an integer
                // code; the code becomes the CostOperator value and the text its display, and the
                // text is also stored as both value and display of CostOperator_Display.
                ConvertOperator(costParam.Operator, out display, out display2);
                ret.Add(
                    new ReportParameter
                    {
                        Name = "CostOperator",
                        Value = display2.ToString(),
                        Display = display
                    }
                );
                ret.Add(
                    new ReportParameter
                    {
                        Name = "CostOperator_Display",
                        Value = display,
                        Display = display
                    }
                );
            }

            // convert duration param as well
            var durationParam = ret.Find("Duration");
            // Duration is handled exactly like Cost: the original stays, 1000000 fills an empty
            // Value2, and bound and operator parameters are added under Duration names.
            if (durationParam != null)
            {
                durationParam.Value2 = durationParam.Value2.Length > 0 ? durationParam.Value2 : "1000000";
                ret.Add(
                    new ReportParameter
                    {
                        Name = "DurationValue1",
                        Value = durationParam.Value
                    }
                );
                ret.Add(
                    new ReportParameter
                    {
                        Name = "DurationValue2",
                        Value = durationParam.Value2
                    }
                );
                string display;
                int display2;
                ConvertOperator(durationParam.Operator, out display, out display2);
                ret.Add(
                    new ReportParameter
                    {
                        Name = "DurationOperator",
                        Value = display2.ToString(),
                        Display = display
                    }
                );
                ret.Add(
                    new ReportParameter
                    {
                        Name = "DurationOperator_Display",
                        Value = display,
                        Display = display
                    }
                );
            }

            var weekdaysParam = ret.Find("Weekdays");
            if (weekdaysParam != null)
            {
                // Renamed in place, so the selected days keep their value and display under the
                // name IncludeDays.
                weekdaysParam.Name = "IncludeDays";
            }

            //if there are forecast options, we need to create new parameters for them
            if (sourceOptions["ForecastOptions"].ToString().Length > 0 && sourceOptions["ForecastOptions"].ToString() != "null")
            {
                // Forecast options are parsed only when the column text is neither empty nor the
                // literal string null; a DBNull column gives an empty string through ToString and
                // is skipped.
                var params1 = new ForecastOptions();
                // Load's result replaces params1 and may be null, in which case no forecast
                // parameters are added at all.
                params1 = params1.Load(sourceOptions["ForecastOptions"].ToString());
                if (params1 != null)
                {
                    // Each forecast setting is appended as its own parameter; non-string settings
                    // are stored through ToString, and the two times are taken from
                    // ServiceTimeInSeconds and WrapUpInSeconds.
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ServiceLevelPercent",
                            Value = params1.ServicePercent.ToString()
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ServiceLevelTime",
                            Value = params1.ServiceTimeInSeconds().ToString()
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "WrapUpTime",
                            Value = params1.WrapUpInSeconds().ToString()
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "AgentEfficiency",
                            Value = params1.AgentEfficiency.ToString()
                        }
                    );
                    // Average talk and calls offered each get an apply flag, a modify type, a
                    // modify value and a days parameter; the weekly totals group below gets the
                    // first three but no days parameter.
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ApplyAverageTalkChangesToData",
                            Value = params1.ApplyAverageTalkChangesToData.ToString()
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ModifyAverageTalkTime",
                            Value = params1.ModifyAverageTalkType.ToString()
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ModifyAverageTalkTimeValue",
                            Value = params1.ModifyAverageTalkValue
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ModifyAverageTalkDays",
                            Value = params1.ApplyAverageTalkChangesToDays
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ApplyCallsOfferedChangesToData",
                            Value = params1.ApplyCallsOfferedChangesToData.ToString()
                        }
                    );
                    // The modify type is stored under its own name, separate from the apply flag
                    // above.
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ModifyCallsOffered",
                            Value = params1.ModifyCallsOfferedType.ToString()
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ModifyCallsOfferedValue",
                            Value = params1.ModifyCallsOfferedValue
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ModifyCallsOfferedDays",
                            Value = params1.ApplyCallsOfferedChangesToDays
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ApplyToWeeklyTotalsData",
                            Value = params1.ApplyToWeeklyTotalsData.ToString()
                        }
                    );
                    // The modify type is stored under its own name, separate from the apply flag
                    // above.
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ModifyWeeklyTotals",
                            Value = params1.ModifyWeeklyTotalsType.ToString()
                        }
                    );
                    ret.Add(
                        new ReportParameter
                        {
                            Name = "ModifyWeeklyTotalsValue",
                            Value = params1.ModifyWeeklyTotalsValue
                        }
                    );
                }
            }

            // Language is added only when the loaded set lacks it, so a stored language wins over
            // the language argument, which is cast to the Languages enum and turned into a code by
            // Utility.getLanguageCodeForID.
            if (ret.Find("Language") == null)
            {
                var strLanguageCode = Utility.getLanguageCodeForID((Languages)language);
                ret.Add(
                    new ReportParameter
                    {
                        Name = "Language",
                        Value = strLanguageCode
                    }
                );
            }

            return ret;
        }

        /// <summary>
        /// Maps a sort column name and a direction to a code. Names are compared
        /// case-insensitively, and each known column owns a pair of codes, the even one for
        /// ascending and the odd one for descending, e.g. duration descending gives 5. Any
        /// direction text without ASCENDING counts as descending, and an unknown column name falls
        /// through to 0, the same code as call start time ascending.
        /// </summary>
        private static string ConvertSortString(string value, string direction)
        {
            int ret = 0;
            bool asc = direction.ToUpper().Contains("ASCENDING");

            if (value.ToUpper() == "CALLSTARTTIME")
            {
                ret = asc ? 0 : 1;
            }
            else if (value.ToUpper() == "COST")
            {
                ret = asc ? 2 : 3;
            }
            else if (value.ToUpper() == "DURATION")
            {
                ret = asc ? 4 : 5;
            }
            else if (value.ToUpper() == "REPORTING")
            {
                ret = asc ? 6 : 7;
            }
            else if (value.ToUpper() == "FULLNAME")
            {
                ret = asc ? 8 : 9;
            }
            else if (value.ToUpper() == "CALLCOUNT")
            {
                ret = asc ? 10 : 11;
            }

            return ret.ToString();
        }

        /// <summary>
        /// Turns an interval number into the clock time it starts at, counting 15-minute steps from
        /// midnight of the current date: 0 gives 00:00, 34 gives 08:30 and 95 gives 23:45. Numbers
        /// of 96 or more roll past midnight, so 96 gives 00:00 again; only the time part is
        /// formatted, so the date used does not change the result.
        /// </summary>
        private static string ConvertIntervalToDisplay(int value)
        {
            var intervalStart = DateTime.Now.Date;
            intervalStart = intervalStart.AddMinutes(value * 15);
            return intervalStart.ToString("HH:mm");
        }

        /// <summary>
        /// DisassociateSiteWithSMTPServers method is used to remove
        /// the association between site and smtp servers
        /// </summary>
        /// <param name="aTransformedData">transaformed version 7.0 backup data</param>
        private static void DisassociateSiteWithSMTPServers(DataSet aTransformedData)
        {
            Logger.Log(Level.Verbose, "Disassociating Site from SMTP Servers");
            try
            {
                // The column check makes this a no-op on site tables without FKSmtpServer; if the
                // site table itself is absent the indexer yields null, and the resulting exception
                // is caught and logged rather than thrown, as is any other failure while clearing.
                if (aTransformedData.Tables["tblEnterpriseConfig_Site"].Columns.Contains("FKSmtpServer"))
                {
                    Logger.Log(Level.Verbose, "Setting SMTP Server Foreign Key values in Site to NULL");

                    foreach (DataRow dr in aTransformedData.Tables["tblEnterpriseConfig_Site"].Rows)
                    {
                        // Every site row loses its SMTP server link, whatever the old value was.
                        dr["FKSmtpServer"] = System.DBNull.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error setting SMTP Server Foreign Key values in Site to NULL, exception caught: {0}", ex);
            }
        }

        /// <summary>
        /// Copies each value from the raw column FormatCurrenyType into FormatCurrencyType of the
        /// transformed row with the same Pkey. It runs only when the raw table has that column,
        /// rows with no transformed match are skipped, and the transformed table must exist
        /// whenever the raw one does.
        /// </summary>
        private static void ConvertFormatCurrencyTypeSpellingMistake(DataSet aRawData, DataSet aTransformedData)
        {
            if (aRawData.Tables.Contains("tblConfig_VWM_Variables") &&
                aRawData.Tables["tblConfig_VWM_Variables"].Columns.Contains("FormatCurrenyType"))
            {
                foreach (DataRow oldRow in aRawData.Tables["tblConfig_VWM_Variables"].Rows)
                {
                    // Pkey is reparsed from its text so the lookup always receives a Guid,
                    // whatever type the raw column holds.
                    var newRow = aTransformedData.Tables["tblConfig_VWM_Variables"].FindByPkey(new Guid(oldRow["Pkey"].ToString()));
                    if (newRow != null)
                    {
                        newRow["FormatCurrencyType"] = oldRow["FormatCurrenyType"];
                    }
                }
            }
        }

        /// <summary>
        /// Upgrades stored workflow XML in two tables through WorkflowXmlServices: each value is
        /// loaded, brought to the latest format by GetLatest with a BackupRestoreDataService over
        /// both datasets, serialized with GetXML and written to the transformed row with the same
        /// Pkey. Values are read from the raw dataset, so the input is the backup's text, not
        /// anything earlier steps wrote into the transformed dataset.
        /// </summary>
        private static void ConvertXomlToXamlFromDB(DataSet aRawData, DataSet aTransformedData)
        {
            Logger.Log(Level.Information, "ConvertXomlToXamlFromDB - tblConfig_VWM_Rules_RoutingRules");
            #region routing rules
            if (aRawData.Tables.Contains("tblConfig_VWM_Rules_RoutingRules"))
            {
                foreach (DataRow oldRow in aRawData.Tables["tblConfig_VWM_Rules_RoutingRules"].Rows)
                {
                    var ruleValue = oldRow["Value"].ToString();
                    var pkey = new Guid(oldRow["Pkey"].ToString());
                    // Only values beginning with an XML declaration are converted; any other
                    // routing rule text is left as restored.
                    if (ruleValue.StartsWith("<?xml version="))
                    {
                        // Failures are caught per rule, so a rule that cannot be loaded or
                        // upgraded is logged with its full text and the loop moves on, leaving
                        // that row's value unchanged.
                        try
                        {
                            var updatedToVersion =
                                WorkflowXmlServices.GetLatest(WorkflowXmlServices.LoadFromXML(ruleValue),
                                    new BackupRestoreDataService(aRawData, aTransformedData));

                            var xml = WorkflowXmlServices.GetXML(updatedToVersion);

                            var routingRuleRow = aTransformedData.Tables["tblConfig_VWM_Rules_RoutingRules"].FindByPkey(pkey);
                            if (routingRuleRow != null)
                            {
                                // Any exact utf-16 declaration in the serialized text is removed
                                // before storing; text without it is stored unchanged.
                                xml = xml.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", string.Empty);
                                routingRuleRow["Value"] = xml;
                            }
                            else
                            {
                                Logger.Log(Level.Information, "Could not find record {0} in tblConfig_VWM_Rules_RoutingRules table", pkey);
                            }
                        }
                        catch
                        {
                            Logger.Log(Level.Error, "Could not convert routing rule {0} due to invalid xaml", ruleValue);
                        }
                    }
                }
            }
            #endregion
            Logger.Log(Level.Information, "ConvertXomlToXamlFromDB - tblConfig_VWM_Rules");
            #region queue and agent group segments (fitler)
            if (aRawData.Tables.Contains("tblConfig_VWM_Rules"))
            {
                foreach (DataRow oldRow in aRawData.Tables["tblConfig_VWM_Rules"].Rows)
                {
                    var groupings = oldRow["Groupings"].ToString();
                    //Change to base guid type so that not formatting issues occur
                    var pkey = new Guid(oldRow["Pkey"].ToString());
                    // Empty or DBNull groupings, which ToString turns into an empty string, are
                    // skipped.
                    if (!String.IsNullOrEmpty(groupings))
                    {
                        //WE have to do this because new Serialization doesn't exist for BS 311101 purpose
                        groupings = groupings.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", string.Empty);
                        // Unlike the routing rules, this conversion has no try/catch, so a
                        // grouping that fails to load or upgrade ends the whole method with an
                        // exception; the stored output is also not stripped of any declaration.
                        var updatedgroupings =
                            WorkflowXmlServices.GetLatest(WorkflowXmlServices.LoadFromXML(groupings),
                                new BackupRestoreDataService(aRawData, aTransformedData));
                        var queueFilterRow = aTransformedData.Tables["tblConfig_VWM_Rules"].FindByPkey(pkey);
                        if (queueFilterRow != null)
                        {
                            queueFilterRow["Groupings"] = WorkflowXmlServices.GetXML(updatedgroupings);
                        }
                        else
                        {
                            Logger.Log(Level.Information, "Could not find record {0} in tblConfig_VWM_Rules table", pkey);
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Translates the site-wide callback-on-abandon plan key into an outbound workflow key: for
        /// every transformed row the raw row with the same Pkey is found, and its
        /// FKCallbackPlanForAbandon, when set, is looked up in the mapping and the result written
        /// to FKOutboundCallbackWorkflowAbandon. Keys absent from the mapping, null plans and rows
        /// missing from the raw table leave the column as it is; e.g. a plan mapped to workflow W
        /// gets W, any other plan nothing.
        /// </summary>
        private static void UpdateCallbackAbandonsOnEnterprise(DataSet aRawData, DataSet aTransformedData, Dictionary<Guid, Guid> inboundToOutboundCallbackMapping)
        {
            if (aRawData.Tables.Contains("tblConfig_VWM_CallbackGlobalProperties") &&
                aRawData.Tables["tblConfig_VWM_CallbackGlobalProperties"].Columns.Contains("FKCallbackPlanForAbandon"))
            {
                foreach (DataRow newRow in aTransformedData.Tables["tblConfig_VWM_CallbackGlobalProperties"].Rows)
                {
                    var oldRow = aRawData.Tables["tblConfig_VWM_CallbackGlobalProperties"].FindByPkey(new Guid(newRow["Pkey"].ToString()));
                    if (oldRow != null)
                    {
                        // Both null and DBNull are checked so only a real key reaches the Guid
                        // parse.
                        if (oldRow["FKCallbackPlanForAbandon"] != null && oldRow["FKCallbackPlanForAbandon"] != System.DBNull.Value)
                        {
                            var oldCallbackPkey = new Guid(oldRow["FKCallbackPlanForAbandon"].ToString());
                            if (inboundToOutboundCallbackMapping.ContainsKey(oldCallbackPkey))
                            {
                                newRow["FKOutboundCallbackWorkflowAbandon"] = inboundToOutboundCallbackMapping[oldCallbackPkey];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does for each queue row what UpdateCallbackAbandonsOnEnterprise does for the global
        /// properties, reading FKCallbackPlanAbandon from the raw queue row with the same Pkey and
        /// writing the mapped workflow key into FKOutboundCallbackWorkflowAbandon.
        /// </summary>
        private static void UpdateCallbackAbandonsOnQueue(DataSet aRawData, DataSet aTransformedData, Dictionary<Guid, Guid> inboundToOutboundCallbackMapping)
        {
            if (aRawData.Tables.Contains(cQueueTable)
                && aRawData.Tables[cQueueTable].Columns.Contains("FKCallbackPlanAbandon")
                )
            {
                foreach (DataRow newRow in aTransformedData.Tables[cQueueTable].Rows)
                {
                    var oldRow = aRawData.Tables[cQueueTable].FindByPkey(new Guid(newRow["Pkey"].ToString()));
                    if (oldRow != null)
                    {
                        if (oldRow["FKCallbackPlanAbandon"] != null && oldRow["FKCallbackPlanAbandon"] != System.DBNull.Value)
                        {
                            var oldCallbackPkey = new Guid(oldRow["FKCallbackPlanAbandon"].ToString());
                            if (inboundToOutboundCallbackMapping.ContainsKey(oldCallbackPkey))
                            {
                                newRow["FKOutboundCallbackWorkflowAbandon"] = inboundToOutboundCallbackMapping[oldCallbackPkey];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each callback request the outbound workflow its old plan maps to. Here the raw
        /// rows drive the loop, the plan key is looked up first, and only mapped plans trigger a
        /// search for the transformed row, whose absence is logged rather than treated as an error.
        /// </summary>
        private static void UpdateCallbackRequestTable(DataSet aRawData, DataSet aTransformedData, Dictionary<Guid, Guid> inboundToOutboundCallbackMapping)
        {
            if (aRawData.Tables.Contains("tblAction_VWM_CallbackRequest") &&
                aRawData.Tables["tblAction_VWM_CallbackRequest"].Columns.Contains("FKCallbackPlan"))
            {
                foreach (DataRow oldRow in aRawData.Tables["tblAction_VWM_CallbackRequest"].Rows)
                {
                    // FKCallbackPlan is parsed without a null check, so each raw request row is
                    // expected to carry a plan key in Guid form.
                    var oldCallbackPlan = new Guid(oldRow["FKCallbackPlan"].ToString());
                    var rowGuid = new Guid(oldRow["Pkey"].ToString());
                    if (inboundToOutboundCallbackMapping.ContainsKey(oldCallbackPlan))
                    {
                        var newRow = aTransformedData.Tables["tblAction_VWM_CallbackRequest"].FindByPkey(rowGuid);
                        if (newRow != null)
                        {
                            newRow["OutboundWorkflowId"] = inboundToOutboundCallbackMapping[oldCallbackPlan];
                            Logger.Log(Level.Verbose, "Updating tblAction_VWM_CAllbackRequest table record {0} with outboundworkflowid of {1}", rowGuid, inboundToOutboundCallbackMapping[oldCallbackPlan]);
                        }
                        else
                        {
                            Logger.Log(Level.Information, "Could not find record {0} in tblAction_VWM_CallbackRequest table", rowGuid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Since we can't support the old report format with the new
        /// report viewer, we need to strip each section away.  This function
        /// will open a report file, open the target filename and write
        /// the appropriate sections into that file.
        /// </summary>
        /// <param name="source">path to a rdl file</param>
        /// <param name="dest">target path for updated rdl file</param>
        private static void CleanUpAndSaveFile(String source, String dest)
        {
            // A missing source file is ignored and no destination file is created.
            if (File.Exists(source))
            {
                // The reader and writer are opened before the try, and the finally block closes
                // both once copying ends or fails; the writer creates dest or overwrites an
                // existing file.
                TextReader tr = new StreamReader(source);
                TextWriter tw = new StreamWriter(dest);
                try
                {
                // Each flag records whether the current line lies inside one of the report
                // sections named by the m constants; the counters track table columns seen inside
                // a table or total block and report item blocks seen inside a table.
                var bHeader = false;
                var bReportItems = false;
                var bTable = false;
                var bPageHeader = false;
                var bTotal = false;
                var bBody = false;
                int columns = 0;
                int totalcolumns = 0;
                int tableTotalColumns = 0;
                String s;
                while ((s = tr.ReadLine()) != null)
                {
                    //set the id
                    var id = s.Trim();

                    //make sure that we are parsing the file in the correct sections
                    bBody = ((id == mBody && !bBody) || bBody) && (id != mEndBody);
                    // Each flag turns on at the line equal to its opening tag and stays on until
                    // the line equal to its closing tag, on which it is already off; e.g. bHeader
                    // is true from the mHeader line through the line before mEndHeader. Flags are
                    // updated only from lines read by this outer loop, so tags inside the column
                    // and style blocks consumed below never change them.
                    bHeader = ((id == mHeader && !bHeader) || bHeader) && (id != mEndHeader);
                    bPageHeader = ((id == mPageHeader && !bPageHeader) || bPageHeader) && (id != mEndPageHeader);
                    bReportItems = ((id == mReportItems && !bReportItems) || bReportItems) && (id != mEndReportItems);
                    bTable = ((id == mTable && !bTable) || bTable) && (id != mEndTable);
                    // bTotal turns on at mTotalTable and off at the next mEndTable line, the same
                    // closing tag that ends bTable.
                    bTotal = (id == mTotalTable || bTotal) && (id != mEndTable || !bTotal);
                    if (id == mReportItems)
                    {
                        // A report items opening tag seen inside a table adds one to
                        // tableTotalColumns; its closing line resets the count further down.
                        tableTotalColumns = (bTable ? tableTotalColumns + 1 : tableTotalColumns);
                    }

                    // A column list is copied through untouched up to and including its closing
                    // tag, while each column tag in it is counted toward columns when inside a
                    // table and toward totalcolumns when inside a total block.
                    if (id == mTableColumns)
                    {
                        tw.WriteLine(s);
                        do
                        {
                            s = tr.ReadLine();
                            //count the columns maximum numbers of columns is used to determine report width
                            if (s.Trim() == mTableColumn)
                            {
                                columns = (bTable ? columns + 1 : columns);
                                totalcolumns = (bTotal ? totalcolumns + 1 : totalcolumns);
                            }
                            tw.WriteLine(s);
                        } while (s.Trim() != mEndTableColumns);
                    }
                    #region styles
                    else if (id == mStyle)
                    {
                        // Styles are dropped and replaced when in the body outside any table or
                        // total block, or in the page header outside report items; in every other
                        // place only the style opening line is written here and the lines after it
                        // are copied by the outer loop.
                        if ((bBody && !bTable && !bTotal) || (bPageHeader && !bReportItems))
                        {
                            //pass by the characters we don't want
                            do
                            {
                                // Reads and discards the original style lines through the closing
                                // tag, so none of them reach the output.
                                s = tr.ReadLine();
                            } while (s.Trim() != mEndStyle);

                            //this area generates the style options for the report footer and header
                            if (bPageHeader)
                            {
                                // Page header styles become a fixed solid top and bottom border
                                // 0.5pt wide.
                                tw.WriteLine("    <Style>");
                                tw.WriteLine("      <BorderStyle>");
                                tw.WriteLine("        <Top>Solid</Top>");
                                tw.WriteLine("        <Bottom>Solid</Bottom>");
                                tw.WriteLine("      </BorderStyle>");
                                tw.WriteLine("      <BorderWidth>");
                                tw.WriteLine("        <Default>0.5pt</Default>");
                                tw.WriteLine("      </BorderWidth>");
                                tw.WriteLine("    </Style>");
                            }
                            else
                            {
                                // Outside the page header the removed style becomes an empty Style
                                // element.
                                tw.WriteLine("    <Style />");
                            }
                        }
                        else
                        {
                            tw.WriteLine(s);
                        }
                    }
                    else if (id == mBorderWidth)
                    {
                        // A border width block is copied with every 2pt value changed to 0.5pt,
                        // e.g. <Default>2pt</Default> becomes <Default>0.5pt</Default>; other
                        // widths pass unchanged.
                        tw.WriteLine(s);
                        do
                        {
                            s = tr.ReadLine();
                            //make the footer border 1/2 thick
                            if (s.Contains(">2pt</"))
                            {
                                s = s.Replace(">2pt</", ">0.5pt</");
                            }
                            tw.WriteLine(s);
                        } while (s.Trim() != mEndBorderWidth);
                    }
                    #endregion
                    else if (s.Contains("<Value>=Parameters!StartDate_Display.Value + \" - \" + Parameters!EndDate_Display.Value</Value>"))
                    {
                        // The date range expression is switched from the two display parameters to
                        // short-date formatting of the StartDate and EndDate values; only this
                        // exact text is matched.
                        s = s.Replace("<Value>=Parameters!StartDate_Display.Value + \" - \" + Parameters!EndDate_Display.Value</Value>", "<Value>=FormatDateTime(Parameters!StartDate.Value, DateFormat.ShortDate) + \" - \" + FormatDateTime(Parameters!EndDate.Value, DateFormat.ShortDate)</Value>");
                        tw.WriteLine(s);
                    }
                    else
                    {
                        tw.WriteLine(s);
                    }
                    if (id == mEndReportItems)
                    {
                        // Leaving report items inside a table resets the per-table count to 0;
                        // outside a table the count is kept.
                        tableTotalColumns = (bTable ? 0 : tableTotalColumns);
                    }
                }

                //write out the buffer and close the text streams
                tw.Flush();
                }
                finally
                {
                    tw.Close();
                    tr.Close();
                }
            }
        }

        /// <summary>
        /// Copies a .rdl file to a sibling whose name has _Backup before the extension, e.g.
        /// Calls.rdl to Calls_Backup.rdl, overwriting an existing copy, and returns the new path.
        /// Any other path is neither copied nor changed and is returned as given.
        /// </summary>
        private static String BackUpFile(String file)
        {
            String tmpFile = file;
            //copy reportfile as a _backup for importing later
            if (file.EndsWith(".rdl"))
            {
                tmpFile = file.Replace(".rdl", "_Backup.rdl");
                File.Copy(file, tmpFile, true);
            }
            return tmpFile;
        }

        /// <summary>
        /// Marks agent groups tied to a voice node as enabled for voice and active. Groups with a
        /// DBNull node and groups whose node is not a voice node are left unchanged; nothing is
        /// ever set to false.
        /// </summary>
        private static void ConvertVoiceAgentGroups(DataSet aTransformedData)
        {
            DataTable agentGroupDT = aTransformedData.Tables[cAgentGroupTable];
            // The voice node keys are collected into a list once, and each agent group's node key
            // is then searched in it.
            var allVoiceNodes = GetVoiceNodeRows(aTransformedData).Select(row => (Guid)row["Pkey"]).ToList();

            // Non-null node values are later cast straight to Guid, so the node column must hold
            // Guids.
            var voiceAgentGroupRows = agentGroupDT.AsEnumerable().Where(row => (!(row[columnFKNode] is DBNull)));
            voiceAgentGroupRows.ForEach(row =>
                {
                    if (allVoiceNodes.Any(vn => vn.Equals(((Guid)row[columnFKNode]))))
                    {
                        row["IsEnabledForVoice"] = true;
                        row["IsActive"] = true;
                    }
                }
            );
        }

        /// <summary>
        /// Returns the media server rows whose FKNodeType is one of six MediaServerType values,
        /// ordered by ModifiedOn. Each enum value is boxed as an Int32 for the comparison, so a row
        /// matches only when the column holds an equal Int32. The final ToList runs the filter at
        /// once, so later changes to the table do not alter the returned rows.
        /// </summary>
        private static IEnumerable<DataRow> GetVoiceNodeRows(DataSet aTransformedData)
        {
            return aTransformedData.Tables[cMediaServerTable].AsEnumerable().ToList().AsEnumerable().Where(
                lCurrentNodeRow =>
                    lCurrentNodeRow["FKNodeType"].Equals((int)MediaServerType.Primary)
                    || lCurrentNodeRow["FKNodeType"].Equals((int)MediaServerType.BackupTalk)
                    || lCurrentNodeRow["FKNodeType"].Equals((int)MediaServerType.MediaServer)
                    || lCurrentNodeRow["FKNodeType"].Equals((int)MediaServerType.StandByPrimary)
                    || lCurrentNodeRow["FKNodeType"].Equals((int)MediaServerType.TransmitServer)
                    || lCurrentNodeRow["FKNodeType"].Equals((int)MediaServerType.VoiceAgentClient5)
                ).OrderBy(lCurrentNodeRow => lCurrentNodeRow["ModifiedOn"]).ToList();
        }

        /// <summary>
        /// Copies queue control settings from the raw queue attribute table onto the voice queue
        /// rows of the transformed dataset. Each attribute row with a FKQueue key is matched to the
        /// queue row with that Pkey, and of EnableQueueControl, FKQueueControlPlan and
        /// FKQueueControlSchedule only the columns the attribute table has are copied; rows without
        /// a key or a matching queue are skipped.
        /// </summary>
        private static void MigrateQueueControlValuesToBaseQueueTable(DataSet aRawData, DataSet aTransformedData)
        {
            if (aRawData.Tables.Contains("tblConfig_Attributes_Mitai_Queue"))
            {
                var voiceQueueTable = aTransformedData.Tables[cQueueTable];
                DataTable queueAttribTable;
                if (aRawData.Tables.Contains("tblConfig_Attributes_Mitai_Queue"))
                {
                    queueAttribTable = aRawData.Tables["tblConfig_Attributes_Mitai_Queue"];
                    aRawData.ForEachRowInTable("tblConfig_Attributes_Mitai_Queue", row =>
                    {
                        if (row["FKQueue"] != DBNull.Value)
                        {
                            var queueId = new Guid(row["FKQueue"].ToString());
                            var voiceRow = voiceQueueTable.FindByPkey(queueId);
                            if (voiceRow != null)
                            {
                                if (queueAttribTable.Columns.Contains("EnableQueueControl"))
                                {
                                    // Values are copied as stored, including DBNull, so a null
                                    // setting overwrites the queue's current value.
                                    voiceRow["EnableQueueControl"] = (row)["EnableQueueControl"];
                                }
                                if (queueAttribTable.Columns.Contains("FKQueueControlPlan"))
                                {
                                    voiceRow["FKQueueControlPlan"] = (row)["FKQueueControlPlan"];
                                }
                                if (queueAttribTable.Columns.Contains("FKQueueControlSchedule"))
                                {
                                    voiceRow["FKQueueControlSchedule"] = (row)["FKQueueControlSchedule"];
                                }
                            }
                        }

                    });
                }
            }
        }
    }
}
