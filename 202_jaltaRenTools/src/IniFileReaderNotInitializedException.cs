/*
 * Exception type whose Message always returns the same fixed text and which holds no other state.
 */
using System;


namespace jaltaRen.Tools
{
	public class IniFileReaderNotInitializedException : ApplicationException
	{
		public IniFileReaderNotInitializedException()
		{
		}

		public override string Message
		{
			get
			{
				return "The IniFileReader instance has not been properly initialized.";
			}
		}
	}
}
