/*
 * Contract for a handler that loads itself from string key-value pairs, in the shape GetSection
 * returns.
 */
using System.Collections.Generic;

namespace BrariTo.Configuration
{
	public interface ICustomSectionHandler
	{
		void Deserialize(IDictionary<string, string> section);
	}
}
