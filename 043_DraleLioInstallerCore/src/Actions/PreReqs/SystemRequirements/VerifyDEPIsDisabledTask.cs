/*
 * Runs a PowerShell WMI query for the operating system's DataExecutionPrevention_SupportPolicy and
 * adds a warning when the value is anything other than 0. Uninstall mode returns before any error
 * state is touched. All other outcomes, including exceptions, are reported at Warning severity.
 */
using DraleLio.Installer.Core.Data;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraleLio.Installer.Core.Actions.PreReqs.SystemRequirements
{
  public class VerifyDEPIsDisabledTask : BaseActionTask
  {
    public override void Process()
    {
      if(GlobalData.ConfigurationData.UninstallMode)
      {
        return;
      }

      ClearErrorDetail();
      try
      {
        // Wraps another task with a single "script" parameter and runs it synchronously; its
        // result is then read from NonAsyncOutput.
        var verifyDepTask = new PowershellTask
          {
            Parameters = new List<TaskParameter> { new TaskParameter("script", @" Get-WmiObject -Class Win32_OperatingSystem | select -property DataExecutionPrevention_SupportPolicy") }
          };
        verifyDepTask.Process();
        // Empty output adds no message, so the check passes silently.
        if (verifyDepTask.NonAsyncOutput.Any())
        {
          // Strips the object wrapper from the first output line, so
          // "@{DataExecutionPrevention_SupportPolicy=2}" becomes "2".
          var result = verifyDepTask.NonAsyncOutput[0].Replace("@{DataExecutionPrevention_SupportPolicy=", string.Empty).Replace("}", string.Empty);
          Logger.Log(Level.Info, "DEP result value is: {0}", result);
          // Only the exact string "0" avoids the warning.
          if (!result.Equals("0"))
          {
            mErrors.AppendLine(
              "Data Execution Prevention is enabled on this machine. DEP may interfere with some of the "+
               "installed applications, for optimal performance it is recommended to turn DEP off.");
          }
        }
      }
      catch(Exception ex)
      {
        Logger.Log(Level.Error, "An exception was caught while attempting to check the status of the Data Execution Prevention policy on this machine. Exception: {0}", ex);
        mErrors.AppendLine("An unknown error occurred while attempting to verify if Data Execution Prevention(DEP) is enabled on this machine. DEP may interfere with some of the installed applications. For optimal performance it is recommended to turn DEP off.");
      }
      finally
      {
        ConfigureErrorDetail(ErrorSeverity.Warning, null);
      }
    }
  }
}
