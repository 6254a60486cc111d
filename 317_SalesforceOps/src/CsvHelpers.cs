/*
 * Helps the CSV operations: it turns names into identifier-like strings and compares cell values
 * as numbers, then as date/times, then as text, with parsed values kept in a caller-supplied
 * cache. It also defines constants for the service's parameter names and the markup that describes
 * each input and the output.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SalesforceOps
{
	internal class CsvHelpers
	{
		public static string ReplaceText(string text, string oldValue, string newValue)
		{
			string result = text.Replace(oldValue, newValue);
			return result;
		}
		public static int ToInt(object value)
		{
			// This is an unboxing cast, so it throws InvalidCastException unless value is a boxed
			// int; a boxed long or double fails too.
			int result = (int)value;
			return result;
		}
		public static bool IsEmpty(string value)
		{
			// Only null and "" count as empty; whitespace does not.
			bool result = value == null || !(value.Length > 0);
			return result;
		}
		/// <summary>
		/// Keeps letters, digits, '-', '_' and ':'. Each run of other characters becomes one '_',
		/// and ':' becomes '_' once a kept character has been seen, unless '_' was just emitted.
		/// For "a b:c" the calls to builder.nE pass 'a', '_', 'b', '_', 'c'. A null name throws at
		/// ToCharArray.
		/// </summary>
		public static string SanitizeName(string name)
		{
			DescriptionBuilder builder = new DescriptionBuilder();
			bool started = false;
			char previous = '.';
			char[] chars = name.ToCharArray();
			for (int index = 0; index < chars.Length; index++)
			{
				char current = chars[index];
				bool invalid = !char.IsLetterOrDigit(current) && current != '-' && current != '_' && current != ':';
				if (!invalid)
				{
					// A ':' before any kept character, or right after '_', falls through to the
					// else branch and is passed on unchanged.
					if (current == ':' && started && previous != '_')
					{
						builder.nE('_');
						previous = '_';
					}
					else
					{
						started = true;
						previous = current;
						builder.nE(current);
					}
				}
				else if (previous != '_')
				{
					builder.nE('_');
					previous = '_';
				}
			}
			// Replace works in one non-overlapping pass, so "___" comes out as "__", not "_".
			string result = ReplaceText(builder.nt(), "__", "_");
			return result;
		}
		/// <summary>
		/// Tries double first, then DateTime, and falls back to the original string; both parsers
		/// use the current culture, so "1,5" can parse differently on different machines.
		/// </summary>
		private static object ParseValue(string value)
		{
			try
			{
				return double.Parse(value);
			}
			catch (Exception)
			{
				try
				{
					return DateTime.Parse(value);
				}
				catch (Exception)
				{
					return value;
				}
			}
		}
		/// <summary>
		/// A null left sorts first: null against null gives 0 and null against text gives -1.
		/// Otherwise the typed forms are compared when both sides share a type, so "10" versus "9"
		/// gives 1 as doubles, while plain text comparison would put "10" first. Mixed types, such
		/// as a number against text, fall back to culture-sensitive string comparison.
		/// </summary>
		public static int CompareValues(string left, string right, NodeDictionary cache)
		{
			int result = 0;
			if (left == null)
			{
				if (right != null)
					result = -1;
			}
			else
			{
				// When the cache already holds a string, cache.nE(string) is used instead of
				// parsing again.
				object leftValue = cache.ContainsKey(left) ? cache.nE(left) : ParseValue(left);
				object rightValue = cache.ContainsKey(right) ? cache.nE(right) : ParseValue(right);
				if (leftValue is double && rightValue is double)
					result = ((double)leftValue).CompareTo((double)rightValue);
				else if (leftValue is DateTime && rightValue is DateTime)
					result = ((DateTime)leftValue).CompareTo((DateTime)rightValue);
				else
					result = left.CompareTo(right);
				// Parsed values go to nM under their original string, so a repeated value is
				// parsed only once per cache.
				if (!cache.ContainsKey(left))
					cache.nM(left, leftValue);
				if (!cache.ContainsKey(right))
					cache.nM(right, rightValue);
			}
			return result;
		}
	public static string NamespaceDeclaration = "<ns prefix=csv name=http://www.melmetro.com/ns?CsvOps/v2/>";
	public static string ServicePrefix = "mirorel:csv";
	public static string FileParam = "file";
	public static string DataParam = "data";
	public static string FromRowParam = "fromrow";
	public static string MaxRowsParam = "maxrows";
	/// <summary>
	/// A trailing '*' marks a prefix family: a name such as rec:&lt;column&gt; belongs to that
	/// parameter.
	/// </summary>
	public static string RecordPrefix = "rec:*";
	public static string NewPrefix = "new:*";
	public static string OperatorPrefix = "op:*";
	public static string ColsParam = "cols";
	public static string ColNamesParam = "colnames";
	public static string SortParam = "sort";
	public static string MapPrefix = "map:*";
	public static string UnitTestFlag = "thisisunittestflg";
	public static string SeparatorParam = "separator";
	public static string RequireHeaderParam = "requireheader";
	public static string Wildcard = "*";
	/// <summary>
	/// These definitions use the same names as the parameter constants above, and the defaults
	/// quoted in them (0, -1, '*', comma, TRUE) are text inside the markup only.
	/// </summary>
	public static string FileInputDef = "<input name=file desc='The path to the comma delimited file.'/>";
	public static string DataInputDef = "<input name=data desc='The data of the comma delimited file.' style='multiline'/>";
	public static string FromRowInputDef = "<input name=fromrow desc='Number of rows to skip from start. Default (0) starts at the first row.' default='0'/>";
	public static string MaxRowsInputDef = "<input name=maxrows desc='Maximum number of rows to return from the database. Default (-1) gets all of the results.' default='-1'/>";
	public static string RecordInputDef = "<input name=rec:* desc='The record attributes that will be used for searching.'/>";
	public static string NewInputDef = "<input name=new:* desc='The record attributes that will be used for the update.' required=true/>";
	public static string OperatorInputDef = "<input name=op:* desc='The operator used to filter rows as per criteria specified using rec:*.' values='=,<>,>,<,>=,<=,LIKE' default='='/>";
	public static string ColsInputDef = "<input name=cols desc='The columns that will constitute the result. These can be comma separated. Default (*) includes all columns.' default='*' required=true/>";
	public static string ColNamesInputDef = "<input name=colnames desc='The column names that will be used for the result. These can be comma separated.' />";
	public static string SortInputDef = "<input name=sort desc='The columns used to sort the result preceded with +/- for ascending or descending. These can be comma separated.'/>";
	public static string SeparatorInputDef = "<input name=separator desc='The separator used to seperate columns.' values='comma,tab' default='comma' />";
	public static string RequireHeaderInputDef = "<input name=requireheader desc='The boolean value that indicates whether the first row of data was treated as column header. If FALSE, use generic column names (i.e. c1, c2, etc).' values='TRUE,FALSE' default='TRUE' />";
	public static string OutputDef = "<output name=* desc='Output varies based upon the cols parameter and table definition.' />";
	private static string FileServiceName = "file.service";
	private static readonly Encoding DefaultEncoding = Encoding.ASCII;
	}
}
