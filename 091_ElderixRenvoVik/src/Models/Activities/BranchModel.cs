/*
 * Branch with a Handler activity and Reporting and IsSystem flags; the constructor gives each one
 * a SystemName of Branch plus a fresh GUID.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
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
