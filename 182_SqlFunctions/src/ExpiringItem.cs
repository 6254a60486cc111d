/*
 * Holds a payload with its creation time in Unix milliseconds, and reports expiry against seconds.
 */
using System;

namespace SqlFunctions{
internal sealed class ExpiringItem
{
	public long createdTicks;

	public Object payload;

	public bool IsExpired(int t)
	{
		long datedff = SystemHelper.CurrentUnixMillis() - this.createdTicks;
		bool ret = datedff > t * 1000L;
		return ret;
	}
}
}
