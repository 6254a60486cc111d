/*
 * Converts strings to int, long and bool, treating null as 0 or false. Any text that cannot be
 * parsed is reported as Dc with code rsb:StrFormat, with the original text in its message.
 */
using System;

namespace AzureProvider.Internal {
internal class RsbParser {
	public static int ParseInt(String value) {
		if (value == null)
		{
			return 0;
		}
		try
		{
			// Trims first, so " 42 " gives 42. Empty, non-numeric or out-of-range text makes
			// int.Parse throw, and that is rethrown as Dc.
			return int.Parse(value.Trim());
		}
		catch (Exception){
			throw new Dc("rsb:StrFormat", "Error parsing integer value [" + value + "]");
		}
	}
	
	public static long ParseLong(String value) {
		if (value == null)
		{
			return 0;
		}
		try
		{
			// Same rules as ParseInt but over the long range, e.g. "3000000000" parses here and
			// would fail ParseInt.
			return long.Parse(value.Trim());
		}
		catch (Exception){
			throw new Dc("rsb:StrFormat", "Error parsing long value [" + value + "]");
		}
	}
	
	public static bool ParseBool(String value) {
		if (value == null)
		{
			return false;
		}
		value = value.Trim();
		// The words are matched case-insensitively after trimming, e.g. " YES " gives true and
		// "False" gives false; anything else, including empty text, throws.
		if (value.Equals("1") || value.ToLower().Equals("yes") || value.ToLower().Equals("true"))
		{
			return true;
		}
		else if (value.Equals("0") || value.ToLower().Equals("no") || value.ToLower().Equals("false"))
		{
			return false;
		}
		else {
			throw new Dc("rsb:StrFormat", "Error parsing boolean value [" + value + "]");
		}
	}
}
}
