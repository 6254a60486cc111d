/*
 * Compares license allowances with what the configuration uses. Start first checks that context,
 * license and configuration are present, reporting a warning or nothing when they are not. It then
 * runs four checks in a fixed order: expired demo, costed extensions, resilient employees and
 * realtime employees. Each check reports an error when the configured count exceeds the licensed
 * one. Each check catches its own exceptions and reports them as warnings through ReportException,
 * so one failure does not stop the rest. The outer catch in Start covers failures in the guards
 * themselves. Pre5_8 chooses which license type's properties are read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
  public class LicenseUsageValidator : Validator
  {
    /// <summary>
    /// The casts to Pre5_8LicenseInformation in the checks depend on this type test returning true.
    /// </summary>
    public bool Pre5_8
    {
      get { return Context.License is Pre5_8LicenseInformation; }
    }

    #region Validator Overrides

    public override string Description
    {
      get { return "Compares the number of licenses available to the number used"; }
    }

    public override string Name
    {
      get { return "License Usage Validator"; }
    }

    public override void Start()
    {
      try
      {
        // With no context or reporter, the validator returns without reporting anything.
        if (Context == null || Reporter == null) return;

        if (Context.License == null)
        {
          this.Report(new ValidationResult(ValidationResultType.Warning, Name, "License information not available", Name));
          return;
        }

        if (Context.YourSiteConfig == null)
        {
          this.Report(new ValidationResult(ValidationResultType.Warning, Name, "Configuration information not available", Name));
          return;
        }

        // Results appear in this call order.
        CheckForExpiredDemoLicense();
        CheckForTooManyCostedExtensions();
        CheckForTooManyResilientEmployees();
        CheckForTooManyRealtimeEmployees();
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, new Token(GetType()), "Unexpected error validating licenses: {0}\n{1}", ex.Message, ex.StackTrace);
        ValidationResult badVersion41Result = new ValidationResult(ValidationResultType.Warning, Name, string.Format("Unexpected error while validating licenses: {0}", ex.Message), Name);
        badVersion41Result.AdditionalDetails.Add(new ValidationResult.AdditionalDetail("Stack trace: \n" + ex.StackTrace));
        Report(badVersion41Result);
      }
    }


    #endregion

    public void CheckForTooManyRealtimeEmployees()
    {
      try
      {
        // Older licenses count voice agents; newer ones count voice employees.
        var licensedAgentCount = Pre5_8 ? (Context.License as Pre5_8LicenseInformation).TotalVoiceAgentLicenses : Context.License.TotalVoiceEmployeeLicenses;

        // For example, 50 licenses and 52 IsRealTime employees give "50 ... available but 52
        // employees configured".
        var configuredAgentCount = Context.YourSiteConfig.tblConfig_Employee.Cast<tblConfig_EmployeeRow>().Count(row => row.IsRealTime);

        if (configuredAgentCount > licensedAgentCount)
        {
          Report(new ValidationResult(ValidationResultType.Error, Name, string.Format("{0} employee realtime and reporting licenses available but {1} employees configured for realtime and reporting", licensedAgentCount, configuredAgentCount), Name));
        }
      }
      catch (Exception ex)
      {
        ReportException(ex, "Unexpected error while validating realtime employee licenses");
      }
    }

    public void CheckForTooManyResilientEmployees()
    {
      try
      {
        // The count stays 0 when the license lacks resiliency. Any employee with a voice or MCC
        // license then raises an error, for example "Licensed for 0 resilient employees but 3".
        var licensedResilientCount = 0;
        if (Pre5_8 ? (Context.License as Pre5_8LicenseInformation).IsLicensedForResiliency : Context.License.IsLicensedForResiliency)
        {
          licensedResilientCount = Pre5_8 ? (Context.License as Pre5_8LicenseInformation).TotalResilientEmployeeLicenses : Context.License.TotalCCPremiumEmployeeLicenses;
        }
        // Each employee counts once even if both flags are set.
        var configuredResilientCount = Context.YourSiteConfig.tblConfig_Employee.Cast<tblConfig_EmployeeRow>().Count(row => (row.HasLicenseForVoice || row.HasLicenseForMCC));

        if (configuredResilientCount > licensedResilientCount)
        {
          Report(new ValidationResult(ValidationResultType.Error, Name, string.Format("Licensed for {0} resilient employees but {1} employees configured for resiliency", licensedResilientCount, configuredResilientCount), Name));
        }
      }
      catch (Exception ex)
      {
        ReportException(ex, "Unexpected error while validating resilient employee licenses");
      }
    }

    public void CheckForTooManyCostedExtensions()
    {
      try
      {
        // This count is read the same way for both license types.
        var licensedCostedExtensions = Context.License.TotalCallAccountingExtensionLicenses;
        var configuredCostedExtensions = Context.YourSiteConfig.tblConfig_Extension.Cast<tblConfig_ExtensionRow>().Count(row => row.IsCosted);

        if (configuredCostedExtensions > licensedCostedExtensions)
        {
          Report(new ValidationResult(ValidationResultType.Error, Name, string.Format("Licensed for {0} costed extensions but {1} extensions configured for costing", licensedCostedExtensions, configuredCostedExtensions), Name));
        }
      }
      catch (Exception ex)
      {
        ReportException(ex, "Unexpected error while validating extension costing licenses");
      }
    }

    public void CheckForExpiredDemoLicense()
    {
      try
      {
        // Only a demo license that has also expired is reported; a live demo passes silently.
        if (Context.License.IsDemo)
        {
          if (Context.License.IsDemoExpired)
            Report(new ValidationResult(ValidationResultType.Error, Name, "License supplied is a demo license that has expired", Name));
        }
      }
      catch (Exception ex)
      {
        ReportException(ex, "Unexpected error while attempting to check for an expired demo license");
      }
    }

    /// <summary>
    /// Logs the exception and reports it as a warning rather than an error, adding the stack trace
    /// as detail.
    /// </summary>
    private void ReportException(Exception ex, string validationMessage)
    {
      Logger.Log(Level.Error, new Token(GetType()), "Unexpected error validating licenses: {0}\n{1}", ex.Message, ex.StackTrace);
      var badVersion41Result = new ValidationResult(ValidationResultType.Warning, Name, string.Format("{0}: {1}", validationMessage, ex.Message), Name);
      badVersion41Result.AdditionalDetails.Add(new ValidationResult.AdditionalDetail("Stack trace: \n" + ex.StackTrace));
      Report(badVersion41Result);
    }

  }
}
