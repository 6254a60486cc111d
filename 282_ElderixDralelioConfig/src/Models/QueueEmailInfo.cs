/*
 * Holds a queue's name, string id, primary email address and a list of email addresses.
 */
using jaltaRen.BAL;
using System;
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Models
{
    public class QueueEmailInfo
    {
        public String Name { get; set; }
        public String Id { get; set; }
        public String PrimaryEmail { get; set; }
        public List<String> EmailList { get; set; }
    }
}
