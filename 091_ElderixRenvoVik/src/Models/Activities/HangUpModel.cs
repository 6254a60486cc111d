using System;
using System.Collections.Generic;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	/// <summary>
	/// HangUp activity. The constructor sets name and type, a SystemName of HangUp plus a new GUID
	/// in 32-digit form, an empty ChildBranches list and Invalid, Timeout and Failure system
	/// branches.
	/// </summary>
	public class HangUpModel : ActivityBranchModel
	{
		public HangUpModel()
		{
			Name = "HangUp";
			Type = "HangUp";
			SystemName = "HangUp" + Guid.NewGuid().ToString("N");
			ChildBranches = new List<BranchModel>();
			SystemBranches = new[] { new BranchModel { Name = "Invalid", IsSystem = true }, new BranchModel { Name = "Timeout", IsSystem = true }, new BranchModel { Name = "Failure", IsSystem = true } };
		}
	}
}
