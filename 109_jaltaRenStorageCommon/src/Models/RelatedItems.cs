/*
 * Defines data carriers: a contact search result serialized through data contracts, and a
 * downloaded item with the event arguments that wrap it. None of the types does any work beyond
 * holding values. The parameterless contact constructor gives every member a non-null default:
 * empty strings, DateTime.MinValue, Guid.Empty and a new empty dictionary. The other constructors
 * store their arguments unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using jaltaRen.Framework.ContactCenterManagement.MCC;

namespace jaltaRen.Storage.Common.Models
{
    [DataContract]
    public class ContactSearchResultItem
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public DateTime DateCreatedUtc { get; set; }
        [DataMember]
        public DateTime DateModified { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string ReversePhone { get; set; }
        [DataMember]
        public string MobilePhone { get; set; }
        [DataMember]
        public string ReverseMobilePhone { get; set; }
        [DataMember]
        public Guid SiteId { get; set; }
        [DataMember]
        public IDictionary<string, object> Custom { get; set; }
        [DataMember]
        public string Extension { get; set; }


        /// <summary>
        /// Static and not a [DataMember], so one value is shared by all instances and is never
        /// written when an item is serialized.
        /// </summary>
        public static string MoreItemsString = "MORE ITEMS AVAILABLE";

        public ContactSearchResultItem()
        {
            Id = string.Empty;
            DateCreatedUtc = new DateTime();
            DateModified = new DateTime();
            Name = string.Empty;
            Email = string.Empty;
            Phone = string.Empty;
            ReversePhone = string.Empty;
            MobilePhone = string.Empty;
            ReverseMobilePhone = string.Empty;
            SiteId = Guid.Empty;
            Custom = new Dictionary<string, object>();
            Extension = string.Empty;
        }

        /// <summary>
        /// Stores each argument as given, nulls included, so the non-empty defaults of the
        /// parameterless constructor don't apply here. The custom dictionary is the caller's own
        /// instance, and dateModifiedUtc is stored in DateModified.
        /// </summary>
        public ContactSearchResultItem(string id, DateTime dateCreatedUtc, DateTime dateModifiedUtc, string name, string email,
            string phone, string reversePhone, string mobilePhone, string reverseMobilePhone, Guid siteId, IDictionary<string, object> custom, string extension)
        {
            Id = id;
            DateCreatedUtc = dateCreatedUtc;
            DateModified = dateModifiedUtc;
            Name = name;
            Email = email;
            Phone = phone;
            ReversePhone = reversePhone;
            MobilePhone = mobilePhone;
            ReverseMobilePhone = reverseMobilePhone;
            SiteId = siteId;
            Custom = custom;
            Extension = extension;
        }
    }

    /// <summary>
    /// Carries one DownloadedItem to handlers of a download-completed event, as a public field
    /// rather than a property.
    /// </summary>
    public class DownloadCompletedEventArgs : EventArgs
    {
        public DownloadedItem DownloadedItem;

        public DownloadCompletedEventArgs(DownloadedItem downloadedItem)
        {
            DownloadedItem = downloadedItem;
        }
    }

    public class DownloadedItem
    {
        public string Id { get; set; }
        public string Ticket { get; set; }
        public string Case { get; set; }
        public Stream Stream { get; set; }
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Only id, stream and isSuccess are required; the error message and the other two strings
        /// default to null, and caseNumber is stored in Case. The stream is kept as given: nothing
        /// here reads, rewinds or disposes it, so its owner must do that.
        /// </summary>
        public DownloadedItem(string id, Stream stream, bool isSuccess, string errorMessage = null, string ticket = null, string caseNumber = null)
        {
            Id = id;
            Ticket = ticket;
            Case = caseNumber;
            Stream = stream;
            IsSuccess = isSuccess;
            ErrorMessage = errorMessage;
        }
    }
}
