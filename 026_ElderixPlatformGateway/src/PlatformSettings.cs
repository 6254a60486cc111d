/*
 * Settings handed to Startup, holding only a list of application endpoint strings.
 */
using System.Collections.Generic;
namespace Elderix.PlatformGateway
{
	public class PlatformSettings
	{
		public IEnumerable<string> ApplicationEndpoints { get; set; }
	}
}
