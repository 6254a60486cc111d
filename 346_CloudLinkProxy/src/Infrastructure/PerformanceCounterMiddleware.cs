using Microsoft.Owin;
using jaltaRen.Framework.Common.Diagnostics;
using System.Threading.Tasks;

namespace CloudLinkProxy.Infrastructure
{
    /// <summary>
    /// OWIN Middleware that handles all performance counter updates for counters
    /// indicating usage of the API.
    /// </summary>
    class PerformanceCounterMiddleware : OwinMiddleware
    {
        #region Constructor

        public PerformanceCounterMiddleware(OwinMiddleware next)
            : base(next)
        {
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Counter helper to track API performance metrics
        /// </summary>
        static readonly CounterHelper<StandardCounters> counterHelper = PerformanceHelper.CreateCounterHelper<StandardCounters>();

        #endregion

        /// <summary>
        /// Middleware for handling diagnostics of the API.
        /// </summary>
        /// <param name="context">the owin context</param>
        /// <returns>empty task</returns>
        public override async Task Invoke(IOwinContext context)
        {
            //the invoke method is called for each request made against the ReST endpoint.
            //we can monitor things here.

            //increase the counter
            counterHelper.Increment(StandardCounters.RequestsPerSecond);

            //continue the middleware pipeline
            await Next.Invoke(context);
        }
    }
}
