namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class ContactPostRequestContacts
    {
        public string AccountId { get; set; }

        public string ContactId { get; set; }

        public Contact.ContactTypeEnum? ContactType { get; set; }

        public string Email { get; set; }

        public string Name { get; set; }
    }
}
