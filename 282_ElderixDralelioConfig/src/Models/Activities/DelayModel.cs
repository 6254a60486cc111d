/*
 * A Delay activity that sets default names on construction; DurationInSeconds stays zero until it
 * is set.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;

    public class DelayModel : ActivityModel
    {
        public DelayModel()
        {
            Name = "Delay";
            Type = "Delay";
            SystemName = "Delay" + Guid.NewGuid().ToString("N");
        }

        public int DurationInSeconds { get; set; }
    }
}
