/*
 * Finds digit patterns that contain characters other than digits, 'X', '#' or '*'. Start scans
 * every pattern row once and keeps the failures. Finish turns them into a single error result with
 * one detail per pattern, listing the bad characters and the row's Pkey. Digit patterns come only
 * from configuration, so SMDR records play no part.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using System.Linq;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

namespace jaltaRen.Validation.Validators
{
  public class InvalidDigitPatternsValidator : Validator
  {
    /// <summary>
    /// The '*' quantifier lets an empty pattern match, so empty patterns are never flagged.
    /// </summary>
    private readonly Regex validPatterns = new Regex(@"^[\dX#\*]*$");
    private readonly List<tblConfig_CA_DigitPatternsRow> invalidDigitPatterns = new List<tblConfig_CA_DigitPatternsRow>();

    #region Validator Overrides

    public override string Name
    {
      get { return "Invalid Characters in Digit Patterns Validator"; }
    }

    public override string Description
    {
      get { return "Checks for invalid characters in the digit patterns"; }
    }

    public override void Start()
    {
      foreach (var digitPattern in Context.YourSiteConfig.tblConfig_CA_DigitPatterns.Cast<tblConfig_CA_DigitPatternsRow>().Where(digitPattern => !validPatterns.IsMatch(digitPattern.Pattern)))
      {
        invalidDigitPatterns.Add(digitPattern);
      }
    }

    public override void Finish()
    {
      ReportErrors();

      base.Finish();
    }


    #endregion

    private void ReportErrors()
    {
      if (invalidDigitPatterns.Count > 0)
      {
        ValidationResult result = new ValidationResult(ValidationResultType.Error,
                                      Name, invalidDigitPatterns.Count.ToString() + " digit patterns have invalid characters", this.Name);

        foreach (var invalidDigitPattern in invalidDigitPatterns)
        {
          var sb = new StringBuilder();

          sb.AppendFormat("The digit pattern {0} has invalid characters ", invalidDigitPattern.Pattern);
          // Each character is tested alone against the same regex. Repeats are listed each time
          // with no separator, so "9A#A" yields 'A''A'.
          foreach (var invalidChar in invalidDigitPattern.Pattern.ToList().Where(a => !validPatterns.IsMatch(a.ToString())))
          {
              sb.AppendFormat("'{0}'", invalidChar);
              
          }
          // The Pkey is added so the row can be found when the same pattern text appears more than
          // once.
          sb.AppendFormat(" and has Guid {0}", invalidDigitPattern.Pkey);
          
          ValidationResult.AdditionalDetail detail = new ValidationResult.AdditionalDetail(sb.ToString());
          result.AdditionalDetails.Add(detail);
        }

        this.Report(result);
      }
    }
  }
}
