/*
 * Exposes a POST endpoint at api/v1/routingdiagnostic that runs a diagnostic command taken from
 * the request body and returns its output.
 */
using Elderix.Routing.Diagnostics.Commands;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Results;

namespace jaltaRen.Routing.Diagnostic.Controllers
{
    [RoutePrefix("api/v1/routingdiagnostic")]
    public class RoutingDiagnosticController : ApiController
    {
        public RoutingDiagnosticController()
        {
        }

        // POST api/v1/routingdiagnostic
        [Route("", Name = "PostRouteDiagnostic")]
        public IHttpActionResult PostRoutingDiagnostic([FromBody] DiagnosticRouterCommandModel commandModel)
        {
            // A new CommandManager per request means commands are discovered through MEF again on
            // each call that reaches matching.
            CommandManager cm = new CommandManager();

            try
            {
                if (commandModel == null)
                    return BadRequest("CommandModel is null");

                // Help bypasses the manager, while other text goes through
                // commandModel.ToString(). The output comes back with status 200 even when
                // TryHandleCommand returns false.
                if (commandModel.CommandName.ToLower() == "help")
                {
                    return Ok(new HelpCommand().Execute(null));
                }
                cm.TryHandleCommand(commandModel.ToString(), out object output);
                return Ok(output);
            }
            catch(Exception ex)
            {
                // Anything thrown inside the try is logged and returned as a 500.
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
    }    
}
