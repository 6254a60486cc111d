/*
 * Thrown by the clustered proxy once its failover count reaches the address count.
 */
namespace jaltaRen.Framework.Common.WCF
{
	using System;

	public class MaximumFailOverAttemptException : Exception
	{
		public MaximumFailOverAttemptException()
		{
		}
	}
}
