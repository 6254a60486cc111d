using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using MediaServerType = Elderix.DralelioConfig.Models.MediaServerType;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System;
using System.Collections.Generic;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Directory contact. Equality uses only Id and compares it case-sensitively; two entries with
    /// null ids are equal.
    /// </summary>
    public class DirectoryEntryModel : Resource, IEquatable<DirectoryEntryModel>
    {
        public string Id { get; set; }
        public Guid SiteId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        // Contacts
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public DirectoryEntryType Type { get; set; }
        public Presentity Presence { get; set; }
        public string PhotoUrl { get; set; }
        public IDictionary<string, object> Custom { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public string PhoneDialable { get; set; }
        public string MobilePhoneDialable { get; set; }
        /// <summary>
        /// Voice media server type used for this entry's dialing.
        /// </summary>
        public MediaServerType VoiceMediaServerType { get; set; }
        //LocalExtension for PBX contacts
        public string Extension { get; set; }
        //validation for a PBX contact, if the workflow has a gotoqueue that points directly
        //to this contact
        public bool IsMediaQueueWorkflowValidated { get; set; }

        /// <summary>
        /// Returns whether or not this directory entry is equal to another directory entry.
        /// </summary>
        /// <param name="other">The other directory entry.</param> 
        public bool Equals(DirectoryEntryModel other)
        {
            // Null never equals an instance.
            if (other == null)
            {
                return false;
            }
            // The same reference short-cuts the check without looking at the id.
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            return string.Equals(this.Id, other.Id);
        }        

        /// <summary>
        /// A null Id hashes to 0, which matches Equals treating two null ids as equal.
        /// </summary>
        public override int GetHashCode()
        {
            return Id != null ? this.Id.GetHashCode() : 0;
        }
    }
}
