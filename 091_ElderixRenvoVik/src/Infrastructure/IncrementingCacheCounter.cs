using System;

namespace Elderix.RenvoVik.Infrastructure
{
    /// <summary>
    /// The callbacks one web address has submitted, kept in the site's cache until ExpireDate (CallbackController's
    /// per-address limit).
    /// </summary>
    public class IncrementingCacheCounter
    {
        public int Count { get; set; }

        public DateTime ExpireDate { get; set; }
    }
}
