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

    #region IMkbCodeIterator

    /// <summary>
    /// Dual COM interface; the GUID and member order must stay stable.
    /// </summary>
    [
    Guid("1A8B7213-13A3-45b8-9C48-12E309D10D59"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IMkbCodeIterator
    {
        /// <summary>
        /// Resets the iterator
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the next.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="mkbCode">The MKB code.</param>
        /// <param name="description">The description.</param>
        /// <returns>True if the next element was enumerated, otherwise false</returns>
        bool GetNext(out string pkey, out string mkbCode, out string description);
    }

    #endregion

    #region MkbCodeIterator

    /// <summary>
    /// Enumerates make busy reason code rows from the DataSet current at creation.
    /// </summary>
    [
    Guid("DD3F6B6C-E34E-44cc-83A1-8BEE574FE019"),
    ClassInterface(ClassInterfaceType.None),
    ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter")
    ]
    public class MkbCodeIterator : IMkbCodeIterator
    {
        private IEnumerator m_enumerator;

        internal MkbCodeIterator(IEnumerator enumerator)
        {
            m_enumerator = enumerator;
        }

        #region IMkbCodeIterator Members

        /// <summary>
        /// Resets the iterator
        /// </summary>
        void IMkbCodeIterator.Reset()
        {
            // Throws once the reason code table changed after creation.
            m_enumerator.Reset();
        }

        /// <summary>
        /// Gets the next.
        /// </summary>
        /// <param name="pkey">The pkey.</param>
        /// <param name="mkbCode">The MKB code.</param>
        /// <param name="description">The description.</param>
        /// <returns>True if the next element was enumerated, otherwise false</returns>
        bool IMkbCodeIterator.GetNext(out string pkey, out string mkbCode, out string description)
        {
            bool result = false;

            if (m_enumerator.MoveNext())
            {
                DSYourSite.tblConfig_MakeBusyReasonCodeRow mkbRow = (DSYourSite.tblConfig_MakeBusyReasonCodeRow)m_enumerator.Current;
                pkey = mkbRow.Pkey.ToString();
                // The code is passed on as the raw Reporting text; unlike GetMakeBusyCode there is
                // no parse and no -99 fallback.
                mkbCode = mkbRow.Reporting;
                description = mkbRow.Name;
                result = true;
            }
            else
            {
                // At the end all outputs are empty strings, so COM callers never see unset values.
                pkey = string.Empty;
                mkbCode = string.Empty;
                description = string.Empty;
                result = false;
            }
            return result;
        }

        #endregion
    }
    #endregion
}
