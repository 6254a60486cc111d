using System;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
    /// <summary>
    /// This class is an implementation of the ICFormMachine for a Elderix SX-2000  device of type Queue- The real hard part of this is the regex string that has to find two separate
    /// 'devices'  a queue and agentgroup with possibly thre' agentgroups per 'device' - its just alot of string comparing and work for a single device
    /// object
    /// </summary>
    public class CQueueElderixForm : BaseElderixForm
    {
        /// <summary>
        /// the length the queue reporting number is padded to
        /// </summary>
        private const int C_I_QUEUE_REPORTING_LENGTH = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="CQueueElderixForm"/> class.
        /// </summary>
        /// <param name="dsData">The ds data.</param>
        /// <param name="iFKMediaServer">The i FK media server.</param>
        public CQueueElderixForm(dsDevices dsData, Guid iFKMediaServer)
            : base(CFormReader.eDeviceType.Queue, dsData, iFKMediaServer)
        {
        }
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

            string strLine;
            Match mMatch = null;
            string strPathDialable=string.Empty;
            string strPathReporting=string.Empty;
            string strPathName=string.Empty;
            string strLastElementAdded = string.Empty;

            //the regex to look for the dialable
            foreach (string strLine2 in scForm)
            {
                strLine = strLine2;
                // The directory number and the name come from the same line. They are kept until
                // the reporting-number line creates the queue.
                if (Regex.IsMatch(strLine, @"\|{1} *(?:Path Directory Number) +:{1} +([\d*#]+) +(?:Path Name) *:{1}([^\f\n\r\t\v\|]+)"))
                {
                    //find the dialable and the name of the queue- set all the strings that are changing
                    mMatch = Regex.Match(strLine, @"\|{1} *(?:Path Directory Number) +:{1} +([\d*#]+) +(?:Path Name) *:{1}([^\f\n\r\t\v\|]+)");
                    strPathDialable = mMatch.Groups[1].Value.Trim();
                    strPathName = mMatch.Groups[2].Value.Trim();
                }
                else if (Regex.IsMatch(strLine, @"\|{1} *(?:Path Reporting Number) *:{1} *([\d*#]+)([^\f\n\r\t\v\|]+)"))
                {
                    mMatch = Regex.Match(strLine, @"\|{1} *(?:Path Reporting Number) *:{1} *([\d*#]+)([^\f\n\r\t\v\|]+)");
                    // The reporting number is left-padded with zeros to 3 digits and prefixed with
                    // P. For example, "7" becomes "P007"; a number longer than 3 digits is not
                    // cut.
                    strPathReporting = string.Format("P{0}", mMatch.Groups[1].Value.Trim().PadLeft(C_I_QUEUE_REPORTING_LENGTH,'0')); //sx2000 lock zeros on front of push and pops - we need to pad our string - also we want our queues to be prefixed with a P
                    // The queue is created when this line is reached, using the dialable and name
                    // seen last. The returned key links the agent-group lines that follow.
                    strLastElementAdded = AddQueue(strPathReporting, strPathDialable, strPathName);
                }
                else if (Regex.IsMatch(strLine, @"\|{1} *(?:Primary Agent Group ID) *[^\|]+\|{1} *([\d*#]+)([^\f\n\r\t\v\|]+)"))
                {
                    // The answer-by priority follows the slot: primary is 1, and overflow 1 to 3
                    // are 2 to 4.
                    GetAnswerBy(strLastElementAdded, strLine, @"\|{1} *(?:Primary Agent Group ID) *[^\|]+\|{1} *([\d*#]+)([^\f\n\r\t\v\|]+)", 1);
                }
                else if (Regex.IsMatch(strLine, @"\|{1} *(?:Overflow 1 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)"))
                {    
                    GetAnswerBy(strLastElementAdded, strLine, @"\|{1} *(?:Overflow 1 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)", 2);
                }
                else if (Regex.IsMatch(strLine, @"\|{1} *(?:Overflow 2 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)"))
                {    
                    GetAnswerBy(strLastElementAdded, strLine, @"\|{1} *(?:Overflow 2 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)", 3);
                }
                else if (Regex.IsMatch(strLine, @"\|{1} *(?:Overflow 3 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)"))
                {    
                    GetAnswerBy(strLastElementAdded, strLine, @"\|{1} *(?:Overflow 3 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)", 4);
                    // Overflow 3 is taken as the last line of a queue block, so all state is
                    // cleared here. Agent-group lines that come before the next reporting line
                    // then get an empty queue key.
                    strLastElementAdded = strPathDialable = strPathReporting = strPathName = string.Empty;
                }    
            }

			return m_dsData;
        }

        /// <summary>
        /// This functions takes the passed info and creates a queue element out of the data and adds
        /// it to the dataset
        /// </summary>
        /// <param name="strReporting">the number</param>
        /// <param name="strDialable">the number</param>
        /// <param name="strName">the name</param>
        /// <returns></returns>
        public string AddQueue(string strReporting, string strDialable, string strName)
        {
            string strFKQueue = string.Empty;
            if (m_dsData.Queue != null)
            {
                //quality assurance layers are added to the  algorithm to minimize duplication if an agent group exists, we will grab its
                //pkey and pass that back so the relationship can still be made
                strFKQueue = DoesElementExist(m_eType, strDialable);
                if (strFKQueue == string.Empty)
                {
                    dsDevices.QueueRow qRow = m_dsData.Queue.NewQueueRow();
                    // The device type id for queues is stored as a fixed number.
                    qRow.FKDeviceType = 11;
                    qRow.Dialable = strDialable;
                    qRow.Name = strName;
                    qRow.Reporting = strReporting;
                    qRow.FKMediaServer = m_iFKMediaServer;
                    // The commit status is the key of the first row in LookupCommitStatus; that
                    // table must hold at least one row or this line throws.
                    qRow.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                    qRow.Pkey = Guid.NewGuid();
                    strFKQueue = qRow.Pkey.ToString();
                    m_dsData.Queue.Rows.Add(qRow);
                    LogMsg(string.Format("{0}.AddQueue", MethodBase.GetCurrentMethod().DeclaringType.Name), eMsgType.INFORMATION, string.Format("Adding Queue {0}", strFKQueue));
                }
            }

            return strFKQueue;
        }

        /// <summary>
        /// this function grouos the agent group membership and answer by methods in one function for readability of the parse form 
        /// </summary>
        /// <param name="strFKQueue"></param>
        /// <param name="strLine"></param>
        /// <param name="strExpression"></param>
        /// <param name="iAnsBy"></param>
        private void GetAnswerBy(string strFKQueue, string strLine, string strExpression, int iAnsBy)
        {
            if (m_dsData.AgentGroup != null)
            {
                Match mMatch = Regex.Match(strLine, strExpression);
                String strFKAgrp = mMatch.Groups[1].Value.Trim();

                if (strFKAgrp.Length > 0)
                {
                    //reflect agentgroup into the dataset here 
                    CAgentGroupElderixForm agForm = new CAgentGroupElderixForm(m_dsData, m_iFKMediaServer);
                    string strAgentGroup = agForm.AddAgentGroup(strFKAgrp, strFKAgrp, string.Format("Queue {0}", strFKAgrp));
                    AddQueueAgentGroupMembership(strFKQueue, strAgentGroup, iAnsBy);
                }
            }
        }

        /// <summary>
        /// This function adds the agentgroup memebership info to the queue
        /// </summary>
        /// <param name="strFKQueue">the queue information</param>
        /// <param name="strFKAgrp">the agentgroup to add</param>
        /// <param name="iAnsBy">the priority to add</param>
        private void AddQueueAgentGroupMembership(string strFKQueue, string strFKAgrp, int iAnsBy)
        {
            if (m_dsData.QueueAgrpMembers != null && strFKQueue.Length > 0)
            {
                //check to see if this member exists
                if (!DoesMembershipExist(strFKQueue, strFKAgrp, iAnsBy))  
                {

                    dsDevices.QueueAgrpMembersRow qAgrpMRow = m_dsData.QueueAgrpMembers.NewQueueAgrpMembersRow();
                    // Both keys must be valid Guid strings. An empty queue key, such as one left
                    // after an Overflow 3 reset, is skipped above.
                    qAgrpMRow.FKQueue = new Guid(strFKQueue);
                    qAgrpMRow.FKAgentGroup = new Guid(strFKAgrp);
                    qAgrpMRow.AnsBy = iAnsBy;
                    LogMsg(string.Format("{0}.AddQueueAgentGroupMembership", MethodBase.GetCurrentMethod().DeclaringType.Name), eMsgType.INFORMATION, string.Format("Adding Agent Group {0} to Queue {1} at AnsBy{2}", strFKAgrp, strFKQueue, iAnsBy));
                    m_dsData.QueueAgrpMembers.Rows.Add(qAgrpMRow);
                }
            }

        }

        /// <summary>
        /// This functions returns whether or not this it is duplciate
        /// </summary>
        /// <returns></returns>
        private bool DoesMembershipExist(string strFKQueue, string strFKAgrp, int iAnsBy)
        {
            if (m_dsData == null)
            {
                throw new System.ApplicationException(string.Format("{0} FAILS: The dataset is null.", MethodBase.GetCurrentMethod().DeclaringType.Name + "::DoesElementExist"));
            }

            if (strFKQueue.Length > 0)
            {
                // The keys are put straight into a DataTable filter expression. Guid strings
                // contain no quotes, so quoting them is enough.
                DataRow[] rTemp = m_dsData.QueueAgrpMembers.Select(string.Format("FKQueue = '{0}' and FKAgentGroup = '{1}' and AnsBy = {2}", 
                    strFKQueue, 
                    strFKAgrp,
                    iAnsBy));

                if (rTemp.GetLength(0) > 0)
                {
                    if (rTemp.GetLength(0) > 1)
                    {
                        LogMsg(string.Format("{0}.DoesElementExist", ToString()), eMsgType.ERROR, string.Format("There is more than one match for the queue, agentgroup, ans by", ToString()));
                        return true;
                    }
                    else
                    {
                        return true;
                    }
                        
                }
            }

            return false;
        }
        #endregion
    }
}
