/*
 * Uses the base literal conversion unchanged for DateTime arguments.
 */
using System;
using System.Activities;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class InArgumentDateTimeConverter : InArgumentConverter<DateTime>
    {
    }
}
