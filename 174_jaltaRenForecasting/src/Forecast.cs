/*
 * Turns the per-interval, per-weekday call statistics held in the ReportData DataSet into a typed
 * DSForecasting dataset, lets user options shift calls offered and average talk times, and writes
 * the results back into the report tables. Two objects are shared state. ReportData's "ReportData"
 * and "ServiceObjectives" tables are read and then rewritten. ForecastingData keeps a Historical
 * and an Adjusted copy of each figure. loadForecastingDataset has to run first, because the adjust
 * and process methods index rows and ServiceTargets[0] that it creates. Adjustments edit only
 * Adjusted columns, and adjustReportData copies both sets back.
 */
using System;
using System.Data;
using System.Text;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Math.Erlang;

namespace jaltaRen.Forecasting
{
    /// <summary>
    /// Each instance keeps one report DataSet and its typed forecasting copy, and every private
    /// step below reads and writes these two through the properties.
    /// </summary>
    public class Forecast
    {
        #region "Declare Variables"
        /// <summary>
        /// Typed working copy. HistoricalCallData has one row per interval with Historical and
        /// Adjusted figures for each weekday, and ServiceTargets holds a single row of service
        /// objectives.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting m_forecasting;
        /// <summary>
        /// Source and destination of the report. The "ReportData" table has one row per interval,
        /// keyed by a text start time. Row 0 of "ServiceObjectives" carries the service targets,
        /// the talk totals and the answered counts.
        /// </summary>
        private DataSet m_reportData;
        private ErlangC _m_pfErlangC = new ErlangC();
        /// <summary>
        /// Only the hour and minute of these two are used, by processWeeklyTotalsSettings, to bound
        /// the rows that a weekly-total change touches.
        /// </summary>
        private DateTime m_ForecastingStartTime;
        private DateTime m_ForecastingEndTime;
        private ForecastOptions m_forecastOptions;
        /// <summary>
        /// Minutes per interval, 15 unless set. It is copied into the ServiceTargets row when that
        /// row is created.
        /// </summary>
        private int m_minsInInterval = 15;

        /// <summary>
        /// Table names inside ReportData. Both tables must exist, because the Tables indexer
        /// returns null for a missing name and the next member access then fails.
        /// </summary>
        private const string C_REPORT_DATA = "ReportData";
        private const string C_SERVICE = "ServiceObjectives";
        /// <summary>
        /// Starting value for the base figure in the adjust methods. Both branches that follow
        /// overwrite it before it is used.
        /// </summary>
        private const int INVALID_VALUE = -9999;
        /// <summary>
        /// Indexes into the seven-element day arrays from ForecastOptions, Monday first. An array
        /// shorter than seven throws IndexOutOfRangeException.
        /// </summary>
        private const int MONDAY_POSITION = 0;
        private const int TUESDAY_POSITION = 1;
        private const int WEDNESDAY_POSITION = 2;
        private const int THURSDAY_POSITION = 3;
        private const int FRIDAY_POSITION = 4;
        private const int SATURDAY_POSITION = 5;
        private const int SUNDAY_POSITION = 6;
        /// <summary>
        /// Bounds of the service-level percentage clamp in loadForecastingDataset, so a report
        /// value of 150 becomes 100 and 0 becomes 1.
        /// </summary>
        private const int MIN_SERVICE_LEVEL_PERCENTAGE_VALUE = 1;
        private const int MAX_SERVICE_LEVEL_PERCENTAGE_VALUE = 100;
        #endregion


        #region "Properties"
        /// <summary>
        /// Read only when a new ServiceTargets row is built. A change made after loading reaches
        /// ForecastingData only when the targets are rebuilt.
        /// </summary>
        public int Interval
        {
            get { return m_minsInInterval; }
            set { m_minsInInterval = value; }
        }

        /// <summary>
        /// Supplies the weekly-total settings read by processWeeklyTotalsSettings. The
        /// calls-offered and talk-time steps take their options as a parameter instead.
        /// </summary>
        public ForecastOptions UserOptions
        {
            get { return m_forecastOptions; }
            set { m_forecastOptions = value; }
        }

        /// <summary>
        /// Only Hour and Minute matter, because processWeeklyTotalsSettings moves them onto today's
        /// date. If both are left at their default midnight, the whole day is selected.
        /// </summary>
        public DateTime ReportStartTime
        {
            get { return m_ForecastingStartTime; }
            set { m_ForecastingStartTime = value; }
        }

        public DateTime ReportEndTime
        {
            get { return m_ForecastingEndTime; }
            set { m_ForecastingEndTime = value; }
        }
        /// <summary>
        /// Must hold the "ReportData" and "ServiceObjectives" tables before loading.
        /// adjustReportData writes the results back into this same DataSet.
        /// </summary>
        public DataSet ReportData
        {
            get { return m_reportData; }
            set { m_reportData = value; }
        }

        /// <summary>
        /// The load methods create this when it is null. The adjust methods expect it to be filled
        /// already.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting ForecastingData
        {
            get { return m_forecasting; }
            set { m_forecasting = value; }
        }
        #endregion


