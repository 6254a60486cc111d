using System;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Profile that ties an application to a site.
    /// </summary>
    public class ApplicationProfileModel : Resource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// An ASP at this time.
        /// </summary>
        public string Application { get; set; }
        /// <summary>
        /// Site id, despite the name.
        /// </summary>
        public Guid Site { get; set; }
    }
}
