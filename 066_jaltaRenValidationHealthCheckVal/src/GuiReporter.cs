/*
 * Turns each reported result into an OnNewResult event for a user interface, raised on the
 * caller's thread; preparing and finishing do nothing.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class GuiReporter : Reporter
    {
        public delegate void ReportResult(ValidationResult result);

        public event ReportResult OnNewResult;

        public void Report(ValidationResult result)
        {
            InvokeOnNewResult(result);
        }

        public void PrepareForReporting(List<DateTime> dates, string targetDataName)
        {
        }

        public void FinishReporting()
        {
        }

        /// <summary>
        /// With no subscriber attached, the result is simply dropped.
        /// </summary>
        private void InvokeOnNewResult(ValidationResult result)
        {
            if (OnNewResult!=null) 
                OnNewResult(result);
        }
    }
}
