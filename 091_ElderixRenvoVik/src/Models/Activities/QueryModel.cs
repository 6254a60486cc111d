/*
 * Query activity whose system branches are Success and Failure; ChildBranches is not assigned
 * here, so it stays null, unlike in the Answer and Ask models.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class QueryModel : ActivityBranchModel
	{
		public QueryModel()
		{
			Name = "Query";
			Type = "Query";
			SystemName = "Query" + Guid.NewGuid().ToString("N");
			SystemBranches = new[] { new BranchModel { Name = "Success", IsSystem = true }, new BranchModel { Name = "Failure", IsSystem = true } };
		}
	}
}
