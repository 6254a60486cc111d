/*
 * Writes a plain-text report to a TextWriter. PrepareForReporting prints a version header, the
 * start time, the date range and the data source, and each later Report call adds one result
 * block. FindStartDate and FindEndDate reduce the date list to its earliest and latest entries for
 * the range line. The writer is never flushed or closed here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class StreamReporter : Reporter
    {
        protected TextWriter ReportStream;
        /// <summary>
        /// Shared with SummarizeReporter, which fills it from a different plugin directory.
        /// </summary>
        protected PrintValidatorVersion validatorVersionInfo = new PrintValidatorVersion();

        public StreamReporter( TextWriter reportStream )
        {
            ReportStream = reportStream;
        }
        
        /// <summary>
        /// Prints "ResultType: TestLabel - Text". Each additional detail follows, indented five
        /// spaces, with the raw text of its records indented six. A blank line follows each detail,
        /// and one more follows the result.
        /// </summary>
        public virtual void Report( ValidationResult result )
        {
            ReportStream.WriteLine( result.ResultType + ": " + result.TestLabel + " - " + result.Text );
            if( result.AdditionalDetails.Count > 0 )
            {
                foreach( ValidationResult.AdditionalDetail additionalDetail in result.AdditionalDetails )
                {
                    ReportStream.WriteLine("     " + additionalDetail);
                    foreach( var record in additionalDetail.AssociatedRecords )
                    {
                        ReportStream.WriteLine("      " + record.RawRecord);
                    }
                    ReportStream.WriteLine();                    
                }
            }
            ReportStream.WriteLine();
        }

        public void PrepareForReporting( List<DateTime> dates , string targetDataName )
        {
            validatorVersionInfo.GetValidationVersion();
            validatorVersionInfo.AddVersionHeader(ReportStream);

            ReportStream.WriteLine( "============================================" );
            ReportStream.WriteLine( "Test started at " + DateTime.Now.ToShortTimeString() );
            // The list must hold at least one date; a first entry of DateTime.MinValue marks a run
            // over all data.
            if( dates[0] == DateTime.MinValue )
            {
                ReportStream.WriteLine( "Looking for problems in all data" );
            }
            else
            {
                WriteTestDates( dates );
            }
            ReportStream.WriteLine( "Testing data from \"" + targetDataName + "\"" );
            ReportStream.WriteLine( "============================================" );
        }
        
        public void FinishReporting()
        {
        }
        
        /// <summary>
        /// Prints one date when start and end are equal, and a "from ... to ..." range otherwise.
        /// </summary>
        protected void WriteTestDates( IEnumerable<DateTime> dates )
        {
            DateTime startDate = FindStartDate( dates );
            DateTime endDate = FindEndDate( dates );
            ReportStream.Write( "Looking for problems in data from " + startDate.Date.ToShortDateString() );
            if( startDate != endDate )
            {
                ReportStream.WriteLine( " to " + endDate.Date.ToShortDateString() );
            }
            else
            {
                ReportStream.WriteLine();
            }
        }

        /// <summary>
        /// The Where predicate reads startDate as it changes, so the first date is taken and after
        /// that only smaller ones. For days 5, 3, 7 it keeps 5, then 3, and returns 3. An empty
        /// list gives DateTime.MinValue.
        /// </summary>
        protected static DateTime FindStartDate( IEnumerable<DateTime> dates )
        {
            DateTime startDate = new DateTime();
            foreach( DateTime date in dates.Where( date => date < startDate || startDate == DateTime.MinValue ) )
            {
                startDate = date;
            }
            return startDate;
        }

        /// <summary>
        /// Starts from DateTime.MinValue and takes each later date; an empty list returns MinValue.
        /// </summary>
        protected static DateTime FindEndDate( IEnumerable<DateTime> dates )
        {
            DateTime endDate = new DateTime();
            foreach( DateTime date in dates.Where( date => date > endDate ) )
            {
                endDate = date;
            }
            return endDate;
        }
    }
}
