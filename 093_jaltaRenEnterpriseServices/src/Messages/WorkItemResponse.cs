/*
 * Reports the state of a work item: its ticket id, status, creation and last update times,
 * priority and a tag. All members are stored values except IsValidWorkItem, which is computed and
 * left out of the XML.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Messages
{
	#region usings

	using System;
	using System.Xml.Serialization;
	using jaltaRen.Configuration.EnterpriseServices.Types;

	#endregion

	[XmlType(Namespace = NamespaceConsts.ESMESSAGES, TypeName = "workItemResponse")]
	public class WorkItemResponse : Response
	{
		#region members

		private Guid m_Ticket;
		private WorkItemStatus m_ItemStatus;
		private DateTime m_createdTime;
		private DateTime m_lastUpdated;
		private int m_priority;
		private string m_tag;

		#endregion

		#region properties

		public Guid Ticket
		{
			get
			{
				return m_Ticket;
			}
			set
			{
				m_Ticket = value;
			}
		}

		public WorkItemStatus ItemStatus
		{
			get
			{
				return m_ItemStatus;
			}
			set
			{
				m_ItemStatus = value;
			}
		}

		public DateTime CreatedTime
		{
			get
			{
				return m_createdTime;
			}
			set
			{
				m_createdTime = value;
			}
		}

		public DateTime LastUpdated
		{
			get
			{
				return m_lastUpdated;
			}
			set
			{
				m_lastUpdated = value;
			}
		}

		public int Priority
		{
			get
			{
				return m_priority;
			}
			set
			{
				m_priority = value;
			}
		}

		[XmlIgnore]
		public bool IsValidWorkItem
		{
			get
			{
				// A response counts as valid only when a ticket was assigned. A default instance,
				// whose Ticket is Guid.Empty, reports false.
				return ( m_Ticket != Guid.Empty  );
			}
		}

		public string Tag
		{
			get
			{
				return m_tag;
			}
			set
			{
				m_tag = value;
			}
		}

		#endregion
	}
}
