/*
 * Joins a base path, taken from the attribute value, with the path in the first parameter. A
 * parameter that begins with '/' replaces the base outright. A base that begins with '~' is
 * combined by hand, entry by entry, with '..' entries acting on the last '/'. Any other base is
 * joined through FormatterHelpers.A and then normalized by Path.GetFullPath.
 */
using MelmeTro;
using System;
using System.IO;

namespace RssFormatters
{
    class PathCombineFormatter : FormatterBase, RSBFormatter
    {

        public String Info()
        {
            String info = "<rsb:info title='[rss:attr | pathcombine(path)]'" +
                        "desc='Combines two path strings.'>" +
                        "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                        "<input value='path' desc='The path to be combined with the path represented by the attribute value.' required='true'/>" +
                        "<output desc='The combined path.' />" +
                        "</rsb:info>";
            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set one parameter.");
            }

            String result = val;
            String path = parameters[0];

            // An absolute parameter wins: pathcombine('/x') returns '/x' whatever the base is.
            if (path.StartsWith("/"))
            {
                return path;
            }
            else
            {
                if (result.StartsWith("~"))
                {
                    // Trailing '/' characters are removed from the base first, so appending '/'
                    // plus an entry never produces '//'.
                    result = RemoveTrailing(result, '/');
                    // The parameter is handed to StringHelper.vO with '/' as the second argument,
                    // and the loop walks the resulting parts in order.
                    string[] parts = StringHelper.vO(path, "/");
                    for (int a = 0; a < parts.Length; a++)
                    {
                        if (parts[a].Equals(".."))
                        {
                            // If no "/" is left, the path is already at its root and stays as
                            // it is.
                            int cut = result.LastIndexOf('/');
                            if (cut >= 0)
                            {
                                result = StringHelper.Y(result, 0, cut);
                            }
                        }
                        else
                        {
                            // Any entry other than '..' is appended after a new '/'. For example,
                            // the entries 'img' and 'a.png' on the base '~' grow the result to
                            // '~/img/a.png'.
                            result = result + "/" + parts[a];
                        }
                    }

                    // A trailing '/' on the parameter carries over, so a parameter such as 'img/'
                    // yields a result that ends in '/'.
                    if (path.EndsWith("/") && !result.EndsWith("/"))
                    {
                        result += "/";
                    }
                }
                else
                {
                    result = FormatterHelpers.A(result, path);
                    // Path.GetFullPath resolves '.' and '..' segments, and it makes a relative
                    // path absolute against the current directory.
                    result = Path.GetFullPath(result);
                }
                return result;
            }
        }

        /// <summary>
        /// Scans value from its end. For each consecutive character equal to trailing, it applies
        /// StringHelper.Y to the result with 0 and the current length minus one. The first
        /// character that differs stops the scan, and an empty value returns at once.
        /// </summary>
        private String RemoveTrailing(String value, char trailing)
        {
            String result = value;
            for (int a = value.Length - 1; a >= 0; a--)
            {
                if (value[a] == trailing)
                {
                    result = StringHelper.Y(result, 0, result.Length - 1);
                }
                else
                {
                    break;
                }
            }
            return result;
        }

    }
     
}
