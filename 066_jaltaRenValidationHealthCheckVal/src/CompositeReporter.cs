/*
 * Fans each reporting call out to a list of child reporters in the order they were added, so one
 * engine can feed several outputs at once. PrepareForReporting, Report and FinishReporting are
 * forwarded unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class CompositeReporter : Reporter
    {
        private readonly List<Reporter> reporters = new List<Reporter>();

        /// <summary>
        /// Builds the usual pair: console output plus a copy written to the given writer. Neither
        /// child flushes or closes that writer, so the caller keeps ownership of it.
        /// </summary>
        public static CompositeReporter StandardConsoleReporterFactory(StreamWriter testOutputStream)
        {
            var compositeReporter = new CompositeReporter();
            compositeReporter.Add(new ConsoleOutputReporter());
            compositeReporter.Add(new StreamReporter(testOutputStream));

            return compositeReporter;
        }

        public void Report( ValidationResult result )
        {
            foreach( Reporter reporter in reporters )
            {
                reporter.Report( result );
            }
        }
        
        public void PrepareForReporting( List<DateTime> dates, string targetDataName )
        {
            foreach( Reporter reporter in reporters )
            {
                 reporter.PrepareForReporting( dates, targetDataName );
            }
        }

        public void FinishReporting()
        {
            foreach( Reporter reporter in reporters )
            {
                reporter.FinishReporting();
            }
        }

        public void Add( Reporter reporter )
        {
            reporters.Add( reporter );
        }
    }
}
