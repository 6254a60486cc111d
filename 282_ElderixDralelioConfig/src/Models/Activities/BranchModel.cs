/*
 * A branch is itself an activity: it gets a unique Branch-prefixed system name on creation and can
 * point to a handler activity.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;

    public class BranchModel : ActivityModel
    {
        public BranchModel()
        {
            SystemName = "Branch" + Guid.NewGuid().ToString("N");
        }

        public bool Reporting { get; set; }
        public bool IsSystem { get; set; }
        public ActivityModel Handler { get; set; }
    }
}
