/*
 * Lets a control be handed a settable EditingContext.
 */
using System.Activities.Presentation;

namespace Elderix.Routing.Workflow.Presentation.Designer.Interfaces
{
    #region IContextControl
    public interface IContextControl
    {
        EditingContext Context { get; set; }
    }
    #endregion
}
