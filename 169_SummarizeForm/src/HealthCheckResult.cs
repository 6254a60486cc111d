/*
 * Holds the outcome of one health check: its result type, the validator that produced it, a
 * details text and any additional detail entries.
 */
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using System.Collections.Generic;

namespace SummarizeForm
{
    public class HealthCheckResult
    {
        public ValidationResultType Result { get; set; }
        public string Validator { get; set; }
        public string Details { get; set; }
        public List<ValidationResult.AdditionalDetail> AdditionalDetails { get; set; }
    }
}
