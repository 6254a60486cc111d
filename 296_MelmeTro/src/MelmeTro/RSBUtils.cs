/*
 * Converts strings to int, long, bool or a formatted date. A null input gives 0 or false for the
 * first three, while the date converter treats null as "" and so throws. Each parse failure is
 * rethrown as RSBException "rsb:StrFormat" with the offending value in the message.
 */
using System;
using MelmeTro;
using CertificateValidation;

namespace MelmeTro
{
	public class RSBUtils
	{
		public static int GetAsInt(string value)
		{
			int retValue;

			if ((object)( value)== null)
			{
				retValue = (int)0;
			}
			else
			{
				try
				{
					// The value is trimmed, then parsed with the current culture. Out-of-range
					// text such as "3000000000" throws and is rewrapped like any other format
					// error.
					retValue = System.Int32.Parse(value.Trim());
				}
				catch ( System.Exception e)
				{
					throw new MelmeTro.RSBException("rsb:StrFormat", "Error parsing integer value [" + value + "]");
				}
			}
			return retValue;
		}
		public static long GetAsLong(string value)
		{
			long retValue;

			if ((object)( value)== null)
			{
				retValue = (long)0;
			}
			else
			{
				try
				{
					// Same as the int case, but with the Int64 range.
					retValue = System.Int64.Parse(value.Trim());
				}
				catch ( System.Exception e)
				{
					throw new MelmeTro.RSBException("rsb:StrFormat", "Error parsing long value [" + value + "]");
				}
			}
			return retValue;
		}
		public static bool GetAsBool(string value)
		{
			bool retValue;

			if ((object)( value)== null)
			{
				retValue = false;
			}
			else
			{
				value = value.Trim();

				// After trimming, "1", "yes" and "true" in any case give true, and "0", "no" and
				// "false" give false. Anything else, including "", throws.
				if ( value.Equals("1") || value.ToLower().Equals("yes") || value.ToLower().Equals("true"))
				{
					retValue = true;
				}
				else if ( value.Equals("0") || value.ToLower().Equals("no") || value.ToLower().Equals("false"))
				{
					retValue = false;
				}
				else
				{
					throw new MelmeTro.RSBException("rsb:StrFormat", "Error parsing boolean value [" + value + "]");
				}
			}

			return retValue;
		}

		public static string GetAsDate(string value)
		{
			string retValue;

			if ((object)( value)== null)
			{
				value = "";
			}

			try
			{
				// The "r" format writes the RFC 1123 pattern without converting to UTC, so a local
				// time is labelled GMT as-is. Null, already turned into "", fails Parse and is
				// rewrapped.
				retValue = System.DateTime.Parse(value).ToString("r");
			}
			catch ( System.Exception e)
			{
				throw new MelmeTro.RSBException("rsb:StrFormat", "Error parsing date value [" + value + "]");
			}

			return retValue;
		}
	}
}
