/*
 * A Junk activity with only the base fields, named Junk, plus a unique generated system name.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;

    public class JunkModel : ActivityModel
    {
        public JunkModel()
        {
            Name = "Junk";
            Type = "Junk";
            SystemName = "Junk" + Guid.NewGuid().ToString("N");
        }
    }
}
