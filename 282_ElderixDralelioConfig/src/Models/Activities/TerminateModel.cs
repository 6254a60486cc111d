/*
 * A Terminate activity with only the base fields, named Terminate, plus a unique generated system
 * name.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;

    public class TerminateModel : ActivityModel
    {
        public TerminateModel()
        {
            Name = "Terminate";
            Type = "Terminate";
            SystemName = "Terminate" + Guid.NewGuid().ToString("N");
        }
    }
}
