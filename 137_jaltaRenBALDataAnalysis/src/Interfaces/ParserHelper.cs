using System;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public class ParserHelper
	{
		/// <summary>
		/// Returns -1 for text that does not parse, so -1 cannot be told apart from a real -1.
		/// </summary>
		public static int GetValidNumber(string number)
		{
			int valid;
			if (!Int32.TryParse(number,out valid))
			{
				valid = -1;
			}

			return valid;
		}

        /// <summary>
        /// Blank or whitespace-only input yields 0; null input throws on TrimEnd.
        /// </summary>
        public static int GetValidNumberCouldBeBlank(string number)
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
