/*
 * Interval bin for a conversation extension; hands time and device to ExtnInterval.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
	public class ConvExtnInterval : ExtnInterval
	{
		public ConvExtnInterval(ConvExtn device, DateTime time)
			: base(time, device)
		{
		}

		
	}
}
