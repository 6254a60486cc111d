using System;
using System.Globalization;
using System.Threading;

namespace jaltaRen.Framework.Common.Culture
{
	/// <summary>
	/// Create and dispose on the same thread, because culture settings belong to each thread.
	/// </summary>
	public class CultureSwap : IDisposable
	{
		private readonly CultureInfo mPreviousCulture;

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
			mPreviousCulture = Thread.CurrentThread.CurrentCulture;
			SetThreadCulture( targetCulture );
		}
		
		public void Dispose()
		{
			SetThreadCulture( mPreviousCulture );
		}

		private static void SetThreadCulture(
			CultureInfo culture
			)
		{
			var cutlureThread = Thread.CurrentThread;

			// Formatting and resource lookup always switch together.
			cutlureThread.CurrentCulture = cutlureThread.CurrentUICulture = culture;
		}
	}
}
