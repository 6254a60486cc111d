/*
 * Formats tab-separated debug timing lines: the current long date and time, an elapsed TimeSpan,
 * then a message.
 */
using System;

namespace jaltaRen.Forecasting.ReportBuilder
{
	internal class DebugManager
	{
		static private DateTime MyLastDate = DateTime.Now;
		static private DateTime MyStartDate = DateTime.Now;

		public static string GetMsgWithElapsedTime(string sMsg)
		{
			DateTime ThisDate = DateTime.Now;
			
			TimeSpan TS = ThisDate.Subtract(MyLastDate);
			// Only this method moves MyLastDate, so a total-time call made in between does not
			// shorten the next step's delta.
			MyLastDate = ThisDate;

			string sRetValue = ThisDate.ToLongDateString() + ' ' + ThisDate.ToLongTimeString() + '\t' + 
				TS.ToString() + '\t' + sMsg;

			return sRetValue;
		}

		public static string GetMsgWithTotalElapsedTime()
		{
			DateTime ThisDate = DateTime.Now;
			
			TimeSpan TS = ThisDate.Subtract(MyStartDate);

			string sRetValue = ThisDate.ToLongDateString() + ' ' + ThisDate.ToLongTimeString() + '\t' + 
				TS.ToString() + '\t' + "Total Elapsed Time";

			return sRetValue;
		}
	}
}
