/*
 * Declares the three severities a validation result can carry, and the reporter contract: prepare
 * once, report each result, then finish.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
	public enum ValidationResultType
	{
		Error,
		Warning,
		Information
	}

	public interface Reporter
	{
		void Report(ValidationResult result);
		void PrepareForReporting(List<DateTime> dates, string targetDataName);
		void FinishReporting();
	}
}
