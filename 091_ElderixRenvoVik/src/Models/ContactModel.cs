/*
 * Describes a directory contact by its string id, name, email, phone numbers, type, photo URL, a
 * Presentity presence value and a personal flag.
 */
using System;

namespace Elderix.RenvoVik.Models
{
    public class ContactModel : Resource
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string MobilePhone { get; set; }

        public string Type { get; set; }

        public Presentity Presence { get; set; }

        public string PhotoUrl { get; set; }

        public bool IsPersonal { get; set; }
    }
}
