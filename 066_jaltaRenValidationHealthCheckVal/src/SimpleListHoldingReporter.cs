/*
 * Keeps every reported result in memory in arrival order and ignores the prepare and finish calls.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class SimpleListHoldingReporter : Reporter
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        public void Report( ValidationResult result )
        {
            results.Add( result );
        }

        public void PrepareForReporting( List<DateTime> dates, string targetDataName )
        {
        }

        public void FinishReporting()
        {
        }

        /// <summary>
        /// Returns a new array on each read, so callers can't change the held list through it.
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
