using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	/// <summary>
	/// This class is an implementation of the ICFormMachine for a Elderix SX-2000 backup device
    /// of type trunk group
	/// </summary>
    public class CSX200TrunkGroup : BaseElderixForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CSX200TrunkGroup"/> class.
        /// </summary>
        /// <param name="dsData">The ds data.</param>
        /// <param name="iFKMediaServer">The i FK media server.</param>
        public CSX200TrunkGroup( dsDevices dsData, Guid iFKMediaServer )
            : base( CFormReader.eDeviceType.TrunkGroup, dsData, iFKMediaServer )
        { }
        #region ICFormMchine Members

        /// <summary>
        /// The functions reads the file in its 'current' state and sets the correct properties for this object. 
        /// You need to be careful not to lose track of the file so that you will not duplicate the data as you read
        /// it across many calls to the function
        /// </summary>
        public override dsDevices ParseForm(StringCollection scForm)
        {
            if (scForm == null)
            {
                return null;
            }

            int iCount = scForm.Count;

            String strLine;
            Match mMatch=null;

            // Set at each group header, to the new or the existing group, so later trunks join it.
            Guid fkTrunkGroup = Guid.Empty;

            for (int iIndex = 0; iIndex < iCount; iIndex++)
            {
                strLine = scForm[iIndex];
                // A header looks like "[x:number-name] [...[...". Group 1 is the number and group
                // 2 the name.
                if (Regex.IsMatch(strLine, @"^ *\[{1}(?:.+):{1}(.+)-{1}(.+)\]{1} +\[{1}(?:.*)\[{1}(?:.+)"))
                {
                    mMatch = Regex.Match(strLine, @"^ *\[{1}(?:.+):{1}(.+)-{1}(.+)\]{1} +\[{1}(?:.*)\[{1}(?:.+)");
                    dsDevices.TrunkGroupRow tgRow = m_dsData.TrunkGroup.NewTrunkGroupRow();
                    tgRow.FKDeviceType = 15;
                    tgRow.Dialable = mMatch.Groups[1].Value.Trim();
                    tgRow.Name = mMatch.Groups[2].Value.Trim();
                    tgRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];

                    String tstrPkey = String.Empty;
                    tstrPkey = this.DoesElementExist(m_eType, tgRow.Dialable);
                    if (tstrPkey == String.Empty)
                    {
                        tstrPkey = System.Guid.NewGuid().ToString(); 
                        tgRow.Pkey          = new Guid(tstrPkey);
                        fkTrunkGroup  = tgRow.Pkey;
                        m_dsData.TrunkGroup.Rows.Add(tgRow); 
                    }
                    fkTrunkGroup = new Guid(tstrPkey);

                }
                else if (Regex.IsMatch(strLine, @"^ *([\d*#]+).+"))
                {
                    mMatch = Regex.Match(strLine, @"^ *([\d*#]+).+");
                    dsDevices.TrunkRow tRow = m_dsData.Trunk.NewTrunkRow();
                    tRow.FKDeviceType = 14;
                    tRow.Dialable = mMatch.Groups[1].Value.Trim();
                    tRow.Name = String.Format("Trunk {0}", mMatch.Groups[1].Value.Trim());
                    tRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];

                    String tstrPkey = String.Empty;
                    tstrPkey = this.DoesElementExist(CFormReader.eDeviceType.Trunk, tRow.Dialable);
                    if (tstrPkey == String.Empty)
                    {
                        tstrPkey = System.Guid.NewGuid().ToString(); 
                        tRow.Pkey          = new Guid(tstrPkey);
                        // An existing trunk takes the key of the existing row below.
                        m_dsData.Trunk.Rows.Add(tRow); 
                    }
                    tRow.Pkey = new Guid(tstrPkey);

                    // ...and the tgm row..
                    if (!(tRow.Pkey == Guid.Empty) && fkTrunkGroup != Guid.Empty)
                    {
                        dsDevices.TrunkGroupMembersRow tgmRow = m_dsData.TrunkGroupMembers.NewTrunkGroupMembersRow();
                        tgmRow.FKTrunk = tRow.Pkey;
                        tgmRow.FKGroup = fkTrunkGroup;
                        m_dsData.TrunkGroupMembers.Rows.Add(tgmRow);
                    }

                }

            }

			return m_dsData;
        }
        #endregion
    }
}
