using System;
using System.Activities;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.Routing.Workflow.Activities.Actions
{
    /// <summary>
    /// Utilized to define a collection of data, 
    /// such as digits as well as define how to validate the input
    /// </summary>
    [RoutingActivity(DisplayName = "Collect Digits", Group = RoutingActivityGroups.Actions, ServerType = ServerTypes.IVRServer, Version = "9.1.0.0")]
    [StatusMessageHelp("113357")] //Manage a dialogue
    public partial class CollectDigits : Activity
    {
    }

}
