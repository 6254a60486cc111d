/*
 * Holds one static nested table of string tables shared across the class, plus a separate string
 * table per instance.
 */
using System.Windows.Forms;
using Sage.Peachtree.API;
namespace Sage50Connector
{
	internal partial class CacheRegistry
	{
		private static LookupTable<string, LookupTable<string, string>> nestedCache;

		private LookupTable<string, string> entries = new LookupTable<string, string>();

		/// <summary>
		/// Private, so only code inside this partial class can create instances.
		/// </summary>
		private CacheRegistry()
		{
		}
	}
}
