/*
 * Describes a trunk on top of ModelBase, with its Reporting value, media type, media server name
 * and id, and dialable number.
 */
using jaltaRen.Routing.Common;
using Elderix.Routing.Workflow.Common.Telephony;
using Newtonsoft.Json;
using System;

namespace Elderix.DralelioConfig.Models
{
    public class TrunkModel : ModelBase
    {
        public String Reporting { get; set; }
        public MediaType MediaType { get; set; }
        public String MediaServer { get; set; }
        public Guid MediaServerRefId { get; set; }
        public String Dialable { get; set; }
    }
}
