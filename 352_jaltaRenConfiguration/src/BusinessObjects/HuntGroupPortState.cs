using System.Collections.Generic;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	/// <summary>
	/// Represents the current state of a HuntGroup port.
	/// </summary>
	public class HuntGroupPortState
	{
		/// <summary>
		/// Maps port group states to their string representations.
		/// </summary>
		public new static Dictionary<PortState, string> PortStatesStrings = new Dictionary<PortState, string>
		{
			{PortState.Normal, Resources.PortGroupState_Normal},
			{PortState.Emergency, Resources.PortGroupState_Emergency}
		};
	}
}