        #region "Private Methods"
        /// <summary>
        /// Changes Adjusted_CallsOffered on every interval row whose StartTime falls in the window,
        /// for each weekday flag that is set. The base is the historical count when onOriginal is
        /// true and the current adjusted count otherwise, so repeated calls compound. Modes are
        /// checked in the order isFixed, isPercent, isAbsolute, and with none set the value is left
        /// as it is. Results below zero are raised to 0. Unlike adjustTalkTimes, this method does
        /// not commit its edits.
        /// </summary>
        private void adjustCallsOffered(DateTime startTime, DateTime endTime, bool bMonday, bool bTuesday,
            bool bWednesday, bool bThursday, bool bFriday, bool bSaturday,
            bool bSunday, bool isFixed, bool isPercent, bool isAbsolute,
            double amount, bool onOriginal )
        {
            // The window is half-open: the start is included and the end excluded, so 09:00-10:00
            // on 15-minute rows selects 09:00, 09:15, 09:30 and 09:45. Times are embedded as text
            // in the current culture's default DateTime format.
            const string wherePeriod = "StartTime >= '{0}' AND StartTime < '{1}'";

            DataRow[] rows = null;

            // Both times at midnight.
            if( startTime.TimeOfDay == new TimeSpan( 0 ) && endTime.TimeOfDay == new TimeSpan( 0 ) )
            {
                // The callers normalize both times to today, so start and end at 00:00 gives today
                // 00:00 up to tomorrow 00:00, which takes every interval of the day.
                DateTime adjustedEndTime = endTime.AddDays( 1 );
                rows = ForecastingData.HistoricalCallData.Select( string.Format( wherePeriod, startTime, adjustedEndTime ) );
            }
            // Single adjustment.
            else if(startTime <= endTime )
            {
                // Ordinary case where start is before end, e.g. 08:00-12:00 selects 08:00 up to
                // 11:45. Equal times that are not midnight give an empty window and change
                // nothing.
                rows = ForecastingData.HistoricalCallData.Select( string.Format( wherePeriod, startTime, endTime ) );
            }
            else // Range in two sections.... ie... 11:00 - 17:00 and 23:00 - 10:00.
            {
                // First range.
                DateTime date = new DateTime( startTime.Year, startTime.Month, startTime.Day, 0, 0, 0 );
                // Wrapping window, where start is later than end, built as two pieces joined by
                // OR. For 23:00-10:00 the first piece runs from 23:00 to the next midnight and the
                // second from this day's 00:00 to 10:00, so 23:00-23:45 and 00:00-09:45 are
                // selected. The second piece relies on endTime sharing startTime's date.
                DateTime dateNextDay = date.AddDays( 1 );
                StringBuilder sb = new StringBuilder();
                sb.Append( "(" );
                sb.Append( "StartTime >= '" );
                sb.Append( startTime );
                sb.Append( "' AND StartTime < '" );
                sb.Append( dateNextDay );
                sb.Append( "'" );
                sb.Append( ")" );
                sb.Append( " OR " );
                sb.Append( "(" );
                sb.Append( "StartTime >= '" );
                sb.Append( date );
                sb.Append( "' AND StartTime < '" );
                sb.Append( endTime );
                sb.Append( "'" );
                sb.Append( ")" );

                rows = ForecastingData.HistoricalCallData.Select( sb.ToString() );
            }

            // Select returns an empty array when nothing matches, so an empty window skips the
            // loop.
            for( int t = 0; t < rows.Length; t++ )
            {
                DSForecasting.HistoricalCallDataRow row = rows[t] as DSForecasting.HistoricalCallDataRow;

                if( bMonday )
                {
                    int value = INVALID_VALUE;

                    // onOriginal picks the base. The historical count restarts from the source
                    // data, while the adjusted count builds on earlier changes. For example, with
                    // historical 40, adjusted 46 and +10%, the historical base gives 44 and the
                    // adjusted base gives 46 + 5 = 51.
                    if( onOriginal )
                    {
                        value = row.Monday_Historical_CallsOffered;
                    }
                    else
                    {
                        value = row.Monday_Adjusted_CallsOffered;
                    }
                    if( isFixed )
                    {
                        // Adds the amount rounded to a whole call. Math.Round uses banker's
                        // rounding here, so 2.5 becomes 2 and 3.5 becomes 4.
                        row.Monday_Adjusted_CallsOffered = value + Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    else if( isPercent )
                    {
                        // Adds value × amount / 100, with Convert.ToInt32 rounding the increment
                        // to the nearest whole call. For example, value 40 with amount 15 gives 40
                        // + 6 = 46, and amount -50 gives 20.
                        row.Monday_Adjusted_CallsOffered = value + Convert.ToInt32( Convert.ToDouble( value ) * ( amount / 100 ) );
                    }
                    else if( isAbsolute )
                    {
                        // Absolute mode replaces the value outright, so the base read above plays
                        // no part.
                        row.Monday_Adjusted_CallsOffered = Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    // A negative amount can push the count below zero. For example, 10 with a
                    // fixed -15 gives -5, which is raised to 0.
                    if( row.Monday_Adjusted_CallsOffered < 0 )
                    {
                        row.Monday_Adjusted_CallsOffered = 0;
                    }
                }
                // Each remaining weekday repeats the Monday steps on its own Historical and
                // Adjusted columns.
                if( bTuesday )
                {
                    int value = INVALID_VALUE;

                    if( onOriginal )
                    {
                        value = row.Tuesday_Historical_CallsOffered;
                    }
                    else
                    {
                        value = row.Tuesday_Adjusted_CallsOffered;
                    }
                    if( isFixed )
                    {
                        row.Tuesday_Adjusted_CallsOffered = value + Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    else if( isPercent )
                    {
                        row.Tuesday_Adjusted_CallsOffered = value + Convert.ToInt32( Convert.ToDouble( value ) * ( amount / 100 ) );
                    }
                    else if( isAbsolute )
                    {
                        row.Tuesday_Adjusted_CallsOffered = Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    if( row.Tuesday_Adjusted_CallsOffered < 0 )
                    {
                        row.Tuesday_Adjusted_CallsOffered = 0;
                    }
                }
                if( bWednesday )
                {
                    int value = INVALID_VALUE;

                    if( onOriginal )
                    {
                        value = row.Wednesday_Historical_CallsOffered;
                    }
                    else
                    {
                        value = row.Wednesday_Adjusted_CallsOffered;
                    }
                    if( isFixed )
                    {
                        row.Wednesday_Adjusted_CallsOffered = value + Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    else if( isPercent )
                    {
                        row.Wednesday_Adjusted_CallsOffered = value + Convert.ToInt32( Convert.ToDouble( value ) * ( amount / 100 ) );
                    }
                    else if( isAbsolute )
                    {
                        row.Wednesday_Adjusted_CallsOffered = Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    if( row.Wednesday_Adjusted_CallsOffered < 0 )
                    {
                        row.Wednesday_Adjusted_CallsOffered = 0;
                    }
                }
                if( bThursday )
                {
                    int value = INVALID_VALUE;

                    if( onOriginal )
                    {
                        value = row.Thursday_Historical_CallsOffered;
                    }
                    else
                    {
                        value = row.Thursday_Adjusted_CallsOffered;
                    }
                    if( isFixed )
                    {
                        row.Thursday_Adjusted_CallsOffered = value + Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    else if( isPercent )
                    {
                        row.Thursday_Adjusted_CallsOffered = value + Convert.ToInt32( Convert.ToDouble( value ) * ( amount / 100 ) );
                    }
                    else if( isAbsolute )
                    {
                        row.Thursday_Adjusted_CallsOffered = Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    if( row.Thursday_Adjusted_CallsOffered < 0 )
                    {
                        row.Thursday_Adjusted_CallsOffered = 0;
                    }
                }
                if( bFriday )
                {
                    int value = INVALID_VALUE;

                    if( onOriginal )
                    {
                        value = row.Friday_Historical_CallsOffered;
                    }
                    else
                    {
                        value = row.Friday_Adjusted_CallsOffered;
                    }
                    if( isFixed )
                    {
                        row.Friday_Adjusted_CallsOffered = value + Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    else if( isPercent )
                    {
                        row.Friday_Adjusted_CallsOffered = value + Convert.ToInt32( Convert.ToDouble( value ) * ( amount / 100 ) );
                    }
                    else if( isAbsolute )
                    {
                        row.Friday_Adjusted_CallsOffered = Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    if( row.Friday_Adjusted_CallsOffered < 0 )
                    {
                        row.Friday_Adjusted_CallsOffered = 0;
                    }

                }
                if( bSaturday )
                {
                    int value = INVALID_VALUE;

                    if( onOriginal )
                    {
                        value = row.Saturday_Historical_CallsOffered;
                    }
                    else
                    {
                        value = row.Saturday_Adjusted_CallsOffered;
                    }
                    if( isFixed )
                    {
                        row.Saturday_Adjusted_CallsOffered = value + Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    else if( isPercent )
                    {
                        row.Saturday_Adjusted_CallsOffered = value + Convert.ToInt32( Convert.ToDouble( value ) * ( amount / 100 ) );
                    }
                    else if( isAbsolute )
                    {
                        row.Saturday_Adjusted_CallsOffered = Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    if( row.Saturday_Adjusted_CallsOffered < 0 )
                    {
                        row.Saturday_Adjusted_CallsOffered = 0;
                    }

                }
                if( bSunday )
                {
                    int value = INVALID_VALUE;

                    if( onOriginal )
                    {
                        value = row.Sunday_Historical_CallsOffered;
                    }
                    else
                    {
                        value = row.Sunday_Adjusted_CallsOffered;
                    }
                    if( isFixed )
                    {
                        row.Sunday_Adjusted_CallsOffered = value + Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    else if( isPercent )
                    {
                        row.Sunday_Adjusted_CallsOffered = value + Convert.ToInt32( Convert.ToDouble( value ) * ( amount / 100 ) );
                    }
                    else if( isAbsolute )
                    {
                        row.Sunday_Adjusted_CallsOffered = Convert.ToInt32( System.Math.Round( amount, 0 ) );
                    }
                    if( row.Sunday_Adjusted_CallsOffered < 0 )
                    {
                        row.Sunday_Adjusted_CallsOffered = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Works like adjustCallsOffered on the Adjusted_AverageTalkTime columns, but with no time
        /// window and only on the single row picked below. The base choice, the mode order (fixed,
        /// percent, absolute) and the floor at 0 are the same. HistoricalCallData must have at
        /// least one row, or the Rows[0] lookup throws.
        /// </summary>
        private void adjustTalkTimes( bool bMonday, bool bTuesday, bool bWednesday, bool bThursday, 
            bool bFriday, bool bSaturday, bool bSunday, bool isFixed, bool isPercent,
            bool isAbsolute, float amount, bool onOriginal )
        {
            // Row 0 holds the per-weekday talk times that loadForecastingAverageTalkValues
            // loads. They are not tied to any interval.
            DSForecasting.HistoricalCallDataRow row = ForecastingData.HistoricalCallData.Rows[0] as DSForecasting.HistoricalCallDataRow;

            if (bMonday)
            {
                float value = INVALID_VALUE;

                if (onOriginal)
                {
                    value = row.Monday_Historical_AverageTalkTime;
                }
                else
                {
                    value = row.Monday_Adjusted_AverageTalkTime;
                }
                if (isFixed)
                {
                    // A fixed change adds the amount without rounding, e.g. 120 + 7.5 = 127.5.
                    row.Monday_Adjusted_AverageTalkTime = value + (float)amount;
                }
                else if (isPercent)
                {
                    // The percentage increment is rounded to a whole number before it is added. At
                    // +10%, 125 gives 12.5, which Convert.ToInt32 rounds to the even 12, so the
                    // result is 137.
                    row.Monday_Adjusted_AverageTalkTime = value + Convert.ToInt32(Convert.ToDouble(value) * (Convert.ToDouble(amount) / 100));

                }
                else if (isAbsolute)
                {
                    row.Monday_Adjusted_AverageTalkTime = (float)amount;

                }
                if (row.Monday_Adjusted_AverageTalkTime < 0)
                {
                    row.Monday_Adjusted_AverageTalkTime = 0;
                }

            }
            if (bTuesday)
            {
                float value = INVALID_VALUE;
                if (onOriginal)
                {
                    value = row.Tuesday_Historical_AverageTalkTime;
                }
                else
                {
                    value = row.Tuesday_Adjusted_AverageTalkTime;
                }
                if (isFixed)
                {
                    row.Tuesday_Adjusted_AverageTalkTime = value + (float)amount;
                }
                else if (isPercent)
                {
                    row.Tuesday_Adjusted_AverageTalkTime = value + Convert.ToInt32(Convert.ToDouble(value) * (Convert.ToDouble(amount) / 100));

                }
                else if (isAbsolute)
                {
                    row.Tuesday_Adjusted_AverageTalkTime = (float)amount;

                }
                if (row.Tuesday_Adjusted_AverageTalkTime < 0)
                {
                    row.Tuesday_Adjusted_AverageTalkTime = 0;
                }
            }

            if (bWednesday)
            {
                float value = INVALID_VALUE;

                if (onOriginal)
                {
                    value = row.Wednesday_Historical_AverageTalkTime;
                }
                else
                {
                    value = row.Wednesday_Adjusted_AverageTalkTime;
                }
                if (isFixed)
                {
                    row.Wednesday_Adjusted_AverageTalkTime = value + (float)amount;
                }
                else if (isPercent)
                {
                    row.Wednesday_Adjusted_AverageTalkTime = value + Convert.ToInt32(Convert.ToDouble(value) * (Convert.ToDouble(amount) / 100));

                }
                else if (isAbsolute)
                {
                    row.Wednesday_Adjusted_AverageTalkTime = (float)amount;
                }
                if (row.Wednesday_Adjusted_AverageTalkTime < 0)
                {
                    row.Wednesday_Adjusted_AverageTalkTime = 0;
                }

            }

            if (bThursday)
            {
                float value = INVALID_VALUE;
                if (onOriginal)
                {
                    value = row.Thursday_Historical_AverageTalkTime;
                }
                else
                {
                    value = row.Thursday_Adjusted_AverageTalkTime;
                }
                if (isFixed)
                {
                    row.Thursday_Adjusted_AverageTalkTime = value + (float)amount;
                }
                else if (isPercent)
                {
                    row.Thursday_Adjusted_AverageTalkTime = value + Convert.ToInt32(Convert.ToDouble(value) * (Convert.ToDouble(amount) / 100));

                }
                else if (isAbsolute)
                {
                    row.Thursday_Adjusted_AverageTalkTime = (float)amount;

                }
                if (row.Thursday_Adjusted_AverageTalkTime < 0)
                {
                    row.Thursday_Adjusted_AverageTalkTime = 0;
                }

            }
            if (bFriday)
            {
                float value = INVALID_VALUE;
                if (onOriginal)
                {
                    value = row.Friday_Historical_AverageTalkTime;
                }
                else
                {
                    value = row.Friday_Adjusted_AverageTalkTime;
                }
                if (isFixed)
                {
                    row.Friday_Adjusted_AverageTalkTime = value + (float)amount;
                }
                else if (isPercent)
                {
                    row.Friday_Adjusted_AverageTalkTime = value + Convert.ToInt32(Convert.ToDouble(value) * (Convert.ToDouble(amount) / 100));

                }
                else if (isAbsolute)
                {
                    row.Friday_Adjusted_AverageTalkTime = (float)amount;

                }
                if (row.Friday_Adjusted_AverageTalkTime < 0)
                {
                    row.Friday_Adjusted_AverageTalkTime = 0;
                }

            }
            if (bSaturday)
            {
                float value = INVALID_VALUE;
                if (onOriginal)
                {
                    value = row.Saturday_Historical_AverageTalkTime;
                }
                else
                {
                    value = row.Saturday_Adjusted_AverageTalkTime;
                }
                if (isFixed)
                {
                    row.Saturday_Adjusted_AverageTalkTime = value + (float)amount;
                }
                else if (isPercent)
                {
                    row.Saturday_Adjusted_AverageTalkTime = value + Convert.ToInt32(Convert.ToDouble(value) * (Convert.ToDouble(amount) / 100));

                }
                else if (isAbsolute)
                {
                    row.Saturday_Adjusted_AverageTalkTime = (float)amount;

                }
                if (row.Saturday_Adjusted_AverageTalkTime < 0)
                {
                    row.Saturday_Adjusted_AverageTalkTime = 0;
                }

            }
            if (bSunday)
            {
                float value = INVALID_VALUE;

                if (onOriginal)
                {
                    value = row.Sunday_Historical_AverageTalkTime;
                }
                else
                {
                    value = row.Sunday_Adjusted_AverageTalkTime;
                }
                if (isFixed)
                {
                    row.Sunday_Adjusted_AverageTalkTime = value + (float)amount;
                }
                else if (isPercent)
                {
                    row.Sunday_Adjusted_AverageTalkTime = value + Convert.ToInt32(Convert.ToDouble(value) * (Convert.ToDouble(amount) / 100));

                }
                else if (isAbsolute)
                {
                    row.Sunday_Adjusted_AverageTalkTime = (float)amount;

                }
                if (row.Sunday_Adjusted_AverageTalkTime < 0)
                {
                    row.Sunday_Adjusted_AverageTalkTime = 0;
                }

            }
            if( row != null )
            {
                // AcceptChanges on the table commits every pending row edit in it, including any
                // earlier calls-offered changes, and leaves all rows Unchanged.
                this.ForecastingData.HistoricalCallData.AcceptChanges();
            }
        }
        
        /// <summary>
        /// Builds a detached typed table with one row for each row of the report's "ReportData"
        /// table. Each weekday's required agents, manned agents and calls offered are copied into
        /// both the Historical and the Adjusted columns, except that Adjusted_AgentsRequired starts
        /// at 0. Manned agents arrive as a double and are rounded with banker's rounding, so 2.5
        /// becomes 2 and 3.5 becomes 4. The caller merges the returned table into ForecastingData.
        /// </summary>
        private DSForecasting.HistoricalCallDataDataTable getHistoricalData()
        {
            int agents;
            int calls;
            double agentsscheduled = 0;
            agents = calls = 0;
            // A fresh table rather than ForecastingData's own, so building it leaves the dataset
            // untouched until the caller merges it.
            DSForecasting.HistoricalCallDataDataTable table = new DSForecasting.HistoricalCallDataDataTable();
            // Each source row must have every column named below, or the DataRow indexer throws
            // ArgumentException.
            foreach ( DataRow row in this.ReportData.Tables[C_REPORT_DATA].Rows )
            {
                
                DSForecasting.HistoricalCallDataRow localRow = table.NewHistoricalCallDataRow();
                // Text such as "09:15" becomes today's date at that time, so every row shares one
                // date that the time filters in adjustCallsOffered compare against.
                localRow.StartTime = ConvertStartTimeString(row["starttime"].ToString());

                // TryParse writes 0 when a cell is empty, DBNull or not a number. A bad cell
                // therefore yields 0 instead of carrying over the previous day's value.
                int.TryParse( row["Monday_AgentsRequired"].ToString(), out agents );
                double.TryParse(row["Monday_MannedAgents"].ToString(), out agentsscheduled);
                int.TryParse(row["Monday_CallsOffered"].ToString(), out calls);
                
                localRow.Monday_Historical_AgentsRequired = agents ;
                localRow.Monday_Historical_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Monday_Historical_CallsOffered = calls;
                // Required agents on the adjusted side start at 0. The other adjusted columns
                // start equal to their historical values.
                localRow.Monday_Adjusted_AgentsRequired = 0;
                localRow.Monday_Adjusted_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Monday_Adjusted_CallsOffered = calls;

                int.TryParse(row["Tuesday_AgentsRequired"].ToString(), out agents);
                double.TryParse(row["Tuesday_MannedAgents"].ToString(), out agentsscheduled);
                int.TryParse(row["Tuesday_CallsOffered"].ToString(), out calls);

                localRow.Tuesday_Historical_AgentsRequired = agents;
                localRow.Tuesday_Historical_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Tuesday_Historical_CallsOffered = calls;
                localRow.Tuesday_Adjusted_AgentsRequired = 0;
                localRow.Tuesday_Adjusted_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Tuesday_Adjusted_CallsOffered = calls;

                int.TryParse(row["Wednesday_AgentsRequired"].ToString(), out agents);
                double.TryParse(row["Wednesday_MannedAgents"].ToString(), out agentsscheduled);
                int.TryParse(row["Wednesday_CallsOffered"].ToString(), out calls);
                localRow.Wednesday_Historical_AgentsRequired = agents;
                localRow.Wednesday_Historical_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Wednesday_Historical_CallsOffered = calls;
                localRow.Wednesday_Adjusted_AgentsRequired = 0;
                localRow.Wednesday_Adjusted_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Wednesday_Adjusted_CallsOffered = calls;

                int.TryParse(row["Thursday_AgentsRequired"].ToString(), out agents);
                double.TryParse(row["Thursday_MannedAgents"].ToString(), out agentsscheduled);
                int.TryParse(row["Thursday_CallsOffered"].ToString(), out calls);
                localRow.Thursday_Historical_AgentsRequired = agents;
                localRow.Thursday_Historical_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Thursday_Historical_CallsOffered = calls;
                localRow.Thursday_Adjusted_AgentsRequired = 0;
                localRow.Thursday_Adjusted_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Thursday_Adjusted_CallsOffered = calls;

                int.TryParse(row["Friday_AgentsRequired"].ToString(), out agents);
                double.TryParse(row["Friday_MannedAgents"].ToString(), out agentsscheduled);
                int.TryParse(row["Friday_CallsOffered"].ToString(), out calls);
                localRow.Friday_Historical_AgentsRequired = agents;
                localRow.Friday_Historical_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Friday_Historical_CallsOffered = calls;
                localRow.Friday_Adjusted_AgentsRequired = 0;
                localRow.Friday_Adjusted_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Friday_Adjusted_CallsOffered = calls;

                int.TryParse(row["Saturday_AgentsRequired"].ToString(), out agents);
                double.TryParse(row["Saturday_MannedAgents"].ToString(), out agentsscheduled);
                int.TryParse(row["Saturday_CallsOffered"].ToString(), out calls);
                localRow.Saturday_Historical_AgentsRequired = agents;
                localRow.Saturday_Historical_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Saturday_Historical_CallsOffered = calls;
                localRow.Saturday_Adjusted_AgentsRequired = 0;
                localRow.Saturday_Adjusted_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Saturday_Adjusted_CallsOffered = calls;

                int.TryParse(row["Sunday_AgentsRequired"].ToString(), out agents);
                double.TryParse(row["Sunday_MannedAgents"].ToString(), out agentsscheduled);
                int.TryParse(row["Sunday_CallsOffered"].ToString(), out calls);
                
                localRow.Sunday_Historical_AgentsRequired = agents;
                localRow.Sunday_Historical_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Sunday_Historical_CallsOffered = calls;
                localRow.Sunday_Adjusted_AgentsRequired = 0;
                localRow.Sunday_Adjusted_AgentsScheduled = (int)System.Math.Round(agentsscheduled);
                localRow.Sunday_Adjusted_CallsOffered = calls;
                // Rows are added in source order, so the first report row becomes row 0 of this
                // table.
                table.AddHistoricalCallDataRow(localRow);
            }
            return table;
        }

        private void loadForecastingServiceObjectives()
        {
            // Creates the dataset when it is null, so this step can run before
            // loadForecastingDataset has set one up.
            if( this.ForecastingData == null )
            {
                this.ForecastingData = new DSForecasting();
            }
            // The row is built only when ServiceTargets is empty, so an existing row and any
            // adjusted values in it are kept. Row 0 of "ServiceObjectives" must exist, or Rows[0]
            // throws. Each target is stored as both Original and Adjusted, and a value that fails
            // to parse becomes 0.
            if (this.ForecastingData.ServiceTargets.Rows.Count <= 0)
            {
                DSForecasting.ServiceTargetsRow newRow = this.ForecastingData.ServiceTargets.NewServiceTargetsRow();
                // Interval comes from this object's property, not from the report.
                newRow.Interval = Interval;

                float localfloat = 0.0F;
                float.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["AgentEfficiency"].ToString(), out localfloat);
				newRow.Original_AgentEfficiency = localfloat;
                newRow.Adjusted_AgentEfficiency = localfloat;
                int localint = 0;
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["ServiceLevelTime"].ToString(), out localint);
                newRow.Original_ServiceLevel = localint;
                newRow.Adjusted_ServiceLevel = localint;
                float.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["ServiceLevelPercent"].ToString(), out localfloat);
                newRow.Original_ServiceLevelPercentage = localfloat;
                newRow.Adjusted_ServiceLevelPercentage = localfloat;
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["WrapUpTime"].ToString(), out localint);
                newRow.Original_WrapUp = localint;
                newRow.Adjusted_WrapUp = localint;
                this.ForecastingData.ServiceTargets.Rows.Add(newRow);
				// AcceptChanges on the whole dataset marks every table's rows Unchanged, including
				// the merged historical rows.
				this.ForecastingData.AcceptChanges();
            }
        }

        /// <summary>
        /// This fills the per-weekday talk-time values on row 0 of HistoricalCallData. When the
        /// table has no rows, a new row is built and added. After loadForecastingDataset merges
        /// interval rows, the values are written onto the first interval row.
        /// </summary>
        private void loadForecastingAverageTalkValues()
        {
            // isNewRow decides at the end whether the row must be added. An existing row is edited
            // in place.
            bool isNewRow = this.ForecastingData.HistoricalCallData.Rows.Count <= 0;
            {
                DSForecasting.HistoricalCallDataRow row = isNewRow ? this.ForecastingData.HistoricalCallData.NewHistoricalCallDataRow() : this.ForecastingData.HistoricalCallData.Rows[0] as DSForecasting.HistoricalCallDataRow;

                int localMonTotalTalkTime;
                int localTueTotalTalkTime;
                int localWedTotalTalkTime;
                int localThursTotalTalkTime;
                int localFriTotalTalkTime;
                int localSatTotalTalkTime;
                int localSunTotalTalkTime;
                localMonTotalTalkTime=localTueTotalTalkTime=localWedTotalTalkTime=localThursTotalTalkTime=localFriTotalTalkTime=localSatTotalTalkTime=localSunTotalTalkTime = 0;
                // Talk totals and answered counts come from row 0 of "ServiceObjectives". A
                // missing or non-numeric value parses to 0.
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Monday_TotalTalkTime"].ToString(), out localMonTotalTalkTime);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Tuesday_TotalTalkTime"].ToString(), out localTueTotalTalkTime);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Wednesday_TotalTalkTime"].ToString(), out localWedTotalTalkTime);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Thursday_TotalTalkTime"].ToString(), out localThursTotalTalkTime);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Friday_TotalTalkTime"].ToString(), out localFriTotalTalkTime);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Saturday_TotalTalkTime"].ToString(), out localSatTotalTalkTime);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Sunday_TotalTalkTime"].ToString(), out localSunTotalTalkTime);

                int localMonAnsweredCalls;
                int localTueAnsweredCalls;
                int localWedAnsweredCalls;
                int localThursAnsweredCalls;
                int localFriAnsweredCalls;
                int localSatAnsweredCalls;
                int localSunAnsweredCalls;
                localMonAnsweredCalls = localTueAnsweredCalls = localWedAnsweredCalls = localThursAnsweredCalls = localFriAnsweredCalls = localSatAnsweredCalls = localSunAnsweredCalls = 0;

                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Monday_CallsAnswered"].ToString(), out localMonAnsweredCalls);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Tuesday_CallsAnswered"].ToString(), out localTueAnsweredCalls);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Wednesday_CallsAnswered"].ToString(), out localWedAnsweredCalls);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Thursday_CallsAnswered"].ToString(), out localThursAnsweredCalls);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Friday_CallsAnswered"].ToString(), out localFriAnsweredCalls);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Saturday_CallsAnswered"].ToString(), out localSatAnsweredCalls);
                int.TryParse(this.ReportData.Tables[C_SERVICE].Rows[0]["Sunday_CallsAnswered"].ToString(), out localSunAnsweredCalls);

                // Average talk time is total talk divided by answered calls, rounded to a whole
                // number by Convert.ToInt32 and stored as a float. For example, 3700 / 30 = 123.33
                // gives 123. Zero answered calls gives 0, which also avoids dividing by zero.
                row.Monday_Historical_AverageTalkTime = (float)(localMonAnsweredCalls > 0 ? Convert.ToInt32(Convert.ToSingle(localMonTotalTalkTime) / Convert.ToSingle(localMonAnsweredCalls)) : 0);
                row.Tuesday_Historical_AverageTalkTime = (float)(localTueAnsweredCalls > 0 ? Convert.ToInt32(Convert.ToSingle(localTueTotalTalkTime) / Convert.ToSingle(localTueAnsweredCalls)) : 0);
                row.Wednesday_Historical_AverageTalkTime = (float)(localWedAnsweredCalls > 0 ? Convert.ToInt32(Convert.ToSingle(localWedTotalTalkTime) / Convert.ToSingle(localWedAnsweredCalls)) : 0);
                row.Thursday_Historical_AverageTalkTime = (float)(localThursAnsweredCalls > 0 ? Convert.ToInt32(Convert.ToSingle(localThursTotalTalkTime) / Convert.ToSingle(localThursAnsweredCalls)) : 0);
                row.Friday_Historical_AverageTalkTime = (float)(localFriAnsweredCalls > 0 ? Convert.ToInt32(Convert.ToSingle(localFriTotalTalkTime) / Convert.ToSingle(localFriAnsweredCalls)) : 0);
                row.Saturday_Historical_AverageTalkTime = (float)(localSatAnsweredCalls > 0 ? Convert.ToInt32(Convert.ToSingle(localSatTotalTalkTime) / Convert.ToSingle(localSatAnsweredCalls)) : 0);
                row.Sunday_Historical_AverageTalkTime = (float)(localSunAnsweredCalls > 0 ? Convert.ToInt32(Convert.ToSingle(localSunTotalTalkTime) / Convert.ToSingle(localSunAnsweredCalls)) : 0);

                // Adjusted starts equal to Historical, so adjustTalkTimes with onOriginal false
                // first builds on the historical figure.
                row.Monday_Adjusted_AverageTalkTime = row.Monday_Historical_AverageTalkTime;
                row.Tuesday_Adjusted_AverageTalkTime = row.Tuesday_Historical_AverageTalkTime;
                row.Wednesday_Adjusted_AverageTalkTime = row.Wednesday_Historical_AverageTalkTime;
                row.Thursday_Adjusted_AverageTalkTime = row.Thursday_Historical_AverageTalkTime;
                row.Friday_Adjusted_AverageTalkTime = row.Friday_Historical_AverageTalkTime;
                row.Saturday_Adjusted_AverageTalkTime = row.Saturday_Historical_AverageTalkTime;
                row.Sunday_Adjusted_AverageTalkTime = row.Sunday_Historical_AverageTalkTime;

                if (isNewRow)
                {
                    this.ForecastingData.HistoricalCallData.AddHistoricalCallDataRow(row);
                }
            }
            // Commits the edited values, and the added row when there is one, for the whole
            // dataset.
            this.ForecastingData.AcceptChanges();

        }

        /// <summary>
        /// Rebuilds ForecastingData from ReportData. Clear empties every table first, which drops
        /// earlier adjustments and makes loadForecastingServiceObjectives always create a fresh
        /// targets row. The merge has to come before the talk-time step so that the talk values
        /// land on the first interval row rather than on a row of their own. Afterwards the
        /// service-level percentage is kept between 1 and 100.
        /// </summary>
        private void loadForecastingDataset()
        {
            if( this.ForecastingData == null )
            {
                this.ForecastingData = new DSForecasting();
            }
            this.ForecastingData.Clear();
            // Merge adds the freshly built interval rows into the cleared HistoricalCallData.
            this.ForecastingData.Merge( this.getHistoricalData() );
            this.loadForecastingServiceObjectives();
            this.loadForecastingAverageTalkValues();

            // A report value of 150 becomes 100 in both Original and Adjusted, 80 is left as it
            // is, and 0 or a failed parse becomes 1. Values between 0 and 1, such as 0.5, are also
            // raised to 1.
            decimal servicepercentage = Convert.ToDecimal(this.ForecastingData.ServiceTargets[0].Original_ServiceLevelPercentage);
            
            if (servicepercentage > MAX_SERVICE_LEVEL_PERCENTAGE_VALUE)
            {
                this.ForecastingData.ServiceTargets[0].Original_ServiceLevelPercentage = 100;
                this.ForecastingData.ServiceTargets[0].Adjusted_ServiceLevelPercentage = 100;
            }
            else if( servicepercentage < 1 )
            {
                this.ForecastingData.ServiceTargets[0].Original_ServiceLevelPercentage = 1;
                this.ForecastingData.ServiceTargets[0].Adjusted_ServiceLevelPercentage = 1;
            }

            float original_servicelevel = Convert.ToSingle( this.ForecastingData.ServiceTargets[0].Original_ServiceLevel );
        }

        /// <summary>
        /// Copies ForecastingData back into ReportData. Each interval row is matched to the report
        /// row whose Starttime text equals its own time in "HH:mm" form. When several rows match
        /// only the first is written, and when none match the interval is skipped. Historical
        /// figures go to the original columns and Adjusted figures to the Current columns.
        /// </summary>
        private void adjustReportData()
        {
            foreach( DSForecasting.HistoricalCallDataRow row in this.ForecastingData.HistoricalCallData )
            {
                // The filter compares text, so a report row stored as "9:15" would not match
                // "09:15".
                DataRow[] returnRow = this.ReportData.Tables[C_REPORT_DATA].Select( string.Format( "Starttime = '{0}'", row.StartTime.ToString( "HH:mm" ) ) );
                if( returnRow.Length != 0 )
                {
                    returnRow[ 0 ]["Monday_CallsOffered"] = row.Monday_Historical_CallsOffered;
                    returnRow[ 0 ]["Monday_MannedAgents"] = row.Monday_Historical_AgentsScheduled;
                    returnRow[ 0 ]["Monday_CurrentOffered"] = row.Monday_Adjusted_CallsOffered;
                    returnRow[ 0 ]["Monday_AgentsRequired"] = row.Monday_Historical_AgentsRequired;
                    returnRow[ 0 ]["Monday_CurrentAgentsRequired"] = row.Monday_Adjusted_AgentsRequired;
                    returnRow[ 0 ]["Tuesday_CallsOffered"] = row.Tuesday_Historical_CallsOffered;
                    returnRow[ 0 ]["Tuesday_MannedAgents"] = row.Tuesday_Historical_AgentsScheduled;
                    returnRow[ 0 ]["Tuesday_CurrentOffered"] = row.Tuesday_Adjusted_CallsOffered;
                    returnRow[ 0 ]["Tuesday_AgentsRequired"] = row.Tuesday_Historical_AgentsRequired;
                    returnRow[ 0 ]["Tuesday_CurrentAgentsRequired"] = row.Tuesday_Adjusted_AgentsRequired;
                    returnRow[ 0 ]["Wednesday_CallsOffered"] = row.Wednesday_Historical_CallsOffered;
                    returnRow[ 0 ]["Wednesday_MannedAgents"] = row.Wednesday_Historical_AgentsScheduled;
                    returnRow[ 0 ]["Wednesday_CurrentOffered"] = row.Wednesday_Adjusted_CallsOffered;
                    returnRow[ 0 ]["Wednesday_AgentsRequired"] = row.Wednesday_Historical_AgentsRequired;
                    returnRow[ 0 ]["Wednesday_CurrentAgentsRequired"] = row.Wednesday_Adjusted_AgentsRequired;
                    returnRow[ 0 ]["Thursday_CallsOffered"] = row.Thursday_Historical_CallsOffered;
                    returnRow[ 0 ]["Thursday_MannedAgents"] = row.Thursday_Historical_AgentsScheduled;
                    returnRow[ 0 ]["Thursday_CurrentOffered"] = row.Thursday_Adjusted_CallsOffered;
                    returnRow[ 0 ]["Thursday_AgentsRequired"] = row.Thursday_Historical_AgentsRequired;
                    returnRow[ 0 ]["Thursday_CurrentAgentsRequired"] = row.Thursday_Adjusted_AgentsRequired;
                    returnRow[ 0 ]["Friday_CallsOffered"] = row.Friday_Historical_CallsOffered;
                    returnRow[ 0 ]["Friday_MannedAgents"] = row.Friday_Historical_AgentsScheduled;
                    returnRow[ 0 ]["Friday_CurrentOffered"] = row.Friday_Adjusted_CallsOffered;
                    returnRow[ 0 ]["Friday_AgentsRequired"] = row.Friday_Historical_AgentsRequired;
                    returnRow[ 0 ]["Friday_CurrentAgentsRequired"] = row.Friday_Adjusted_AgentsRequired;
                    returnRow[ 0 ]["Saturday_CallsOffered"] = row.Saturday_Historical_CallsOffered;
                    returnRow[ 0 ]["Saturday_MannedAgents"] = row.Saturday_Historical_AgentsScheduled;
                    returnRow[ 0 ]["Saturday_CurrentOffered"] = row.Saturday_Adjusted_CallsOffered;
                    returnRow[ 0 ]["Saturday_AgentsRequired"] = row.Saturday_Historical_AgentsRequired;
                    returnRow[ 0 ]["Saturday_CurrentAgentsRequired"] = row.Saturday_Adjusted_AgentsRequired;
                    returnRow[ 0 ]["Sunday_CallsOffered"] = row.Sunday_Historical_CallsOffered;
                    returnRow[ 0 ]["Sunday_MannedAgents"] = row.Sunday_Historical_AgentsScheduled;
                    returnRow[ 0 ]["Sunday_CurrentOffered"] = row.Sunday_Adjusted_CallsOffered;
                    returnRow[ 0 ]["Sunday_AgentsRequired"] = row.Sunday_Historical_AgentsRequired;
                    returnRow[ 0 ]["Sunday_CurrentAgentsRequired"] = row.Sunday_Adjusted_AgentsRequired;
                }
            }
            // Row 0 carries the weekday talk times that loadForecastingAverageTalkValues loads and
            // adjustTalkTimes changes. They are written to row 0 of "ServiceObjectives".
            DSForecasting.HistoricalCallDataRow localRow = this.ForecastingData.HistoricalCallData.Rows[0] as DSForecasting.HistoricalCallDataRow;

            this.ReportData.Tables[C_SERVICE].Rows[0]["MondayAverageTalk"] = localRow.Monday_Adjusted_AverageTalkTime;
            this.ReportData.Tables[C_SERVICE].Rows[0]["TuesdayAverageTalk"] = localRow.Tuesday_Adjusted_AverageTalkTime;
            this.ReportData.Tables[C_SERVICE].Rows[0]["WednesdayAverageTalk"] = localRow.Wednesday_Adjusted_AverageTalkTime;
            this.ReportData.Tables[C_SERVICE].Rows[0]["ThursdayAverageTalk"] = localRow.Thursday_Adjusted_AverageTalkTime;
            this.ReportData.Tables[C_SERVICE].Rows[0]["FridayAverageTalk"] = localRow.Friday_Adjusted_AverageTalkTime;
            this.ReportData.Tables[C_SERVICE].Rows[0]["SaturdayAverageTalk"] = localRow.Saturday_Adjusted_AverageTalkTime;
            this.ReportData.Tables[C_SERVICE].Rows[0]["SundayAverageTalk"] = localRow.Sunday_Adjusted_AverageTalkTime;
            // Commits the written values so ReportData reports no pending changes.
            this.ReportData.AcceptChanges();

        }
        
        /// <summary>
        /// Adds the seven weekday sums of CallsOffered over all rows of the report table, e.g.
        /// seven days of 300 calls give 2100. It reads the original CallsOffered columns, which
        /// adjustReportData refills with historical counts, not the adjusted ones. An empty table
        /// makes Sum yield DBNull, which Convert.ToInt32 rejects with InvalidCastException, so the
        /// table needs rows.
        /// </summary>
        private int getWeeklyTotals()
        {
            return Convert.ToInt32( this.ReportData.Tables[C_REPORT_DATA].Compute( "Sum(Monday_CallsOffered)", "" ) )
                + Convert.ToInt32( this.ReportData.Tables[C_REPORT_DATA].Compute( "Sum(Tuesday_CallsOffered)", "" ) )
                + Convert.ToInt32( this.ReportData.Tables[C_REPORT_DATA].Compute( "Sum(Wednesday_CallsOffered)", "" ) )
                + Convert.ToInt32( this.ReportData.Tables[C_REPORT_DATA].Compute( "Sum(Thursday_CallsOffered)", "" ) )
                + Convert.ToInt32( this.ReportData.Tables[C_REPORT_DATA].Compute( "Sum(Friday_CallsOffered)", "" ) )
                + Convert.ToInt32( this.ReportData.Tables[C_REPORT_DATA].Compute( "Sum(Saturday_CallsOffered)", "" ) )
                + Convert.ToInt32( this.ReportData.Tables[C_REPORT_DATA].Compute( "Sum(Sunday_CallsOffered)", "" ) );
        }

        /// <summary>
        /// Spreads a weekly-total change over every weekday in the report window. In percent mode
        /// the option value is the percentage itself. Otherwise it is a target total, which is
        /// turned into the percentage that scales the current total to it. Either way the change is
        /// applied as a percent change. Nothing happens when the option value or the current total
        /// is 0 or below, so a negative percentage is ignored as well.
        /// </summary>
        private void processWeeklyTotalsSettings()
        {
            // The report window is moved onto today's date to line up with the row start times
            // from ConvertStartTimeString.
            DateTime startTime = new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this.ReportStartTime.Hour, this.ReportStartTime.Minute, 0 );
             DateTime endTime = new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this.ReportEndTime.Hour, this.ReportEndTime.Minute, 0 );

