/*
 * Holds a process-wide clock and shared time constants. Now is a plain static field set at type
 * initialization and afterwards only by SetCurrentTime, so code that times itself with Utility.Now
 * sees time advance only when SetCurrentTime is called. The overload that takes a DateTime can set
 * any value.
 */
using System;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector

{
	public class Utility
	{
		protected Utility() {}
		
		public static void SetCurrentTime() { Now = DateTime.Now;}
		public static void SetCurrentTime( DateTime currentTime ) { Now = currentTime; }

		internal static TimeSpan ZeroTime		= new TimeSpan( 0,  0,	 0);
		internal static TimeSpan OneSecond		= new TimeSpan( 0,  0,	 1);
		internal static TimeSpan TwoSeconds		= new TimeSpan( 0,  0,	 2);
		internal static TimeSpan FiveSeconds    = new TimeSpan( 0,  0,	 5);
		internal static TimeSpan TenSeconds		= new TimeSpan( 0,  0,	10);
		internal static TimeSpan FifteenSeconds = new TimeSpan( 0,  0,	15);
		internal static TimeSpan ThirtySeconds  = new TimeSpan( 0,  0,	30);
		internal static TimeSpan SixtySeconds	= new TimeSpan( 0,  0,	60);
		internal static TimeSpan NintySeconds	= new TimeSpan( 0,  0,	90);
		internal static TimeSpan FifteenMinutes = new TimeSpan( 0, 15,   0);
		internal static TimeSpan ThirtyMinutes  = new TimeSpan( 0, 30,   0);
		internal static TimeSpan OneHour        = new TimeSpan( 1,  0,   0);
		/// <summary>
		/// Midnight on 1 January 1970, the Unix epoch, with DateTimeKind left unspecified.
		/// </summary>
		internal static DateTime Time1970		= new DateTime( 1970, 1, 1, 0, 0, 0 );

		public static DateTime Now = DateTime.Now;
	}
}
