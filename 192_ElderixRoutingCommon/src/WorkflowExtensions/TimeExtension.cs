/*
 * Supplies the local current time, read afresh on each access.
 */
using System;

namespace Elderix.Routing.Common.WorkflowExtensions
{
	public class TimeExtension : ITimeExtension
	{
        public DateTime CurrentTime => DateTime.Now;
    }
}
