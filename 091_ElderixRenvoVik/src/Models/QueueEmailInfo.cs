/*
 * Holds a queue's name and string id with its primary email and a list of email strings.
 */
using System.Collections.Generic;


namespace Elderix.RenvoVik.Models
{
    public class QueueEmailInfo
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string PrimaryEmail { get; set; }
        public List<string> EmailList { get; set; }
    }
}
