using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using Microsoft.Owin;
using Newtonsoft.Json.Linq;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Elderix.DralelioConfig.Infrastructure
{
	internal class UserAccessMiddleware : Microsoft.Owin.OwinMiddleware
	{
		public UserAccessMiddleware(OwinMiddleware next) : base(next)
		{
		}

		public async override Task Invoke(IOwinContext context)
		{
			var model = context.Authentication.User.ToUserViewModel();

			//Verify that the request did not fail to get user
			if (model == null)
			{
				SetStatusCode(context, 404, "User not found", "User not found");
				Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning, "User is NULL because it can't be found.");
				return;
			}

			//if its System user continue to next pipeline
			else if (model.IsSystem)
			{
				await Next.Invoke(context);
				return;
			}


			Guid employeeRefID;
			Employee employee = null;
			if (Guid.TryParse(model.Id, out employeeRefID) && employeeRefID != Guid.Empty)
				employee = jaltaRen.Configuration.BusinessObjects.Employee.GetByID(employeeRefID);

			/**
			 Systems calls that don't require higher permissions are permitted.
			 WhiteList of Endpoints without needing employee object to be existing & the system user account to be administrator.			 
			**/
			PathString PathMatch;

			//System calls
			bool isSystemSupervior = !context.Request.Path.StartsWithSegments(new PathString("/api"), out PathMatch);

			//Whitelist, permit requests such as GetSpeechGrammars, GetStatus
			bool isSpeechGrammarsOrStatus = context.Request.Path.StartsWithSegments(new PathString("/api/v1/SpeechGrammars"), out PathMatch) ||
							context.Request.Path.StartsWithSegments(new PathString("/api/v1/status"), out PathMatch);

			//Whitelist, permit get files, folders, prompts & preannounce
			bool isPromptOrPreAnnounce = context.Request.Path.StartsWithSegments(new PathString("/api/v1/preannounce"), out PathMatch) ||
							context.Request.Path.StartsWithSegments(new PathString("/api/v1/filesync/prompt"), out PathMatch);

			//Whitelist, permit business hours management- Create/ Update/ Delete Alarm
			bool isAlarmSharingOrStatus = context.Request.Path.StartsWithSegments(new PathString("/api/v1/employees"), out PathMatch) &&
							(PathMatch.Value.Contains("/alarmSharing") || PathMatch.Value.Contains("/alarmStatus"));

			//Supervisors can get objects not assigned to them.
			bool isSupervisorGet = (context.Request.Path.StartsWithSegments(new PathString("/api/v1/queues")) ||
						context.Request.Path.StartsWithSegments(new PathString("/api/v1/reasoncodes")) ||
						context.Request.Path.StartsWithSegments(new PathString("/api/v1/mediaservers")) ||
						context.Request.Path.StartsWithSegments(new PathString("/api/v1/employees/me")) ||
						context.Request.Path.StartsWithSegments(new PathString("/api/v1/agents")) ||
						context.Request.Path.StartsWithSegments(new PathString("/api/v1/employees")) ||
						context.Request.Path.StartsWithSegments(new PathString("/api/v1/agentAlarmStates")) ||
						context.Request.Path.StartsWithSegments(new PathString("/api/v1/interactionAlarmStates")) ||
						(context.Request.Path.StartsWithSegments(new PathString("/api/v1/enterprise")) && context.Request.Method == "GET") ||
						context.Request.Path.Value.ToLower().Contains("/api/v1/alarm")) &&
						employee != null && employee.SupervisorLicense != EmployeeSupervisorLicenseType.None;

			/**
			/ Check conditions
			/**/
			if (isSystemSupervior || isSpeechGrammarsOrStatus || isSupervisorGet)
			{
				await Next.Invoke(context);
				return;
			}


			/**
			 Ultron specific functionality : Tokenexchange Rewrite
			 This means the request is from Cloudlink.Request new CloudLink Token and CallWithNewToken.
			**/
			bool tokenExchanged = false;
			if (context?.Request?.Headers?.Keys?.Any(k => String.Equals(k, "X-Elderix-Tunnel-Signature", StringComparison.OrdinalIgnoreCase) ||
														  String.Equals(k, "X-Elderix-Tunnel-User-Identity", StringComparison.OrdinalIgnoreCase)) == true)
			{
				var response = await ExchangeCloudlinkToken(context);
				if (response.IsSuccessStatusCode && response.Content != null)
				{
					// Search the response for "access_token"
					var stringcontent = await ((StreamContent)(response.Content)).ReadAsStringAsync();
					var jsonObject = JObject.Parse(stringcontent);
					string newAccessToken = jsonObject.GetValue("access_token").ToString();

					// Replace the CL auth token that tried to talk to the API with the DRALELIO token.
					context.Request.Headers.Set("Authorization", string.Format("Bearer {0}", newAccessToken));

					// and pass the request with the new token back into the API
					var passThroughResponse = await CallWithNewToken(context, newAccessToken);

					var responseBody = await ((StreamContent)passThroughResponse.Content).ReadAsStringAsync();

					// pass the response through to the CL.
					context.Response.StatusCode = (int)passThroughResponse.StatusCode;
					context.Response.ReasonPhrase = passThroughResponse.ReasonPhrase;
					context.Response.ContentType = "application/json";
					context.Response.Write(responseBody);
					tokenExchanged = true;
				}
			}

			/**
			 Every other functionality :
			
				Tokenexchange failure scenario: Rewrite response without content. :
				1. Cloudlink version is older ~ 6.8 GA . First Authhandler fails & then AccessMiddleware fails again because employee Null.
				2. Cloudlink Programming error.

				Make calls based on licensing.
			 **/
			if (!tokenExchanged)
			{
				if ((context?.Authentication?.User?.Identity as System.Security.Claims.ClaimsIdentity)?.IsAuthenticated == false)
				{
					await Next.Invoke(context);
					return;
				}
				else if (employee == null)
				{
					SetStatusCode(context, 404, "Employee not found", "Employee not found");
					Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning, "User [{0}] is found but its Employee can't be found.", model.UserName);
					return;
				}

				//if supervisor with all permissions convince to continue otherwise return 403
				else if (employee.SupervisorLicense == EmployeeSupervisorLicenseType.Supervisor || isPromptOrPreAnnounce || isAlarmSharingOrStatus || isSupervisorGet)
				{
					await Next.Invoke(context);
					return;
				}
				else
				{
					SetStatusCode(context, 403, "Forbidden", "You must have a system administrator supervisor or advanced license for this operation");
					Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning, "User [{0}], Employee [{1}] is forbidden to make this request - System administrator  or advanced license required", model.UserName, employee.ID);
					return;
				}
			}
		}


		private void SetStatusCode(IOwinContext context, int statusCode, string reason, string message)
		{
			context.Response.StatusCode = statusCode;
			context.Response.ReasonPhrase = reason;
			context.Response.ContentType = "application/json";
			context.Response.Write("{\"message\":\"" + message + "\"}");
		}

		private async Task<HttpResponseMessage> ExchangeCloudlinkToken(IOwinContext context)
		{
			var settings = new ApplicationSettingsService().GetSettings();

			using (var client = new HttpClient())
			{
				var tokenDetails = new FormUrlEncodedContent(new[]{

					new KeyValuePair<string, string>("grant_type", "password"),
					new KeyValuePair<string, string>("username", ""),
					new KeyValuePair<string, string>("password", ""),
				});

				string auth = context.Request.Headers.Get("Authorization") ?? string.Empty;

				// Remove protocol from auth to build request.  Formated this way due to JWT format
				auth = auth.Replace("Bearer", "").Trim();

				client.DefaultRequestHeaders.Add("x-cloudlink-token-exchange", "true");
				var response = await client.PostAsync(
					string.Format("{0}/AuthorizationServer/token?access_token={1}", settings.EnterpriseUrl, auth),
					tokenDetails);

				return response;
			}
		}

		private async Task<HttpResponseMessage> CallWithNewToken(IOwinContext context, string token)
		{
			HttpMethod method = getHttpMethod(context.Request.Method);
			HttpResponseMessage passThroughResponse = null;

			using (var client = new HttpClient())
			{
				var settings = new ApplicationSettingsService().GetSettings();
				var url = context.Request.Uri.ToString();
				url = url.Replace(context.Request.Scheme + "://" + context.Request.Host.ToString(), settings.EnterpriseUrl);

				using (var requestMessage = new HttpRequestMessage(method, url))

				{
					requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

					if (context.Request.Body != null)
					{
						using (var streamCopy = new System.IO.MemoryStream())
						{
							await context.Request.Body.CopyToAsync(streamCopy);
							streamCopy.Position = 0;
							string body = new System.IO.StreamReader(streamCopy).ReadToEnd();
							if (!String.IsNullOrEmpty(body))
							{
								StringContent stringContent = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
								requestMessage.Content = stringContent;
							}
						}
					}

					passThroughResponse = await client.SendAsync(requestMessage);

					if (!passThroughResponse.IsSuccessStatusCode)
					{
						Logger.Log(Level.Error, $"Call to {context.Request.Uri.ToString()} failed. - {passThroughResponse.StatusCode}");
					}
				}

				return passThroughResponse;
			}
		}

		private HttpMethod getHttpMethod(string method)
		{
			switch (method.ToLower())
			{
				case "put":
					return HttpMethod.Put;

				case "post":
					return HttpMethod.Post;

				case "delete":
					return HttpMethod.Delete;

				case "head":
					return HttpMethod.Head;

				case "trace":
					return HttpMethod.Trace;

				case "patch":
					return new HttpMethod("PATCH");

				case "options":
					return HttpMethod.Options;

				case "get":
				default:
					return HttpMethod.Get;
			}
		}
	}
}
