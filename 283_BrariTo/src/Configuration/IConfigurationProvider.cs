/*
 * Contract for fetching a named configuration section as string key-value pairs.
 */
using System.Collections.Generic;
using log4net;
using System.Configuration;

namespace BrariTo.Configuration
{
	public interface IConfigurationProvider
	{
		IDictionary<string, string> GetSection(string name);
	}
}
