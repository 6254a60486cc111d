/*
 * Plain property bag for one contact record, holding an id, a site key, name, email, phone and
 * mobile numbers with their reverse companions, an extension, and creation and modification times.
 */
using System;

namespace Elderix.RenvoVik.Services
{
    public class ElasticsearchContact
    {
        public string Id { get; set; }

        public System.Guid SiteKey { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// Set independently of Phone; no code here derives one value from the other.
        /// </summary>
        public string ReversePhone { get; set; }

        public string MobilePhone { get; set; }

        public string ReverseMobilePhone { get; set; }

        public string Extension { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime DateModified { get; set; }
    }
}
