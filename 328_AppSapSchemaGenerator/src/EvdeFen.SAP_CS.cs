/*
 * Declares string-keyed caches: a static map of maps and a map per instance.
 */
namespace App.SapSchemaGenerator {
	internal partial class NestedStringCache {
		/// <summary>
		/// Static, so one map serves every instance in the process.
		/// </summary>
		private static RecordMap<string, RecordMap<string, string>> sharedCache;
		private RecordMap<string, string> entries = new RecordMap<string, string>();
		private NestedStringCache() {
		}
	}
}
