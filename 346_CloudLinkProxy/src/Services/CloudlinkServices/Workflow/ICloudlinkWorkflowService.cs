/*
 * Declares asynchronous workflow activity calls: lookup by tag, either as an ActivityCollection or
 * as a list of ActivityPartial, lookup by id, and updates of attributes at a path or of a whole
 * activity.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Models.Cloudlink.Workflow;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
namespace CloudLinkProxy.Services.CloudlinkServices.Workflow
{
    public interface ICloudlinkWorkflowService
    {
        Task<ActivityCollection> GetActivitiesByTag(string tag);
        Task<List<ActivityPartial>> GetAllActivitiesByTag(string tag);
        Task<Activity> GetActivityById(string activityId);
        Task<Activity> UpdateActivityAttributesById(string activityId, string path, object value);
        Task<Activity> UpdateActivityById(Activity activity);
    }
}
