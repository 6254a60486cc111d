/*
 * Deletes rows that would be invalid in the transformed data: digit patterns that fail a fixed
 * regex, and forecast rows whose start is after their end. Each check runs only when its table
 * exists and logs a warning for each removed row. Rows are collected before any is deleted, so the
 * Rows collection is not changed while it is being enumerated.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace BackupRestorer.Transformations
{
    internal class Version7_1SP2Transformer : TransformerBase
    {
        #region Constants

        private const string mCADigitPatternTable = "tblConfig_CA_DigitPatterns";
        private const string mCCSForecastTable = "tblCCS_ForecastData";

        #endregion

        #region Regex

        /// <summary>
        /// Accepts an empty string or one or more of x, ?, *, # and digits, and with IgnoreCase
        /// also X. For example '9xx#' and '' match, while '12-34' does not.
        /// </summary>
        public const string EmptyOrDigitPaternRegex = @"(^$)|^(?<path>[x?*#\d]+)$";

        #endregion

        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            RemoveInvalidCADigitPatterns(transformedData);
            RemoveInvalidDataFromCCSForecastTable(transformedData);
        }

        private static void RemoveInvalidCADigitPatterns(DataSet transformedData)
        {
            if (transformedData.Tables.Contains(mCADigitPatternTable))
            {
                DataTable digitPatternDataTable = transformedData.Tables[mCADigitPatternTable];
                Regex validPatternRegex = new Regex(EmptyOrDigitPaternRegex, RegexOptions.IgnoreCase);
                List<DataRow> invalidPatternRows = new List<DataRow>();

                foreach (DataRow digitPattern in digitPatternDataTable.Rows)
                {
                    // The string cast throws if a Pattern cell is null, and that exception leaves
                    // the transformer.
                    if (!validPatternRegex.IsMatch((string)digitPattern["Pattern"]))
                    {
                        invalidPatternRows.Add(digitPattern);
                    }
                }

                if (invalidPatternRows.Count > 0)
                {
                    foreach (DataRow invalidPatternRow in invalidPatternRows)
                    {
                        Logger.Log(Level.Warn, "Remove invalid CA digit pattern: {0}", invalidPatternRow["Pattern"]);
                        // Delete marks the row as deleted; rows added since the last AcceptChanges
                        // are removed from the table outright.
                        invalidPatternRow.Delete();
                    }
                }
            }
        }

        private static void RemoveInvalidDataFromCCSForecastTable(DataSet transformedData)
        {
            if (transformedData.Tables.Contains(mCCSForecastTable))
            {
                DataTable forecastDataTable = transformedData.Tables[mCCSForecastTable];
                List<DataRow> invalidForecastRows = new List<DataRow>();

                foreach (DataRow forecastRow in forecastDataTable.Rows)
                {
                    // Only a start strictly later than the end is removed; a row whose start
                    // equals its end is kept.
                    if ((DateTime)forecastRow["StartDateTime"] > (DateTime)forecastRow["EndDateTime"])
                    {
                        invalidForecastRows.Add(forecastRow);
                    }
                }

                if (invalidForecastRows.Count > 0)
                {
                    foreach (DataRow invalidForecastRow in invalidForecastRows)
                    {
                        Logger.Log(Level.Warn, "Remove invalid data from CCSForecastDataTable: StartDate {0}, EndDate {1}",
                            invalidForecastRow["StartDateTime"], invalidForecastRow["EndDateTime"]);

                        invalidForecastRow.Delete();
                    }
                }
            }
        }
    }
}
