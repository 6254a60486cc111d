/*
 * Holds a shared, static two-level LookupTable of strings and a per-instance LookupTable of
 * strings.
 */
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.Permissions;
using System.Windows.Forms;

namespace AdInsightsPaging {
	internal partial class ConfigStore {
		private static LookupTable<string, LookupTable<string,string>> sections;
		private LookupTable<string, string> values = new LookupTable<string,string>();
		/// <summary>
		/// Private, so only code within the class can create instances.
		/// </summary>
		private ConfigStore() { }



	}

}
