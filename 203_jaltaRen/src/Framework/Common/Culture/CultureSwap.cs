/*
 * Switches the current thread's culture and UI culture to a single target culture, and puts the
 * previous pair back on Dispose. It is meant to wrap code in a using block. Dispose acts on
 * whichever thread calls it, so it should run on the thread that built the instance.
 */
using System;
using System.Globalization;
using System.Threading;

namespace jaltaRen.Framework.Common.Culture
{
	public class CultureSwap : IDisposable
	{
		private readonly CultureInfo mPreviousCulture;
		private readonly CultureInfo mPreviousUICulture;

		public CultureSwap(
			string cultureCode
			) 
			: this(new CultureInfo(cultureCode))
		{
		}

		public CultureSwap(
			CultureInfo targetCulture
			)
		{
			// Both values are saved before the switch; saving them afterwards would only record
			// the target culture.
			mPreviousCulture = Thread.CurrentThread.CurrentCulture;
			mPreviousUICulture = Thread.CurrentThread.CurrentUICulture;
			SetThreadCulture( targetCulture );
		}
		
		public void Dispose()
		{
			Thread.CurrentThread.CurrentCulture = mPreviousCulture;
			Thread.CurrentThread.CurrentUICulture = mPreviousUICulture;
		}

		private static void SetThreadCulture(
			CultureInfo culture
			)
		{
			var cutlureThread = Thread.CurrentThread;

			cutlureThread.CurrentCulture = cutlureThread.CurrentUICulture = culture;
		}
	}
}
