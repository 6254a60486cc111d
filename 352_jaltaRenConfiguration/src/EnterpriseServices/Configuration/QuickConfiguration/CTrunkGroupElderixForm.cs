using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	/// <summary>
	/// This class is an implementation of the ICFormMachine for a Elderix SX-2000  device of type trunk group
	/// </summary>
    public class CTrunkGroupElderixForm : BaseElderixForm
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="CTrunkGroupElderixForm"/> class.
        /// </summary>
        /// <param name="dsData">The ds data.</param>
        /// <param name="iFKMediaServer">The i FK media server.</param>
        public CTrunkGroupElderixForm( dsDevices dsData, Guid iFKMediaServer ) :base( CFormReader.eDeviceType.TrunkGroup, dsData, iFKMediaServer )
        {}
        #region ICFormMchine Members

        /// <summary>
        /// The functions reads the file in its 'current' state and sets the correct properties for this object. 
        /// You need to be careful not to lose track of the file so that you will not duplicate the data as you read
        /// it across many calls to the function
        /// </summary>
        public override dsDevices ParseForm(StringCollection scForm)
        {   
			if(scForm == null)
			{
				return null;
			}			
			int iCount = scForm.Count;
            int TNCount = 0;
			String strLine;
			Match mMatch=null;
            // Set for each group read, new or already existing, so the trunks listed under it
            // are linked to that group.
            Guid fkTrunkGroup = Guid.Empty;

			for (int iIndex = 0; iIndex < iCount; iIndex++)
			{
                try
                {
                    strLine = scForm[iIndex];
                    if (Regex.IsMatch(strLine, @"^\|{1} *(?:Trunk Group Number):{1} *([\d]+)+ +(?:Comments):{1} +(.+)\|{1}"))
                    {

                        mMatch = Regex.Match(strLine, @"^\|{1} *(?:Trunk Group Number):{1} *([\d]+)+ +(?:Comments):{1} +(.+)\|{1}");

                        //ok we have a trunkgroup...
                        dsDevices.TrunkGroupRow tgRow = m_dsData.TrunkGroup.NewTrunkGroupRow();
                        tgRow.FKDeviceType = 15;
                        tgRow.FKMediaServer = m_iFKMediaServer;
                        tgRow.Dialable = mMatch.Groups[1].Value.Trim();
                        tgRow.Name = mMatch.Groups[2].Value.Trim();
                        // NUL characters in the comments field are removed. A group with no name
                        // left is named after its number, for example "Trunk Group 5".
                        if (tgRow.Name.Contains("\0"))
                        {
                            tgRow.Name = tgRow.Name.Replace("\0", "");
                        }
                        if (string.IsNullOrEmpty(tgRow.Name))
                        {
                            tgRow.Name = "Trunk Group " + tgRow.Dialable;
                        }
                        tgRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];

                        string strPkey = string.Empty;
                        //quality assurance layers are added to the  algorithm to minimize duplication if a trunk group exists, we will grab its
                        //pkey and pass that back so the relationship can still be made
                        strPkey = DoesElementExist(m_eType, tgRow.Dialable);
                        if (strPkey == string.Empty)
                        {
                            strPkey = System.Guid.NewGuid().ToString();
                            tgRow.Pkey = new Guid(strPkey);
                            fkTrunkGroup = tgRow.Pkey;
                            m_dsData.TrunkGroup.Rows.Add(tgRow);
                            TNCount++;
                        }
                        fkTrunkGroup = new Guid(strPkey);
                    }
                    else if (Regex.IsMatch(strLine, @"^\|{1}.+\|{1} *(\d+) *\|{1}"))
                    {
                        
                        mMatch = Regex.Match(strLine, @"^\|{1}.+\|{1} *(\d+) *\|{1}");
                        dsDevices.TrunkRow tRow = m_dsData.Trunk.NewTrunkRow();
                        tRow.FKDeviceType = 14;
                        tRow.Dialable = mMatch.Groups[1].Value.Trim();
                        tRow.Name = String.Format("Trunk {0}", mMatch.Groups[1].Value.Trim());
                        tRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];

                        string strPkey = String.Empty;
                        strPkey = DoesElementExist(CFormReader.eDeviceType.Trunk, tRow.Dialable);
                        if (strPkey == String.Empty)
                        {
                            strPkey = System.Guid.NewGuid().ToString();
                            tRow.Pkey = new Guid(strPkey);
                            m_dsData.Trunk.Rows.Add(tRow);
                        }
                        else
                        {
                            // The existing key is reused so that a trunk already known can still
                            // be linked to the current group.
                            tRow.Pkey = new Guid(strPkey);
                        }
                        // ...and the tgm row..
                        if (tRow.Pkey != Guid.Empty && fkTrunkGroup != Guid.Empty)
                        {
                            dsDevices.TrunkGroupMembersRow tgmRow = m_dsData.TrunkGroupMembers.NewTrunkGroupMembersRow();
                            tgmRow.FKTrunk = tRow.Pkey;
                            tgmRow.FKGroup = fkTrunkGroup;
                            m_dsData.TrunkGroupMembers.Rows.Add(tgmRow);
                            
                        }
                        
                    }

                }
                catch (Exception)
                {
                    //IGNORE
                }
			}

			return m_dsData;
        }
            #endregion
    }
}
