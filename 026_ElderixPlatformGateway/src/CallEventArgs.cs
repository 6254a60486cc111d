/*
 * Event data for call events; it carries no values of its own.
 */
using System;
namespace Elderix.PlatformGateway
{
	public class CallEventArgs : EventArgs
	{
		public CallEventArgs()
		{

		}
	}
}
