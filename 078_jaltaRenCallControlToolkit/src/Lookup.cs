using System.Linq;

namespace jaltaRen.CallControl.Toolkit
{
	internal static class Lookup
	{
		/// <summary>
		/// Finds a matching queue based on the node and reporting number.
		/// </summary>
		public static string QueueDialableByReporting(Node node, string reporting)
		{
			// Both lookups need the site configuration to be loaded; without it they throw rather
			// than return null.
			if (DeviceManager.Instance.YourSite == null)
				throw new ConfigurationException();

			var queues = from q in DeviceManager.Instance.YourSite.tblConfig_Queue.Cast<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow>()
						 where q.FKNode == node.Pkey && q.Reporting == reporting
						 select q.Dialable;

			// Returns null when no queue on the node has this reporting number. If there are
			// duplicates, table order decides which one is returned.
			return queues.FirstOrDefault();
		}

		/// <summary>
		/// Finds a matching queue based on the node and dialable number.
		/// </summary>
		public static string QueueReportingByDialable(Node node, string dialable)
		{
			if (DeviceManager.Instance.YourSite == null)
				throw new ConfigurationException();

			var queues = from q in DeviceManager.Instance.YourSite.tblConfig_Queue.Cast<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow>()
						 where q.FKNode == node.Pkey && q.Dialable == dialable
						 select q.Reporting;

			// Returns null when no queue on the node has this dialable number.
			return queues.FirstOrDefault();
		}
	}
}
