using jaltaRen.Configuration.TaskManagement;
using System;
using System.Collections.Generic;
using Console = System.Console;
using ConsoleColor = System.ConsoleColor;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Helpers
{
   /// <summary>
   /// Warning has value 0, so a severity that was never set counts as a warning.
   /// </summary>
   public enum ErrorSeverity
   {
      Warning = 0,
      Error
   }

   /// <summary>
   /// Contract for a maintenance command run from the command line.
   /// </summary>
   public interface ICommandLineTask
   {
      // Determines if the hash is compared.
      // If True, the command is always executed
      bool ForceRun { get; set; }

      /// <summary>
      /// Runs the task and reports the outcome through HasErrors and ExitCode.
      /// </summary>
      void Process();

      bool HasErrors { get; set; }

      int ExitCode { get; set; }

      List<TaskParameter> Parameters { get; set; }
   }
}
