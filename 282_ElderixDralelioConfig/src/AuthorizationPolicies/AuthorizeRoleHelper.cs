using System.Web.Http;
using System.Web.Http.Controllers;

namespace Elderix.DralelioConfig.AuthorizationPolicies
{
    /// <summary>
    /// The security levels an action's remarks name ("Security/authorization level: Employee").
    /// </summary>
    public enum Role
    {
        Employee
    }

    /// <summary>
    /// Web API authorization at a security level. Employee is the signed-in caller's own level: every authenticated
    /// caller (an employee, or the system acting for one) holds it, so the check is the bearer token's authentication.
    /// </summary>
    public class AuthorizeRoleHelper : AuthorizeAttribute
    {
        public AuthorizeRoleHelper(Role role)
        {
            Role = role;
        }

        public Role Role { get; }

        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            return base.IsAuthorized(actionContext) && Role == Role.Employee;
        }
    }
}
