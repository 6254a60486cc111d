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

    #region IAccountCodeIterator

    /// <summary>
    /// Dual COM interface; the GUID and member order must stay stable.
    /// </summary>
    [
    Guid("B7E9CA13-AE83-4065-A2FD-BC438C9A9840"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAccountCodeIterator
    {
        /// <summary>
        /// Resets the iterator
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the next.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="accountCode">The account code.</param>
        /// <param name="description">The description.</param>
        /// <returns>True if the next element was enumerated, otherwise false</returns>
        bool GetNext(out string pkey, out string accountCode, out string description);
    }

    #endregion

    #region AccountCodeIterator

    /// <summary>
    /// Enumerates account code rows from the DataSet current at creation.
    /// </summary>
    [
    Guid("35ED9163-041C-4c51-A450-9B99F9ACA34C"),
    ClassInterface(ClassInterfaceType.None),
    ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter")
    ]
    public class AccountCodeIterator : IAccountCodeIterator
    {
        private IEnumerator m_enumerator;

        internal AccountCodeIterator(IEnumerator enumerator)
        {
            m_enumerator = enumerator;
        }

        #region IAccountCodeIterator Members

        /// <summary>
        /// Resets the iterator
        /// </summary>
        void IAccountCodeIterator.Reset()
        {
            // Throws once the account code table changed after creation.
            m_enumerator.Reset();
        }

        /// <summary>
        /// Gets the next.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="accountCode">The account code.</param>
        /// <param name="description">The description.</param>
        /// <returns>True if the next element was enumerated, otherwise false</returns>
        bool IAccountCodeIterator.GetNext(out string pkey, out string accountCode, out string description)
        {
            bool result = false;

            if (m_enumerator.MoveNext())
            {
                DSYourSite.tblConfig_AccountCodeRow mkbRow = (DSYourSite.tblConfig_AccountCodeRow)m_enumerator.Current;
                pkey = mkbRow.Pkey.ToString();
                // The account code is the row's Reporting text and is returned as is.
                accountCode = mkbRow.Reporting;
                description = mkbRow.Name;
                result = true;
            }
            else
            {
                // At the end all outputs are empty strings, so COM callers always get values.
                pkey = string.Empty;
                accountCode = string.Empty;
                description = string.Empty;
                result = false;
            }
            return result;
        }

        #endregion
    }
    #endregion
}