             double amount = UserOptions.WeeklyTotalChangeValue();

             int originalCalls = this.getWeeklyTotals();
             int workingTotalCalls = originalCalls;
             double percentageAmount = 0;
             
             if ( amount > 0 && originalCalls > 0)
             {
                if( this.UserOptions.MarkupWeeklyTotalsByPercent() == true )
                {
                    // Percent mode passes the amount straight through with the user's choice of
                    // base, e.g. 10 adds 10% to each selected interval.
                    this.adjustCallsOffered( startTime, endTime, true, true, true, true, true, true, true, false, true, false, amount, this.UserOptions.HistoricalChangesToWeeklyTotals() );
                }
                else
                {
                    if( this.UserOptions.HistoricalChangesToWeeklyTotals() == true )
                    {
                        // workingTotalCalls equals originalCalls here, so both branches compute
                        // the same percentage and differ only in the base they apply it to. A
                        // target of 2300 over a total of 2000 gives (2300 / 2000 - 1) × 100 = 15,
                        // so each interval rises by 15%, while a target of 1800 gives -10. Each
                        // interval rounds its own increment, so the new total can end up a few
                        // calls off the target.
                        percentageAmount = ( ( Convert.ToDouble( amount ) / Convert.ToDouble( workingTotalCalls ) ) - 1 ) * 100;
                        this.adjustCallsOffered( startTime, endTime, true, true, true, true, true, true, true, false, true, false, percentageAmount, true );
                    }
                    else
                    {
                        percentageAmount = ( ( Convert.ToDouble( amount ) / Convert.ToDouble( originalCalls ) ) - 1 ) * 100;
                        this.adjustCallsOffered( startTime, endTime, true, true, true, true, true, true, true, false, true, false, percentageAmount, false );
                    }
                }
            }
        }
        #endregion

