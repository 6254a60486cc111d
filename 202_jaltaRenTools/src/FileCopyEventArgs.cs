/*
 * Carries the copy's percent done, starting at 0, to progress handlers.
 */
using System;
namespace jaltaRen.Tools
{
	public class FileCopyEventArgs : EventArgs
	{
		public FileCopyEventArgs()
		{
			intPercentDone = 0;
		}

		public int PercentDone
		{
			get
			{
				return intPercentDone;
			}
			set
			{
				intPercentDone = value;
			}
		}

		private int intPercentDone;
	}
}
