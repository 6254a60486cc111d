using System;
using System.Data;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// An employee's availability request, over its request row: the item that
    /// EmployeeAvailabilityRequestList indexes by EmployeeID. ItemChanged is raised whenever the
    /// row's values change, so the list can tell its binders.
    /// </summary>
    public class EmployeeAvailabilityRequest
    {
        private readonly TimeEventData.tblEmployeeAvailabilityRequestRow m_request;

        public EmployeeAvailabilityRequest(TimeEventData.tblEmployeeAvailabilityRequestRow request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request", "The EmployeeAvailabilityRequestRow cannot be null");
            }
            m_request = request;
            m_request.Table.RowChanged += (sender, e) => { if (e.Row == m_request) ItemChanged?.Invoke(this, EventArgs.Empty); };
        }

        public event EventHandler ItemChanged;

        public Guid EmployeeID =>
            (Guid)m_request["EmployeeID", m_request.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default];
    }
}
