using System;
using System.Activities;

using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
	/// <summary>
	/// This activity is a custom workflow activity that is to be used by
	/// AgentPortal to answer an active routing instance.
	/// </summary>
	/// <remarks>
	/// This activity will accept the specified routing request and move 
	/// it to the active state.  It will be in that state until either a
	/// configured amount of time has passed or the media is terminated.
	/// The answer action is provided a configurable amount of time to complete
	/// its operation.
	/// </remarks>
	public sealed class JoinActivity : HandleActivity
	{
		#region Constructor
		public JoinActivity()
		{
		}
		#endregion

		/// <summary>
		/// Any exception escaping the base handling is logged here and not rethrown.
		/// </summary>
		protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
		{
			try
			{
				base.EndExecute(context, result);
			}
			catch (Exception e)
			{
				Log(context, e, true);
			}
		}
	}

}
