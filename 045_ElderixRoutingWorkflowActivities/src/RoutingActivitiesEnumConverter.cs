/*
 * Specializes LocalizableEnumConverter for T by passing it this assembly's Resources resource
 * manager, and adds no other behavior.
 */
using Elderix.Routing.Workflow.Activities.Properties;
using jaltaRen.Common;

namespace Elderix.Routing.Workflow.Activities
{
    public class RoutingActivitiesEnumConverter<T> : LocalizableEnumConverter<T>
    {
        public RoutingActivitiesEnumConverter() : base(global::Elderix.Routing.Workflow.Activities.Properties.Resources.ResourceManager)
        {

        }
    }
}
