/*
 * Reads a CSX-200 trunk group listing in which a bracketed header line opens a group and the lines
 * after it that start with a dialable are its trunks. A header adds a TrunkGroup row unless
 * DoesElementExist finds its dialable, and either way it sets the current group key. A trunk line
 * adds a Trunk row unless one exists, then links the trunk's key to the current group through a
 * TrunkGroupMembers row. The current group carries from line to line, so order matters: trunks
 * that come before the first header get no membership row.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    /// <summary>
    /// The parser for the AME CSX-200 Trunk Group Form.
    /// </summary>
    public class CSX200TrunkGroup : BaseElderixForm
    {
        #region Constructor
        /// <summary>
        /// The constructor for the CSX200TrunkGroup class.
        /// </summary>
        /// <param name="dsData">The dataset containing the imported elements.</param>
        public CSX200TrunkGroup(dsDevices dsData, Guid iFKMediaServer) : base(CFormReader.eDeviceType.TrunkGroup, dsData, iFKMediaServer)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// ParseForm of the AME CSX-200 Trunk Group form.
        /// </summary>
        /// <param name="scForm">Form read in by CFormReader.</param>
        /// <returns>Returns the dataset containing the new elements.</returns>
        public override dsDevices ParseForm(StringCollection scForm)
        {
            if(scForm == null)
            {
                return null;
            }
            var iLen = scForm.Count;
            long lTGRows = 0;
            string strLine;
            string strPkey;
            Match oMatch = null;
            // Guid.Empty means no header has been read yet, and membership rows are made only
            // after it changes.
            Guid iCurrentGroup = Guid.Empty;
            for(var i = 0; i <= iLen - 1; i++)
            {
                strLine = scForm[i];
                // The header shape is optional spaces, "[", text, ":", the dialable (group 1),
                // "-", the name (group 2), "]", spaces, and then a second "[" with more text after
                // it.
                if(Regex.IsMatch(strLine, "^ *\\[{1}(?:.+):{1}(.+)-{1}(.+)\\]{1} +\\[{1}(?:.*)\\[{1}(?:.+)"))
                {
                    oMatch = Regex.Match(strLine, "^ *\\[{1}(?:.+):{1}(.+)-{1}(.+)\\]{1} +\\[{1}(?:.*)\\[{1}(?:.+)");
                    var curTrunkGroup = m_dsData.TrunkGroup.NewTrunkGroupRow();
                    curTrunkGroup.FKDeviceType = 15;
                    curTrunkGroup.Dialable = oMatch.Groups[1].Value.Trim();
                    curTrunkGroup.Name = oMatch.Groups[2].Value.Trim();
                    curTrunkGroup.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                    strPkey = string.Empty;
                    strPkey = DoesElementExist(m_eType, curTrunkGroup.Dialable);
                    // The group read becomes current, whether new or already existing, so the
                    // trunks that follow join it.
                    if(strPkey == string.Empty)
                    {
                        var oGuid = System.Guid.NewGuid();
                        // The key is held as a string so that the new-group and existing-group
                        // cases both reach the line that sets the current group from strPkey.
                        strPkey = oGuid.ToString();
                        curTrunkGroup.Pkey = new Guid(strPkey);
                        iCurrentGroup = curTrunkGroup.Pkey;
                        m_dsData.TrunkGroup.Rows.Add(curTrunkGroup);
                        lTGRows += 1L;
                    }
                    iCurrentGroup = new Guid(strPkey);
                }
                else if(Regex.IsMatch(strLine, "^ *([\\d*#]+).+"))
                {
                    oMatch = Regex.Match(strLine, "^ *([\\d*#]+).+");
                    var oTrunkDataRow = m_dsData.Trunk.NewTrunkRow();
                    oTrunkDataRow.FKDeviceType = 14;
                    oTrunkDataRow.Dialable = oMatch.Groups[1].Value.Trim();
                    oTrunkDataRow.Name = $"Trunk {oMatch.Groups[1].Value.Trim()}";
                    // This uses the same first-row commit status as the header branch.
                    oTrunkDataRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                    strPkey = string.Empty;
                    // Trunks are looked up as the Trunk type rather than m_eType, which is
                    // TrunkGroup for this class.
                    strPkey = DoesElementExist(CFormReader.eDeviceType.Trunk, oTrunkDataRow.Dialable);
                    // When the trunk already exists, this row is not added but takes its key.
                    if(strPkey == string.Empty)
                    {
                        strPkey = Guid.NewGuid().ToString();
                        oTrunkDataRow.Pkey = new Guid(strPkey);
                        m_dsData.Trunk.Rows.Add(oTrunkDataRow);
                    }
                    oTrunkDataRow.Pkey = new Guid(strPkey);
                    var oTrunkDataKey = oTrunkDataRow.Pkey;
                    // A trunk listed under two different headers gets one membership row for each
                    // group.
                    if(oTrunkDataKey != System.Guid.Empty && iCurrentGroup != Guid.Empty)
                    {
                        dsDevices.TrunkGroupMembersRow oTrunks = m_dsData.TrunkGroupMembers.NewTrunkGroupMembersRow();
                        oTrunks.FKTrunk = oTrunkDataKey;
                        oTrunks.FKGroup = iCurrentGroup;
                        m_dsData.TrunkGroupMembers.Rows.Add(oTrunks);
                    }
                }
            }
            // Null is returned only for a null scForm.
            return m_dsData;
        }
        #endregion
    }
}
