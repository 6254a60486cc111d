using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using JalreNo.Authentication.Generated.Model;
using CloudLinkProxy.Infrastructure;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.ProxyServices;
using Microsoft.AspNet.Identity;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;
using Microsoft.Owin.Security.OAuth;
using Ninject;
using NSwag.Annotations;
using jaltaRen.Framework.Common.Logging;
using System.Web;

namespace CloudLinkProxy.Controllers
{
	/// <summary>
	/// Provides connectivity to the Cloudlink API for all requests related to authorization and authentication
	/// with Cloudlink server.
	/// </summary>
	[RoutePrefix("api/v1/authorization")]
	[OpenApiTag("Authorization", Description = "Provides access to authorization requests.")]
	public class AuthorizationController : ApiController
	{
		private readonly ICloudlinkAuthService mCloudlinkAuthService;
		private readonly ICloudlinkAdminService mCloudlinkAdminService;
		private readonly IClientCreationService mClientCreationService;
		private readonly IClientRemovalService mClientRemovalService;
		private readonly IDaemonCreationService mDaemonCreationService;
		private readonly IDaemonRemovalService mDaemonRemovalService;
		private readonly IApplicationSettingsService mApplicationSettingsService;
		private readonly IConfigurationService mConfigurationService;

		public AuthorizationController(IKernel kernel)
		{
			mCloudlinkAuthService = kernel.Get<ICloudlinkAuthService>();
			mCloudlinkAdminService = kernel.Get<ICloudlinkAdminService>();
			mClientCreationService = kernel.Get<IClientCreationService>();
			mClientRemovalService = kernel.Get<IClientRemovalService>();
			mDaemonCreationService = kernel.Get<IDaemonCreationService>();
			mDaemonRemovalService = kernel.Get<IDaemonRemovalService>();
			mApplicationSettingsService = kernel.Get<IApplicationSettingsService>();
			mConfigurationService = kernel.Get<IConfigurationService>();
		}

		/// <summary>
		/// Acquires a new Cloudlink access token for the user with the passed in client id using their refresh token.
		/// </summary>
		/// <param name="emailAddress">The email address of the user, validated against the email of the Cloudlink user.</param>
		/// <param name="cloudlinkId">Must match the Email Address to set as active user.</param>
		/// <returns>The tokens acquired when signing in (Header might include proxy-token).</returns>
		/// <response code="200">Success Response. The tokens acquired when signing in (Header might include proxy-token).</response>
		/// <response code="400">Email address validation error.</response>
		/// <response code="401">Unauthorized response, bearer token expired.</response>
		/// <response code="500">Error occurred, returns the error.</response>
		[Authorize]
		[Route("token/{emailAddress}/{cloudlinkId}")]
		[HttpGet]
		public async Task<IHttpActionResult> GetToken(string emailAddress, string cloudlinkId)
		{
			try
			{
				var applicationSettings = mApplicationSettingsService.GetSettings();
				if (string.IsNullOrEmpty(applicationSettings.CloudlinkClientId) || string.IsNullOrEmpty(applicationSettings.CloudlinkClientSecret))
				{
					Logger.Log(this, Level.Warning, "Creating Cloudlink token for {0} - Cloudlink Id {1} failed, Cloudlink Not Configured.", emailAddress, cloudlinkId);
					return BadRequest("Cloudlink Not Configured.");
				}

				if (string.IsNullOrEmpty(emailAddress))
				{
					return BadRequest("Missing EmailAddress");
				}

				if (string.IsNullOrEmpty(cloudlinkId))
				{
					return BadRequest("Missing CloudlinkId");
				}

				var user = await mCloudlinkAdminService.GetUser(cloudlinkId);
				if (user != null)
				{
					if (user.Email.Equals(emailAddress, StringComparison.InvariantCultureIgnoreCase))
					{
						var response = await GetToken(emailAddress, cloudlinkId, 2);

						if (response.ProxyToken != null)
						{
							return Ok(response.ProxyToken.Token);
						}

						return InternalServerError(new Exception("Unable to acquire token"));
					}
					else
					{
						Logger.Log(this, Level.Warning, "Creating Cloudlink token for {0} - Cloudlink Id {1} failed, user email addresses do not match.", emailAddress, cloudlinkId);
						return BadRequest("User Email does not match");
					}
				}

				Logger.Log(this, Level.Warning, "Creating Cloudlink token for {0} - Cloudlink Id {1} failed, user does not exist.", emailAddress, cloudlinkId);
				return InternalServerError(new Exception("User does not exist in Cloudlink."));
			}
			catch (Exception exc)
			{
				Logger.Log(this, Level.Error, "An error occurred creating token for {0}", emailAddress);
				return InternalServerError(exc);
			}
		}

