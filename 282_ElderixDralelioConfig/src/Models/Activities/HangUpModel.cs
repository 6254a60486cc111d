/*
 * A HangUp activity starts with an empty child branch list and the system branches Invalid,
 * Timeout and Failure.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;
    using System.Collections.Generic;

    public class HangUpModel : ActivityBranchModel
    {
        public HangUpModel()
        {
            Name = "HangUp";
            Type = "HangUp";
            SystemName = "HangUp" + Guid.NewGuid().ToString("N");
            // Each system branch gets a Branch-prefixed system name from the BranchModel
            // constructor, so no two HangUp instances share branch names.
            ChildBranches = new List<BranchModel>();
            SystemBranches = new[] 
            { 
		        new BranchModel { Name = "Invalid", IsSystem = true},
                new BranchModel { Name = "Timeout", IsSystem = true},
                new BranchModel { Name = "Failure", IsSystem = true}
	        };
        }
    }
}
