/*
 * Declares asynchronous reads and updates of Cloudlink workflow activities; each call takes a
 * typed request and an optional HttpRequest, and most return the HttpResponse wrapper.
 */
using JalreNo;
using CloudLinkProxy.Models.Cloudlink.Workflow;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Workflow
{
    public interface ICloudlinkWorkflowWrapper
    {
        Task<HttpResponse<ActivityCollection>> GetActivitiesByTag(GetActivitiesByTagRequest request, HttpRequest options = null);
        /// <summary>
        /// Returns bare ActivityPartial items rather than a response wrapper, so callers get no
        /// status or headers.
        /// </summary>
        Task<System.Collections.Generic.List<ActivityPartial>> GetAllActivitiesByTag(GetActivitiesByTagRequest request, HttpRequest options = null);
        Task<HttpResponse<Activity>> GetActivityById(GetActivityByIdRequest request, HttpRequest options = null);
        Task<HttpResponse<Activity>> UpdateActivityAttributesById(UpdateActivityAttributesByIdRequest request, HttpRequest options = null);
        Task<HttpResponse<Activity>> UpdateActivityById(UpdateActivityByIdRequest request, HttpRequest options = null);
    }
}
