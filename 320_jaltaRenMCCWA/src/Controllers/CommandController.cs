/*
 * Handles the Move command. It loads the conversation and checks its file path, turns the
 * destination text into a FolderNames value, and writes that folder name into the conversation's
 * index record. Any failure is logged and returned as a 500 response.
 */
using System;
using System.Net;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Storage.Common.Models;
using jaltaRen.MCC.Server.Common;
using System.Web.Http;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCCWA.Controllers
{
    public class CommandController : ApiController
    {
        private readonly IConfigProvider mConfigProvider;
        private readonly IMessageIndexController mMessageIndexController;
       
        public CommandController(IConfigProvider configProvider, IMessageIndexController messageIndexController)
        {
            mConfigProvider = configProvider;
            mMessageIndexController = messageIndexController;
        }

        [ActionName("Move")]
        public void Post(string conversationId, string destination)
        {
            try
            {
                var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
                conversation.ValidateFilePath();
                // Enum.Parse here is case-sensitive and throws on a null or unmatched name, so a
                // bad destination reaches the catch below and comes back as a 500.
                var folder = (FolderNames)Enum.Parse(typeof(FolderNames), destination);
                mMessageIndexController.Update(
                    new MCC.Server.Common.Elasticsearch.Models.IndexRecord.MsgRecord(conversationId) { Folder = folder.ToString() });
            }
            catch (Exception e)
            {
                Logger.Log(e);
                throw new HttpResponseException(mConfigProvider.Helper.GetHttpResponseMessage(HttpStatusCode.InternalServerError, e.Message));
            }
        }
    }
}
