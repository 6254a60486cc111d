/*
 * Handles api/messages: GET runs a get-messages command built from the query parameters, POST
 * sends or saves one message depending on its Outgoing flag, and PUT on an id runs a set-read
 * command. Commands come from ICommandFactory and run at once, while sending and saving go through
 * ISmsGateway. Every action logs exceptions and answers them with a 500 response.
 */
using System;
using System.Linq;
using System.Web.Http;
using Sms.Common.Commands;
using Sms.Common.Interfaces;
using Sms.Common.Models;
using jaltaRen.Framework.Common.Logging;

namespace Sms.Gateway.Controllers
{
    [RoutePrefix("api/messages")]
    public class MessagesController : ApiController
    {
        private readonly ICommandFactory mCommandFactory;
        private readonly ISmsGateway mSmsGateway;

        public MessagesController()
        {}

        public MessagesController(ICommandFactory commandFactory, ISmsGateway smsGateway)
        {
            mCommandFactory = commandFactory;
            mSmsGateway = smsGateway;
        }

        [Route("", Name = "GetMessages")]
        public IHttpActionResult GetMessages([FromUri] DateTime startTime, [FromUri] DateTime endTime, [FromUri] int maxMessages, [FromUri] bool onlyUnread)
        {
            try
            {
                // ToArray enumerates the command result here, inside the try, so any error raised
                // while enumerating is caught and logged by this action.
                var messages = mCommandFactory.CreateGetMessagesCommand(startTime, endTime, maxMessages, onlyUnread).Execute().ToArray();
                return Json(messages);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("", Name = "PostMesssages")]
        public IHttpActionResult PostMesssages([FromBody] MessageEntity message)
        {
            try
            {
                if (message.Outgoing)
                {
                    if (mSmsGateway.SendOutgoingMessage(message))
                    {
                        return Ok();
                    }
                }
                else
                {
                    mSmsGateway.SaveIncomingMessage(message);
                    return Ok();
                }
                // This is reached only when SendOutgoingMessage returns false, giving a 500 with
                // no exception attached; a null body instead throws on message.Outgoing and is
                // handled by the catch.
                return InternalServerError();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        [Route("{id}", Name = "PutMessagesById")]
        public IHttpActionResult PutMessagesById(string id, [FromBody] MessageEntity message)
        {
            try
            {
                mCommandFactory.CreateSetMessageReadCommand(id).Execute();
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
