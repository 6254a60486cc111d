/*
 * An Answer activity starts with an empty child branch list and three system branches, Invalid,
 * Timeout and Failure, each flagged IsSystem.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;
    using System.Collections.Generic;

    public class AnswerModel : ActivityBranchModel
    {
        public AnswerModel()
        {
            Name = "Answer";
            Type = "Answer";
            // ToString("N") gives 32 hex digits without hyphens, so each instance gets a distinct
            // name made of Answer followed by those digits.
            SystemName = "Answer" + Guid.NewGuid().ToString("N");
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
