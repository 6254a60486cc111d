/*
 * Static factories for SimpleDBException: one from a known code with its fixed text, one from a
 * code with caller text, and one from any exception with code 500. h maps codes to message text
 * and returns an empty string for any code it does not list. So v(200) gives "[200] The connection
 * is already open.", while v(999) gives just "[999] ".
 */
using System;
using System.Data.CData.SimpleDB;

namespace lorviro150Y
{
	internal static class StP
	{
		public static SimpleDBException v(int a) 
		{
			SimpleDBException b = new SimpleDBException(a, StP.h(a));
			return b;
		}

		public static SimpleDBException y(int a, System.String b) 
		{
			SimpleDBException c = new SimpleDBException(a, b);
			return c;
		}

		public static SimpleDBException i(Exception a) 
		{
			// a must not be null, because its Message is read first. The original exception is
			// kept as the inner exception.
			SimpleDBException b = new SimpleDBException(500, a.Message, a);
			return b;
		}

		public static string h(int a)
		{	
			System.String b;
			// Codes are matched exactly, and the case order plays no part in the lookup.
			switch (a) { 
				case 101:
					b = "The command could not be executed within the specified timeout.";
					break;
				case 240:
					b = "You must specify a connection object before executing the command.";
					break;
				case 201:
					b = "Cannot execute a command on a closed connection.";
					break;
				case 200:
					b = "The connection is already open.";
					break;
				case 301:
					b = "Cannot access values on result set without calling Read() at least once.";
					break;
				case 300:
					b = "Cannot read a closed data reader.";
					break;
				case 302:
					b = "Cannot read past the last record in the result set.";
					break;
				case 450:
					b = "The specified command cannot be executed when offline.";
					break;
				case 401:
					b = "This method or property cannot be called on Null values.";
					break;
				default:
					b = "";
					break;
			}
			return b;
		}
	}
}
