/*
 * Contact record exposed as a Resource, with a Guid id, name parts, email and phone numbers, a
 * type string, a presence value, a photo URL and a flag for personal contacts.
 */
using System;
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class ContactModel : Resource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public string Type { get; set; }
        public Presentity Presence { get; set; }
        public string PhotoUrl { get; set; }
        public bool IsPersonal { get; set; }
    }
}
