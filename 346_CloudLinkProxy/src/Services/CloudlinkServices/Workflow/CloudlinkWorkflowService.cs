/*
 * Forwards workflow activity lookups and updates to a workflow wrapper resolved from the Ninject
 * kernel, building a request object from plain arguments and returning the response body. Four of
 * the five methods catch any exception, log the tag or id together with the exception, and return
 * null, so callers must treat null as a possible failure. GetAllActivitiesByTag has no try block,
 * so wrapper errors reach its caller. Every wrapper call passes null as its second argument.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CloudLinkProxy.Models.Cloudlink.Workflow;
using Ninject;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Services.CloudlinkServices.Workflow
{
    public class CloudlinkWorkflowService : ICloudlinkWorkflowService
    {
        private readonly ICloudlinkWorkflowWrapper mWorkflowWrapper;

        /// <summary>
        /// The wrapper is resolved once here and shared by all later calls, so any problem
        /// resolving it shows up when the service is constructed.
        /// </summary>
        public CloudlinkWorkflowService(IKernel kernel)
        {
            mWorkflowWrapper = kernel.Get<ICloudlinkWorkflowWrapper>();
        }

        /// <summary>
        /// A null result can mean the call threw and was logged, so it does not necessarily mean
        /// that no activities carry the tag.
        /// </summary>
        public async Task<ActivityCollection> GetActivitiesByTag(string tag)
        {
            try
            {
                var response = await mWorkflowWrapper.GetActivitiesByTag(new GetActivitiesByTagRequest
                {
                    tagId = tag
                }, null);
                var result = response;
                return result.Body;
            }
            catch (System.Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred retrieving Workflow Activities by tag {0}", tag);
                Logger.Log(this, ex);
                return null;

            }
        }

        /// <summary>
        /// Any failure here propagates to the caller instead of becoming a logged null, and the
        /// wrapper's list is returned directly rather than being unwrapped from a Body.
        /// </summary>
        public async Task<List<ActivityPartial>> GetAllActivitiesByTag(string tag)
        {
            var response = await mWorkflowWrapper.GetAllActivitiesByTag(new GetActivitiesByTagRequest
            {
                tagId = tag
            }, null);
            return response;
        }

        public async Task<Activity> GetActivityById(string activityId)
        {
            try
            {
                var response = await mWorkflowWrapper.GetActivityById(new GetActivityByIdRequest
                {
                    activityId = activityId
                }, null);
                var result = response;
                return result.Body;
            }
            catch (System.Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred retrieving Workflow Activity by id {0}", activityId);
                Logger.Log(this, ex);
                return null;

            }
        }

        /// <summary>
        /// Sends a patch with exactly one operation, which replaces the value at path with value,
        /// so only that attribute is targeted; returns the updated activity from the body, or null
        /// after a logged error.
        /// </summary>
        public async Task<Activity> UpdateActivityAttributesById(string activityId, string path, object value)
        {
            try
            {
                var response = await mWorkflowWrapper.UpdateActivityAttributesById(new UpdateActivityAttributesByIdRequest
                {
                    activityId = activityId,
                    body = new ActivityPatchRequest
                    {
                        Operations = new List<ActivityPatchOperation>
                        {
                            new ActivityPatchOperation
                            {
                                Op = ActivityPatchOperation.OpEnum.REPLACEEnum,
                                Path = path,
                                Value = value
                            }
                        }
                    }
                }, null);
                var result = response;
                return result.Body;
            }
            catch (System.Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred Patching Workflow Activity id {0}", activityId);
                Logger.Log(this, ex);
                return null;
            }
        }

        /// <summary>
        /// Copies the activity's fields into a full replacement body and uses its Id both as the
        /// target id and inside that body. A null activity throws on activity.Id inside the try, so
        /// it is logged and returns null.
        /// </summary>
        public async Task<Activity> UpdateActivityById(Activity activity)
        {
            try
            {
                var response = await mWorkflowWrapper.UpdateActivityById(new UpdateActivityByIdRequest
                {
                    activityId = activity.Id,
                    body = new ActivityPutRequest
                    {
                        Active = activity.Active,
                        Branchings = activity.Branchings,
                        Connectors = activity.Connectors,
                        DisplayName = activity.DisplayName,
                        Id = activity.Id,
                        Lock = activity.Lock,
                        Tags = activity.Tags,
                        Trigger = activity.Trigger,
                        Type = activity.Type,
                        Variables = activity.Variables,
                        Version = activity.Version
                    }
                }, null);
                var result = response;
                return result.Body;
            }
            catch (System.Exception ex)
            {
                // The null-conditional keeps this log call from throwing again when activity
                // itself was null.
                Logger.Log(this, Level.Error, "An error occurred Updating Workflow Activity id {0}", activity?.Id);
                Logger.Log(this, ex);
                return null;
            }
        }
    }
}
