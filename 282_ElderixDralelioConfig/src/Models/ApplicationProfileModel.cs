/*
 * Holds a named application profile, keyed by a Guid, as a Resource.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class ApplicationProfileModel : Resource
    {
        public Guid Id { get; set; }
        public String Name { get; set; }
        public String Application { get; set; }
    }
}
