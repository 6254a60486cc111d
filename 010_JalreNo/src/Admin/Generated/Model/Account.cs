namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class Account
    {
        public string AccountNumber { get; set; }

        public AccountPolicy Policy { get; set; }
    }
}
