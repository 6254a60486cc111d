/*
 * Base hub that derives caller views from the connection's user: the user model through
 * ToUserViewModel and the first claims identity.
 */
using System.Security.Claims;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Elderix.RenvoVik.Models;
using System.Linq;

namespace Elderix.RenvoVik.Hubs
{
    /// <summary>
    /// Extends the default lifetime event handling operations for all heartbeat-based hubs.
    /// </summary>
    public abstract class HubBase : Hub
    {
        /// <summary>
        /// Recomputed from the principal on every access.
        /// </summary>
        protected Models.UserInfoModel Caller
        {
            get 
            {
                var principal = CallerPrincipal;
                return principal.ToUserViewModel();
            }
        }

        /// <summary>
        /// A direct cast, so a user that is not a ClaimsPrincipal throws.
        /// </summary>
        protected ClaimsPrincipal CallerPrincipal => (ClaimsPrincipal)Context.User;

        protected ClaimsIdentity CallerIdentity
        {
            get
            {
                var principal = CallerPrincipal;
                // Null when the principal carries no identity.
                return principal.Identities.FirstOrDefault();
            }
        }
    }
}
