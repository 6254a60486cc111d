using JalreNo;
using CloudLinkProxy.Models.Cloudlink.Workflow;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.CloudlinkServices.Config;
using Newtonsoft.Json.Linq;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Workflow
{
	/// <summary>
	/// This is simply a proxy class for calling into the Cloudlink Workflow API 
	/// </summary>
	public class CloudlinkWorkflowWrapper : ServiceBase, ICloudlinkWorkflowWrapper
	{
		/// <summary>
		/// Construction never throws: a failure in settings or configuration lookup is only logged,
		/// and ServiceRequester then stays unset, so every request method will fail on first use
		/// instead.
		/// </summary>
		public CloudlinkWorkflowWrapper(IKernel kernel) : base(kernel)
		{
			try
			{
				this.mServiceName = "CloudlinkWorkflow";
				var appSettings = kernel.Get<IApplicationSettingsService>().GetSettings();
				var configService = kernel.Get<ICloudlinkConfigurationService>();
				var cloudlinkParams = configService.GetCloudLinkParams();
				// The workflow version from application settings overrides whatever version the
				// shared CloudLink parameters carry, so this wrapper always targets the configured
				// workflow API version.
				cloudlinkParams.version = appSettings.CloudlinkWorkflowVersion;
				this.ServiceRequester = new ServiceRequester(appSettings.CloudlinkWorkflowServiceName, cloudlinkParams);
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "An error occurred in CloudlinkWorkflowWrapper CTOR");
				Logger.Log(this, ex);
			}
		}

		/// <summary>
		/// Get Activities Data Needed To Render Thread View
		/// </summary>
		/// <returns>Get Activities in reference to a given Tag Id Async</returns>
		public async Task<HttpResponse<ActivityCollection>> GetActivitiesByTag(GetActivitiesByTagRequest request, HttpRequest options = null)
		{
			// verify the required parameter 'tagId' is set
			if (request.tagId == null)
				throw new ApiException(400, "Missing required parameter 'tagId' when calling GetActivitiesByTag");

			var _path = "/activities/tags/{tagId}";
			// The path has no {format} token, so this replace changes nothing; only the tagId
			// substitution below alters the path.
			_path = _path.Replace("{format}", "json");
			// The tag id is inserted as is; characters such as '/' or '?' in it would change the
			// path rather than being escaped here.
			_path = _path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));

			var queryParams = new Dictionary<string, string>();
			var formParams = new Dictionary<string, string>();
			var headerParams = new Dictionary<string, string>();

			if (options != null)
			{
				// Caller headers are appended after the local ones and GroupBy keeps the first
				// value per key, so a local entry wins over a caller entry with the same key, and
				// duplicate caller keys collapse to their first value.
				if (options.HeaderParams != null)
					headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
				if (options.QueryParams != null)
					queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
			}

			// Only the caller's headers, query values and timeout are copied into the request; any
			// path, method or body on options is ignored.
			var response = await ServiceRequester.Request<ActivityCollection>(new HttpRequest
			{
				Path = _path,
				Method = Method.GET,
				HeaderParams = headerParams,
				QueryParams = queryParams,
				FormParams = formParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
			});

			//Make exception based on returned status code
			if ((int)response.StatusCode >= 400)
			{
				// Any 4xx or 5xx status becomes an ApiException carrying the response body, so
				// callers see HTTP failures as exceptions, not as a returned response.
				throw new ApiException((int)response.StatusCode, string.Format("Error calling GetActivitiesByTag: {0}", response.Content), response.Content);
			}

			//Make exception based on returned status code
			if ((int)response.StatusCode == 0)
			{
				// Status 0 means no HTTP response was received, so the transport error message is
				// reported instead of the empty body.
				throw new ApiException((int)response.StatusCode, string.Format("Error calling GetActivitiesByTag: {0}", response.ErrorMessage), response.ErrorMessage);
			}

			return response;
		}

		/// <summary>
		/// Get Activities Data in a paged format.  Best Practice is calling API 
		/// and manually paginating the results.   This method explores the full
		/// range of data.   It may take a while.   Use only if you really need
		/// </summary>
		/// <returns>Get Activities in reference to a given Tag Id Async</returns>
		public async Task<List<ActivityPartial>> GetAllActivitiesByTag(GetActivitiesByTagRequest request, HttpRequest options = null)
		{
			// Results accumulate across every page; a tag with many activities is held entirely in
			// memory before returning.
			var activities = new List<ActivityPartial>();

			// Unlike GetActivitiesByTag, tagId is not checked for null here and is interpolated
			// without ParameterToString; options are never used.
			await PageGetRequest($"/activities/tags/{request.tagId}", string.Empty, obj =>
			{
				// A single item that fails to deserialize is logged and skipped so the remaining
				// pages still load; the returned list can therefore be shorter than the server's
				// total.
				try
				{
					var activity = (ActivityPartial)Utils.Deserialize(obj.ToString(), typeof(ActivityPartial));
					if (activity != null)
					{
						activities.Add(activity);
					}
				}
				catch (Exception ex)
				{
					Logger.Log(this, Level.Error, "An error occurred retrieving workflow activities by tag interactions from {0}", request.tagId);
					Logger.Log(this, ex);
				}
			});

			return activities;
		}

		/// <summary>
		/// Get Activity Async
		/// </summary>
		/// <returns>Get Activity in reference to a given Activity Id Async</returns>
		public async Task<HttpResponse<Activity>> GetActivityById(GetActivityByIdRequest request, HttpRequest options = null)
		{
			// verify the required parameter 'activityId' is set
			if (request.activityId == null)
				throw new ApiException(400, "Missing required parameter 'activityId' when calling GetActivityById");

			var _path = "/activities/{activityId}";
			_path = _path.Replace("{format}", "json");
			_path = _path.Replace("{" + "activityId" + "}", Utils.ParameterToString(request.activityId));

			var queryParams = new Dictionary<string, string>();
			var formParams = new Dictionary<string, string>();
			var headerParams = new Dictionary<string, string>();

			// Designer and version are sent only when set; a caller query value with the same key
			// is dropped because local entries are added first.
			if (request.designer.HasValue) queryParams.Add("designer", Utils.ParameterToString(request.designer)); // query parameter
			if (request.version != null) queryParams.Add("version", Utils.ParameterToString(request.version)); // query parameter

			if (options != null)
			{
				if (options.HeaderParams != null)
					headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
				if (options.QueryParams != null)
					queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
			}

			var response = await ServiceRequester.Request<Activity>(new HttpRequest
			{
				Path = _path,
				Method = Method.GET,
				HeaderParams = headerParams,
				QueryParams = queryParams,
				FormParams = formParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
			});

			//Make exception based on returned status code
			if ((int)response.StatusCode >= 400)
			{
				throw new ApiException((int)response.StatusCode, string.Format("Error calling GetActivityById: {0}", response.Content), response.Content);
			}

			//Make exception based on returned status code
			if ((int)response.StatusCode == 0)
			{
				throw new ApiException((int)response.StatusCode, string.Format("Error calling GetActivityById: {0}", response.ErrorMessage), response.ErrorMessage);
			}

			return response;
		}

		/// <summary>
		/// Update Activity Attributes Async
		/// </summary>
		/// <returns>Update Activity in reference to a given Activity Id Async</returns>
		public async Task<HttpResponse<Activity>> UpdateActivityAttributesById(UpdateActivityAttributesByIdRequest request, HttpRequest options = null)
		{
			// verify the required parameter 'activityId' is set
			if (request.activityId == null)
				throw new ApiException(400, "Missing required parameter 'activityId' when calling UpdateActivityAttributesById");
			// verify the required parameter 'body' is set
			if (request.body == null)
				throw new ApiException(400, "Missing required parameter 'body' when calling UpdateActivityAttributesById");

			var _path = "/activities/{activityId}";
			_path = _path.Replace("{format}", "json");
			_path = _path.Replace("{" + "activityId" + "}", Utils.ParameterToString(request.activityId));

			var queryParams = new Dictionary<string, string>();
			var formParams = new Dictionary<string, string>();
			var headerParams = new Dictionary<string, string>();

			// Serialized before options are merged; the body is not affected by caller headers or
			// query values.
			var postBody = Utils.Serialize(request.body); // http body (model) parameter

			if (options != null)
			{
				if (options.HeaderParams != null)
					headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
				if (options.QueryParams != null)
					queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
			}

			// PATCH sends only the supplied attributes, whereas UpdateActivityById uses PUT with
			// the full body.
			var response = await ServiceRequester.Request<Activity>(new HttpRequest
			{
				Path = _path,
				Method = Method.PATCH,
				HeaderParams = headerParams,
				QueryParams = queryParams,
				PostBody = postBody,
				FormParams = formParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
			});

			//Make exception based on returned status code
			if ((int)response.StatusCode >= 400)
			{
				throw new ApiException((int)response.StatusCode, string.Format("Error calling UpdateActivityAttributesById: {0}", response.Content), response.Content);
			}

			//Make exception based on returned status code
			if ((int)response.StatusCode == 0)
			{
				throw new ApiException((int)response.StatusCode, string.Format("Error calling UpdateActivityAttributesById: {0}", response.ErrorMessage), response.ErrorMessage);
			}

			return response;
		}

		/// <summary>
		/// Update Activity Async
		/// </summary>
		/// <returns>Update Activity in reference to a given Activity Id Async</returns>
		public async Task<HttpResponse<Activity>> UpdateActivityById(UpdateActivityByIdRequest request, HttpRequest options = null)
		{
			// verify the required parameter 'activityId' is set
			if (request.activityId == null)
				throw new ApiException(400, "Missing required parameter 'activityId' when calling UpdateActivityById");

			var _path = "/activities/{activityId}";
			_path = _path.Replace("{format}", "json");
			_path = _path.Replace("{" + "activityId" + "}", Utils.ParameterToString(request.activityId));

			var queryParams = new Dictionary<string, string>();
			var formParams = new Dictionary<string, string>();
			var headerParams = new Dictionary<string, string>();

			// Debug is added only when it has a value, so omitting it leaves the server default.
			if (request.debug.HasValue) queryParams.Add("debug", Utils.ParameterToString(request.debug)); // query parameter

			// Unlike the attributes update, body is not checked for null here, so a null body is
			// serialized and sent as is.
			var postBody = Utils.Serialize(request.body); // http body (model) parameter

			if (options != null)
			{
				if (options.HeaderParams != null)
					headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
				if (options.QueryParams != null)
					queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
			}

			var response = await ServiceRequester.Request<Activity>(new HttpRequest
			{
				Path = _path,
				Method = Method.PUT,
				HeaderParams = headerParams,
				QueryParams = queryParams,
				PostBody = postBody,
				FormParams = formParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
			});

			//Make exception based on returned status code
			if ((int)response.StatusCode >= 400)
			{
				throw new ApiException((int)response.StatusCode, string.Format("Error calling UpdateActivityById: {0}", response.Content), response.Content);
			}

			//Make exception based on returned status code
			if ((int)response.StatusCode == 0)
			{
				throw new ApiException((int)response.StatusCode, string.Format("Error calling UpdateActivityById: {0}", response.ErrorMessage), response.ErrorMessage);
			}

			return response;
		}
	}
}
