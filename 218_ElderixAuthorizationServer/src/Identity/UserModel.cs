/*
 * Holds a user's identifier, name, stored password and salt, and claims as a mutable object
 * implementing the ASP.NET Identity user interface.
 */
using Microsoft.AspNet.Identity;
using System.Collections.Generic;
using System.Security.Claims;

namespace Elderix.AuthorizationServer.Identity
{
    public class UserModel : IUser
    {
        public virtual string Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Salt { get; set; }
        public IEnumerable<Claim> Claims { get; set; }
    }
}
