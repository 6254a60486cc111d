namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// The SQL server page's verification input (the page itself is not in the tree), which
    /// SqlExecutionWrapper.VerifySqlRequirements takes.
    /// </summary>
    public class SQLServerPage
    {
        public class SqlVerificationInfo
        {
            public string Instance { get; set; }
            public string Authentication { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
        }
    }
}
