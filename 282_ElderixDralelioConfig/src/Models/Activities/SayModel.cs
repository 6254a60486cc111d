/*
 * A Say activity holding message text; its names are set on construction, and Message stays null
 * until assigned.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;

    public class SayModel : ActivityModel
    {
        public SayModel()
        {
            Name = "Say";
            Type = "Say";
            SystemName = "Say" + Guid.NewGuid().ToString("N");
        }

        public string Message { get; set; }
    }
}
