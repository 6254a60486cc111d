/*
 * Ask activity. The constructor sets name and type, a SystemName of Ask plus a new GUID in
 * 32-digit form, an empty ChildBranches list and Invalid, Timeout and Failure system branches.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class AskModel : ActivityBranchModel
	{
		public AskModel()
		{
			Name = "Ask";
			Type = "Ask";
			SystemName = "Ask" + Guid.NewGuid().ToString("N");
			ChildBranches = new List<BranchModel>();
			SystemBranches = new[] { new BranchModel { Name = "Invalid", IsSystem = true }, new BranchModel { Name = "Timeout", IsSystem = true }, new BranchModel { Name = "Failure", IsSystem = true } };
		}
	}
}
