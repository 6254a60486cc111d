/*
 * Gives the queue page base one static lock object, shared by all its instances.
 */
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using System.Net.NetworkInformation;

namespace YourSiteExplorer.Pages.Queues
{
	public partial class QueuePageBase : DataPageBase
	{
		private static readonly object mMembershipSyncLock = new object();
	}
}
