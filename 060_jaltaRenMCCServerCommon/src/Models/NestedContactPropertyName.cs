/*
 * Lists the nested contact field names. Six members with a Contacts_ prefix take implicit values 0
 * to 5, and the unprefixed members carry explicit values 6 to 21.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum NestedContactPropertyName
    {
        Contacts_Id,
        Contacts_Name,
        Contacts_Email,
        Contacts_Phone,
        Contacts_MobilePhone,
        Contacts_Extension,
        /// <summary>
        /// Email and Contacts_Email are distinct members with different values, 6 and 2.
        /// </summary>
        Email = 6,
        Extension = 7,
        Id = 8,
        MobilePhone = 9,
        Name = 10,
        Phone = 11,
        Contact = 12,
        DisplayTitle = 13,
        Force = 14,
        Parent = 15,
        Role = 16,
        SubjectTitle = 17,
        ContactAddress = 18,
        ContactPriority = 19,
        ContactReference = 20,
        ContactType = 21,
    }
}
