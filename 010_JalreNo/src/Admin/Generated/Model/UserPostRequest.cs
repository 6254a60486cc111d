namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class UserPostRequest
    {
        public string AccountId { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Name { get; set; }
    }
}
