/*
 * Holds one reply template record: its string key, site, creation and modification times, template
 * and customer text, media and tags as strings, and the linked queues.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    public class GlobalReplyTemplateModel : Resource
    {
        /// <summary>
        /// The Key attribute marks Id as the entity key for DataAnnotations-aware consumers.
        /// </summary>
        [Key] public string Id { get; set; }
        public Guid SiteId { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public string CustomerText { get; set; }
        public string Template { get; set; }
        public string TemplateText { get; set; } //Not populated by the service
        public string Media { get; set; }
        public string Tags { get; set; }
        public IList<QueueModel> Queues { get; set; }
    }
}
