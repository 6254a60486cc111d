/*
 * Parses a pipe-bordered trunk group report. A "Trunk Group Number:" line with "Comments:" opens a
 * group, and the table rows after it that hold a pipe-bounded number are its trunks. A current
 * group key carries across lines, group and trunk rows are added only when DoesElementExist
 * returns an empty key, and each trunk is linked to the current group through TrunkGroupMembers.
 * Group rows also get m_iFKMediaServer, and group names are cleaned of null characters or given a
 * default. Each line is handled inside a try whose catch discards any exception, so a failing line
 * is skipped and parsing moves on to the next one.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    public class CTrunkGroupElderixForm : BaseElderixForm
    {
        public CTrunkGroupElderixForm(dsDevices dsData, Guid iFKMediaServer) : base(CFormReader.eDeviceType.TrunkGroup, dsData, iFKMediaServer)
        {
        }
        public override dsDevices ParseForm(StringCollection scForm)
        {
            if (scForm == null)
            {
                return null;
            }
            int iLen = scForm.Count;
            long lTGRows = 0L;
            string strLine;
            string strPkey;
            Match oMatch = null;
            // Guid.Empty until the first header is read; trunks seen before that get no membership
            // row.
            var iCurrentGroup = Guid.Empty;
            for (int i = 0; i < iLen; i++)
            {
                try
                {
                    strLine = scForm[i];
                    // For example, "| Trunk Group Number: 22 Comments: Outbound |" gives dialable
                    // "22" (group 1) and name "Outbound" (group 2). The greedy group 2 runs up to
                    // the last pipe, and a line without "Comments:" does not match.
                    if (Regex.IsMatch(strLine, @"^\|{1} *(?:Trunk Group Number):{1} *([\d]+)+ +(?:Comments):{1} +(.+)\|{1}"))
                    {
                        //| Trunk Group Number: 22         |
                        oMatch = Regex.Match(strLine, @"^\|{1} *(?:Trunk Group Number):{1} *([\d]+)+ +(?:Comments):{1} +(.+)\|{1}");
                        var curTrunkGroup = m_dsData.TrunkGroup.NewTrunkGroupRow();
                        curTrunkGroup.FKDeviceType = 15;
                        curTrunkGroup.FKMediaServer = m_iFKMediaServer;
                        curTrunkGroup.Dialable = oMatch.Groups[1].Value.Trim();
                        curTrunkGroup.Name = oMatch.Groups[2].Value.Trim();
                        // Clean up the name in case it has null characters.
                        if (curTrunkGroup.Name.Contains("\0"))
                        {
                            // After this step the name can become empty, which the next check
                            // handles.
                            curTrunkGroup.Name = curTrunkGroup.Name.Replace("\0", "");
                        }
                        // If the trunk group has a blank name give it a default name.
                        if (string.IsNullOrEmpty(curTrunkGroup.Name))
                        {
                            // If the comment was only spaces or null characters, group 22 becomes
                            // "Trunk Group 22".
                            curTrunkGroup.Name = "Trunk Group " + curTrunkGroup.Dialable;
                        }
                        curTrunkGroup.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                        strPkey = string.Empty;
                        strPkey = DoesElementExist(m_eType, curTrunkGroup.Dialable);
                        // The group read becomes current, whether newly added or already existing.
                        if (strPkey == string.Empty)
                        {
                            Guid oGuid = Guid.NewGuid();
                            strPkey = oGuid.ToString();
                            curTrunkGroup.Pkey = new Guid(strPkey);
                            iCurrentGroup = curTrunkGroup.Pkey;
                            m_dsData.TrunkGroup.Rows.Add(curTrunkGroup);
                            lTGRows += 1L;
                        }
                        iCurrentGroup = new Guid(strPkey);
                    }
                    else if (Regex.IsMatch(strLine, @"^\|{1}.+\|{1} *(\d+) *\|{1}"))
                    {
                        //| 001         001    un           nx     D1A001                1      | 
                        oMatch = Regex.Match(strLine, @"^\|{1}.+\|{1} *(\d+) *\|{1}");
                        var oTrunkDataRow = m_dsData.Trunk.NewTrunkRow();
                        oTrunkDataRow.FKDeviceType = 14;
                        oTrunkDataRow.Dialable = oMatch.Groups[1].Value.Trim();
                        oTrunkDataRow.Name = $"Trunk { oMatch.Groups[1].Value.Trim()}";
                        oTrunkDataRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                        strPkey = string.Empty;
                        // Trunks are looked up as the Trunk type, because m_eType is TrunkGroup in
                        // this class.
                        strPkey = DoesElementExist(CFormReader.eDeviceType.Trunk, oTrunkDataRow.Dialable);
                        if (strPkey == string.Empty)
                        {
                            strPkey = Guid.NewGuid().ToString();
                            oTrunkDataRow.Pkey = new Guid(strPkey);
                            m_dsData.Trunk.Rows.Add(oTrunkDataRow);
                        }
                        else
                        {
                            // An existing trunk is not added again, but this row takes its key so
                            // the trunk can still be linked to the current group.
                            oTrunkDataRow.Pkey = new Guid(strPkey);
                        }
                        var oTrunkDataKey = oTrunkDataRow.Pkey;
                        // A trunk listed under several groups gets one membership row for each
                        // group.
                        if (oTrunkDataKey != Guid.Empty && iCurrentGroup != Guid.Empty)
                        {
                            var oTrunks = m_dsData.TrunkGroupMembers.NewTrunkGroupMembersRow();
                            oTrunks.FKTrunk = oTrunkDataKey;
                            oTrunks.FKGroup = iCurrentGroup;
                            m_dsData.TrunkGroupMembers.Rows.Add(oTrunks);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // The dataset is returned even when some lines failed and were skipped by the catch.
            return m_dsData;
        }
    }
}
