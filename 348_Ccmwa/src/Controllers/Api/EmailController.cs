using System.Text;
using System.Configuration;

namespace Ccmwa.Controllers.Api
{
    using System;
    using System.IO;
    using System.Linq;
    using Ccmwa.Models;
    using System.Web.Http;
    using System.Net;
    using System.Net.Http;

    using jaltaRen.Framework.Common.Logging;
    using Ccmwa.Services;
    using Config = jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Lookup;
    using CcmwaCommon = Ccmwa.Common;

    public class EmailController : ApiController
    {
        #region Member Variables

        readonly IEmailService mEmail;
        readonly IDeviceConfiguration mConfig;

        #endregion

        #region Constructor

        public EmailController(IEmailService emailService, IDeviceConfiguration config)
        {
            this.mEmail = emailService;
            this.mConfig = config; ;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// preflight call.
        /// see <see cref="http://stackoverflow.com/questions/18557881/webapi-how-to-respond-to-a-cors-preflight-options"/> for more info.
        /// </summary>
        /// <returns>http response message</returns>
        public HttpResponseMessage Options()
        {
            return new HttpResponseMessage { StatusCode = HttpStatusCode.OK };
        }



        #endregion

        #region Actions

        /// <summary>
        /// Send a message.
        /// </summary>
        /// <param name="msg">The message to send.</param>
        /// <returns>200 OK with a response telling whether the message was sent.</returns>
        [HttpPost]
        public HttpResponseMessage Post(EmailMessage msg)
        {
            this.mConfig.GetMediaServers().Query<Config.EmailMediaServer>(
                mediaServers =>
                mediaServers.FirstOrDefault(m => m.MediaServerType == NodeTypes.Email) as Config.EmailMediaServer);

            var smtpAliasAddress = ConfigurationManager.AppSettings["SmtpAliasAddress"];

            // Validate SMTP Alias Address
            var aliasCheckResult = this.mEmail.IsAliasEmailAddressValid(smtpAliasAddress, mConfig);

            if (!aliasCheckResult.Success)
                return Request.CreateResponse<ContactUsResponse>(
                    HttpStatusCode.OK, new ContactUsResponse { MessageSent = "false", Message = Properties.Resources.CouldNotSendMessageNoValidSmtpServerFound });

            // Get SMTP Server to be used to send the message
            var server = this.mConfig.GetSmtpServers().Query(
                servers =>
                servers.FirstOrDefault(s => s.IsServerActive && !string.IsNullOrWhiteSpace(s.EmailAliases) && s.EmailAliases.Split(new[] { ';' }).ToList().Contains(smtpAliasAddress)));

            // If no SMTP server is found return an error response
            if (server == null)
            {
                var message = Request.CreateResponse<ContactUsResponse>(
                    HttpStatusCode.OK, new ContactUsResponse { MessageSent = "false", Message = Properties.Resources.CouldNotSendMessageNoValidSmtpServerFound });

                Logger.Log(Level.Warning, "No active server containing {0} as an alias was found.", smtpAliasAddress);

                return message;
            }


            // SMTP Server was found.  Send message.
            var result = mEmail.SendSMTPMessage(msg, server.ToEmailSmtpServerDto(), smtpAliasAddress);


            // Return response
            return Request.CreateResponse<ContactUsResponse>
                             (HttpStatusCode.OK, new ContactUsResponse { MessageSent = result.Success.ToString().ToLower(), Message = result.Message });
        }

        /// <summary>
        /// Gets whether or not the current user account can access the template directory.
        /// </summary>
        /// <param name="filePath">The file path to validate.</param>
        /// <returns>An http status response code indicating if the template directory is accessible or not.</returns>
        [HttpGet]
        [ActionName("CheckReplyTemplateDirectoryAccess")]
        public HttpResponseMessage GetCheckReplyTemplateDirectoryAccess(string filePath)
        {
            try
            {
                string path = filePath;
                if (!string.IsNullOrEmpty(filePath))
                {
                    path = Encoding.UTF8.GetString(Convert.FromBase64String(filePath));
                }

                var result = this.mEmail.CanReadTemplateDirectory(path);

                return Request.CreateResponse(result.Success ? HttpStatusCode.OK : HttpStatusCode.NotFound);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return Request.CreateResponse(HttpStatusCode.Forbidden);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Request.CreateResponse(HttpStatusCode.Unauthorized);
            }
            catch (FileNotFoundException ex)
            {
                Logger.Log(this, ex);
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return Request.CreateResponse(HttpStatusCode.InternalServerError);
            }
        }

        #endregion
    }
}
