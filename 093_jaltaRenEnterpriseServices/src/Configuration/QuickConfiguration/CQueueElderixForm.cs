/*
 * Turns the lines of a path assignment form into queue rows and queue-to-agent-group membership
 * rows in the shared dsDevices dataset. ParseForm walks the lines as a small state machine. A path
 * number line sets the dialable number and name. The reporting line after it creates or finds the
 * queue and keeps its key. Each agent group line links a group to that queue at answer-by level 1
 * to 4, and the Overflow 3 line closes the path by clearing every held value.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
	public class CQueueElderixForm : BaseElderixForm                                        
	{
		#region local variables
		/// <summary>
		/// Minimum digit count of the reporting number; shorter values are zero-padded on the left.
		/// </summary>
		const int C_I_QUEUE_REPORTING_LENGTH = 3;
		/// <summary>
		/// Device type key stored on each new queue row; the same value as
		/// CFormReader.eDeviceType.Queue.
		/// </summary>
		const int C_I_QUEUE_DEVICE_TYPE = 11;
		#endregion

		#region local methods
        public CQueueElderixForm(dsDevices dsData, Guid iFKMediaServer)
            : base(CFormReader.eDeviceType.Queue, dsData, iFKMediaServer)
		{}

		/// <summary>
		/// Returns null for a null form, otherwise the dataset given to the constructor with new
		/// rows added. Because of the if/else chain, each line is handled only by the first
		/// expression it matches.
		/// </summary>
		public override dsDevices ParseForm( StringCollection scForm )
		{
			if( scForm == null )
			{
				return null;
			}

			// These values carry over from line to line, so a queue is built from several lines
			// read one after another.
			Match oExpMatch = null;
			string strFKQueue = string.Empty;
			string strDialable = string.Empty;
			string strQueueName = string.Empty;
			string strReporting = string.Empty;

			foreach( string strLine in scForm )
			{
				#region find the queue number, make sure it doesn't exist, add if needed

                if (Regex.IsMatch(strLine, CFormReader.PATH_NUMBER_EXPRESSION))
				{                    
                    oExpMatch = Regex.Match(strLine, CFormReader.PATH_NUMBER_EXPRESSION);
					strDialable = oExpMatch.Groups[1].Value.Trim();
					strQueueName = oExpMatch.Groups[2].Value.Trim();					
				}
                else if (Regex.IsMatch(strLine, CFormReader.PATH_REPORTING_EXPRESSION))
				{					
                    oExpMatch = Regex.Match(strLine, CFormReader.PATH_REPORTING_EXPRESSION);
					// Example: a captured "7" becomes "P007", while "1234" stays "P1234" because
					// PadLeft never truncates.
					strReporting = string.Format( "P{0}", oExpMatch.Groups[1].Value.Trim().PadLeft( C_I_QUEUE_REPORTING_LENGTH, '0' ) );
					// The queue is created here, not on the number line, so the number line has to
					// come first or the queue gets an empty dialable number and name.
					strFKQueue = AddQueue( strReporting, strDialable, strQueueName );
				}
				#endregion

				#region look through the assignments and assign an answer by accordingly 
				// primary answer by agent group
                else if (Regex.IsMatch(strLine, CFormReader.PATH_AGENT_GROUP1_EXPRESSION))
				{
                    // If no reporting line has been seen yet, strFKQueue is empty: the agent group
                    // is still added, but no membership is written.
                    GetAnswerBy(strFKQueue, strLine, CFormReader.PATH_AGENT_GROUP1_EXPRESSION, 1);
				}
                else if (Regex.IsMatch(strLine, CFormReader.PATH_AGENT_GROUP2_EXPRESSION))
				{
                    GetAnswerBy(strFKQueue, strLine, CFormReader.PATH_AGENT_GROUP2_EXPRESSION, 2);
				}
                else if (Regex.IsMatch(strLine, CFormReader.PATH_AGENT_GROUP3_EXPRESSION))
				{
                    GetAnswerBy(strFKQueue, strLine, CFormReader.PATH_AGENT_GROUP3_EXPRESSION, 3);
				}
                else if (Regex.IsMatch(strLine, CFormReader.PATH_AGENT_GROUP4_EXPRESSION))
				{
                    GetAnswerBy(strFKQueue, strLine, CFormReader.PATH_AGENT_GROUP4_EXPRESSION, 4);
					// Overflow 3 is the last assignment of a path, so the state is reset here and
					// the next path cannot inherit this queue's key.
					strFKQueue = string.Empty;
					strDialable = string.Empty;
					strQueueName = string.Empty;
					strReporting = string.Empty;
				}
				#endregion
			}

			return m_dsData;
		}

		/// <summary>
		/// Returns the key of an existing queue with the same dialable number or of a newly added
		/// row, and returns empty when the dataset has no Queue table.
		/// </summary>
		public string AddQueue( string strReporting, string strDialable, string strName )
		{
			string strFKQueue = string.Empty;

			if( m_dsData.Queue != null )
			{
				strFKQueue = DoesElementExist( m_eType, strDialable );

				if( strFKQueue == string.Empty ) // brand spank new baby
				{
					dsDevices.QueueRow row;
					row = m_dsData.Queue.NewQueueRow();
					row.FKDeviceType = C_I_QUEUE_DEVICE_TYPE;
					row.Dialable = strDialable;
					row.Name = strName;
					row.Reporting = strReporting;
					row.FKMediaServer = m_iFKMediaServer;
					// Takes the Pkey of the first commit status lookup row; indexing Rows[0]
					// throws if that table has no rows.
					row.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                    // The key is generated here so its string form can be returned and used for
                    // membership rows.
                    row.Pkey = Guid.NewGuid();
					strFKQueue = row.Pkey.ToString();
                    m_dsData.Queue.Rows.Add(row);
                    LogMsg(string.Format("CQueueElderixForm.AddQueue", new object[] { }), eMsgType.INFORMATION, string.Format("Adding Queue {0}", strFKQueue));
				}
			}

			return strFKQueue;
		}

		/// <summary>
		/// Takes the group id from capture group 1 and trims it; an overflow cell holding only
		/// spaces trims to empty and is skipped. Example: " 12 " becomes "12", the group is added
		/// or found with the name "Queue 12", then linked at level iAnsBy.
		/// </summary>
		private void GetAnswerBy(string strFKQueue, string strLine, string strExpression, int iAnsBy )
		{
			if( m_dsData.AgentGroup != null ) // got to have an agent group
			{
				Match oExpMatch = Regex.Match( strLine, strExpression );
				string strTemp = oExpMatch.Groups[1].Value.Trim();
				string strFKAgrp = string.Empty;

				if( strTemp.Length > 0 ) // quick validation
				{
					// The helper form shares this dataset, so the agent group row lands in the
					// same m_dsData.
					CAgentGroupElderixForm oAgrpUtil = new CAgentGroupElderixForm( m_dsData, m_iFKMediaServer );
					strFKAgrp = oAgrpUtil.AddAgentGroup( strTemp, strTemp, string.Format( "Queue {0}", strTemp ) );

					AddQueueAgentGroupMembership( strFKQueue, strFKAgrp, iAnsBy );
				}
			}
		}

		/// <summary>
		/// Writes one membership row unless the queue key is empty or a row with the same queue,
		/// group and level already exists.
		/// </summary>
		private void AddQueueAgentGroupMembership( string strFKQueue, string strFKAgrp, int iAnsBy )
		{
            if (m_dsData.QueueAgrpMembers != null && strFKQueue.Length > 0)
			{
                if (!DoesMembershipExist(strFKQueue, strFKAgrp, iAnsBy))
				{
                    dsDevices.QueueAgrpMembersRow membershipRow = m_dsData.QueueAgrpMembers.NewQueueAgrpMembersRow();
                    // The Guid constructor throws on an empty string, so an empty queue key is
                    // skipped above.
                    membershipRow.FKQueue = new Guid(strFKQueue);
                    membershipRow.FKAgentGroup = new Guid(strFKAgrp);
                    membershipRow.AnsBy = iAnsBy;
                    LogMsg(string.Format("CQueueElderixForm.AddQueueAgentGroupMembership", new object[] { }), eMsgType.INFORMATION, string.Format("Adding Agent Group {0} to Queue {1} at AnsBy{2}", strFKAgrp, strFKQueue, iAnsBy));
					m_dsData.QueueAgrpMembers.Rows.Add( membershipRow );
				}
			}
		}

        /// <summary>
        /// Returns true when one or more rows match the queue, group and level; more than one match
        /// is logged as an error but still counts as existing. Returns false for an empty queue
        /// key.
        /// </summary>
        private bool DoesMembershipExist(string strFKQueue, string strFKAgrp, int iAnsBy)
        {

            if (m_dsData == null)
            {
                throw new ApplicationException(string.Format("CQueueElderixForm::DoesElementExist FAILS: The dataset is null.", new object[] { }));
            }
            if (strFKQueue.Length > 0)
            {
                // The Guid keys are quoted in the filter string, and AnsBy is compared as a
                // number.
                DataRow[] rows = m_dsData.QueueAgrpMembers.Select(string.Format("FKQueue = '{0}' and FKAgentGroup = '{1}' and AnsBy = {2}", strFKQueue, strFKAgrp,iAnsBy));
                if (rows.GetLength(0) > 0)
                {
                    if (rows.GetLength(0) > 1)
                    {
                        LogMsg(string.Format("{0}.DoesElementExist", this.ToString()), eMsgType.ERROR, string.Format("There is more than one match for the queue, agentgroup, ans by",new object[] { }));
                        return true;
                    }
                    else
                    {
                        return true;// it's a match 
                    }
                }
            }
            return false;
        }
		#endregion
	}
}
