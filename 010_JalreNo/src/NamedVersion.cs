/*
 * A name with an optional version, which AppInfo renders as "name" or "name/version".
 */
namespace JalreNo {
    public class NamedVersion {
        public string name { get; set; }
        public string version { get; set; }
    }
}
