/*
 * Contract for an installer action: parameter and requirement lists, a Process call, and error
 * state through HasErrors and ErrorDetail.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.TaskManagement;

using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions
{
    public interface IBaseActionTask
    {
        List<TaskParameter> Parameters { get; set; }
        List<TaskParameter> AnyRequirements { get; set; }
        void Process();
        bool HasErrors { get; set; }
        IErrorDetail ErrorDetail { get; set; }
    }
}
