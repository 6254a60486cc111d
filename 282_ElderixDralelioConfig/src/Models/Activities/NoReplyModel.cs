/*
 * A NoReply activity with only the base fields, named NoReply, plus a unique generated system
 * name.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;

    public class NoReplyModel : ActivityModel
    {
        public NoReplyModel()
        {
            Name = "NoReply";
            Type = "NoReply";
            SystemName = "NoReply" + Guid.NewGuid().ToString("N");
        }
    }
}