		private async Task<CloudlinkAuthService.GetTokenResponse> GetToken(string emailAddress, string cloudlinkId, int maxAttempts)
		{
			int attempts = 0;
			while (true)
			{
				Logger.Log(this, Level.Debug, "Creating Cloudlink token for {0} - Cloudlink Id {1}", emailAddress, cloudlinkId);
				var response = await mCloudlinkAuthService.GetUserToken(emailAddress, cloudlinkId);
				Logger.Log(this, Level.Debug, "Created Cloudlink token for {0}", emailAddress);
				if (response.ProxyToken != null) return response;
				if (response.Retry && attempts < maxAttempts)
				{
					attempts++;
				}
				else break;
			}

			return new CloudlinkAuthService.GetTokenResponse();
		}


		/// <summary>
		/// Creates a new Cloudlink client with the passed in authorization code.
		/// </summary>
		/// <param name="code">a valid authorization code retrieved from the cloudlink login process.</param>
		/// <returns>The client creation status of the operation</returns>
		/// <response code="200">Success Response.</response>
		/// <response code="500">Error occurred, returns the error.</response>
		[Route("code/{code}")]
		public async Task<IHttpActionResult> PostAuthorizationCode(string code)
		{
			try
			{
				await mClientCreationService.CreateClientAsync(code);

				return Ok();
			}
			catch (Exception exc)
			{
				Logger.Log(this, Level.Error, "An error occurred creating client during connection to cloudlink");
				return InternalServerError(exc);
			}
		}

		/// <summary>
		/// Creates (a) new Cloudlink daemon(s) for the passed in servers.
		/// </summary>
		/// <param name="servers">a valid string array of servers to create daemons for.</param>
		/// <returns>The daemon creation status of the operation</returns>
		/// <response code="200">Success Response.</response>
		/// <response code="500">Error occurred, returns the error.</response>
		[Route("daemon/code")]
		public async Task<IHttpActionResult> PostDaemonAuthorizationCode([FromBody] ServersList servers)
		{
			try
			{
				await mDaemonCreationService.CreateDaemonAsync(servers.Servers);

				return Ok();
			}
			catch (Exception exc)
			{
				Logger.Log(this, Level.Error, $"An error occurred creating daemon during connection to cloudlink{exc}");
				return InternalServerError(exc);
			}
		}

		/// <summary>
		/// Gets the current client creation status
		/// </summary>
		/// <returns>A ClientCreationStatusModel object</returns>
		[Route("status")]
		[HttpGet]
		public ClientCreationStatusModel Get()
		{
			return mClientCreationService.GetCurrentStatus();
		}

		/// <summary>
		/// Gets the current daemon creation status
		/// </summary>
		/// <returns>A DaemonCreationStatusModel object</returns>
		[Route("status/daemon")]
		[HttpGet]
		public DaemonCreationStatusModel GetDaemonStatus()
		{
			return mDaemonCreationService.GetCurrentStatus();
		}

		/// <summary>
		/// Disconnects the user from cloudlink
		/// </summary>
		/// <returns>The status of the disconnect operation</returns>
		[Authorize]
		[Route("disconnect")]
		public async Task<IHttpActionResult> PutDisconnect([FromBody] DisconnectingUser user)
		{
			try
			{
				await mClientRemovalService.RemoveClientAsync(user.Username);

				return Ok();
			}
			catch (Exception exc)
			{
				Logger.Log(this, Level.Error, "An error occurred during the disconnection from cloudlink");
				return InternalServerError(exc);
			}
		}

		/// <summary>
		/// Disconnects the daemon(s) from cloudlink
		/// </summary>
		/// <returns>The status of the disconnect operation</returns>
		[Authorize]
		[Route("disconnect/daemon")]
		public async Task<IHttpActionResult> PutDisconnectDaemon([FromBody] DisconnectDaemon daemon)
		{
			try
			{
				await mDaemonRemovalService.RemoveDaemonAsync(daemon.Username, daemon.Servers);

				return Ok();
			}
			catch (Exception exc)
			{
				Logger.Log(this, Level.Error, "An error occurred during the daemon disconnection from cloudlink");
				return InternalServerError(exc);
			}
		}

		/// <summary>
		/// Gets the status of the client removal operation.
		/// </summary>
		/// <returns>The ClientRemovalStatus object</returns>
		[Route("status/removal")]
		[HttpGet]
		public ClientRemovalStatus GetClientRemovalStatus()
		{
			return mClientRemovalService.GetCurrentStatus();
		}

		/// <summary>
		/// Gets the status of the daemon removal operation.
		/// </summary>
		/// <returns>The DaemonRemovalStatus object</returns>
		[Route("status/daemon/removal")]
		[HttpGet]
		public DaemonRemovalStatus GetDaemonRemovalStatus()
		{
			return mDaemonRemovalService.GetCurrentStatus();
		}

		/// <summary>
		/// A holding for anonymous object
		/// </summary>
		public class ServersList
		{
			public string[] Servers { get; set; }
		}

		public class DisconnectingUser
		{
			public string Username { get; set; }
		}
		public class DisconnectDaemon
		{
			public string Username { get; set; }
			public string[] Servers { get; set; }
		}
	}
}
