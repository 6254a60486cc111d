using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Commands.DataTransferObjects;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using MediaType = jaltaRen.Storage.Common.Models.MediaType;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// The helpers of the contact-center routes (EmployeeController.TransferAndEmailActions): the request's HTTP context, the environment, the
    /// case a create-and-transfer makes and the transfer it goes on to, and their answers.
    /// </summary>
    public partial class EmployeeController
    {
        /// <summary>
        /// The request's ASP.NET context: Web API's, else the one the OWIN host hands on.
        /// </summary>
        private HttpContextBase _HttpContext
        {
            get
            {
                if (Request.Properties.TryGetValue("MS_HttpContext", out object context) && context is HttpContextBase httpContext)
                {
                    return httpContext;
                }
                return Request.GetOwinContext().Get<HttpContextBase>(typeof(HttpContextBase).FullName);
            }
        }

        /// <summary>
        /// The environment the site serves: its enterprise.
        /// </summary>
        private Guid EnvironmentId
        {
            get { return EntityCache.GetDevice((Enterprise e) => true)?.ID ?? Guid.Empty; }
        }

        /// <summary>
        /// Creates the new conversation (in a new case) for the calling employee.
        /// </summary>
        private Task<CommandResponse<CommandValue>> CreateCaseForEmployee(CreateConversationModel value)
        {
            var me = GetCallingEmployee();
            var mediaType = (MediaType)Enum.Parse(typeof(MediaType), value.MediaType, true);
            return _HttpContext.ContactCenter().SendAndWaitAsync(me, new CreateConversationForEmployeeRequest(me.ID, mediaType, value.Subject));
        }

        /// <summary>
        /// The transfer of the transfers route, for a conversation that the controller made itself.
        /// </summary>
        private Task<IHttpActionResult> TransferInternal(string id, string conversationId, ConversationUpdateModel value)
        {
            return Transfer(id, conversationId, value);
        }

        /// <summary>
        /// Whether the employee is a member of the queue (the queues the configuration gives the employee).
        /// </summary>
        private bool HasMembership(Employee employee, QueueBase queue)
        {
            return mConfiguration.GetQueuesForEmployee(employee.ID).Any(q => q.ID == queue.ID);
        }

        private IHttpActionResult PreconditionFailed()
        {
            return new StatusCodeResult(HttpStatusCode.PreconditionFailed, this);
        }

        private IHttpActionResult InternalServerErrort(CommandValidationResult validationResult)
        {
            return new RequestFailedResult(validationResult.ToString(), Request, "The contact center refused the request");
        }

        private IHttpActionResult InternalServerErrort<T>(CommandResponse<T> response)
        {
            return InternalServerErrort(response.ValidationResult);
        }
    }
}
