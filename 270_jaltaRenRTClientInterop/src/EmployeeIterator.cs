#region

using System.Collections;
using System.Runtime.InteropServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

#endregion

namespace jaltaRen.RTClient.Interop
{
    #region IEmployeeIterator

    /// <summary>
    /// Dual COM interface; the GUID and member order must stay stable.
    /// </summary>
    [
    Guid("03D3FF68-1B36-44ec-9AC3-0CF581755144"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IEmployeeIterator
    {
        /// <summary>
        /// Resets the iterator
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the next enployee.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="reporting">The reporting.</param>
        /// <param name="name">The name.</param>
        /// <returns>True if the next element was enumerated, otherwise false</returns>
        bool GetNext(out string pkey, out string reporting, out string name);
    }

    #endregion

    #region EmployeeIterator
    /// <summary>
    /// Iterates employee rows of the DataSet that was current when the iterator was created.
    /// </summary>
    [
    Guid("E6FADD53-EF83-46d9-A22A-F7783171C791"),
    ClassInterface(ClassInterfaceType.None),
    ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter")
    ]
    public class EmployeeIterator : IEmployeeIterator
    {
        private IEnumerator m_enumerator;

        internal EmployeeIterator(IEnumerator enumerator)
        {
            m_enumerator = enumerator;
        }

        #region IEmployeeIterator Members

        /// <summary>
        /// Resets the iterator
        /// </summary>
        void IEmployeeIterator.Reset()
        {
            // Throws when the employee table changed after creation.
            m_enumerator.Reset();
        }

        /// <summary>
        /// Gets the next enployee.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="reporting">The reporting.</param>
        /// <param name="name">The name.</param>
        /// <returns>True if the next element was enumerated, otherwise false</returns>
        bool IEmployeeIterator.GetNext(out string pkey, out string reporting, out string name)
        {
            bool result = false;

            if (m_enumerator.MoveNext())
            {
                DSYourSite.tblConfig_EmployeeRow employeeRow = (DSYourSite.tblConfig_EmployeeRow)m_enumerator.Current;
                pkey = employeeRow.Pkey.ToString();
                reporting = employeeRow.Reporting;
                // Name is "Last, First", the reverse of GetAssociatedEmployee's "First Last".
                name = string.Format("{0}, {1}", employeeRow.LastName, employeeRow.FirstName);
                result = true;
            }
            else
            {
                // Empty strings at the end, so every out value is set.
                pkey = string.Empty;
                reporting = string.Empty;
                name = string.Empty;
                result = false;
            }
            return result;
        }

        #endregion
    }
    #endregion
}
