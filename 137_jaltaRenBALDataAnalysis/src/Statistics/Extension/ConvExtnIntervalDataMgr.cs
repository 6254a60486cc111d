using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
	/// <summary>
	/// Manages Interval data for the conversation extension device
	/// </summary>
	/// <remarks>This class will manage the List of Interval Data bins for a conversation extension.
	/// It overrides the Method CreateIntervalData to handle creation of conversation extension specific
	/// interval data.
	/// 
	/// It also stores the Device to which the Interval Bins belong. 
	/// </remarks>
	internal class ConvExtnIntervalDataMgr : ExtnIntervalDataMgr
	{
		#region Properties

		/// <summary>
		/// Kept here so CreateIntervalData can build bins typed for the conversation extension.
		/// </summary>
		public ConvExtn MyExtn { get; set; }
		#endregion

		#region Constructor

		public ConvExtnIntervalDataMgr(ConvExtn device)
			: base(device)
		{
			MyExtn = device;
		}

		#endregion

		#region Overrides of base class
		/// <summary>
		/// Called by the base manager whenever a new bin is needed, so every bin it holds is a
		/// ConvExtnInterval for MyExtn.
		/// </summary>
		protected override IntervalData CreateIntervalData(DateTime date)
		{
			return new ConvExtnInterval(MyExtn, date);
		}

		#endregion
	}
}
