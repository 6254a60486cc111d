/*
 * Both overrides read the MediaRecord argument from the given context. One returns it directly;
 * the other turns it into a logging token through LoggingTokens.GetRedirectToken.
 */
using System.Activities;

using jaltaRen.Framework.Common.Logging;

using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public abstract partial class RoutingActivity
    {
        public override Token GetLoggingToken(ActivityContext context)
        {
            return LoggingTokens.GetRedirectToken(this.MediaRecord.Get(context));
        }

        public override IMediaRecord GetMediaRecord(ActivityContext context)
        {
            return this.MediaRecord.Get(context);
        }
    }
}
