/*
 * Parses a CSX-200 extension listing into Extension rows in the dataset. ParseForm tests each line
 * against one pattern and passes the captured dialable and name to AddExtension. AddExtension adds
 * a row only when DoesElementExist gives back an empty key for that dialable, so a repeated
 * extension is skipped but still counts as success. If AddExtension returns false, ParseForm
 * throws and stops the parse, and any rows already added stay in the dataset.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    /// <summary>
    /// The parser for the AME CSX-200 Telephone Extension Form
    /// </summary>
    public class CSX200Extension : BaseElderixForm
    {
        #region Constructor
        public CSX200Extension(dsDevices dsData, Guid iFKMediaServer) : base(CFormReader.eDeviceType.Extension, dsData, iFKMediaServer)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns true both when a row is added and when the dialable already exists. It returns
        /// false only for a blank dialable or a caught exception, and logs each of those cases.
        /// </summary>
        public bool AddExtension(string strDialable, string strName, Guid iFKMediaServer)
        {
            if(string.IsNullOrEmpty(strDialable))
            {
                LogMsg(string.Format("{0}.AddExtension", ToString()), eMsgType.WARNING, string.Format("Can not add an extension with a BLANK dialable number."));
                return false;
            }
            try
            {
                // Only an empty key counts as not found; any other value means the extension is
                // already known and nothing is added.
                var strPkey = DoesElementExist(CFormReader.eDeviceType.Extension, strDialable);
                if(strPkey == string.Empty)
                {
                    var dsRow = m_dsData.Extension.NewExtensionRow();
                    dsRow.Pkey = System.Guid.NewGuid();
                    dsRow.FKDeviceType = 9;
                    // The commit status is the Pkey of the first LookupCommitStatus row, so that
                    // table needs at least one row. If it is empty, this throws and the exception
                    // is logged.
                    dsRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                    dsRow.Dialable = strDialable;
                    dsRow.Name = strName;
                    dsRow.FKMediaServer = iFKMediaServer;
                    m_dsData.Extension.Rows.Add(dsRow);
                    LogMsg(string.Format("{0}.AddExtension", ToString()), eMsgType.INFORMATION, string.Format("Adding Extension {0}", dsRow.Dialable));
                }
                return true;
            }
            catch(System.Exception ex)
            {
                LogMsg(string.Format("{0}.AddExtension", ToString()), eMsgType.EXCEPTION, string.Format("An error was encountered adding an extension to the dataset. {0}", ex.Message));
            }
            return false;
        }
        public override dsDevices ParseForm(StringCollection scForm)
        {
            if(scForm == null)
            {
                return null;
            }
            var iLen = scForm.Count;
            string strLine;
            Match oMatch = null;
            for(var i = 0; i <= iLen - 1; i++)
            {
                strLine = scForm[i];
                // The fields are a slash-separated d/d/d value, a number, the dialable (group 1:
                // digits, * or #), two numbers, an alphanumeric field, a run of digits and spaces,
                // and then the rest of the line as the name (group 2). Lines that do not match,
                // such as headers, are skipped.
                if(Regex.IsMatch(strLine, "^(?:[\\d]+/{1}[\\d]+/{1}[\\d]+) +(?:[\\d]+) +([\\d*#]+) +(?:[\\d]+) +(?:[\\d]+) +(?:[\\da-zA-Z]+) +(?:[\\d ]+) +(.+)"))
                {
                    oMatch = Regex.Match(strLine, "^(?:[\\d]+/{1}[\\d]+/{1}[\\d]+) +(?:[\\d]+) +([\\d*#]+) +(?:[\\d]+) +(?:[\\d]+) +(?:[\\da-zA-Z]+) +(?:[\\d ]+) +(.+)");
                    // Group 1 always holds at least one non-space character, so a false return
                    // here can only come from an exception inside AddExtension.
                    if (!AddExtension(oMatch.Groups[1].Value.Trim(), oMatch.Groups[2].Value.Trim(), m_iFKMediaServer))
                        throw new System.ApplicationException(String.Format("CSX200Extension::ParseForm FAILS: Can't add extension {0}.", oMatch.Groups[1].Value.Trim()));
                }
            }
            // Null is returned only when scForm itself is null.
            return m_dsData;
        }
        #endregion
    }
}
