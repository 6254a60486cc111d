using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Between calls the class keeps nothing but constant names and read-only lookup lists, so each
    /// run of Transform works only on the two DataSets it is handed.
    /// </summary>
    class Version7_1SP1Transformer : TransformerBase
    {
        /// <summary>
        /// Configuration table searched for the make-busy reason code row; when the transformed
        /// DataSet lacks this table, RemoveDeprecatedMakeBusyCode does nothing.
        /// </summary>
        private const String mMakeBusyReasonCodeTable = "tblConfig_MakeBusyReasonCode";
        /// <summary>
        /// Report table that every step reads or edits. Each of its rows carries an FKReport number
        /// and the serialized ReportParameters text. ConvertStandardReports and
        /// ConvertAccountCodeComplianceReport index it without a Contains check, so they expect the
        /// table to be present.
        /// </summary>
        private const String mReportBaseTable = "tblReport_Base";
        /// <summary>
        /// Column holding a report's parameter set as text; the steps read it with
        /// Parameters.LoadContent and write it back with Parameters.ToString.
        /// </summary>
        private const String mReportParametersColumn = "ReportParameters";
        /// <summary>
        /// Integer column that identifies the report type; the known-report lists and the lookup
        /// dictionaries in this class are keyed by its value.
        /// </summary>
        private const String mFKReportColumn = "FKReport";

        // Report parameter names
        private const String mCallTypeParameter = "CallType";
        /// <summary>
        /// When a report holds a Cost entry, RemoveExcessCostDurationReportParameters removes the
        /// four entries named on the next four lines, and the Cost entry itself stays.
        /// </summary>
        private const String mCostParameter = "Cost";
        private const String mCostValue1Parameter = "CostValue1";
        private const String mCostValue2Parameter = "CostValue2";
        private const String mCostOperatorParameter = "CostOperator";
        private const String mCostOperatorDisplayParameter = "CostOperator_Display";
        /// <summary>
        /// Plays the same role as Cost, for the four Duration value and operator entries that
        /// follow.
        /// </summary>
        private const String mDurationParameter = "Duration";
        private const String mDurationValue1Parameter = "DurationValue1";
        private const String mDurationValue2Parameter = "DurationValue2";
        private const String mDurationOperatorParameter = "DurationOperator";
        private const String mDurationOperatorDisplayParameter = "DurationOperator_Display";
        /// <summary>
        /// Forecasting entry whose value is converted from mm:ss text to a whole number of seconds.
        /// </summary>
        private const String mModAvrTalkTimeValueParameter = "ModifyAverageTalkTimeValue";
        /// <summary>
        /// Old name of the days entry; the next constant holds the name it is renamed to.
        /// </summary>
        private const String mModAvrTalkTimeDaysOldParameter = "ModifyAverageTalkDays";
        private const String mModAvrTalkTimeDaysNewParameter = "ModifyAverageTalkTimeDays";
        /// <summary>
        /// When a forecasting report holds this name more than once, all of those entries but one
        /// are renamed to ApplyCallsOfferedChangesToData.
        /// </summary>
        private const String mModifyCallsOfferedParameter = "ModifyCallsOffered";
        /// <summary>
        /// When a forecasting report holds this name more than once, all of those entries but one
        /// are renamed to ApplyToWeeklyTotalsData.
        /// </summary>
        private const String mModifyWeeklyTotalsParameter = "ModifyWeeklyTotals";
        private const String mApplyCallsOfferedChangesToDataParameter = "ApplyCallsOfferedChangesToData";
        private const String mApplyToWeeklyTotalsDataParameter = "ApplyToWeeklyTotalsData";
        #region List of known reports
        /// <summary>
        /// These reports have a CallType as a query parameter
        /// </summary>
        readonly List<Int32> mReportsWithCallTypeQueryParameter = new List<int> { 692, 606, 621, 648, 627, 647, 698, 679, 654, 643, 609, 764, 710, 664, 604, 703, 681, 666, 603, 718, 694, 633, 636, 651, 620, 705, 662, 719, 622, 704, 706, 693, 682, 743, 721, 631, 669, 635, 722, 670, 623, 690, 717, 715, 716, 685, 671, 605, 697, 691, 696, 649, 689, 665, 680, 655, 707, 708, 709, 607, 661, 616, 629, 642, 656, 639, 658, 611, 687, 619, 624, 668, 676, 613 };
        #endregion


        /// <summary>
        /// Only ConvertStandardReports reads rawData; every other step edits transformedData alone.
        /// The CallType and forecasting steps select rows by FKReport before ConvertStandardReports
        /// can renumber FKReport. ConvertAccountCodeComplianceReport runs after it, so it sees the
        /// report numbers and parameters that step wrote.
        /// </summary>
        protected override void Transform(
            DataSet rawData,
            DataSet transformedData)
        {
            // Remove anomalous Make Busy reason code with Reporting Number SM.
            // We search for the anomalous one by Reporting Number.
            RemoveDeprecatedMakeBusyCode( transformedData );

            // Add missing CallType report parameters to the known reports
            AddMissingCallTypeReportParameters( transformedData );

            // Remove the cost and duration value parameters from reports that have Cost or Duration parameters
            RemoveExcessCostDurationReportParameters( transformedData );

            // Modify Forecasting Reports Parameters
            TransformForecastReportParameters( transformedData );

            // Convert Standard Reports
            ConvertStandardReports( rawData, transformedData );

            // Remove the report period interval parameter from report 399
            ConvertAccountCodeComplianceReport( transformedData );
        }

        /// <summary>
        /// Deletes the make-busy reason code row that SelectSingle returns for Reporting SM. If the
        /// table is absent or no row is returned, nothing happens, and at most that single row is
        /// touched.
        /// </summary>
        private static void RemoveDeprecatedMakeBusyCode(
            DataSet transformedData )
        {
            // A missing table is not treated as an error; the step is simply skipped.
            if ( transformedData.Tables.Contains( mMakeBusyReasonCodeTable ) )
            {
                DataRow row =
                    transformedData.Tables[ mMakeBusyReasonCodeTable ].SelectSingle( "Reporting", "SM" );

                if ( row != null )
                {
                    Logger.Log( Level.Info,
                        "Found deprecated Make Busy Code with reporting number SM. Removing it." );

                    // DataRow.Delete marks the row as Deleted, or detaches it at once if the row
                    // was newly added, so a Deleted row stays in the table until changes are
                    // accepted.
                    row.Delete();
                }
            }
        }

        /// <summary>
        /// Gives every report row whose FKReport is in mReportsWithCallTypeQueryParameter a
        /// CallType entry if it has none. Rows of other reports, and rows that already hold
        /// CallType, are left byte for byte as they were.
        /// </summary>
        private void AddMissingCallTypeReportParameters(
            DataSet transformedData )
        {
            // Skipped entirely when the transformed DataSet has no report table.
            if ( transformedData.Tables.Contains( mReportBaseTable ) )
            {
                // Use the list of known reports to drive the work.
                foreach ( DataRow row in transformedData.Tables[ mReportBaseTable ]
                    .SelectIn<Int32>( mFKReportColumn, mReportsWithCallTypeQueryParameter ) )
                {
                    // The result of LoadContent is assigned back, so the set parsed from the row's
                    // text is what gets edited; the empty instance only receives the call.
                    Parameters reportParameters = new Parameters();
                    reportParameters = reportParameters.LoadContent( row[ mReportParametersColumn ].ToString() );

                    if ( reportParameters.Find( mCallTypeParameter ) == null )
                    {
                        // Only Name is set on the new entry; its value and display text stay at
                        // the ReportParameter defaults.
                        ReportParameter callTypeParameter = new ReportParameter
                        {
                            Name = mCallTypeParameter,
                        };
                        reportParameters.Add( callTypeParameter );
                        // The row is written back only when an entry was added, so rows that
                        // already had CallType keep their stored text unchanged.
                        row[ mReportParametersColumn ] = reportParameters.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Runs over every row of the report table. Where a Cost entry exists it drops CostValue1,
        /// CostValue2, CostOperator and CostOperator_Display, and it treats Duration the same way.
        /// Example: a set holding Cost, CostValue1, CostOperator and DurationValue1 but no Duration
        /// loses CostValue1 and CostOperator and keeps Cost and DurationValue1.
        /// </summary>
        private static void RemoveExcessCostDurationReportParameters(
            DataSet transformedData )
        {
            transformedData.ForEachRowInTable( mReportBaseTable, row =>
            {
                Parameters reportParameters = new Parameters();
                reportParameters = reportParameters.LoadContent( row[ mReportParametersColumn ].ToString() );

                // Both lookups are done before any removal, so the checks below depend only on
                // what the stored set held.
                ReportParameter costParameter = reportParameters.Find( mCostParameter );
                ReportParameter durationParameter = reportParameters.Find( mDurationParameter );

                if ( costParameter != null )
                {
                    reportParameters.RemoveAll(parm => parm.Name == mCostValue1Parameter ||
                        parm.Name == mCostValue2Parameter || parm.Name == mCostOperatorParameter ||
                        parm.Name == mCostOperatorDisplayParameter);
                }
                if ( durationParameter != null )
                {
                    reportParameters.RemoveAll(parm => parm.Name == mDurationValue1Parameter ||
                        parm.Name == mDurationValue2Parameter || parm.Name == mDurationOperatorParameter ||
                        parm.Name == mDurationOperatorDisplayParameter);
                }
                // The column is rewritten whenever Cost or Duration exists, even if RemoveAll
                // found nothing to remove; rows with neither entry keep their exact text.
                if ( costParameter != null || durationParameter != null )
                {
                    row[ mReportParametersColumn ] = reportParameters.ToString();
                }
            } );
        }

        /// <summary>
        /// Forecasting Reports are changed:
        ///  - Changed the format of the Average Talk Time value on call volume reports
        ///  - Renamed the Average Talk Time days parameter on call volume reports
        ///  - Removed redundant Modify Calls Offered parameters, renaming the rest to ApplyCallsOfferedChangesToData
        ///  - Removed redundant Modify Weekly Totals parameters, renaming the rest to ApplyToWeeklyTotalsData
        /// </summary>
        /// <param name="transformedData"></param>
        private void TransformForecastReportParameters(
            DataSet transformedData )
        {
            // Use the list of known forecasting reports to
            // drive the work.
            if ( transformedData.Tables.Contains( mReportBaseTable ) )
            {

                // Only rows whose FKReport is 22 or 58, the values in mForecastingReports, are
                // visited.
                foreach ( DataRow row in transformedData.Tables[ mReportBaseTable ]
                    .SelectIn<Int32>( mFKReportColumn, mForecastingReports ) )
                {
                    Parameters reportParameters = new Parameters();
                    reportParameters = reportParameters.LoadContent( row[ mReportParametersColumn ].ToString() );

                    // rowChanged records whether any of the four edits happened, so the column is
                    // written once at the end and only when needed.
                    bool rowChanged = false;
                    ReportParameter averageTalkParameter = reportParameters.Find( mModAvrTalkTimeValueParameter );
                    // A value without a colon is taken to be seconds already and left alone, so a
                    // second run does not convert it again.
                    if ( averageTalkParameter != null && averageTalkParameter.Value.Contains( ":" ) )
                    {
                        // Convert the value to seconds for the report to parse
                        string newValue = "0";

                        // The mm\:ss pattern accepts minutes and seconds up to 59 with nothing
                        // more. Example: "02:30" parses to 2 min 30 s, TotalSeconds is 150, and
                        // "150" is stored. Text such as "75:00" or "02:30:00" fails to parse, and
                        // the value becomes "0".
                        if ( TimeSpan.TryParseExact(averageTalkParameter.Value, "mm\\:ss", CultureInfo.CurrentCulture,
                            out var averageTalkTime))
                        {
                            var seconds = averageTalkTime.TotalSeconds;
                            // The "0" format writes a whole number; because the pattern has no
                            // fraction part, TotalSeconds is whole anyway.
                            newValue = seconds.ToString("0");
                        }

                        // Set even when parsing failed, so every colon value ends up as seconds or
                        // "0".
                        averageTalkParameter.Value = newValue;
                        rowChanged = true;
                    }

                    ReportParameter averageTalkTimeDaysParameter =
                        reportParameters.Find( mModAvrTalkTimeDaysOldParameter );
                    // The entry is renamed in place and keeps its value.
                    if ( averageTalkTimeDaysParameter != null )
                    {
                        // The parameter was renamed from ModifyAverageTalkDays to ModifyAverageTalkTimeDays
                        averageTalkTimeDaysParameter.Name = mModAvrTalkTimeDaysNewParameter;
                        rowChanged = true;
                    }

                    // The returned list holds only the matches, so the Remove call below only
                    // keeps one entry out of the rename loop; that entry stays in reportParameters
                    // under its old name.
                    List<ReportParameter> modifyCallsOfferedParameters =
                        reportParameters.FindAll( parm => parm.Name == mModifyCallsOfferedParameter );

                    // A single ModifyCallsOffered entry is left as it is; only sets that hold two
                    // or more are reshaped.
                    if ( modifyCallsOfferedParameters.Count > 1 )
                    {
                        // Remove the Normally hidden ModifyCallsOffered -> None parameter
                        ReportParameter noChangeToCallsOfferedParameter =
                            modifyCallsOfferedParameters.LastOrDefault( parm => mModifyCallsOfferedValidValues.Contains( parm.Value ) );
                        // The held-back entry is the last match whose value is 0, 1 or 2, and
                        // every other match is renamed. Example: matches with values "1" and then
                        // "0" hold back the "0" entry and rename the "1" entry to
                        // ApplyCallsOfferedChangesToData. If no value is 0, 1 or 2, nothing is
                        // held back and all matches are renamed.
                        if ( noChangeToCallsOfferedParameter != null )
                        {
                            modifyCallsOfferedParameters.Remove( noChangeToCallsOfferedParameter );
                        }

                        // Change ModifyCallsOffered -> Yes parameter
                        foreach (ReportParameter callsOfferedParameter in modifyCallsOfferedParameters)
                        {
                            callsOfferedParameter.Name = mApplyCallsOfferedChangesToDataParameter;
                        }

                        // With at least two matches and at most one held back, at least one entry
                        // is always renamed here, so the row always counts as changed.
                        rowChanged = true;
                    }

                    List<ReportParameter> modifyWeeklyTotalsParameters =
                        reportParameters.FindAll(parm => parm.Name == mModifyWeeklyTotalsParameter);
                    // Same reshaping as for ModifyCallsOffered, except that only the values 1 and
                    // 2 mark the entry to hold back, so an entry with value 0 is renamed.
                    if ( modifyWeeklyTotalsParameters.Count > 1 )
                    {
                        // Remove the Normally hidden ModifyWeeklyTotals -> None parameter
                        ReportParameter noChangeToWeeklyTotalsParameter =
                            modifyWeeklyTotalsParameters.LastOrDefault(parm => mModifyWeeklyTotalsValidValues.Contains(parm.Value));
                        if (noChangeToWeeklyTotalsParameter != null)
                        {
                            modifyWeeklyTotalsParameters.Remove(noChangeToWeeklyTotalsParameter);
                        }

                        // Change ModifyWeeklyTotals -> Yes parameter
                        foreach (ReportParameter weeklyTotalsParameter in modifyWeeklyTotalsParameters)
                        {
                            weeklyTotalsParameter.Name = mApplyToWeeklyTotalsDataParameter;
                        }

                        rowChanged = true;
                    }

                    // The row is left untouched unless a conversion, rename or reshape happened
                    // above.
                    if ( rowChanged )
                    {
                        row[ mReportParametersColumn ] = reportParameters.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Report numbers whose parameters TransformForecastReportParameters reshapes.
        /// </summary>
        private readonly List<Int32> mForecastingReports = new List<Int32>()
        {
            22,
            58
        };

        /// <summary>
        /// Values that mark the ModifyCallsOffered entry to keep out of the rename.
        /// </summary>
        private readonly List<String> mModifyCallsOfferedValidValues = new List<string> { "0", "1", "2" };
        /// <summary>
        /// Values that do the same for ModifyWeeklyTotals; 0 is not among them.
        /// </summary>
        private readonly List<String> mModifyWeeklyTotalsValidValues = new List<string> { "1", "2" };

        /// <summary>
        /// Takes each raw per-type report table named by getTableList and, for each raw row, finds
        /// the transformed report row with the same primary key as the raw FKBaseReport Guid. It
        /// then rebuilds that row's parameters from the raw columns. Date and forecast columns are
        /// copied directly, while day flags, interval keys, device keys and mode flags become
        /// ReportParameter entries. Raw rows with no matching transformed row are skipped.
        /// </summary>
        private static void ConvertStandardReports(
            DataSet aRawData,
            DataSet aTransformedData )
        {
            MessageManager.LogVerbose( "ConvertStandardReports - Collapsing report parameters into one table." );

            // Get the tables to process
            IEnumerable<String> tables = getTableList();

            // Load the Report Mapping
            Dictionary<Int32, String> reportConfigTableMapping = LoadReportTypeToConfigLookup();

            // Indexed without a Contains check, so the transformed DataSet must hold the report
            // table here.
            DataTable transformReport = aTransformedData.Tables[ mReportBaseTable ];
            // Maps old report numbers to renumbered ones; a hit in this map marks the row as a
            // spectrum report.
            Dictionary<Int32, Int32> spectrumReportsDictionary = LoadSpectrumReports();
            // Keyed by the renumbered report number, not the original one.
            Dictionary<Int32, Int32> queueSpectrumMediaServer = LoadQueueSpectrumByMediaServer();

            foreach ( String tableName in tables )
            {
                MessageManager.LogVerbose( $"ConvertStandardReports - Processing table {tableName}" );

                // Raw tables that are absent from this backup are skipped.
                if ( aRawData.Tables.Contains( tableName ) )
                {
                    DataTable rawTable = aRawData.Tables[ tableName ];

                    foreach ( DataRow rawReport in rawTable.Rows )
                    {
                        Boolean isSpectrumReport = false;

                        // FKBaseReport must hold Guid text. An empty or malformed value makes the
                        // Guid constructor throw a FormatException, which propagates out of the
                        // whole step.
                        DataRow transformedReport =
                            transformReport.FindByPkey(new Guid(rawReport[ "FKBaseReport" ].ToString()));

                        if ( transformedReport != null )
                        {
                            // reportValue keeps the number from before renumbering; the FKDevice
                            // case looks up its configuration table with this old value.
                            Int32 reportValue = (Int32)transformedReport[ mFKReportColumn ];

                            // if the FKReport exists in the mapping then update it and add params.
                            if ( spectrumReportsDictionary.ContainsKey( reportValue ) )
                            {
                                // Example: FKReport 41 becomes 7, and the row is handled as a
                                // spectrum report for the rest of this pass.
                                transformedReport[ mFKReportColumn ] = spectrumReportsDictionary[ reportValue ];
                                isSpectrumReport = true;
                            }

                            // The entries built from the raw columns are collected in a new, empty
                            // set.
                            Parameters parameters = new Parameters();

                            // Columns are visited in table order and parameters are added in that
                            // order; each column adds at most one entry.
                            foreach ( DataColumn rawColumn in rawTable.Columns )
                            {
                                // These are reset for each column. When queryName stays empty, the
                                // column is copied or dropped instead of becoming a parameter.
                                String displayValue = string.Empty;
                                String queryName = string.Empty;
                                String paramValue = string.Empty;
                                String displayValue2 = string.Empty;

                                switch ( rawColumn.ColumnName )
                                {
                                    // These just need to be moved
                                    case "StartDate":
                                        // The StartDate, EndDate and ReportParameters cases copy
                                        // the value across and set no queryName, so they add no
                                        // parameter.
                                        transformedReport[ rawColumn.ColumnName ] = rawReport[ "StartDate" ];
                                        break;

                                    case "EndDate":
                                        transformedReport[ rawColumn.ColumnName ] = rawReport[ "EndDate" ];
                                        break;

                                    case mReportParametersColumn:
                                        transformedReport[ rawColumn.ColumnName ] = rawReport[ mReportParametersColumn ];
                                        break;

                                    // ForcastOptions=FromForcast=True&FindProxy=True&FindAverageProxy=True&ProxyAverageOptions=0&ForcastDate=31-07-2005&UseAverage=False&FrecastCalledIntervalData=False&CallVolumeCalcType=1&ApplyProxyHoliday=False&ProjectionByInterval=False&ForecastInterval=1216&FKReportPeriodScale=2&EndWeek=1&EndDay=31&EndMonth=7&EndYear=2005&ReportPeriodInterval=13
                                    case "ForecastOptions":
                                        String forecastOption = rawReport[ "ForecastOptions" ].ToString();
                                        // Empty text and the literal text "null" both become
                                        // DBNull.
                                        if ( forecastOption.Length > 0 && forecastOption != "null" )
                                        {
                                            transformedReport[ rawColumn.ColumnName ] = rawReport[ "ForecastOptions" ];
                                        }
                                        else
                                        {
                                            transformedReport[ rawColumn.ColumnName ] = DBNull.Value;
                                        }
                                        break;

                                    // A group of days to resolve to one parameter

                                    // These params are now WeekDays
                                    case "IncludeDataForMon":
                                        // This one case builds the whole day list by reading all
                                        // seven IncludeDataFor columns, so the other six day
                                        // columns fall to the default branch. Convert.ToBoolean
                                        // throws on DBNull, so each of the seven columns must hold
                                        // a value.
                                        if ( isSpectrumReport )
                                        {
                                            // The spectrum form lists each day's number, or 0 for
                                            // an excluded day. Example: Mon, Wed and Fri set gives
                                            // "1,0,3,0,5,0,0".
                                            queryName = "WeekDays";
                                            paramValue =
                                                $"{(Convert.ToBoolean( rawReport[ "IncludeDataForMon" ] ) ? 1 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForTue" ] ) ? 2 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForWed" ] ) ? 3 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForThu" ] ) ? 4 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForFri" ] ) ? 5 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForSat" ] ) ? 6 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForSun" ] ) ? 7 : 0)}";
                                        }
                                        // else IncludeDays
                                        else
                                        {
                                            // Other reports get a 0 or 1 flag per day; the same
                                            // Mon, Wed and Fri example gives "1,0,1,0,1,0,0".
                                            queryName = "IncludeDays";
                                            paramValue =
                                                $"{(Convert.ToBoolean( rawReport[ "IncludeDataForMon" ] ) ? 1 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForTue" ] ) ? 1 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForWed" ] ) ? 1 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForThu" ] ) ? 1 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForFri" ] ) ? 1 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForSat" ] ) ? 1 : 0)},{(Convert.ToBoolean( rawReport[ "IncludeDataForSun" ] ) ? 1 : 0)}";
                                        }
                                        break;

                                    // The hour-based and business-day interval columns feed the
                                    // same FKLowTimeInterval and FKHighTimeInterval names as the
                                    // plain interval columns, but they get no display text. A raw
                                    // table with several of these columns yields one entry per
                                    // column.
                                    case "FKInterval_StartHour":
                                        queryName = "FKLowTimeInterval";
                                        paramValue = rawReport[ "FKInterval_StartHour" ].ToString();
                                        break;

                                    case "FKInterval_EndHour":
                                        queryName = "FKHighTimeInterval";
                                        paramValue = rawReport[ "FKInterval_EndHour" ].ToString();
                                        break;

                                    // Only these two interval columns get display text, which
                                    // ConvertIntervalToDisplay computes. Convert.ToInt32 throws a
                                    // FormatException if the column is empty or not a number.
                                    case "FKLowTimeInterval":
                                        queryName = "FKLowTimeInterval";
                                        paramValue = rawReport[ "FKLowTimeInterval" ].ToString();
                                        displayValue = ConvertIntervalToDisplay( Convert.ToInt32( paramValue ) );
                                        break;

                                    case "FKHighTimeInterval":
                                        queryName = "FKHighTimeInterval";
                                        paramValue = rawReport[ "FKHighTimeInterval" ].ToString();
                                        displayValue = ConvertIntervalToDisplay( Convert.ToInt32( paramValue ) );
                                        break;

                                    case "FKInterval_StartBusinessDay":
                                        queryName = "FKLowTimeInterval";
                                        paramValue = rawReport[ "FKInterval_StartBusinessDay" ].ToString();
                                        break;

                                    case "FKInterval_EndBusinessDay":
                                        queryName = "FKHighTimeInterval";
                                        paramValue = rawReport[ "FKInterval_EndBusinessDay" ].ToString();
                                        break;

                                    // Spectrum reports always get interval "5", whatever the raw
                                    // column held.
                                    case "FKReportPeriodInterval":
                                        queryName = "FKReportPeriodInterval";
                                        paramValue = isSpectrumReport ? "5" : rawReport[ rawColumn.ColumnName ].ToString();
                                        break;

                                    case "OverMidnight":
                                        queryName = "ReportMode";
                                        // Example: OverMidnight true stores ReportMode "2" and
                                        // false stores "1".
                                        paramValue = Convert.ToBoolean( rawReport[rawColumn.ColumnName] ) ? "2" : "1";
                                        break;

                                    // Every queue-style key becomes an FKDevice entry, so a table
                                    // with several of these columns yields one FKDevice entry per
                                    // column.
                                    case "FKQueue_Benefit":
                                    case "FKQueue_Provider":
                                    case "FKQueue":
                                        queryName = "FKDevice";
                                        paramValue = rawReport[rawColumn.ColumnName].ToString();
                                        // An empty key still yields an FKDevice entry, with an
                                        // empty value and no display text, because break leaves
                                        // queryName set.
                                        if ( String.IsNullOrEmpty( paramValue ) )
                                            break;

                                        // The same display text goes into both Display and Value2
                                        // of the entry.
                                        displayValue =
                                            displayValue2 = GetDisplayInfo( new Guid( rawReport[ rawColumn.ColumnName ].ToString() ), "tblConfig_Queue",
                                                aTransformedData );
                                        break;

                                    case "FKAgentGroup":
                                        queryName = "FKDevice";
                                        paramValue = rawReport[rawColumn.ColumnName].ToString();
                                        if ( String.IsNullOrEmpty( paramValue ) )
                                            break;

                                        displayValue =
                                            displayValue2 = GetDisplayInfo( new Guid( rawReport[ rawColumn.ColumnName ].ToString() ), "tblConfig_AgentGroup",
                                                aTransformedData );
                                        break;

                                    case "FKDNISGroup":
                                        queryName = "FKDevice";
                                        paramValue = rawReport[rawColumn.ColumnName].ToString();
                                        if ( String.IsNullOrEmpty( paramValue ) )
                                            break;

                                        displayValue =
                                            displayValue2 = GetDisplayInfo( new Guid( rawReport[ rawColumn.ColumnName ].ToString() ), "tblConfig_DnisGroup",
                                                aTransformedData );
                                        break;

                                    // Each numbered queue group column adds its own FKDevice
                                    // entry, so one row can produce up to six.
                                    case "FKQueueGroup":
                                    case "FKQueueGroup1":
                                    case "FKQueueGroup2":
                                    case "FKQueueGroup3":
                                    case "FKQueueGroup4":
                                    case "FKQueueGroup5":
                                        queryName = "FKDevice";
                                        paramValue = rawReport[rawColumn.ColumnName].ToString();
                                        if ( String.IsNullOrEmpty( paramValue ) )
                                            break;

                                        displayValue =
                                            displayValue2 = GetDisplayInfo( new Guid( rawReport[ rawColumn.ColumnName ].ToString() ), "tblConfig_QueueGroup",
                                                aTransformedData );
                                        break;

                                    case "FKTeam":
                                        queryName = "FKDevice";
                                        paramValue = rawReport[rawColumn.ColumnName].ToString();
                                        if ( String.IsNullOrEmpty( paramValue ) )
                                            break;

                                        displayValue =
                                            displayValue2 = GetDisplayInfo( new Guid( rawReport[ rawColumn.ColumnName ].ToString() ), "tblConfig_Team",
                                                aTransformedData );
                                        break;

                                    case "DisableExtendedHours":
                                        queryName = "DisableExtendedHours";
                                        paramValue = rawReport[ rawColumn.ColumnName ].ToString();
                                        break;

                                    // The value is stored under the new name ExtendedEnd, while
                                    // DisableExtendedHours above keeps its name.
                                    case "FKExtendedHoursEnd":
                                        queryName = "ExtendedEnd";
                                        paramValue = rawReport[ rawColumn.ColumnName ].ToString();
                                        break;

                                    // The configuration table comes from reportConfigTableMapping,
                                    // keyed by the report number from before renumbering. Reports
                                    // missing from the mapping still get the FKDevice entry, but
                                    // without display text. Example: report 1 resolves the device
                                    // in tblConfig_Queue.
                                    case "FKDevice":
                                        queryName = "FKDevice";
                                        paramValue = rawReport[rawColumn.ColumnName].ToString();
                                        if ( !String.IsNullOrEmpty( paramValue ) && reportConfigTableMapping.ContainsKey( reportValue ) )
                                        {
                                            displayValue =
                                                displayValue2 = GetDisplayInfo( new Guid( rawReport[ rawColumn.ColumnName ].ToString() ),
                                                    reportConfigTableMapping[ reportValue ], aTransformedData );
                                        }
                                        break;

                                    // continue skips the add below, so unlisted columns such as
                                    // FKBaseReport add nothing.
                                    default:
                                        // Skip these
                                        continue;
                                }

                                // Copy-only cases leave queryName empty and are not added.
                                if ( !String.IsNullOrEmpty( queryName ) )
                                {
                                    ReportParameter parameter = new ReportParameter
                                    {
                                        Name = queryName,
                                        Value = paramValue,
                                        Value2 = displayValue2,
                                        Display = displayValue,

                                    };
                                    parameters.Add( parameter );
                                }
                            }

                            // Looked up by the renumbered FKReport. Example: 41 becomes 7, which
                            // maps to media server 1, so a MediaServer "1" entry is added. 411
                            // becomes 412, which has no entry, so no MediaServer entry is added.
                            if ( isSpectrumReport && queueSpectrumMediaServer.ContainsKey( (Int32)transformedReport[mFKReportColumn] ) )
                            {
                                Int32 mediaServerId = queueSpectrumMediaServer[(Int32)transformedReport[mFKReportColumn]];

                                ReportParameter parameter = new ReportParameter
                                {
                                    Name = "MediaServer",
                                    Value = mediaServerId.ToString()
                                };
                                parameters.Add( parameter );
                            }

                            transformedReport[ mReportParametersColumn ] = parameters;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the FKReportPeriodInterval entry from each report row whose FKReport text equals
        /// "399", and rewrites only the rows where it was found. Because it runs after
        /// ConvertStandardReports, it also sees entries that step built from a raw
        /// FKReportPeriodInterval column.
        /// </summary>
        private static void ConvertAccountCodeComplianceReport(
            DataSet aTransformedData )
        {
            DataTable reporttable = aTransformedData.Tables[ mReportBaseTable ];

            Parameters parameters = new Parameters();

            const String volumeByAreaCityComplianceGUIDString = "399";

            foreach ( DataRow reportRow in reporttable.Rows )
            {
                // The comparison is made on text, so the column value's ToString must be exactly
                // "399".
                if ( String.Equals( reportRow[ mFKReportColumn ].ToString(),
                    volumeByAreaCityComplianceGUIDString ) )
                {
                    parameters = parameters.LoadContent( reportRow[ mReportParametersColumn ].ToString() );

                    // Only the entry that Find returns is removed, which is one entry per row.
                    if ( parameters.Find("FKReportPeriodInterval") != null ) {
                        parameters.Remove( parameters.Find( "FKReportPeriodInterval" ) );

                        // Update the parameters only
                        reportRow[ mReportParametersColumn ] = parameters.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Maps each report number to the configuration table that holds its device rows.
        /// ConvertStandardReports uses it only for the FKDevice column, keyed by the number from
        /// before renumbering, and numbers absent from it leave FKDevice without display text. A
        /// new dictionary is built on every call.
        /// </summary>
        private static Dictionary<Int32, String> LoadReportTypeToConfigLookup()
        {
            return new Dictionary<Int32, String>
            {
                { 1, "tblConfig_Queue" },
                { 2, "tblConfig_QueueGroup" },
                { 3, "tblConfig_QueueGroup" },
                { 4, "tblConfig_AgentGroup" },
                { 5, "tblConfig_Agent" },
                { 6, "tblConfig_AgentGroup" },
                { 7, "tblConfig_Queue" },
                { 8, "tblConfig_Queue" },
                { 9, "tblConfig_QueueGroup" },
                { 10, "tblConfig_QueueGroup" },
                { 11, "tblConfig_QueueGroup" },
                { 12, "tblConfig_QueueGroup" },
                { 13, "tblConfig_QueueGroup" },
                { 14, "tblConfig_QueueGroup" },
                { 15, "tblConfig_Queue" },
                { 17, "tblConfig_AgentGroup" },
                { 18, "tblConfig_Agent" },
                { 20, "tblConfig_Queue" },
                { 21, "tblConfig_QueueGroup" },
                { 22, "tblConfig_Queue" },
                { 23, "tblConfig_Queue" },
                { 24, "tblConfig_Queue" },
                { 25, "tblConfig_Queue" },
                { 26, "tblConfig_QueueGroup" },
                { 27, "tblConfig_QueueGroup" },
                { 28, "tblConfig_QueueGroup" },
                { 29, "tblConfig_Agent" },
                { 30, "tblConfig_Agent" },
                { 31, "tblConfig_Agent" },
                { 32, "tblConfig_AgentGroup" },
                { 33, "tblConfig_AgentGroup" },
                { 34, "tblConfig_AgentGroup" },
                { 35, "tblConfig_Queue" },
                { 36, "tblConfig_QueueGroup" },
                { 37, "tblConfig_Trunk" },
                { 38, "tblConfig_Trunk" },
                { 39, "tblConfig_TrunkGroup" },
                { 40, "tblConfig_TrunkGroup" },
                { 41, "tblConfig_Queue" },
                { 42, "tblConfig_QueueGroup" },
                { 43, "tblConfig_Extension" },
                { 44, "tblConfig_Extension" },
                { 45, "tblConfig_ExtensionGroup" },
                { 46, "tblConfig_ExtensionGroup" },
                { 47, "tblConfig_Queue" },
                { 48, "tblConfig_QueueGroup" },
                { 49, "tblConfig_Queue" },
                { 50, "tblConfig_QueueGroup" },
                { 51, "tblConfig_Queue" },
                { 52, "tblConfig_QueueGroup" },
                { 53, "tblConfig_Queue" },
                { 54, "tblConfig_TrunkGroup" },
                { 55, "tblConfig_ExtensionGroup" },
                { 56, "tblConfig_Employee" },
                { 57, "tblConfig_EmployeeGroup" },
                { 58, "tblConfig_QueueGroup" },
                { 59, "tblConfig_TrunkGroup" },
                { 62, "tblConfig_Agent" },
                { 63, "tblConfig_Agent" },
                { 64, "tblConfig_AgentGroup" },
                { 65, "tblConfig_AgentGroup" },
                { 66, "tblConfig_Team" },
                { 67, "tblConfig_Team" },
                { 68, "tblConfig_Team" },
                { 69, "tblConfig_Team" },
                { 70, "tblConfig_Team" },
                { 71, "tblConfig_Team" },
                { 72, "tblConfig_Team" },
                { 73, "tblConfig_Team" },
                { 74, "tblConfig_Agent" },
                { 75, "tblConfig_AgentGroup" },
                { 76, "tblConfig_Queue" },
                { 77, "tblConfig_QueueGroup" },
                { 78, "tblConfig_Employee" },
                { 79, "tblConfig_DNISGroup" },
                { 80, "tblConfig_DNISGroup" },
                { 81, "tblConfig_DNISGroup" },
                { 82, "tblConfig_DNISGroup" },
                { 83, "tblConfig_DNISGroup" },
                { 84, "tblConfig_DNISGroup" },
                { 85, "tblConfig_DNIS" },
                { 86, "tblConfig_DNIS" },
                { 87, "tblConfig_DNIS" },
                { 88, "tblConfig_DNIS" },
                { 89, "tblConfig_DNISGroup" },
                { 90, "tblConfig_Agent" },
                { 91, "tblConfig_Agent" },
                { 92, "tblConfig_Employee" },
                { 93, "tblConfig_Employee" },
                { 94, "tblConfig_Employee" },
                { 95, "tblConfig_Employee" },
                { 96, "tblConfig_Employee" },
                { 97, "tblConfig_EmployeeGroup" },
                { 98, "tblConfig_EmployeeGroup" },
                { 99, "tblConfig_EmployeeGroup" },
                { 100, "tblConfig_EmployeeGroup" },
                { 101, "tblConfig_EmployeeGroup" },
                { 102, "tblConfig_Agent" },
                { 103, "tblConfig_Agent" },
                { 104, "tblConfig_AgentGroup" },
                { 105, "tblConfig_AgentGroup" },
                { 106, "tblConfig_AgentGroup" },
                { 107, "tblConfig_AgentGroup" },
                { 108, "tblConfig_AgentGroup" },
                { 109, "tblConfig_AgentGroup" },
                { 110, "tblConfig_AgentGroup" },
                { 111, "tblConfig_Agent" },
                { 112, "tblConfig_Agent" },
                { 113, "tblConfig_Agent" },
                { 114, "tblConfig_Agent" },
                { 115, "tblConfig_Agent" },
                { 116, "tblConfig_Agent" },
                { 117, "tblConfig_Agent" },
                { 118, "tblConfig_Employee" },
                { 119, "tblConfig_EmployeeGroup" },
                { 120, "tblConfig_EmployeeGroup" },
                { 121, "tblConfig_EmployeeGroup" },
                { 122, "tblConfig_EmployeeGroup" },
                { 123, "tblConfig_EmployeeGroup" },
                { 124, "tblConfig_EmployeeGroup" },
                { 125, "tblConfig_EmployeeGroup" },
                { 126, "tblConfig_Employee" },
                { 127, "tblConfig_Employee" },
                { 128, "tblConfig_Employee" },
                { 129, "tblConfig_Employee" },
                { 130, "tblConfig_Extension" },
                { 131, "tblConfig_ExtensionGroup" },
                { 132, "tblConfig_QueueGroup" },
                { 133, "tblConfig_QueueGroup" },
                { 134, "tblConfig_QueueGroup" },
                { 135, "tblConfig_QueueGroup" },
                { 136, "tblConfig_QueueGroup" },
                { 137, "tblConfig_Queue" },
                { 138, "tblConfig_Queue" },
                { 139, "tblConfig_Queue" },
                { 140, "tblConfig_QueueGroup" },
                { 141, "tblConfig_Extension" },
                { 142, "tblConfig_Extension" },
                { 143, "tblConfig_ExtensionGroup" },
                { 144, "tblConfig_ExtensionGroup" },
                { 145, "tblConfig_Queue" },
                { 146, "tblConfig_QueueGroup" },
                { 147, "tblConfig_Queue" },
                { 148, "tblConfig_QueueGroup" },
                { 149, "tblConfig_QueueGroup" },
                { 150, "tblConfig_QueueGroup" },
                { 151, "tblConfig_Agent" },
                { 152, "tblConfig_Agent" },
                { 153, "tblConfig_AgentGroup" },
                { 154, "tblConfig_AgentGroup" },
                { 155, "tblConfig_Agent" },
                { 156, "tblConfig_AgentGroup" },
                { 157, "tblConfig_AgentGroup" },
                { 158, "tblConfig_AgentGroup" },
                { 159, "tblConfig_Agent" },
                { 160, "tblConfig_Agent" },
                { 161, "tblConfig_AgentGroup" },
                { 162, "tblConfig_AgentGroup" },
                { 163, "tblConfig_AgentGroup" },
                { 164, "tblConfig_AgentGroup" },
                { 165, "tblConfig_QueueGroup" },
                { 166, "tblConfig_QueueGroup" },
                { 167, "tblConfig_QueueGroup" },
                { 168, "tblConfig_QueueGroup" },
                { 169, "tblConfig_QueueGroup" },
                { 170, "tblConfig_QueueGroup" },
                { 171, "tblConfig_QueueGroup" },
                { 172, "tblConfig_QueueGroup" },
                { 173, "tblConfig_QueueGroup" },
                { 174, "tblConfig_Queue" },
                { 175, "tblConfig_Queue" },
                { 176, "tblConfig_Queue" },
                { 177, "tblConfig_Queue" },
                { 178, "tblConfig_Queue" },
                { 179, "tblConfig_Queue" },
                { 180, "tblConfig_QueueGroup" },
                { 181, "tblConfig_QueueGroup" },
                { 182, "tblConfig_QueueGroup" },
                { 183, "tblConfig_QueueGroup" },
                { 184, "tblConfig_QueueGroup" },
                { 185, "tblConfig_QueueGroup" },
                { 186, "tblConfig_QueueGroup" },
                { 187, "tblConfig_QueueGroup" },
                { 188, "tblConfig_QueueGroup" },
                { 189, "tblConfig_QueueGroup" },
                { 190, "tblConfig_QueueGroup" },
                { 191, "tblConfig_QueueGroup" },
                { 192, "tblConfig_Queue" },
                { 193, "tblConfig_Queue" },
                { 194, "tblConfig_Queue" },
                { 195, "tblConfig_Queue" },
                { 196, "tblConfig_Queue" },
                { 197, "tblConfig_Queue" },
                { 198, "tblConfig_Queue" },
                { 199, "tblConfig_Queue" },
                { 200, "tblConfig_EmployeeGroup" },
                { 201, "tblConfig_EmployeeGroup" },
                { 202, "tblConfig_Queue" },
                { 203, "tblConfig_QueueGroup" },
                { 204, "tblConfig_QueueGroup" },
                { 205, "tblConfig_Agent" },
                { 206, "tblConfig_AgentGroup" },
                { 207, "tblConfig_Agent" },
                { 208, "tblConfig_AgentGroup" },
                { 209, "tblConfig_Agent" },
                { 210, "tblConfig_AgentGroup" },
                { 211, "tblConfig_AgentGroup" },
                { 212, "tblConfig_QueueGroup" },
                { 213, "tblConfig_QueueGroup" },
                { 214, "tblConfig_QueueGroup" },
                { 215, "tblConfig_QueueGroup" },
                { 216, "tblConfig_QueueGroup" },
                { 217, "tblConfig_QueueGroup" },
                { 218, "tblConfig_QueueGroup" },
                { 219, "tblConfig_QueueGroup" },
                { 220, "tblConfig_QueueGroup" },
                { 221, "tblConfig_Queue" },
                { 222, "tblConfig_Queue" },
                { 223, "tblConfig_Queue" },
                { 224, "tblConfig_Queue" },
                { 225, "tblConfig_Queue" },
                { 226, "tblConfig_Queue" },
                { 227, "tblConfig_iQueueActionGroup" },
                { 228, "tblConfig_iQueueActionGroup" },
                { 229, "tblConfig_ExtensionGroup" },

                { 231, "tblConfig_Employee" },
                { 325, "tblConfig_AgentGroup" },
                { 326, "tblConfig_AgentGroup" },
                { 327, "tblConfig_AgentGroup" },
                { 328, "tblConfig_Employee" },
                { 330, "tblConfig_Agent" },
                { 331, "tblConfig_QueueGroup" },
                { 334, "tblConfig_AgentGroup" },
                { 335, "tblConfig_AgentGroup" },
                { 371, "tblConfig_Trunk" },
                { 372, "tblConfig_Traffic_RoutePlan" },
                { 373, "tblConfig_Traffic_RouteList" },
                { 374, "tblConfig_Traffic_Route" },
                { 375, "tblConfig_TrunkGroup" },
                { 376, "tblConfig_Trunk" },
                { 377, "tblConfig_Traffic_DTMFGroup" },
                { 378, "tblConfig_Traffic_AttendantGroup" },
                { 379, "tblConfig_Traffic_AttendantConsole" },
                { 380, "tblConfig_Traffic_Attendant" },
                { 381, "tblConfig_TrunkGroup" },
                { 382, "tblConfig_TrunkGroup" },
                { 383, "tblConfig_Trunk" },
                { 389, "tblConfig_iQueueActionGroup" },
                { 399, "tblConfig_AgentGroup" },
                { 406, "tblConfig_Queue" },
                { 409, "tblConfig_Queue" },
                { 410, "tblConfig_Queue" },
                { 411, "tblConfig_QueueGroup" },
                { 412, "tblConfig_QueueGroup" },
                { 413, "tblConfig_QueueGroup" },
                { 415, "tblConfig_Queue" },
                { 416, "tblConfig_Queue" },
                { 500, "tblConfig_Queue" },
                { 501, "tblConfig_AgentGroup" },
                { 502, "tblConfig_Queue" },
                { 503, "tblConfig_DNISGroup" },
                { 504, "tblConfig_Queue" },
                { 505, "tblConfig_QueueGroup" },
                { 506, "tblConfig_Queue" },
                { 507, "tblConfig_QueueGroup" },
                { 508, "tblConfig_QueueGroup" },
                { 509, "tblConfig_Queue" },
                { 510, "tblConfig_QueueGroup" },
                { 511, "tblConfig_QueueGroup" },
                { 512, "tblConfig_AgentGroup" },
                { 513, "tblConfig_QueueGroup" },
                { 514, "tblConfig_AgentGroup" },
                { 515, "tblConfig_QueueGroup" },

                { 516, "tblConfig_DNIS" },
                { 517, "tblConfig_DNISGroup" },
                { 518, "tblConfig_DNIS" },
                { 519, "tblConfig_DNISGroup" },
                { 520, "tblConfig_DNIS" },
                { 521, "tblConfig_DNISGroup" },
                { 522, "tblConfig_DNIS" },
                { 523, "tblConfig_DNISGroup" },
                { 524, "tblConfig_DNIS" },
                { 525, "tblConfig_DNISGroup" },
                { 526, "tblConfig_DNISGroup" },
                { 527, "tblConfig_EmployeeGroup" },
                { 528, "tblConfig_Queue" },
                { 529, "tblConfig_QueueGroup" },
                { 530, "tblConfig_QueueGroup" },
                { 531, "tblConfig_AgentGroup" },
                { 601, "tblConfig_ExtensionGroup" },
                { 602, "tblConfig_DNISGroup" },
                { 603, "tblConfig_Employee" },
                { 604, "tblConfig_EmployeeGroup" },
                { 605, "tblConfig_AreaCityExchange" },
                { 606, "tblConfig_AccountCode" },
                { 607, "tblConfig_CA_Subscriber" },
                { 608, "tblConfig_ExtensionGroup" },
                { 609, "tblConfig_DNISGroup" },
                { 611, "tblConfig_CA_SubscriberGroup" },
                { 612, "tblConfig_DNIS" },
                { 613, "tblConfig_CA_Subscriber" },
                { 614, "tblConfig_CA_Subscriber" },
                { 615, "tblConfig_Extension" },
                { 616, "tblConfig_CA_SubscriberGroup" },
                { 617, "tblConfig_EmployeeGroup" },
                { 618, "tblConfig_EmployeeGroup" },
                { 619, "tblConfig_TrunkGroup" },
                { 620, "tblConfig_EmployeeGroup" },
                { 622, "tblConfig_EmployeeGroup" },
                { 623, "tblConfig_ExtensionGroup" },
                { 624, "tblConfig_TrunkGroup" },
                { 625, "tblConfig_CA_Subscriber" },
                { 626, "tblConfig_ANI" },
                { 628, "tblConfig_CA_Subscriber" },
                { 629, "tblConfig_CA_SubscriberGroup" },
                { 630, "tblConfig_DNIS" },
                { 631, "tblConfig_Extension" },
                { 632, "tblConfig_Employee" },
                { 633, "tblConfig_Employee" },
                { 634, "tblConfig_Extension" },
                { 635, "tblConfig_Extension" },
                { 636, "tblConfig_Employee" },
                { 637, "tblConfig_CA_SubscriberGroup" },
                { 638, "tblConfig_CA_SubscriberGroup" },
                { 639, "tblConfig_CA_SubscriberGroup" },
                { 640, "tblConfig_CA_Subscriber" },
                { 641, "tblConfig_Trunk" },
                { 642, "tblConfig_CA_SubscriberGroup" },
                { 643, "tblConfig_DNISGroup" },
                { 644, "tblConfig_Trunk" },
                { 645, "tblCCS_Schedule" },
                { 646, "tblConfig_Trunk" },

                { 649, "tblEnterpriseConfig_Site" },
                { 650, "tblConfig_TrunkGroup" },
                { 651, "tblConfig_Employee" },
                { 652, "tblCCS_Schedule" },
                { 653, "tblConfig_CA_SubscriberGroup" },
                { 654, "tblConfig_DNISGroup" },
                { 655, "tblConfig_CA_Subscriber" },
                { 656, "tblConfig_CA_SubscriberGroup" },
                { 657, "tblConfig_Employee" },
                { 658, "tblConfig_CA_SubscriberGroup" },
                { 659, "tblCCS_Schedule" },
                { 660, "tblCCS_Schedule" },
                { 661, "tblConfig_CA_Subscriber" },
                { 662, "tblConfig_EmployeeGroup" },
                { 663, "tblConfig_CA_SubscriberGroup" },
                { 664, "tblConfig_EmployeeGroup" },
                { 665, "tblConfig_CA_Subscriber" },
                { 666, "tblConfig_Employee" },
                { 667, "tblConfig_EmployeeGroup" },
                { 668, "tblConfig_Trunk" },
                { 669, "tblConfig_Extension" },
                { 670, "tblConfig_ExtensionGroup" },
                { 671, "tblConfig_ExtensionGroup" },
                { 672, "tblConfig_Employee" },
                { 673, "tblConfig_AccountCode" },
                { 674, "tblConfig_CA_Subscriber" },
                { 675, "tblConfig_Employee" },
                { 676, "tblConfig_Employee" },
                { 677, "tblConfig_CA_SubscriberGroup" },
                { 678, "tblConfig_DNIS" },
                { 679, "tblConfig_DNIS" },
                { 680, "tblConfig_CA_Subscriber" },
                { 681, "tblConfig_Employee" },
                { 682, "tblConfig_EmployeeGroup" },
                { 683, "tblConfig_Extension" },
                { 684, "tblCCS_Schedule" },
                { 685, "tblConfig_ExtensionGroup" },
                { 686, "tblConfig_EmployeeGroup" },
                { 687, "tblConfig_TrunkGroup" },
                { 688, "tblConfig_EmployeeGroup" },
                { 689, "tblConfig_CA_Subscriber" },
                { 690, "tblConfig_ExtensionGroup" },
                { 691, "tblEnterpriseConfig_Site" },
                { 693, "tblConfig_EmployeeGroup" },
                { 694, "tblConfig_Employee" },
                { 695, "tblConfig_Employee" },
                { 696, "tblEnterpriseConfig_Site" },
                { 697, "tblConfig_PhoneNumberGroups" },
                { 698, "tblConfig_NoDevice" },
                { 699, "tblConfig_TrunkGroup" },
                { 700, "tblConfig_DNISGroup" },
                { 701, "tblConfig_Employee" },
                { 702, "tblConfig_CA_Subscriber" },
                { 703, "tblConfig_EmployeeGroup" },
                { 704, "tblConfig_EmployeeGroup" },
                { 705, "tblConfig_EmployeeGroup" },
                { 706, "tblConfig_EmployeeGroup" },
                { 707, "tblConfig_CA_SubscriberGroup" },
                { 708, "tblConfig_CA_SubscriberGroup" },
                { 709, "tblConfig_CA_Subscriber" },
                { 710, "tblConfig_Division" },
                { 711, "tblConfig_Trunk" },
                { 712, "tblConfig_TrunkGroup" },
                { 713, "tblConfig_TrunkGroup" },
                { 714, "tblConfig_TrunkGroup" },
                { 716, "tblConfig_ExtensionDivision" },
                { 718, "tblConfig_Employee" },
                { 719, "tblConfig_EmployeeGroup" },
                { 720, "tblConfig_Employee" },
                { 721, "tblConfig_Extension" },
                { 722, "tblConfig_ExtensionGroup" },
                { 723, "tblConfig_Employee" },
                { 724, "tblConfig_CA_Subscriber" },
                { 726, "tblConfig_EmployeeGroup" },
                { 728, "tblConfig_Employee" },
                { 735, "tblConfig_EmployeeGroup" },
                { 737, "tblConfig_EmployeeGroup" },
                { 738, "tblConfig_AccountCodeGroups" },
                { 739, "tblConfig_EmployeeGroup" },
                { 740, "tblConfig_EmployeeGroup" },
                { 741, "tblConfig_EmployeeGroup" },
                { 742, "tblConfig_EmployeeGroup" },
                { 743, "tblConfig_EmployeeGroup" },
                { 744, "tblConfig_EmployeeGroup" },
                { 745, "tblConfig_Division" },
                { 748, "tblConfig_DNIS" },
                { 749, "tblConfig_DNISGroup" },
                { 750, "tblConfig_DNISGroup" },
                { 751, "tblConfig_DNISGroup" },
                { 752, "tblConfig_QueueGroup" },
                { 753, "tblConfig_Queue" },
                { 754, "tblConfig_QueueGroup" },
                { 755, "tblConfig_Agent" },
                { 757, "tblCCS_Schedule" },
                { 758, "tblConfig_EmployeeGroup" },
                { 760, "tblConfig_HuntGroup" },
                { 761, "tblConfig_Port" },
                { 763, "tblConfig_HuntGroup" },
                { 764, "tblConfig_Division" },
                { 765, "tblConfig_Division" },
                { 766, "tblConfig_DNISGroup" },
                { 767, "tblConfig_DNISGroup" },
                { 768, "tblConfig_DNISGroup" },
                { 769, "tblConfig_DNIS" },
                { 770, "tblConfig_Queue" },
                { 771, "tblConfig_QueueGroup" },
                { 772, "tblConfig_QueueGroup" },
                { 773, "tblConfig_AgentGroup" },
                { 774, "tblConfig_ExtensionGroup" },
                { 775, "tblConfig_EmployeeGroup" },
                { 776, "tblConfig_Extension" },
                { 780, "tblConfig_Queue" },
                { 781, "tblConfig_EmployeeGroup" }
            };
        }

        /// <summary>
        /// Names of the raw report tables that ConvertStandardReports reads, in processing order;
        /// any of them missing from the raw DataSet is skipped there. If two tables hold rows with
        /// the same FKBaseReport, the later table's pass rewrites the same transformed row again.
        /// </summary>
        private static IEnumerable<String> getTableList()
        {
            return new List<String>
            {
                "tblReport_Custom_BenefitAndProvider",
                "tblReport_Custom_BrimeRa4Sight",
                "tblReport_Custom_BusinessLinePerformanceByPeriod",
                "tblReport_Custom_BusinessLinePerformanceByQueue",
                "tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue",
                "tblReport_Custom_DnisGroupbyAreaCodeByDnis",
                "tblReport_Custom_BRIRERAAgentGroupDataReport",
                "tblReport_Custom_BRIRERAQueueGroupDataReport",
                "tblReport_Custom_TelreVo",

                "tblReport_SingleDevice",
                "tblReport_SingleDeviceStartEndDate",
                "tblReport_SingleDeviceStartEndDateWithSecondIntDevice",
                "tblReport_Standard",
                "tblReport_StartEndDate",
                "tblReport_SubmitFlexibleReport",
                "tblReport_SubmitRDLReport"
            };
        }

        /// <summary>
        /// Maps a report number to the number it is renumbered to. Any report found here is handled
        /// as a spectrum report: its days are encoded as day numbers, its report period interval is
        /// fixed at 5, and it may gain a MediaServer entry. No value is also a key, so a report
        /// that has already been renumbered is never renumbered again.
        /// </summary>
        private static Dictionary<Int32, Int32> LoadSpectrumReports()
        {
            return new Dictionary<Int32, Int32>
            {
                {41, 7 },
                {35, 8 },
                {42, 9 },
                {36, 11 },
                {48, 13 },
                {411, 412 },
                {134, 135 },
                {47, 15 },
                {138, 139 },
                {174, 175 },
                {165, 166 },
                {168, 169 },
                {171, 172 },
                {176, 177 },
                {178, 179 },
                {221, 222 },
                {212, 213 },
                {215, 216 },
                {218, 219 },
                {223, 224 },
                {225, 226 },
                {192, 193 },
                {194, 195 },
                {180, 181 },
                {183, 184 },
                {186, 187 },
                {189, 190 },
                {196, 197 },
                {198, 199 },
                {410, 409 }
            };
        }

        /// <summary>
        /// Maps a renumbered report number to the media server id written into the MediaServer
        /// entry. ConvertStandardReports consults it only for spectrum rows, using the FKReport
        /// value after renumbering.
        /// </summary>
        private static Dictionary<Int32, Int32> LoadQueueSpectrumByMediaServer()
        {
            return new Dictionary<Int32, Int32>
            {
                { 7, 1 },
                { 8, 1 },
                { 15, 1 },
                { 139, 1 },
                { 175, 2 },
                { 177, 2 },
                { 179, 2 },
                { 193, 7 },
                { 195, 7 },
                { 197, 7 },
                { 199, 7 },
                { 222, 4 },
                { 224, 4 },
                { 226, 4 },
                { 409, 1 },
                { 800, 15 },
                { 801, 15 },
                { 802, 15 }
            };
        }

        /// <summary>
        /// Turns an interval index into clock text by counting 15-minute steps from midnight.
        /// Example: 34 gives 510 minutes, which is "08:30". 96 reaches the next midnight and gives
        /// "00:00".
        /// </summary>
        private static String ConvertIntervalToDisplay(
            int value )
        {
            DateTime displayTime = DateTime.Now.Date;
            // Only the time of day is formatted, so the current date never shows in the result.
            displayTime = displayTime.AddMinutes(value * 15);
            // In a custom format string the ':' is the current culture's time separator.
            return displayTime.ToString("HH:mm");
        }

        /// <summary>
        /// Builds the display text of a configured device
        /// </summary>
        private static String GetDisplayInfo(
            Guid deviceId,
            String configTableName,
            DataSet aTransformedData )
        {
            // Builds "[node] reporting - name" from the device's configuration row, and adds each
            // part only when its column exists. Example: node East, Reporting 101 and Name Sales
            // give "[East] 101 - Sales". A table with FirstName and LastName instead of Name,
            // holding A and B, gives "101 - A B".
            StringBuilder displayInfo = new StringBuilder();
            // Indexed without a Contains check, so the named table must exist in the transformed
            // DataSet.
            DataTable configTable = aTransformedData.Tables[ configTableName ];

            DataRow configRow =
                configTable.FindByPkey(deviceId);

            // A device Guid with no matching row yields an empty string, which the caller then
            // stores as both Display and Value2.
            if ( configRow != null )
            {
                // The node prefix needs both the FKNode column and a non-null value in it; the
                // prefix is left out when the node row is not found.
                if ( configTable.Columns.Contains( "FKNode" ) && configRow[ "FKNode" ] != DBNull.Value )
                {
                    DataRow nodeRow =
                        aTransformedData.Tables[ "tblEnterpriseConfig_Node" ]
                            .FindByPkey(configRow["FKNode"]);

                    if ( nodeRow != null )
                    {
                        displayInfo.AppendFormat( "[{0}] ", nodeRow[ "Name" ] );
                    }
                }

                // Reporting is appended together with its separator, so if neither name column
                // exists the text ends in " - ".
                if ( configTable.Columns.Contains( "Reporting" ) )
                {
                    displayInfo.AppendFormat( "{0} - ", configRow[ "Reporting" ] );
                }

                // When a table has both kinds of column, Name is used and FirstName and LastName
                // are ignored.
                if ( configTable.Columns.Contains( "Name" ) )
                {
                    displayInfo.AppendFormat( "{0}", configRow[ "Name" ] );
                }
                // Other tables have first and last name
                else if ( configTable.Columns.Contains( "FirstName" ) )
                {
                    // The names are appended as plain text, separated by a space.
                    displayInfo.Append( $"{configRow["FirstName"]} {configRow["LastName"]}" );
                }
            }

            return displayInfo.ToString();
        }
    }
}
