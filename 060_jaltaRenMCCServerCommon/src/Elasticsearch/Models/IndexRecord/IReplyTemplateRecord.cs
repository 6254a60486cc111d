/*
 * Get-only shape of a reply template: customer text, the template in two forms, media, tags and a
 * nested list of queues.
 */
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public interface IReplyTemplateRecord : IIndexRecord
    {
        string CustomerText { get; }
        string Template { get; }
        string TemplateText { get; }
        string Media { get; }
        string Tags { get; }
        List<NestedQueueRecord> Queues { get; }


    }

}
