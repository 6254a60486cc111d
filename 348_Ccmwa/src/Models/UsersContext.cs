using System.Data.Entity;

namespace Ccmwa.Models
{
    /// <summary>
    /// The SimpleMembership store's context, on the DefaultConnection connection string. Its tables
    /// (UserProfile) are made by WebSecurity.InitializeDatabaseConnection, not by this context.
    /// </summary>
    public class UsersContext : DbContext
    {
        public UsersContext()
            : base("DefaultConnection")
        {
        }
    }
}
