using System;
using System.Activities;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    /// <summary>
    /// String literal arguments using the base rules unchanged.
    /// </summary>
    public class InArgumentStringConverter : InArgumentConverter<String>
    {
    }
}
