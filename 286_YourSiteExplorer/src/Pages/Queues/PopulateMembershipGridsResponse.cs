/*
 * Holds a list of exceptions as a result object, so HasErrors turns true as soon as the list has
 * any entry.
 */
using System;
using System.Collections.Generic;

namespace YourSiteExplorer.Pages.Queues
{
	internal class PopulateMembershipGridsResponse
	{
		public bool HasErrors { get { return mErrors.Count > 0; } }

		public List<Exception> Errors { get { return mErrors; } set { mErrors = value; } }
		private List<Exception> mErrors = new List<Exception>();

		public PopulateMembershipGridsResponse() { }
		public PopulateMembershipGridsResponse(Exception exception) { mErrors.Add(exception); }
		/// <summary>
		/// Stores the given list itself rather than a copy, so later changes by the caller show in
		/// Errors and HasErrors.
		/// </summary>
		public PopulateMembershipGridsResponse(List<Exception> exceptions) { mErrors = exceptions; }
	}
}
