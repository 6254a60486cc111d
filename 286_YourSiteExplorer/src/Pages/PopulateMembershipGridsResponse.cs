/*
 * Holds the result of populating membership grids as a list of exceptions; HasErrors reports
 * failure whenever that list has any entry.
 */
using System;
using System.Collections.Generic;
using sm = jaltaRen.Application.Data;
using sd = jaltaRen.Framework.Common;
using sdc = jaltaRen.Framework.ContactCenterManagement;

namespace YourSiteExplorer.Pages
{
	class PopulateMembershipGridsResponse
	{
		public bool HasErrors { get { return m_errors.Count > 0; } }
		public List<Exception> Errors { get { return m_errors; } set { m_errors = value; } }
        private List<Exception> m_errors = new List<Exception>();

		public PopulateMembershipGridsResponse () {
		}

		public PopulateMembershipGridsResponse (Exception exception)
		{
			this.m_errors.Add(exception);
		}

		public PopulateMembershipGridsResponse (List<Exception> exceptions)
		{
			// The caller's list is stored by reference, so exceptions the caller adds later also
			// appear in Errors and HasErrors.
			this.m_errors = exceptions;
		}
	}
}
