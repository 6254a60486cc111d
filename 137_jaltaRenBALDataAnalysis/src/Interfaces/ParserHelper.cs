/*
 * Extension methods that turn text into an int: parse failure gives -1, and text that is empty
 * after trimming trailing whitespace gives 0.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public static class ParserHelper
	{
		public static int GetValidNumber(this string number)
		{
			int valid;
			if (!Int32.TryParse(number,out valid))
			{
				// A literal "-1" input gives the same result as a parse failure.
				valid = -1;
			}

			return valid;
		}

        public static int GetValidNumberCouldBeBlank(this string number)
		{
		    number = number.TrimEnd();
		    if (0 >= number.Length)
				{
		        return 0;
				}

		    return ParserHelper.GetValidNumber(number);
		}
	}
}