        #region "Utility methods"
        /// <summary>
        /// Parses a whole number and gives 0 for an empty string or for text that isn't an integer.
        /// For example, "12" gives 12, while "2.5" and "abc" give 0. A null string throws at the
        /// Length check.
        /// </summary>
        private static int ConvertString(string value)
        {
            int ans = 0;
            if (value.Length > 0)
            {
                int.TryParse(value, out ans);
            }
            return ans;

        }

        /// <summary>
        /// Turns "HH:mm" text into today's date at that time, e.g. "09:30" gives today at 09:30.
        /// Empty text or text without a colon gives today's midnight. A part that fails to parse
        /// counts as 0, and anything after a second colon is ignored. An hour above 23 or a minute
        /// above 59 makes the DateTime constructor throw.
        /// </summary>
        private static DateTime ConvertStartTimeString(string value)
        {
            int hour, min;
            hour = min = 0;

            if (value.Length > 0 && value.Contains(":"))
            {
                string[] s = value.Split(':');
                int.TryParse(s[0], out hour);
                int.TryParse(s[1], out min);
            }

            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,  hour, min, 0);
        }
        
        /// <summary>
        /// Reads the calls-offered options and passes them to adjustCallsOffered. These are the
        /// seven day flags, the three mode flags as isFixed, isPercent and isAbsolute, the amount
        /// and the base choice. The amount is parsed as a whole number, so fractional text becomes
        /// 0. ServiceTargets needs a row, because ServiceTargets[0] is read.
        /// </summary>
        private void processCallsOfferedSettings(ForecastOptions callsOfferedModification)
        {
            bool[] callsOfferedDays = callsOfferedModification.ApplyCallsOfferedDays();
            bool markupCallsOfferedByValue = callsOfferedModification.MarkupCallsOfferedByValue();
            bool markupCallsOfferedByPercent = callsOfferedModification.MarkupCallsOfferedByPercent();
            bool markupCallsOfferedToValue = callsOfferedModification.MarkupCallsOfferedToValue();
            int multiplier = ConvertString(callsOfferedModification.ModifyCallsOfferedValue);


            int interval = ForecastingData.ServiceTargets[0].Interval;
            bool originalChangesToCallsOffered = callsOfferedModification.HistoricalChangesToCallsOffered();
            DateTime startTime = callsOfferedModification.StartTime();
            // Start and end keep only their hour and minute, on today's date, which matches the
            // dates given to the row start times. A range of 22:00-06:00 therefore becomes a
            // wrapping window.
            startTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, startTime.Hour, startTime.Minute, 0);
            DateTime endTime = callsOfferedModification.EndTime();
            endTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, endTime.Hour, endTime.Minute, 0);
            
            bool monday;
            bool tuesday;
            bool wednesday;
            bool thursday;
            bool friday;
            bool saturday;
            bool sunday;

            monday = callsOfferedDays[MONDAY_POSITION];
            tuesday = callsOfferedDays[TUESDAY_POSITION];
            wednesday = callsOfferedDays[WEDNESDAY_POSITION];
            thursday = callsOfferedDays[THURSDAY_POSITION];
            friday = callsOfferedDays[FRIDAY_POSITION];
            saturday = callsOfferedDays[SATURDAY_POSITION];
            sunday = callsOfferedDays[SUNDAY_POSITION];

            // Example: Monday only, percent mode, amount 20, historical base, 09:00-10:00. The
            // four Monday rows from 09:00 to 09:45 each get their historical count plus 20%.
            this.adjustCallsOffered(startTime, endTime, monday, tuesday, wednesday,  thursday, friday, saturday, sunday, markupCallsOfferedByValue, markupCallsOfferedByPercent, markupCallsOfferedToValue, multiplier, originalChangesToCallsOffered);

        }

        /// <summary>
        /// Reads the talk-time options and passes them to adjustTalkTimes with the seven day flags,
        /// the three mode flags and a float amount. No time window applies, since talk times are
        /// stored once per weekday.
        /// </summary>
        private void processTalkTimeSettings(ForecastOptions talkTimeModification)
        {
            bool[] talkTimeDays = talkTimeModification.ApplyTalkTimeDays();
            bool markupAverageTalkByValue = talkTimeModification.MarkupAverageTalkByValue();
            bool markupAverageTalkByPercent = talkTimeModification.MarkupAverageTalkByPercent();
            bool markupAverageTalkToValue = talkTimeModification.MarkupAverageTalkToValue();
            float amount = talkTimeModification.AverageTalkTimeAsFloat();

            bool originalChangesToAverageTalkTime = talkTimeModification.HistoricalChangesToAverageTalkTime();

            // Absolute mode ignores the base, so forcing onOriginal changes the outcome only when
            // isFixed or isPercent is also set, since adjustTalkTimes checks those first.
            if (markupAverageTalkToValue)
            {
                originalChangesToAverageTalkTime=true;
            }

            bool monday;
            bool tuesday;
            bool wednesday;
            bool thursday;
            bool friday;
            bool saturday;
            bool sunday;

            monday = talkTimeDays[MONDAY_POSITION];
            tuesday = talkTimeDays[TUESDAY_POSITION];
            wednesday = talkTimeDays[WEDNESDAY_POSITION];
            thursday = talkTimeDays[THURSDAY_POSITION];
            friday = talkTimeDays[FRIDAY_POSITION];
            saturday = talkTimeDays[SATURDAY_POSITION];
            sunday = talkTimeDays[SUNDAY_POSITION];

            this.adjustTalkTimes(monday, tuesday, wednesday, thursday, friday, saturday, sunday,
               markupAverageTalkByValue, markupAverageTalkByPercent, markupAverageTalkToValue, amount, originalChangesToAverageTalkTime);
        }
        #endregion
    }
}
