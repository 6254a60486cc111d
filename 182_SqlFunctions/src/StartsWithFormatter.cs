/*
 * Turns one attribute value into another string through a set of small formatter classes, plus one
 * multi-value button formatter. Each class pairs GetDescription, which returns an rsb:info markup
 * string describing its call syntax and parameters, with Evaluate or Format, which does the
 * conversion. The string formatters are StartsWith, StripTags, Substring, LettersOnly,
 * Alphanumeric, ToLower, ToUpper, the Trim family, Truncate and the URL encoders. The HTML
 * formatters wrap the value in tags. The date formatters parse the value through
 * CoreHelpers.ParseTimeWithFormat into a SmartDate and rethrow any failure as a ScriptException.
 * YuiButtonFormatter builds script markup and pulls its resource tags from YuiResourceBuilder.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using SqlFunctions;

namespace SqlFunctions
{
	/// <summary>
	/// Returns the iftrue or iffalse parameter depending on whether the attribute value begins with
	/// the first parameter.
	/// </summary>
	class StartsWithFormatter : SingleValueFormatterBase, IFormatter
	{
		/// <summary>
		/// Builds the descriptor as one concatenated string: the title shows the call syntax, ns
		/// gives the group prefix, each input element lists a parameter with its required flag or
		/// default, and output describes the result.
		/// </summary>
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | startswith(substring[, iftrue][, iffalse])]' "
			+
			"desc='Determines whether the attribute values starts with the specified parameter.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
			+
			"<input name='substring' desc='The string expected at the begining.' required='true' />"
			+
			"<input name='iftrue' desc='The value returned if the attribute value starts with the parameter value.' default= 'true' />"
			+
			"<input name='iffalse' desc='The value returned if the attribute value does not start with the parameter value.' default= 'false' />"
			+
			"<output desc='"
			+
			"The string true/false or iftrue/iffalse as described."
			+ "'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region StartsWith

			/*
			 * 1. Validate parameters
			 * 2. Determine true value.  True value is the iftrue value or "true" if not provided.
			 * 3. Determine false value. False value is the iffalse value or "false" if not provided.
			 * 4. Check attribute, set the return value
			 * 5. return processed value.
			 */
			if (parameters.Length < 1)
				throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");

			// The optional second and third parameters replace the literal results "true" and
			// "false"; for example, value "hello" with parameters ["he", "yes", "no"] yields
			// "yes", while ["he"] alone yields "true".
			string truevalue = parameters != null && parameters.Length > 1 ? parameters[1] : "true";
			string falsevalue = parameters != null && parameters.Length > 2 ? parameters[2] : "false";

			// The string overload of StartsWith uses a culture-sensitive comparison, so the result
			// can depend on the current culture for some characters.
			string output = value.StartsWith(parameters[0]) ? truevalue : falsevalue;
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Removes markup by cutting out each "&lt;...&gt;" span in turn until none is left.
	/// </summary>
	class StripTagsFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			// The title embeds the runtime type name from CoreHelpers.GetTypeName, so the
			// advertised call name follows the class's type name rather than a fixed literal.
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Returns the string with any HTML markup removed.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
			+
			"<output desc='"
			+
			"Returns the original string with any HTML markup removed."
			+ "'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region strip_tags
			// The result is built from the untouched input, so markup is stripped from the
			// original string, including its surrounding whitespace.
			string output = value;

			if (value.Length > 0)
			{
				int i;
				int j;
				value = value.Trim();
				// Each pass finds the first '<' and the first '>' after it, then joins the text
				// before the '<' with the text after the '>'; "a<b>c</b>" becomes "ac</b>" and
				// then "ac".
				i = output.IndexOf('<');
				j = i >= 0 ? output.IndexOf('>', i) : -1;
				// The loop stops once there is no '<' or no closing '>' after it, so an unclosed
				// tag such as "x<y" is left in place.
				while (i >= 0 && j > 0 && j > i)
				{
					output = StringUtil.Substring(output, 0, i) + StringUtil.Substring(output, j + 1);
					i = output.IndexOf('<');
					j = i >= 0 ? output.IndexOf('>', i) : -1;
				}
			}

			return output;
			#endregion
		}
	}
	/// <summary>
	/// Extracts part of the value from a start index, either to the end or for a given length.
	/// </summary>
	class SubstringFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | substring(index[, length])]' "
			+
			"desc='Returns a substring of the attribute value; starts at the index specified by the parameter.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
			+
			"<input name='index' desc='The index at which the substring starts.' required='true' />"
			+
			"<input name='length' desc='The length of characters from the start index. A substring to the end of the string is returned if length is not specified.'/>"
			+
			"<output desc='"
			+
			"The substring."
			+ "'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region substring

			int start, length;
			string output;

			/*
			 * 1. Validate parameters
			 * 2. Determine start
			 * 3. Determine length
			 * 4. Proccss substring
			 * 5. return output string
			 */

			if (parameters.Length < 1)
				throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");

			// A start that does not parse falls back to 0, and a missing or unparseable length
			// becomes -1, which means "to the end of the string".
			start = CoreHelpers.ParseIntOrDefault(parameters[0], 0);
			length = (parameters.Length > 1) ? CoreHelpers.ParseIntOrDefault(parameters[1], -1) : -1;
			// A negative start or one at or past the end leaves the value unchanged rather than
			// throwing.
			if (start >= 0 && value.Length > start)
			{
				if (length < 0)
					value = StringUtil.Substring(value, start);
				else
				{
					// The third argument passed on is start + length, capped at the string length;
					// for "abcdef" with start 2 and length 3 it is 5, and with length 10 it is 6.
					length = Math.Min(value.Length, start + length);
					value = StringUtil.Substring(value, start, length);
				}
			}
			output = value;
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Keeps only the ASCII letters of the value.
	/// </summary>
	class LettersOnlyFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Returns only the letters in a string.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
			+
			"<output desc='"
			+
			"A string of letters."
			+ "'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region letters

			string temp = "";

			/*
			 * 1. Loop through each char in the attrooutes value.
			 * 2. Check char value, if between 65 - 90 or 97 - 122 add to temp.
			 * 3. Return temp string.
			 * */
			char[] chararr = value.ToCharArray();
			for (int j = 0; j < chararr.Length; ++j)
			{
				char ch = chararr[j];
				// The test is limited to ASCII ranges, so accented and other non-ASCII letters are
				// dropped along with digits and punctuation; "Año 9!" becomes "Ao".
				if ((ch >= 'a' && ch <= 'z') ||
					(ch >= 'A' && ch <= 'Z'))
					temp += ch;
			}
			return temp;

			#endregion
		}
	}
	/// <summary>
	/// Keeps only ASCII letters and digits, so "a-1 b" becomes "a1b".
	/// </summary>
	class AlphanumericFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Returns only the alphanumeric characters in a string.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
			+
			"<output desc='"
			+
			"An alphanumeric string."
			+ "'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region alphaNumeric

			string temp = "";

			/*
			 * 1. Loop through each char in the attrooutes value.
			 * 2. Check char value, if between 65 - 90 or 97 - 122 or 48 - 57 add to temp.
			 * 3. Return temp string.
			 * */
			char[] chararr = value.ToCharArray();
			for (int j = 0; j < chararr.Length; ++j)
			{
				char ch = chararr[j];
				if ((ch >= 'a' && ch <= 'z') ||
					(ch >= 'A' && ch <= 'Z') ||
					(ch >= '0' && ch <= '9'))
					temp += ch;
			}
			return temp;
			#endregion
		}
	}
	/// <summary>
	/// Wraps the value in an anchor element whose name attribute is the first parameter.
	/// </summary>
	class NamedAnchorFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(url)]' "
			+
			"desc='Creates a named anchor.'>"
			+
			"<ns prefix=HTML             " +
			"name=http://www.melmetro.com/formatters/html />"
				+ "<input name='url' desc='The location of the resort.' required='true' />"
			+ " <output desc='" + "The named anchor." + "' />"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region anchor

			string output;

			if (parameters.Length < 1)
				throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");

			// The name and value are concatenated as given, without any encoding.
			output = "<a name=\"" + parameters[0] + "\">" + value + "</a>";
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Wraps the value in b tags.
	/// </summary>
	class BoldFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Renders the text represented by the attribute value in bold typeface.'>"
			+
			"<ns prefix=HTML             " +
			"name=http://www.melmetro.com/formatters/html />"
				+ "<output desc='" + "The text rendered in bold typeface." + "' />"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region bold

			string output = "<b>" + value + "</b>";
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Parses the value as a date and formats it, taking the output format first and the input
	/// format second.
	/// </summary>
	class ToDateFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | todate([outputformat][,inputformat])]' "
			+
			"desc='Returns the date specified by attribute value formatted as specified by the parameter if one was provided.'>"
			+
			"<ns prefix='Date'           " +
			"name=http://www.melmetro.com/formatters/date />"
				+ "<input name='outputformat' desc='The output format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T (long time pattern), file (windows file time), \'MM/dd/yy\', etc.' default=' ' />"
				+ "<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
									   +
			"<output desc='"
			+
			"The current system date fromatted as specified."
			+ "'/>"
			+ "</rsb:info>";

			return info;
		}
		
		/// <summary>
		/// Any failure while parsing or formatting is rethrown as a ScriptException tagged with
		/// this formatter's type name.
		/// </summary>
		public override string Evaluate(string value, string[] parameters)
		{
			#region todate

			string informat, outformat;
			SmartDate dt;
			string output;

			try
			{
				informat = null;
				outformat = null;
				if (parameters != null)
				{
					if (parameters.Length > 0)
						outformat = parameters[0];
					if (parameters.Length > 1)
						informat = parameters[1];
					// When no output format is given, the input format is reused for output, so a
					// single format round-trips a value in the same layout.
					if (CoreHelpers.IsNullOrEmpty(outformat))
						outformat = informat;
				}
				// SmartDate.Now() is passed as the second argument of ParseTimeWithFormat, and a
				// null informat is passed when no input format was given.
				dt = CoreHelpers.ParseTimeWithFormat(value, SmartDate.Now(), informat);
				output = dt.Format(outformat);
			}
			catch (Exception e)
			{
				throw new ScriptException(CoreHelpers.GetTypeName(this), CoreHelpers.GetExceptionMessage(e));
			}
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Maps the value to a file-name-safe string.
	/// </summary>
	class ToFileNameFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | tofilename()]' "
			+
			"desc='Converts the attribute value to a valid file name (replaces invalid characters with _).'>"
			+
			"<ns prefix='Path'           " +
			"name=http://www.melmetro.com/formatters/path />"
				+ "<output desc='A valid file name.'/>"
			+ "</rsb:info>";

			return info;
		}

		
		public override string Evaluate(string value, string[] parameters)
		{
			#region toFileName

			// These nine characters are the ones replaced with '_'; each entry is a one-character
			// string compared through its first char.
			string[] badChars = new string[] { "\"", ":", "/", "*", "<", ">", "?", "\\", "|" };
			string result;
			// A null value passes through as null.
			if (value == null)
				result = null;
			else if (value.Replace(".", "") == "")
			{
				result = "";
				for (int i = 0; i < value.Length; i++)
					result += '_';
			}
			else
			{
				// Longer values are cut to their first 255 characters before any replacement.
				if (value.Length > 255)
					value = StringUtil.Substring(value, 0, 255);

				result = "";
				int j;
				for (int i = 0; i < value.Length; i++)
				{
					// The inner loop leaves j equal to badChars.Length only when no listed
					// character matched.
					for (j = 0; j < badChars.Length; j++)
					{
						if (value[i] == badChars[j][0])
							break;
					}

					if (j != badChars.Length)
						result += "_";
					else
						result += value[i];
				}
				// Lowercasing uses the current culture; for example "A:b?.txt" becomes "a_b_.txt".
				result = result.ToLower();
			}
			return result;
			#endregion
		}
	}
	/// <summary>
	/// Parses the value as a date and renders it with the "file" format.
	/// </summary>
	class ToFileTimeFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | tofiletime([inputformat])]' "
			+
			"desc='Converts a valid datetime to a valid file-time value.'>"
			+
			"<ns prefix='Date'           " +
			"name=http://www.melmetro.com/formatters/date />"
				+ "<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
				+ "<output desc='The datetime string converted to a valid file-time string.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region toFile

			string dateFormat;
			SmartDate dt;
			string output;

			try
			{
				dateFormat = null;
				// The optional first parameter is the input format, and it stays null for
				// autodetection when absent.
				if (parameters != null)
					if (parameters != null && parameters.Length > 0)
						dateFormat = parameters[0];
				dt = CoreHelpers.ParseTimeWithFormat(value, SmartDate.Now(), dateFormat);
				output = dt.Format("file");
			}
			catch (Exception e)
			{
				throw new ScriptException(CoreHelpers.GetTypeName(this), CoreHelpers.GetExceptionMessage(e));
			}
			return output;
			#endregion
		}
	}
	/// <summary>
	/// Wraps the value in i tags.
	/// </summary>
	class ItalicFormatter : SingleValueFormatterBase, IFormatter
	{
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Renderes the text represented by the attribute value in italics.'>"
			+
			"<ns prefix=HTML             " +
			"name=http://www.melmetro.com/formatters/html />"
				+ "<output desc='" + "The text rendered in italic typeface." + "' />"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region italics

			string output = "<i>" + value + "</i>";
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Wraps the value in an anchor whose href is the first parameter, used unencoded.
	/// </summary>
	class LinkFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(url)]' "
			+
			"desc='Creates a link to the resource specified by the parameter.'>"
			+
			"<ns prefix=HTML             " +
			"name=http://www.melmetro.com/formatters/html />"
				+ "<input name='url' desc='The location of the resource.' required='true' />"
			+ " <output desc='" + "The text represented by the attribute value displayed as a hyperlink." + "' />"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region link

			string output;

			if (parameters.Length < 1)
				throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");

			output = "<a href=\"" + parameters[0] + "\">" + value + "</a>";
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Lowercases the value, avoiding Turkish-culture casing rules.
	/// </summary>
	class ToLowerFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | tolower()]' "
			+
			"desc='Returns the string represented by the attribute value with all characters converted to lowercase.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
				+ "<output desc='A lowercase version of the attribute value.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region toLowerCase

			string output;

			// Under tr-TR, culture-aware lowering maps 'I' to dotless 'ı', so the invariant
			// culture is used to get 'i'; every other culture uses the current-culture ToLower.
			if (Thread.CurrentThread.CurrentCulture.Equals(new CultureInfo("tr-TR")))
				output = value.ToLowerInvariant();
			else
				output = value.ToLower();
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Builds a mailto link around the value, with an optional subject.
	/// </summary>
	class MailToFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(email[, subject])]' "
			+
			"desc='Creates a mail-to link to the email address specified by the parameter.'>"
			+
			"<ns prefix=HTML             " +
			"name=http://www.melmetro.com/formatters/html />"
				+ "<input name='email' desc='The email address of the recipient.' required='true' />"
			+ "<input name='subject' desc='An optional default subject to use for the the email.' />"
			+ "<output desc='" + "The text represented by the attribute value displayed as a hyperlink." + "' />"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region mailto

			string output;

			if (parameters.Length < 1)
				throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");
			if (parameters.Length > 1)
			{
				output =
					   "<a href=\"mailto:" + System.Net.WebUtility.HtmlEncode(parameters[0]) + "?" +
					   "subject=" + System.Uri.EscapeDataString(parameters[1] ?? "") + "\">" + value + "</a>";
			}
			else
				output = "<a href=\"mailto:" + System.Net.WebUtility.HtmlEncode(parameters[0]) + "\">" + value + "</a>";

			return output;
			#endregion
		}
	}
	/// <summary>
	/// Turns a month number into an English month name.
	/// </summary>
	class MonthNameFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Returns the name of the month for the numeric value specified by the attribute value.'>"
			+
			"<ns prefix='Date'           " +
			"name=http://www.melmetro.com/formatters/date />"
				+ "<output desc='The name of the month.' />"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region month

			// The names are fixed English strings, independent of the current culture.
			string[] monthArray = new string[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
			int monthNumber;
			string output;

			// An unparseable value becomes 0, then -1 after the decrement, and falls into the
			// out-of-range branch; "3" yields "March", while "13" or "abc" is returned unchanged.
			monthNumber = CoreHelpers.ParseIntOrDefault(value, 0);
			monthNumber--;
			if (monthNumber < 0 || monthNumber >= monthArray.Length)
				output = value;
			else
				output = monthArray[monthNumber];

			return output;
			#endregion
		}
	}
	/// <summary>
	/// Uppercases the value; under tr-TR it uses the invariant culture so 'i' maps to 'I' and not
	/// to dotted 'İ'.
	/// </summary>
	class ToUpperFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | toupper()]' "
			+
			"desc='Returns the string represented by the attribute value with all characters converted to uppercase.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
				+ "<output desc='An uppercase version of the attribute value.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region toUpperCase

			string output;

			if (Thread.CurrentThread.CurrentCulture.Equals(new CultureInfo("tr-TR")))
				output = value.ToUpperInvariant();
			else
				output = value.ToUpper();
			return output;
			#endregion
		}
	}
	/// <summary>
	/// Parses the value as a date and formats it through FormatWith with a true flag.
	/// </summary>
	class ToUtcFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | toutc([outputformat][, inputformat])]' "
			+
			"desc='Returns the date specified by attribute value converted to UTC and formatted as specified by the outputformat parameter if one was provided.'>"
			+
			"<ns prefix='Date'           " +
			"name=http://www.melmetro.com/formatters/date />"
				+ "<input name='outputformat' desc='The format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T (long time pattern), file (windows file time), \'MM/dd/yy\', etc.' default=' ' />"
				+ "<output desc='The date converted to UTC and formatted as specified.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region toUTC

			string informat, outformat;
			SmartDate dt;
			string output;

			try
			{
				informat = null;
				outformat = null;
				// The first parameter is stored in informat and is the format handed to
				// FormatWith, while the second is stored in outformat and is the format handed to
				// the parser. An empty first parameter falls back to the second.
				if (parameters != null)
				{
					if (parameters.Length > 0)
						informat = parameters[0];
					if (parameters.Length > 1)
						outformat = parameters[1];
					if (CoreHelpers.IsNullOrEmpty(informat))
						informat = outformat;
				}
				dt = CoreHelpers.ParseTimeWithFormat(value, SmartDate.Now(), outformat);
				output = dt.FormatWith(informat, true);
			}
			catch (Exception e)
			{
				throw new ScriptException(CoreHelpers.GetTypeName(this), CoreHelpers.GetExceptionMessage(e));
			}
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Trims leading and trailing whitespace using string.Trim.
	/// </summary>
	class TrimFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Trims leading and trailing white space from an attribute.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
				+ "<output desc='The trimmed string.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region trim

			string output = value.Trim();
			return output;
			#endregion
		}
	}
	/// <summary>
	/// Removes trailing whitespace through CoreHelpers.TrimTrailingWhitespace.
	/// </summary>
	class TrimEndFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Trims trailing white space from an attribute.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
				+ "<output desc='The trimmed string.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region trimright

			string output = CoreHelpers.TrimTrailingWhitespace(value);
			return output;
			#endregion
		}
	}
	/// <summary>
	/// Removes leading whitespace through CoreHelpers.TrimLeadingWhitespace.
	/// </summary>
	class TrimStartFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Trims leading white space from an attribute.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
				+ "<output desc='The trimmed string.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region trimleft

			string output = CoreHelpers.TrimLeadingWhitespace(value);
			return output;
			#endregion
		}
	}
	/// <summary>
	/// Cuts the value to at most count characters.
	/// </summary>
	class TruncateFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | truncate(count)]' "
			+
			"desc='Truncates the attribute value to the number of characters specified by the parameter.'>"
			+
			"<ns prefix=String         " +
			"name=http://www.melmetro.com/formatters/string />"
				+ "<input name='count' desc='The number of characters in the resulting string.' required='true' />"
				+ "<output desc='The truncated string.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region truncate
			int count;
			string output;

			/*
			 * 1. Validate parameters
			 * 2. Determine count
			 * 3. Truncate output
			 * 4. return output string
			 */

			if (parameters.Length < 1)
				throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");

			// An unparseable count falls back to 1, so "abcdef" with "x" becomes "a", and with "3"
			// becomes "abc".
			count = CoreHelpers.ParseIntOrDefault(parameters[0], 1);
			// A negative count, or a value already no longer than count, is returned unchanged.
			if (count >= 0 && value.Length > count)
			{
				value = StringUtil.Substring(value, 0, count);
			}
			output = value;
			return output;
			#endregion
		}
	}
	/// <summary>
	/// Delegates URL decoding to CoreHelpers.UrlDecode.
	/// </summary>
	class UrlDecodeFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | urldecode()]' "
			+
			"desc='Converts the attribute value to a URL-decoded string.'>"
			+
			"<ns prefix=HTML             " +
			"name=http://www.melmetro.com/formatters/html />"
				+ "<output desc='The result of URL decoding.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region UrlDecode

			string output = CoreHelpers.UrlDecode(value);
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Delegates URL encoding to CoreHelpers.EncodeUrlSafe.
	/// </summary>
	class UrlEncodeFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | urlencode()]' "
			+
			"desc='Converts the attribute value to a URL-encoded string.'>"
			+
			"<ns prefix=HTML             " +
			"name=http://www.melmetro.com/formatters/html />"
				+ "<output desc='The result of URL encoding.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region UrlEncode

			string output = CoreHelpers.EncodeUrlSafe(value);
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Returns the current time through FormatWith with a true flag; the attribute value is not
	/// read.
	/// </summary>
	class UtcNowFormatter : RequiredValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			// Here the title lowercases the runtime type name before embedding it.
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this).ToLower() + "([outputformat])]' "
			+
			"desc='Returns the current system UTC date and time.'>"
			+
			"<ns prefix='Date'           " +
			"name=http://www.melmetro.com/formatters/date />"
						  +
			"<input name='outputformat' desc='The format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern),  g(general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T (long time pattern), file (windows file time), \'MM/dd/yy\', etc.' default=' ' />"
						 +
			"<output desc='"
			+
			"Current date and time expressed as (UTCCoordinated Universal Time )."
			+ "'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region UtcNow
			// With no parameter, the format passed to FormatWith is null.
			string output =
			SmartDate.Now().FormatWith(parameters != null && parameters.Length > 0 ? parameters[0] : null, true);
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Returns a weekday number as a string, after parsing the value as a date.
	/// </summary>
	class DayOfWeekFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "([inputformat])]' "
			+
			"desc='Returns the day of the week as an integer where Monday is 0 and Sunday is 6.'>"
			+
			"<ns prefix='Date'           " +
			"name=http://www.melmetro.com/formatters/date />"
				+ "<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
				+ "<output desc='The day of the week as an integer.' />"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region weekday

			string inputFormat;
			SmartDate dt;
			int iDay;
			string output;

			try
			{
				inputFormat = null;
				if (parameters != null)
					if (parameters != null && parameters.Length > 0)
						inputFormat = parameters[0];
				dt = CoreHelpers.ParseTimeWithFormat(value, SmartDate.Now(), inputFormat);
				// The raw day value is shifted down by one, and -1 wraps to 6; a raw 1 gives 0 and
				// a raw 0 gives 6, which yields the Monday-0 to Sunday-6 scale described above.
				iDay = dt.GetDayOfWeek() - 1;
				if (iDay < 0)
					iDay = 6;
				output = CoreHelpers.IntToString(iDay);
			}
			catch (Exception e)
			{
				throw new ScriptException(CoreHelpers.GetTypeName(this), CoreHelpers.GetExceptionMessage(e));
			}
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Parses the value as a date and returns its year as a string.
	/// </summary>
	class YearFormatter : SingleValueFormatterBase, IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' "
			+
			"desc='Returns the year component of the date represented by the attribute value.'>"
			+
			"<ns prefix='Date'           " +
			"name=http://www.melmetro.com/formatters/date />"
				+ "<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
				+ "<output desc='The year.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public override string Evaluate(string value, string[] parameters)
		{
			#region year

			string outputFormat;
			SmartDate dt;
			string output;

			try
			{
				outputFormat = null;
				// Despite its name, the optional parameter is passed to the parser as the input
				// format.
				if (parameters != null)
					if (parameters != null && parameters.Length > 0)
						outputFormat = parameters[0];
				dt = CoreHelpers.ParseTimeWithFormat(value, SmartDate.Now(), outputFormat);
				output = CoreHelpers.IntToString(dt.GetYear());
			}
			catch (Exception e)
			{
				throw new ScriptException(CoreHelpers.GetTypeName(this), CoreHelpers.GetExceptionMessage(e));
			}
			return output;

			#endregion
		}
	}
	/// <summary>
	/// Emits resource tags, a script that creates a YUI Button on DOM ready, and the holder div it
	/// renders into.
	/// </summary>
	class YuiButtonFormatter : IFormatter
	{
		
		public string GetDescription()
		{
			string info = "<rsb:info "
			+
			"title='[rss:attr | yuibutton(id[, label][, callback][, href])]' "
			+
			"desc='Creates a button UI element.'>"
			+
			"<ns prefix=HTML             " +
			"name=http://www.melmetro.com/formatters/html />"
						  +
			"<input name='id' desc='Unique Id for the button element.' required='true' default=''/>"
						 +
			"<input name='label' desc='If specified, sets the label of the button.' default=''/>"
						 +
			"<input name='callback' desc='Name of a JavaScript function to call on click.' default=''/>"
						 +
			"<input name='href' desc='If specified, assigns destination of the button click event. If not specified a submit button is created.' default=''/>"
						+ "<output desc='YUI button element.'/>"
			+ "</rsb:info>";

			return info;
		}
		
		public string Format(string[] values, string[] parameters)
		{
			#region YuiButton

			string head = "";
			string label = "";
			string id = "";

			string type = "submit";
			string action = "";
			string oncomplete = "";

			// The id is required; the label, callback and href parameters are optional and are
			// read by position.
			if (parameters.Length < 1)
				throw new ScriptException(CoreHelpers.GetTypeName(this), "YuiSplitButton Formatter requires an Id parameter.");
			if (parameters.Length > 0)
				id = parameters[0];
			if (parameters.Length > 1)
				label = parameters[1];
			// A fourth parameter (href) switches the button from a submit button to a link button
			// targeting that address.
			if (parameters.Length > 3)
			{
				type = "link";
				action = parameters[3];
			}
			if (parameters.Length > 2)
				oncomplete = parameters[2];

			// Resource tags come first: the stylesheets, then the scripts, then the clearBody
			// block, which BuildResourceTags matches after lowercasing the kind.
			head +=
			YuiResourceBuilder.BuildResourceTags("/build/menu/assets/skins/sam/menu.css,/build/button/assets/skins/sam/button.css", "css");
			head +=
			YuiResourceBuilder.BuildResourceTags("/build/yahoo-dom-event/yahoo-dom-event.js,/build/container/container_core-min.js,/build/menu/menu-min.js,/build/element/element-min.js,/build/button/button-min.js", "javascript");

			head += YuiResourceBuilder.BuildResourceTags("clearBody", "clearBody");

			StringBuilder sb = new StringBuilder();

			sb.Append("</div>\r\n");
			sb.Append("<script>\r\n");
			sb.Append("    YAHOO.util.Event.onDOMReady(function(){\r\n");
			// The id becomes a JavaScript variable name by replacing every character other than
			// word characters and '$' with '_'; "my-btn" gives "my_btnButton".
			sb.Append("        var " + System.Text.RegularExpressions.Regex.Replace(id, @"[^\w$]", "_") + "Button = new YAHOO.widget.Button({\r\n");
			sb.Append("            type: '" + type + "',\r\n");
			// The label, id and href are escaped with JavaScriptStringEncode because they are
			// placed inside single-quoted script literals.
			sb.Append("            label: '" + System.Web.HttpUtility.JavaScriptStringEncode(label) + "',\r\n");
			sb.Append("            id: '" + System.Web.HttpUtility.JavaScriptStringEncode(id) + "',\r\n");
			sb.Append("            name: '" + System.Web.HttpUtility.JavaScriptStringEncode(id) + "',\r\n");
			if (type.ToLower().Equals("link"))
				sb.Append(" href: '" + System.Web.HttpUtility.JavaScriptStringEncode(action) + "',\r\n");
			else
				sb.Append(" value: '" + System.Web.HttpUtility.JavaScriptStringEncode(id) + "value',\r\n");
			// The container name is id + "Holder" and must match the div emitted after the script,
			// or the button has nowhere to render.
			sb.Append("container: '" + System.Web.HttpUtility.JavaScriptStringEncode(id) + "Holder'\r\n");
			sb.Append("});\r\n");

			if (!CoreHelpers.IsNullOrEmpty(oncomplete))
			{
				// The handler is attached under the same sanitized variable name, and the callback
				// name is passed as a string.
				sb.Append(System.Text.RegularExpressions.Regex.Replace(id, @"[^\w$]", "_") + "Button.on('click', '" + System.Web.HttpUtility.JavaScriptStringEncode(oncomplete) + "');\r\n");
			}

			sb.Append("});\r\n");
			sb.Append("</script>\r\n");
			sb.Append("<div id='" + System.Net.WebUtility.HtmlEncode(id) + "Holder'></div>\r\n");
			string output = head + sb.ToString();

			return output;
			#endregion
		}
	}
}
