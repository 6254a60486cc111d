/*
 * Uses the base literal conversion unchanged for double arguments.
 */
using System;
using System.Activities;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class InArgumentDoubleConverter : InArgumentConverter<Double>
    {
    }
}
