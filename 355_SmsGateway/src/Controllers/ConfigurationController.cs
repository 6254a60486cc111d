/*
 * Serves the gateway configuration at api/configuration: GET returns what ISmsGateway.GetConfig
 * gives as JSON, PUT hands the body string to LoadConfig, and DELETE removes connections either
 * for one group id or with a null argument. Every action delegates to the ISmsGateway passed to
 * the constructor and catches all exceptions, logging them first. Load failures become 400
 * responses carrying error messages, while the other failures become 500 responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using Sms.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace Sms.Gateway.Controllers
{
    [RoutePrefix("api/configuration")]
    public class ConfigurationController : ApiController
    {
        private readonly ISmsGateway mSmsGateway;

        public ConfigurationController()
        {}

        public ConfigurationController(ISmsGateway smsGateway)
        {
            mSmsGateway = smsGateway;
        }

        [Route("", Name = "GetConfig")]
        public IHttpActionResult GetConfig()
        {
            try
            {
                var cfg = mSmsGateway.GetConfig();
                return Json(cfg);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("", Name = "PutConfig")]
        public IHttpActionResult PutConfig([FromBody] string config)
        {
            try
            {
                mSmsGateway.LoadConfig(config, true);
                return Ok();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);

                var messages = new List<string>();
                // Because this tests the exact type, only a plain AggregateException is unpacked;
                // a subclass goes to the else branch and reports its own Message.
                if (e.GetType() == typeof(AggregateException))
                {
                    var aggregateException = (AggregateException)e;
                    messages.AddRange(from innerException in aggregateException.InnerExceptions select innerException.Message);
                }
                else
                {
                    messages.Add(e.Message);
                }

                // Inner messages "a" and "b" give the string {"Error":["a","b"]}, which BadRequest
                // sends as its error message text.
                string message = JsonConvert.SerializeObject(new { Error = messages.ToArray() });
                return BadRequest(message);
            }
        }

        [Route("", Name = "DeleteConfiguration")]
        public IHttpActionResult DeleteConfiguration()
        {
            try
            {
                // Null is passed where the by-id route passes a group id; RemoveConnections
                // decides what null selects.
                mSmsGateway.RemoveConnections(null);
                return Ok();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("{groupId}", Name = "DeleteConfigurationById")]
        public IHttpActionResult DeleteConfigurationById(string groupId)
        {
            try
            {
                mSmsGateway.RemoveConnections(groupId);
                return Ok();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
    }
}
