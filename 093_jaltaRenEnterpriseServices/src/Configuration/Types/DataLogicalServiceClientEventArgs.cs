/*
 * Event data for a work item's job status change. The work item's RequestedData string holds
 * either an XML synchronization request or a Base64-encoded DataSetTransactionLog. Assigning
 * WorkItem reads that string to set IsSyncronizationJob, and ChangeLog decodes or encodes the same
 * string on each access, so a work item must be assigned before ChangeLog is set.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Data;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
	#region DataLogicalServiceClient events

	#region VADataJobStatusChangedEventArgs
	[Serializable()]
	[DataContract()]
	public class VADataJobStatusChangedEventArgs : EventArgs
	{
		WorkItemData						m_workItem;
		bool								m_isSyncronizationJob;

		#region Constructor
		public VADataJobStatusChangedEventArgs()
		{
		}

		public VADataJobStatusChangedEventArgs(WorkItemData workItem)
		{
			this.WorkItem = workItem;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Builds one "TableName : RowError" line, ending in a newline, for each errored row in
		/// every table; returns an empty string when no table has errors.
		/// </summary>
		private string getDataSetErrors(DataSet ds)
		{
			System.Text.StringBuilder		errMsg = new System.Text.StringBuilder();

			foreach (DataTable dt in ds.Tables)
			{
				if (dt.HasErrors)
				{
					DataRow[] ar = dt.GetErrors();
					foreach (DataRow dr in ar)
					{
						errMsg.Append(dt.TableName + " : " + dr.RowError + "\n");
					}
				}
			}

			return errMsg.ToString();
		}
		#endregion

		#region Public Properties
		[DataMember]
		public WorkItemData WorkItem
		{
			get { return m_workItem; }
			set 
			{ 
				m_workItem = value;

				// A null work item or an empty RequestedData marks the job as not a
				// synchronization job.
				if ((m_workItem != null) && (string.IsNullOrEmpty(m_workItem.RequestedData) == false))
				{
					string requestedData = m_workItem.RequestedData;

					try 
					{
                        // A parse failure is caught below and counts as not a synchronization job
                        // instead of reaching the caller.
                        SyncronizeVADataRequest request = Request.FromXML(requestedData, typeof(SyncronizeVADataRequest)) as SyncronizeVADataRequest;
						if (request != null)
						{
							// should be able to cast to a syncronizationRequest
							m_isSyncronizationJob = true;
						}
					}
					catch
					{
						m_isSyncronizationJob = false;
					}
				}
				else
                    m_isSyncronizationJob = false;
            }
		}

		/// <summary>
		/// Derived from WorkItem.RequestedData on every get instead of being stored, so it is
		/// excluded from XML serialization and has no DataMember.
		/// </summary>
		[XmlIgnore()]
		public jaltaRen.Data.DataSetTransactionLog ChangeLog
		{
			get 
			{
			DataSetTransactionLog tl = null;
			
				if ((m_workItem != null) && (string.IsNullOrEmpty(m_workItem.RequestedData) == false))
				{
				string sData = m_workItem.RequestedData;

					tl = jaltaRen.Data.DataSetTransactionLog.FromBase64String(sData);
				}

				return tl;
			}
			set 
			{	
				// Writing replaces RequestedData but does not recompute IsSyncronizationJob.
				if (m_workItem != null)
				{
				string sData = value.ToBase64String();
					m_workItem.RequestedData = sData;
				}
				else
					throw new ArgumentException("You must have a valid work item before assigning the datachangeset");
			}
		}

		[DataMember]
		public bool IsSyncronizationJob
		{
			get { return m_isSyncronizationJob; }
			set { m_isSyncronizationJob = value; }
		}
		#endregion
	}
	#endregion
	#endregion
}
