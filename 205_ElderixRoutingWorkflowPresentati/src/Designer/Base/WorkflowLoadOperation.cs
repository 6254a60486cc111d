/*
 * Carries the designer, data source and description for one workflow load, and records an error
 * reported during it. Dispose clears all references, Error included, so read Error before
 * disposing.
 */
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using System;
using System.Activities.Presentation;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base
{
  public class WorkflowLoadOperation : IDisposable
  {
    public WorkflowDesigner Host { get; private set; }
    public string Description { get; private set; }
    public WorkflowDataSource Source { get; private set; }
    public Exception Error { get; private set; }

    public WorkflowLoadOperation(WorkflowDesigner host, WorkflowDataSource source, string description)
    {
      this.Host = host;
      this.Source = source;
      this.Description = description;
    }

    public void ReportProgress()
    {

    }

    /// <summary>
    /// Each report replaces any earlier error; only the last one is kept.
    /// </summary>
    public void ReportError(Exception error)
    {
      this.Error = error;
    }

    public void Dispose()
    {
      this.Host = null;
      this.Error = null;
      this.Source = null;
    }
  }
}
