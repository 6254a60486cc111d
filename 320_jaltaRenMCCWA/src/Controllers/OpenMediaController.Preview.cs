using System;
using System.IO;
using System.Linq;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCCWA.Controllers
{
    /// <summary>
    /// The preview lookup that PreviewOpenMedia calls: the open-media item found by its conversation id, with the
    /// preview and history links its workflow stored on it, as ReplyOpenMedia finds its item.
    /// </summary>
    public partial class OpenMediaController
    {
        /// <summary>
        /// An item that the search doesn't find is a FileNotFoundException (the action's 404). isArchive tells that
        /// the item has moved to the archive store, where the history link shows it.
        /// </summary>
        private ViewOpenMedia GetPreview(string conversationId, string monthDateReceived, string previewUrl, out bool isArchive)
        {
            var item = mSearch.SearchMessage(conversationId, false).FirstOrDefault()
                ?? throw new FileNotFoundException(string.Format("No open media item {0}", conversationId));

            var dateCreated = GetDateCreatedFromMonthYearString(monthDateReceived);
            var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
            isArchive = !string.IsNullOrEmpty(conversation.LoadProperty(PropertyName.ArchivePath, dateCreated));

            if (string.IsNullOrEmpty(previewUrl))
            {
                previewUrl = GetVariable(item, OpenMediaVariableConstants.PreviewUrl);
            }
            return new ViewOpenMedia(item.DateReceived.ToUniversalTime().ToElasticsearchDateFormat(), dateCreated.ToElasticsearchDateFormat(), conversation,
                previewUrl, string.Empty, string.Empty, GetVariable(item, OpenMediaVariableConstants.HistoryUrl), ActionType.SubmitMedia);
        }

        /// <summary>
        /// The item's variables are stored by name without the &lt;&lt; &gt;&gt; marks, lower-cased.
        /// </summary>
        private static string GetVariable(SearchResultsItem item, string variable)
        {
            var name = variable.Trim('<', '>');
            return item.Variables?.FirstOrDefault(v => string.Equals(v.Key, name, StringComparison.OrdinalIgnoreCase)).Value as string ?? string.Empty;
        }
    }
}
