/*
 * A Query activity with two system branches, Success and Failure.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;

    public class QueryModel : ActivityBranchModel
    {
        public QueryModel()
        {
            Name = "Query";
            Type = "Query";
            SystemName = "Query" + Guid.NewGuid().ToString("N");
            // ChildBranches is not set here and stays null until a caller assigns it.
            SystemBranches = new[] 
            { 
		        new BranchModel { Name = "Success", IsSystem = true},
                new BranchModel { Name = "Failure", IsSystem = true}
	        };
        }
    }
}
