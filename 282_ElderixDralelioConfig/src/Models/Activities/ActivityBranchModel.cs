/*
 * An activity that can branch, holding user-defined child branches apart from predefined system
 * branches.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System.Collections.Generic;

    public class ActivityBranchModel : ActivityModel
    {
        public IEnumerable<BranchModel> ChildBranches { get; set; }
        public IEnumerable<BranchModel> SystemBranches { get; set; }
    }
}
