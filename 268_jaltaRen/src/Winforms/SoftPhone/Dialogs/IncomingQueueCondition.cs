/*
 * Matches a call that was redirected from one of a chosen set of queues. Queues are kept as Guid
 * keys and resolved to configuration rows through a data set held in a static field, which
 * InitializeDataSet must set first. Without it, GetExpressionText shows no names and Evaluate
 * returns false. ShowEditor replaces the key list from a device-selection dialog, and Clone copies
 * the keys into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.CallControl.Events;
using jaltaRen.Application.Data.Configuration;
using System.ComponentModel;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    [Serializable()]
    public class IncomingQueueCondition : IPreAnnounceCondition
    {
        private List<Guid> m_queueList;
        /// <summary>
        /// Static, so one data set is shared by every instance and set once through
        /// InitializeDataSet.
        /// </summary>
        [NonSerialized()]
        private static jaltaRen.Application.Data.Configuration.ApplicationData mCccData;

        public IncomingQueueCondition()
        {
            m_queueList = new List<Guid>();
        }
        
        public static void InitializeDataSet(jaltaRen.Application.Data.Configuration.ApplicationData aCccData)
        {
            mCccData = aCccData;
        }
        #region IPreAnnounceCondition Members

        public string Description
        {
            get { return RulesResources.QueueConditionDescription; }
        }

        public string GetExpressionText(string referenceToken)
        {
            if (m_queueList.Count > 0)
            {
                List<string> queueNames = new List<string>();
                // With no data set the name list stays empty, but the complete template is still
                // used with an empty join.
                if (mCccData != null)
                {
                    foreach (Guid deviceId in m_queueList)
                    {
                        ApplicationData.tblConfig_QueueRow deviceRow = mCccData.tblConfig_Queue.FindByPkey(deviceId);
                        // Keys with no matching row are skipped and don't count toward the cap;
                        // e.g. seven keys with one missing give five names followed by "...".
                        if (deviceRow != null)
                        {
                            queueNames.Add(deviceRow.Name);
                            // Limit the number of shown names to 5
                            if (queueNames.Count == 5)
                            {
                                queueNames.Add("...");
                                break;
                            }
                        }
                    }
                }

                return string.Format(RulesResources.QueueExpressionComplete, 
                                     referenceToken, string.Join(RulesResources.ExpressionItemOrSeperator, queueNames.ToArray())
                                     );
            }
            else
            {
                return string.Format(RulesResources.QueueExpressionIncomplete,
                                     referenceToken);
            }
        }

        public bool IsComplete
        {
            get { return m_queueList.Count > 0; }
        }

        public bool ShowEditor()
        {
            bool result = false;
            frmDeviceSelect deviceSelector = new frmDeviceSelect(mCccData);
            // On OK the field takes whatever list the dialog returns; on cancel the existing list
            // is kept.
            deviceSelector.SelectedDevices = m_queueList;
            if (deviceSelector.ShowDialog() == DialogResult.OK)
            {
                m_queueList = deviceSelector.SelectedDevices;
                result = true;
            }

            deviceSelector.Dispose();
            return result;
        }

        public bool Evaluate(CallReceivedEvent call, DateTime receivedTime)
        {
            bool result = false;
            // Only redirected calls qualify; the original destination's Dn is compared with the
            // Dialable of each selected queue that still has a row.
            if (mCccData != null && call.EventCause == CallReceivedCause.RedirectedFrom)
            {
                string queueDialable = call.OriginalDestinationDevice.Dn;
                if (m_queueList.Select(item => mCccData.tblConfig_Queue.FindByPkey(item)).Where(row => row != null).Any(row => row.Dialable == queueDialable))
                    result = true;
            }
            return result;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            IncomingQueueCondition condition = new IncomingQueueCondition();
            // Adding to the new instance's own list keeps the clone's keys apart from later edits
            // to this one.
            condition.m_queueList.AddRange(m_queueList);
            return condition;
        }

        #endregion

    }
}
