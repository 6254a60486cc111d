/*
 * Holds a site's identity, identifiers and descriptive text, plus the names of its services,
 * registrars and pools. As a struct it is copied on assignment, yet copies share the same list
 * objects, and in a default value every list is null.
 */
using System.Collections.Generic;

namespace jaltaRen.UC.PowerShellWrapper
{
    public struct Site
    {
        public string Identity { get; set; }
        public string SiteId { get; set; }
        public List<string> Services { get; set; }
        public List<string> Registrars { get; set; }
        public List<string> Pools { get; set; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public string SiteType { get; set; }
    }
}
