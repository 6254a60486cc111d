/*
 * Parses pipe-delimited trunk table rows into Trunk rows. A row needs four numeric cells, then a
 * name cell and a dialable cell. It is added only when the trimmed dialable is non-blank and
 * DoesElementExist returns an empty key. No group or membership rows are made.
 */
using Microsoft.VisualBasic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    public class CTrunkElderixForm : BaseElderixForm
    {
        public CTrunkElderixForm(dsDevices dsData, System.Guid iFKMediaServer) : base(CFormReader.eDeviceType.Trunk, dsData, iFKMediaServer)
        {
        }
        public override dsDevices ParseForm(StringCollection scForm)
        {
            if (scForm == null)
            {
                return null;
            }
            Match oMatch;
            string strPkey;
            foreach (var strLine in scForm)
            {
                // For example, "| 1 | 2 | 3 | 4 | Main | 0101 |" gives name "Main" (group 1) and
                // dialable "0101" (group 2). The last three numeric cells need at least one space
                // after their pipe.
                if (Regex.IsMatch(strLine, @"^\|{1} *\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} *([^\|]+) *\|{1}([^\|]+).*\|*"))
                {
                    oMatch = Regex.Match(strLine, @"^\|{1} *\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} *([^\|]+) *\|{1}([^\|]+).*\|*");
                    var oRow = m_dsData.Trunk.NewTrunkRow();
                    oRow.FKDeviceType = 14;
                    oRow.Name = oMatch.Groups[1].Value.Trim();
                    oRow.Dialable = oMatch.Groups[2].Value.Trim();
                    oRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                    strPkey = string.Empty;
                    strPkey = DoesElementExist(m_eType, oRow.Dialable);
                    // The length check drops a dialable cell that held only spaces, since trimming
                    // leaves it empty.
                    if (strPkey == string.Empty && oRow.Dialable.Length > 0)
                    {
                        oRow.Pkey = System.Guid.NewGuid();
                        m_dsData.Trunk.Rows.Add(oRow);
                    }
                }
            }
            // Lines that do not match are ignored; null is returned only for a null scForm.
            return m_dsData;
        }
    }
}
