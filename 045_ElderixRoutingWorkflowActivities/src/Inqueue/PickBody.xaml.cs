/*
 * Declares an activity type that only exposes a media record input argument.
 */
using Elderix.Routing.Workflow.Common.Media;
using System.Activities;
using System.Runtime.InteropServices;

namespace Elderix.Routing.Workflow.Activities.Inqueue
{
    [ComVisible(false)]
    public class PickBody : Activity
    {
        public InArgument<IMediaRecord> MediaRecord { get; set; }
    }
}
