/*
 * Writes to the console by handing the header and each result to a StreamReporter over
 * Console.Out; finishing does nothing here.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class ConsoleOutputReporter : Reporter
    {
        private readonly StreamReporter streamReporter = new StreamReporter(Console.Out);

        public void Report(ValidationResult result)
        {
            streamReporter.Report(result);
        }

        public void PrepareForReporting(List<DateTime> dates, string targetDataName)
        {
            streamReporter.PrepareForReporting( dates, targetDataName );
        }

        public void FinishReporting()
        {
        }
    }
}
