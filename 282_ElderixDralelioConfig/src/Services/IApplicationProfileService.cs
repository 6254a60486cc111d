/*
 * Contract for per-user application profiles, each looked up by user and application name. A
 * single string selects a profile by its name or its id. Reads are synchronous, while add, update
 * and delete return tasks.
 */
using Elderix.DralelioConfig.Models;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Web;

namespace Elderix.DralelioConfig.Services
{
    public interface IApplicationProfileService
    {
        ApplicationProfileModel GetApplicationProfileByUser(Guid userId, string appname, string profileNameOrId);
        IEnumerable<ApplicationProfileModel> GetApplicationProfilesByUser(Guid userId, string appname);
        Task AddOrUpdateApplicationProfile(Guid userId, ApplicationProfileModel value);
        Task DeleteApplicationProfile(Guid userId, string appname, string profileNameOrId);
    }
}
