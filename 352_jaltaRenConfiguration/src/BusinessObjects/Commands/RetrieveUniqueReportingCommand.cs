/*
 * Asks GenerationManagerUtil for an unused reporting value for the Employee type and exposes it as
 * ReportingResponse once the command has run.
 */
using System;

using Csla;

using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class RetrieveUniqueReportingCommand : CommandBase
    {
        public string ReportingResponse { get; set; }

        protected override void DataPortal_Execute()
        {
            ReportingResponse = GenerationManagerUtil.GenerateUnusedReporting(typeof(Employee));
        }
    }
}
