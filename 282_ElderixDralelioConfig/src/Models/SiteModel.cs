/*
 * Site settings: language, time zone, storage path, an agent greeting switch, a default server id,
 * and a mail server id that is null when no mail server is linked.
 */
namespace Elderix.DralelioConfig.Models
{
    using jaltaRen.Lookup;
    using System;

    public class SiteModel : ModelBase
    {
        public Languages Language { get; set; }
        public Guid? MailServerRefId { get; set; }
        public string StoragePath { get; set; }
        public bool IsAgentGreetingEnabled { get; set; }
        public TimeZoneRegionFromDB TimeZone { get; set; }
        public Guid DefaultServerRefID { get; set; }
    }
}
