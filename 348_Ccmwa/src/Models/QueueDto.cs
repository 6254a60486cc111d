using System;
using System.Collections.Generic;
using System.Net.Http;

namespace jaltaRen.Ccmwa.Models
{
    /// <summary>
    /// A queue as the queues API and its client (212 QueueProxy) see it, with links to its
    /// statistics and conversations.
    /// </summary>
    public class QueueDto
    {
        public QueueDto()
        {
            Links = new Dictionary<string, string>();
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Reporting { get; set; }
        public string Dialable { get; set; }
        public Guid MediaServerId { get; set; }
        public Guid SiteId { get; set; }
        public Dictionary<string, string> Links { get; set; }

        /// <summary>
        /// The links point under the site the request came in to: api/v1/queues/{id}, its now and
        /// its conversations.
        /// </summary>
        public void BuildHypermediaLinks(HttpRequestMessage request)
        {
            string self = new Uri(request.RequestUri, "/api/v1/queues/" + Id).ToString();
            Links["self"] = self;
            Links["now"] = self + "/now";
            Links["conversations"] = self + "/conversations";
        }
    }
}
