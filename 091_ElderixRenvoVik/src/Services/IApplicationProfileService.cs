using Elderix.RenvoVik.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// A user's saved application profiles, by application name and profile name or id.
    /// </summary>
    public interface IApplicationProfileService
    {
        ApplicationProfileModel GetApplicationProfileByUser(Guid userId, string appname, string profileNameOrId);
        IEnumerable<ApplicationProfileModel> GetApplicationProfilesByUser(Guid userId, string appname);
        Task AddOrUpdateApplicationProfile(Guid userId, ApplicationProfileModel value);
        Task DeleteApplicationProfile(Guid userId, string appname, string profileNameOrId);
    }
}
