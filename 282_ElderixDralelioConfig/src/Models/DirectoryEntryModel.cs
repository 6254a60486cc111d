/*
 * Holds a directory entry for a site: contact details, entry type, presence, photo, creation and
 * change times, and free-form extra values.
 */
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System;
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Models
{
    public class DirectoryEntryModel : Resource
    {
        public String Id { get; set; }
        public Guid SiteId { get; set; }
        public String Name { get; set; }
        public String Email { get; set; }
        public String Phone { get; set; }
        public String MobilePhone { get; set; }
        public DirectoryEntryType Type { get; set; }
        public Presentity Presence { get; set; }
        public String PhotoUrl { get; set; }
        /// <summary>
        /// Custom holds keyed values of any type beyond the fixed fields.
        /// </summary>
        public IDictionary<String, Object> Custom { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }

        /// <summary>
        /// The dialable forms sit beside Phone and MobilePhone as separate strings; this class does
        /// not derive one from the other.
        /// </summary>
        public string PhoneDialable { get; set; }
        public string MobilePhoneDialable { get; set; }

        public MediaServerType VoiceMediaServerType { get; set; }
        public String Extension { get; set; }
    }
}
