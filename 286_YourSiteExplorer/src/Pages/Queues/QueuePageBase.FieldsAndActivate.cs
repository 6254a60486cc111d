using System.Threading;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Pages.Queues
{
	/// <summary>
	/// The queue page's state that its other pieces share (the piece that declared it is missing):
	/// the queue being edited, the membership search results and pages, and the flags the queue
	/// pages set.
	/// </summary>
	public partial class QueuePageBase : DataPageBase
	{
		/// <summary>Search results shown in the membership grids while a search is active.</summary>
		private IEntityCollection mNonMembersSearchResults;
		private IEntityCollection mMembersSearchResults;

		/// <summary>The membership grids' current pages (1 is the first).</summary>
		protected int mCurrentPageMember = 1;
		protected int mCurrentPageNonMember = 1;

		/// <summary>Set once the routing tab has loaded the in-queue workflow.</summary>
		protected bool mRoutingInitialized;

		/// <summary>Connect-to-caller activities of the routing workflow.</summary>
		protected int mConnectToCallerActivities;

		/// <summary>Set by the pages whose queue has a password box.</summary>
		protected bool mPasswordIsVisible;

		/// <summary>The e-mail queue page's tool tip over the signature path.</summary>
		protected ToolTip mEmailSignToolTip;

		/// <summary>Whether the members link list is shown on the members tab.</summary>
		protected bool ShowMembersLinkList { get; set; }

		/// <summary>
		/// Holds the membership loading worker until the page is active (as DataGroupPageBase's).
		/// </summary>
		private readonly EventWaitHandle mWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

		public override void Activate()
		{
			base.Activate();
			mWaitHandle.Set();
		}

		public override void ResetState()
		{
			// Releases a worker still waiting, so that a reset load can end.
			mWaitHandle.Set();
			base.ResetState();
		}

		public new QueueBase DataSource
		{
			get { return base.DataSource as QueueBase; }
		}

		protected void SetTabVisbility(TabPageAdv aTabPage, bool aVisible)
		{
			aTabPage.TabVisible = aVisible;
		}
	}
}
