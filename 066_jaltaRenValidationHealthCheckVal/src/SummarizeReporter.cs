/*
 * A StreamReporter that also keeps every result it writes, so the results can be read back through
 * Results. Its PrepareForReporting overload reads validator versions from a given plugin directory
 * instead of the running assembly's directory. The two-argument base version can still be called
 * and uses the running assembly's directory.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class SummarizeReporter : StreamReporter
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        public SummarizeReporter(TextWriter reportStream) : base(reportStream)
        {
        }

        /// <summary>
        /// Uses the same text layout as the base Report; the result is stored before writing, so it
        /// is kept even if the write throws.
        /// </summary>
        public override void Report(ValidationResult result)
        {
            results.Add(result);

            ReportStream.WriteLine(result.ResultType + ": " + result.TestLabel + " - " + result.Text);
            if(result.AdditionalDetails.Count > 0)
            {
                foreach(ValidationResult.AdditionalDetail additionalDetail in result.AdditionalDetails)
                {
                    ReportStream.WriteLine("     " + additionalDetail);
                    foreach(var record in additionalDetail.AssociatedRecords)
                    {
                        ReportStream.WriteLine("      " + record.RawRecord);
                    }
                    ReportStream.WriteLine();
                }
            }
            ReportStream.WriteLine();
        }

        /// <summary>
        /// As in the base version, dates needs at least one entry, and a first entry of
        /// DateTime.MinValue prints the all-data line.
        /// </summary>
        public void PrepareForReporting(List<DateTime> dates, string targetDataName, string pathToDLL)
        {
            validatorVersionInfo.GetValidationVersion(pathToDLL);
            validatorVersionInfo.AddVersionHeader(ReportStream);

            ReportStream.WriteLine("============================================");
            ReportStream.WriteLine("Test started at " + DateTime.Now.ToShortTimeString());
            if(dates[0] == DateTime.MinValue)
            {
                ReportStream.WriteLine("Looking for problems in all data");
            } else
            {
                WriteTestDates(dates);
            }
            ReportStream.WriteLine("Testing data from \"" + targetDataName + "\"");
            ReportStream.WriteLine("============================================");
        }

        /// <summary>
        /// A copy of the stored results in report order.
        /// </summary>
        public ValidationResult[] Results
        {
            get
            {
                return results.ToArray();
            }
        }

    }
}
