/*
 * Reads a text form line by line and turns it into agent group, agent and group-membership rows in
 * the dsDevices dataset supplied by the caller. A group header line followed by a reporting-number
 * line creates an agent group, or reuses one found by its dialable number. Agent table lines
 * create or reuse agents, and each agent is linked to the most recently parsed group. The same
 * dataset instance is filled in place and returned.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	public class CAgentGroupElderixForm : BaseElderixForm
	{
		/// <summary>
		/// Fixes the device type to AgentGroup; the base constructor then makes sure a matching
		/// Devices row exists.
		/// </summary>
		public CAgentGroupElderixForm( dsDevices dsData, Guid iFKMediaServer )  : base( CFormReader.eDeviceType.AgentGroup, dsData, iFKMediaServer )
		{
		}
		
		#region Helpers

        /// <summary>
        /// Adds a membership row whenever both keys are non-empty, with no check for an existing
        /// identical membership; each key must be in Guid format or the Guid constructor throws.
        /// </summary>
        public void AddAgentGroupMembership(string strGroup, string strAgent)
        {
            if (strGroup.Length > 0 && strAgent.Length > 0)
            {
                dsDevices.AgentGroupMembersRow membershipRow = m_dsData.AgentGroupMembers.NewAgentGroupMembersRow();
                membershipRow.FKAgent = new Guid(strAgent);
                membershipRow.FKAgentGroup = new Guid(strGroup);

                m_dsData.AgentGroupMembers.Rows.Add(membershipRow);

                LogMsg(string.Format("{0}.AddAgentGroupMembership", this.ToString()),
                    eMsgType.INFORMATION, string.Format("Adding Agent {0} to Group {1}", strAgent, strGroup));
            }
        }

		/// <summary>
		/// Returns the key of the existing or new group, or null when the dialable number is empty.
		/// </summary>
		public string AddAgentGroup( string strDialable, string strReporting, string strName )
		{			
			if ( strDialable.Length <= 0 )
			{
				LogMsg( string.Format("{0}.AddAgentGroup", this.ToString()), eMsgType.ERROR, string.Format("Can not create an agent group with a blank dialable number.") );
				return null;
			}

			string strPkey = string.Empty;
			// m_eType is AgentGroup here, so the search runs against the AgentGroup table.
			strPkey = DoesElementExist( m_eType, strDialable );
			// When a group with this dialable already exists, its stored Reporting and Name values
			// are kept and its key is returned unchanged.
			if ( strPkey == string.Empty ) // doesnt yet exist
			{
				strPkey = System.Guid.NewGuid().ToString();

				dsDevices.AgentGroupRow newRow = m_dsData.AgentGroup.NewAgentGroupRow();
				newRow.Pkey				= new Guid(strPkey);
                newRow.FKDeviceType     = (int)CFormReader.eDeviceType.AgentGroup;
				newRow.Dialable			= strDialable;
				newRow.Reporting		= strReporting;
				newRow.Name				= strName;
				newRow.FKMediaServer	= m_iFKMediaServer;

                // New rows take the Pkey of the first LookupCommitStatus row, so that table must
                // already hold at least one row or the indexer throws.
                newRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];

				m_dsData.AgentGroup.Rows.Add( newRow );

				LogMsg( string.Format("{0}.AddAgentGroup", this.ToString()), eMsgType.INFORMATION, string.Format("Adding Agent group {0}", strPkey ));
			}

			return strPkey;
		}

		/// <summary>
		/// Uses the media server passed as a parameter rather than the field set by the
		/// constructor.
		/// </summary>
		public string AddAgent( string strDialable, string strName, Guid iFKMediaServer)
		{
			if ( strDialable.Length <= 0 ) // make it have at least someting
			{
				LogMsg( string.Format("{0}.AddAgent", this.ToString()), eMsgType.WARNING, string.Format("Can not create an agent with a blank dialable") );
				return null;
			}

			string strPkey = DoesElementExist( CFormReader.eDeviceType.Agent, strDialable );
			if ( strPkey == string.Empty ) // doesnt yet exist
			{
				strPkey = System.Guid.NewGuid().ToString();
				dsDevices.AgentRow newRow = m_dsData.Agent.NewAgentRow();
				newRow.Pkey				= new Guid( strPkey );
				newRow.FKDeviceType		= (int)CFormReader.eDeviceType.Agent;
				newRow.Dialable			= strDialable;
				// For example, "Smith, John" gives FirstName "John" and LastName "Smith".
				newRow.FirstName		= ParseName( eParseName.eFirstName, strName );
				newRow.LastName			= ParseName( eParseName.eLastName, strName );
				newRow.FKMediaServer	= iFKMediaServer;

                newRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];

				m_dsData.Agent.Rows.Add( newRow );

				LogMsg( string.Format("{0}.AddAgents", this.ToString()), eMsgType.INFORMATION, string.Format("Adding Agent {0}", newRow.Dialable ));
			}

			return strPkey;
		}

		#endregion

		#region Overrides

		public override dsDevices ParseForm( StringCollection scForm )
		{
			// A null form yields null, not the dataset.
			if ( scForm == null )
				return null;

			int nCol	= scForm.Count;
			int i		= 0;
			
			string	strExpression;
			Match   mExpressionMatch;

			// Both keys are kept across loop iterations: the group key stays current until the
			// next group header is parsed.
			string	strGroupPkey	= string.Empty;
			string	strAgentPkey	= string.Empty;

			for ( ; i < nCol; i++ )
			{
				strExpression = scForm[i];

                // found an agent group
                if (Regex.IsMatch(strExpression, @"^\|{1} *(?:Group ID Number) +:{1} +([\d*#]+) +(?:Group Name) *:{1}([^\|]+)\|*"))
                {
                    // Group 1 captures the dialable (digits, * or #) and group 2 captures the name
                    // up to the next pipe.
                    mExpressionMatch = Regex.Match(strExpression, @"^\|{1} *(?:Group ID Number) +:{1} +([\d*#]+) +(?:Group Name) *:{1}([^\|]+)\|*");

                    string strReport;
                    string strDialable = mExpressionMatch.Groups[1].Value.Trim();
                    string strName = mExpressionMatch.Groups[2].Value.Trim();

                    // advance to the next non-empty line
                    strExpression = string.Empty;
                    // Moves i forward so the reporting line is not examined again by the loop; if
                    // the form ends first, the last line read is used as is.
                    while (strExpression.Length <= 0 && i + 1 < nCol)
                        strExpression = scForm[++i];

                    // When the next non-empty line is not a reporting line, no group is added and
                    // strGroupPkey keeps the previous group's key.
                    if (Regex.IsMatch(strExpression, @"^\|{1} *(?:Group Reporting Number) *:{1} *([\d*#]+).+"))
                    {
                        mExpressionMatch = Regex.Match(strExpression, @"^\|{1} *(?:Group Reporting Number) *:{1} *([\d*#]+).+");
                        strReport = mExpressionMatch.Groups[1].Value.Trim();

                        // here we add 
                        strGroupPkey = AddAgentGroup(strDialable, strReport, strName );
                    }
                }

                // found an agent
                else if (Regex.IsMatch(strExpression, @"^\|{1} +\d+ +\|{1} +([\d*#]+) +\|{1}[\|.\d\s]*([^\|]*)\|*"))
                {
                    // For "|  3  |  4001  | 1.0 | Smith, John |", group 1 is "4001" and group 2 is
                    // "Smith, John " before trimming.
                    mExpressionMatch = Regex.Match(strExpression, @"^\|{1} +\d+ +\|{1} +([\d*#]+) +\|{1}[\|.\d\s]*([^\|]*)\|*");

                    // here we add 
                    strAgentPkey = AddAgent(mExpressionMatch.Groups[1].Value.Trim(), mExpressionMatch.Groups[2].Value.Trim(), m_iFKMediaServer);                       
                }

                // An agent parsed before any group keeps its key until a group is found and is
                // then linked to that group; clearing the agent key prevents linking the same
                // agent again on later lines.
                if (strGroupPkey.Length > 0 && strAgentPkey.Length > 0)
                {
                    // if we found an agent, then we need to add to the list of members
                    AddAgentGroupMembership(strGroupPkey, strAgentPkey);
                    strAgentPkey = string.Empty;
                }
			}

            return m_dsData;
		}
		#endregion
						
	}
}
