/*
 * Returns the full path of the input string through CoreHelpers.GetFullPathSafe, or an empty
 * string for null or empty input.
 */
using System.IO;

namespace SqlFunctions
{
	internal class AbsolutePathFormatter : SingleValueFormatterBase, IFormatter
	{

		#region Public Methods
		/// <summary>Returns a descriptive XML excerpt for the method</summary>
		public string GetHelpXml()
		{
			string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "()]' desc='Returns the absolute path for the specified path string.'>"

					 + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
					 + "<output desc='The fully qualified location path.'/>"
                     + "</rsb:info>";

			return attxsd;
		}
		#endregion

        /* Return the full file path name. */
		public override string Evaluate(string original, string[] args)
		{
            string val;

            // The empty check runs first, so GetFullPathSafe never sees null or empty text.
            if (CoreHelpers.IsNullOrEmpty(original)) val = "";
            else val = CoreHelpers.GetFullPathSafe(original);

			return val;
		}
	}

	/// <summary>
	/// Adds no members; it exposes the same behavior under a second type.
	/// </summary>
	class AbsolutePathFormatterAlias : AbsolutePathFormatter {}
}
