/*
 * Relays web callback requests to the enterprise server's callbacks API and supplies the country
 * and queue lists that a callback form needs. Post rejects a request that has no outbound workflow
 * before making any network call. Otherwise it sends the model as JSON and hands the server's
 * response straight back. A transport error becomes a 500 carrying a ContactUsResponse. The two
 * list actions read lookup collections, log any exception and rethrow it.
 */
using Ccmwa.Filters;
using Ccmwa.Models;
using Newtonsoft.Json;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using MassTransit;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;

namespace Ccmwa.Controllers.Api
{
    public class CallbackController : ApiController
    {
        private static readonly string mBaseUri = $"http{(jaltaRen.BAL.Settings.Common.SSL ? "s" : "")}://{jaltaRen.BAL.Settings.Common.EnterpriseIPAddress}/renvovik/";

        /// <summary>
        /// Answers OPTIONS requests with a bare 200 and no body.
        /// </summary>
        public HttpResponseMessage Options()
        {
            return new HttpResponseMessage {StatusCode = HttpStatusCode.OK};
        }

        [HttpPost]
        public async Task<HttpResponseMessage> Post(tblAction_VWM_CallbackRequest model)
        {
            // Both a missing value and Guid.Empty count as absent, and either one ends the request
            // with a 500 and a localised failure message.
            if (!model.OutboundWorkflowId.HasValue || model.OutboundWorkflowId.Value == Guid.Empty)
            {
                var message =
                    "No OutboundWorkflowId was provided for queue {0}. Cannot submit a callback without it.";
                Logger.Log(Level.Critical, message, model.DestinationNumber);
                return Request.CreateResponse(HttpStatusCode.InternalServerError,
                    new ContactUsResponse
                    {
                        MessageSent = "false",
                        Message = Properties.Resources.YourCallbackRequestCouldNotBeProcessed
                    }, "application/json");
            }

            try
            {
                using (var client = new HttpClient())
                {
                    var uri = new Uri($"{mBaseUri}api/v1/callbacks/");
                    var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8,
                        "application/json");
                    // The serialized model is posted unchanged, so its JSON property names are
                    // what the server receives.
                    var response = await client.PostAsync(uri, content);
                    // The upstream status code and body pass through as they are, so a 4xx from
                    // the server reaches the caller as a 4xx.
                    return response;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, ex.Message);
                // The exception text is returned as the Message, and MessageSent is the string
                // "false" rather than a boolean.
                return Request.CreateResponse(HttpStatusCode.InternalServerError,
                    new ContactUsResponse {MessageSent = "false", Message = ex.Message}, "application/json");
            }
        }

        [HttpGet]
        [ActionName("Countries")]
        /// <summary>
        /// Returns the ID and name of every country.
        /// </summary>
        /// <returns>Country IDs and names</returns>
        public IEnumerable<CountryResponse> GetCountries()
        {
            try
            {
                // Projects each country to only its ID and Name.
                var countries = CountryCollection.GetAll().Select<Country, CountryResponse>(c => new CountryResponse
                {
                    ID = c.ID,
                    Name = c.Name
                });
                return countries;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        [HttpGet]
        [ActionName("Queues")]
        /// <summary>
        /// Returns the ID and name of every queue enabled for web callbacks.
        /// </summary>
        /// <returns>Queue IDs and names</returns>
        public IEnumerable<QueueResponse> GetQueues()
        {
            try
            {
                // Only queues whose EnableQueueForWebCallbacks flag is set are listed, each
                // reduced to its ID and Name.
                var queues = QueueCollection.GetAll().Where<QueueBase>(q => q.EnableQueueForWebCallbacks).Select(q => new QueueResponse
                {
                    ID = q.ID,
                    Name = q.Name
                });
                return queues;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }
    }
}
