/*
 * Activity with branches: user-defined ChildBranches plus fixed SystemBranches that subclass
 * constructors fill in.
 */
using System.Collections.Generic;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class ActivityBranchModel : ActivityModel
	{
		public IEnumerable<BranchModel> ChildBranches { get; set; }
		public IEnumerable<BranchModel> SystemBranches { get; set; }
	}
}
