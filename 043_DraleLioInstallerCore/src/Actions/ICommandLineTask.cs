/*
 * Contract for a command-line runner. MigrateExistingConversations sets Parameters, calls Process,
 * then branches on ExitCode.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions
{
    public interface ICommandLineTask
    {
        bool ForceRun { get; set; }
        void Process();
        bool HasErrors { get; set; }
        IErrorDetail ErrorDetail { get; set; }
        int ExitCode { get; set; }

        List<TaskParameter> Parameters { get; set; }
    }
}
