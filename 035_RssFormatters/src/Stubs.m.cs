/*
 * Implements a set of small text formatters. Each one pairs an Info method, which returns a fixed
 * rsb:info descriptor (call syntax, namespace, inputs and output), with a Format method that turns
 * an attribute value and positional string parameters into a result string. Formatters deriving
 * from FormatterBase or ContextFormatterBase override a single-value Format(attribute,
 * parameters). Those implementing RSBFormatter alone receive the whole values array and handle
 * each entry themselves. Most of them hand parsing, path and encoding work to FormatterHelpers and
 * report bad input by throwing RSBException or FormatterException. The empty SubFormatter classes
 * add no members, and only SyntaxColorizerFormatter keeps fields, built once in its constructor.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MelmeTro;
namespace RssFormatters {
    /// <summary>
    /// Evaluates the first parameter as an expression through ExpressionParser and returns the
    /// result as text; the attribute values passed to Format are never read.
    /// </summary>
    internal class ExpressionFormatter : RSBFormatter {
        public string Info() {
            // The descriptor is a fixed string built on each call and depends on no call state;
            // the other formatters' Info methods follow the same pattern.
            string sInfo =
            "<rsb:info title='[rss:attr | expr(expression)]' desc='Evaluates the mathematical expression.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='expression' desc='The expression'/>" +
                "<output desc='The value of the expression.'/>" +
            "</rsb:info>";

            return sInfo;
        }

        public string Format(
                            string[] attributes,
                            string[] parameters) {
            // A parameter array with no entries is rejected before parameters[0] is indexed; any
            // extra parameters are ignored.
            if(parameters.Length < 1) {
                throw new RSBException(FormatterHelpers.GetFormatterName(this), "You must set one parameter.");
            }

            String expression = parameters[0];
            String result;

            // An empty expression is returned as given, without calling the parser.
            if(FormatterHelpers.IsEmpty(expression)) {
                result = expression;
            }
            else
            {
                try {
                    // Only ExpressionParseException is translated below; any other exception
                    // thrown during evaluation propagates unchanged.
                    result = ExpressionParser.Evaluate(expression).ToText(null);
                }
                catch (ExpressionParseException e) {
                    String message = "Invalid expression syntax.";

                    // When the parser reports a position greater than zero, the message also gets
                    // the quoted expression, then index minus one spaces and a caret. For example,
                    // index 4 appends three spaces and then "^". An index of 0 or less leaves only
                    // the bare syntax message.
                    if (e.GetIndex() > 0) {
                        message += FormatterHelpers.Quote + expression + FormatterHelpers.Quote;
                        for (Int32 i = 0; i < e.GetIndex() - 1; i++) {
                            message += " ";
                        }

                        message += "^";
                    }
                    // The parse failure is rethrown as FormatterException, so callers see the
                    // composed message instead of the parser's own exception.
                    throw new FormatterException(message);
                }
            }
            return result;
        }
    }
}



namespace RssFormatters {
    /// <summary>
    /// Returns the creation time of the file named by the attribute, rendered by DateFormatter with
    /// the "s" specifier.
    /// </summary>
    internal class FileCreateTimeFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "()]' desc='Returns the creation time of the file represented by the attribute value.'>" +
                "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                "<output desc='The creation time of a file.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            String retVal;
            // An empty path yields an empty string without touching the file system.
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = "";
            }
            else {
                // FileInfo consults the file system when CreationTime is read, and nothing here
                // checks that the file exists or catches I/O errors, so failures from that access
                // reach the caller.
                System.IO.FileInfo fi = new System.IO.FileInfo(attribute);

                DateFormatter date = new DateFormatter(fi.CreationTime);
                // "s" is the sortable date/time specifier listed in FromFileTimeFormatter's
                // descriptor.
                retVal = date.ToDefaultString("s");
            }
            return retVal;
        }
    }
}


namespace RssFormatters {
    /// <summary>
    /// Adds no members, so Info and Format behave exactly as in FileCreateTimeFormatter.
    /// </summary>
    internal class FileCreateTimeSubFormatter : FileCreateTimeFormatter {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Tests whether the attribute names an existing file and returns one of two caller-chosen
    /// strings.
    /// </summary>
    internal class FileExistsFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | fileexists([ifexist][, ifnotexist])]' desc='Returns true (or ifexist) if the file exists, false (or ifnotexist) otherwise.'>" +
                "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                "<input name='ifexist' desc='The value returned if the file exists.' default= 'true' />" +
                "<input name='ifnotexist' desc='The value returned if the file does not exist.' default= 'false' />" +
                "<output desc='The string true/false or ifexist/ifnotexist as described.'/>" +
            "</rsb:info>";

            return info;
        }

        public override String Format(String attribute, String[] parameters)
        {
            // Both outcome strings are optional. With no parameters the results are "true" and
            // "false", and a single parameter replaces only the positive result, so
            // fileexists(yes) returns "yes" or "false".
            String ifExist = (parameters != null && parameters.Length > 0) ? parameters[0] : "true";
            String ifNotExist = (parameters != null && parameters.Length > 1) ? parameters[1] : "false";

            String retVal;

            // The emptiness check runs first, so an empty attribute always yields ifNotExist
            // without calling FileExists.
            if (!FormatterHelpers.IsEmpty(attribute) && FormatterHelpers.FileExists(attribute)) {
                retVal = ifExist;
            } else {
                retVal = ifNotExist;
            }

            return retVal;
        }
    }
}


namespace RssFormatters {

    /// <summary>
    /// Returns the extension of the path held in the attribute, using System.IO.Path.
    /// </summary>
    internal class FileExtensionFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "()]' desc='Returns the file extension from the path represented by the attribute value.'>" +
                "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                "<output desc=\"The extension of the file; i.e., '.htm'.\"/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            String retVal;
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = "";
            }
            else {
                // Path.GetExtension keeps the leading dot and returns an empty string when there
                // is no extension. "docs/page.htm" gives ".htm", "docs/readme" gives "", and
                // "archive.tar.gz" gives only ".gz".
                retVal = System.IO.Path.GetExtension(attribute);
            }

            return retVal;
        }
    }
}


namespace RssFormatters {
    /// <summary>
    /// Adds no members; it inherits FileExtensionFormatter unchanged.
    /// </summary>
    internal class FileExtensionSubFormatter : FileExtensionFormatter {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Same shape as the creation-time formatter, but reads FileInfo.LastWriteTime.
    /// </summary>
    internal class FileLastWriteTimeFormatter : FormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "()]' desc='Returns the last modification time of the file represented by the attribute value.'>" +
                "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                "<output desc='The last modification time of a file.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters)
        {
            String retVal;
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = "";
            } else {
                // As with the creation time, the file system is consulted only when LastWriteTime
                // is read, and no exception from it is caught here.
                System.IO.FileInfo fi = new System.IO.FileInfo(attribute);
                DateFormatter date = new DateFormatter(fi.LastWriteTime);
                retVal = date.ToDefaultString("s");
            }

            return retVal;
        }
    }
}


namespace RssFormatters {
    /// <summary>
    /// Adds no members; it behaves as FileLastWriteTimeFormatter.
    /// </summary>
    internal class FileLastWriteTimeSubFormatter : FileLastWriteTimeFormatter {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Extracts the file-name part of a local path, extension included.
    /// </summary>
    internal class FileNameFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "()]' desc='Returns the file name from the path represented by the attribute value.'>" +
                "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                "<output desc='The name of the file including the file extension.'/>" +
            "</rsb:info>";

            return info;
        }

        public override String Format(String attribute, String[] parameters) {
            String retVal;
            // Values recognized by FormatterHelpers.IsUrl are treated like empty input and yield
            // "", so only non-URL paths reach Path.GetFileName.
            if (FormatterHelpers.IsEmpty(attribute) || FormatterHelpers.IsUrl(attribute)) {
                retVal = "";
            } else {
                // Path.GetFileName returns everything after the last directory separator.
                // "logs/today.txt" gives "today.txt", while a path ending in a separator such as
                // "logs/" gives "".
                retVal = Path.GetFileName(attribute);
            }

            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Adds no members; it inherits FileNameFormatter.
    /// </summary>
    internal class FileNameSubFormatter : FileNameFormatter {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Returns the size in bytes of the file named by the attribute, as a decimal string.
    /// </summary>
    internal class FileSizeFormatter : FormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "()]' desc='Returns the file size from the path represented by the attribute value.'>" +
                "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                "<output desc='The size of the file.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            String retVal;
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = "";
            }
            else {
                // FileInfo.Length throws FileNotFoundException when the file is missing and
                // nothing here catches it, so only an existing file produces a value.
                System.IO.FileInfo fi = new System.IO.FileInfo(attribute);
                retVal = fi.Length.ToString();
            }

            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Adds no members; it inherits FileSizeFormatter.
    /// </summary>
    internal class FileSizeSubFormatter : FileSizeFormatter {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Returns the current time rendered with DateFormatter's "file" specifier; the attribute and
    /// parameters are ignored.
    /// </summary>
    internal class CurrentFileTimeFormatter : ContextFormatterBase, RSBFormatter {
        public string Info()
        {
            string sReturn =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this).ToLower() + "()]' desc='Returns the date and time for the current system file time.'>" +
                "<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
                "<output desc='Current system file time expressed as a date and time.'/>" +
            "</rsb:info>";

            return sReturn;
        }

        public override string Format(
                                        string ignored,
                                        string[] parameters) {
            // The clock is read on every call, so two uses in one template can produce different
            // values.
            String result = DateFormatter.Now().ToDefaultString("file");
            return result;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Finds the first position of the substring parameter in the attribute, starting from an
    /// optional index, and returns that position as text.
    /// </summary>
    internal class IndexOfFormatter : FormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "(substring[, startindex]) ]' desc='Returns the lowest index at which the substring is found in the attribute value.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='substring' desc='The string to search for in the original value.' required='true' />" +
                "<input name='startindex' desc='The index at which to start the search.' default='0' />" +
                "<output desc='The index at which the substring is found.  If the substring is not found, -1 is returned.'/>" +
            "</rsb:info>";

            return info;
        }

        public override String Format(String attribute, String[] parameters) {
            // The substring parameter is required; calling with none throws.
            if (parameters.Length < 1) {
                throw new RSBException(FormatterHelpers.GetFormatterName(this), "You must set at least one parameter.");
            }

            // The start index is 0 when no second parameter is given; otherwise it is parsed with
            // 0 as ParseInt's default value.
            int startindex = (parameters.Length > 1) ? FormatterHelpers.ParseInt(parameters[1], 0) : 0;
            // A start beyond the end short-circuits to -1 instead of reaching String.IndexOf,
            // which rejects such an index. For "hello" (length 5), start 6 returns "-1", while
            // start 5 is allowed and searches the empty tail.
            if (startindex > attribute.Length) {
                return FormatterHelpers.IntToString(-1);
            }
            startindex = Math.Min(startindex, attribute.Length);
            // Negative starts are raised to 0, so attribute "hello", substring "l" and start "-2"
            // search from 0 and return "2".
            startindex = Math.Max(startindex, 0);

            // The result is an absolute index into the whole attribute, not relative to the start:
            // "hello", "l", start 3 gives "3". String.IndexOf(string, int) compares using the
            // current culture.
            String retVal = FormatterHelpers.IntToString(attribute.IndexOf(parameters[0], startindex));
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Adds no members; it inherits IndexOfFormatter.
    /// </summary>
    internal class IndexOfSubFormatter : IndexOfFormatter {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Parses the attribute as XML, selects nodes with the XPath parameter and joins their text
    /// with a separator.
    /// </summary>
    internal class XPathFlattenFormatter : ContextFormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "([xpath[, separator]])]' desc='Flattens an XML string using the XPath to flatten with. A comma is used to separate the outputs by default, but this can be changed by specifying the third parameter.'>" +
                "<input name='xpath' desc='The XPath used to select the nodes. The value of the nodes selected will be output in a token-separated list.' required='true'/>" +
                "<input name='separator' desc='The token used to separate the items in the flattened response. If this is not specified it will be a comma.' default=','/>" +
                "<output desc='Result of adding the specified parameter value to the attribute value.'/>" +
            "</rsb:info>";

            return info;
        }

        public override String Format(
                                        String attribute,
                                        String[] parameters) {
            ObjectList sFlatten = new ObjectList();
            // The separator is a comma unless a second parameter supplies another. It is replaced
            // only inside the branch below, so an empty attribute or a missing XPath keeps the
            // comma.
            String sSeparator = ",";

            // With an empty attribute or no XPath parameter, no XML is parsed and the collected
            // list stays empty.
            if (!FormatterHelpers.IsEmpty(attribute) && parameters.Length > 0) {
                if (parameters.Length > 1) {
                    sSeparator = parameters[1];
                }
                try {
                    System.Xml.XmlDocument xdDoc = new System.Xml.XmlDocument();
                    // Setting XmlResolver to null stops LoadXml from fetching external resources,
                    // such as DTDs or external entities, that the input references.
                    xdDoc.XmlResolver = null;
                    xdDoc.LoadXml(attribute);
                    System.Xml.XmlNode xnRoot = xdDoc.DocumentElement;

                    // The XPath is evaluated relative to the document element, so a relative
                    // expression such as "item" selects the root's children. For
                    // "<list><item>a</item><item>b</item></list>" it collects "a" and "b".
                    System.Xml.XmlNodeList xnlNodeList = xnRoot.SelectNodes(parameters[0]);
                    foreach (System.Xml.XmlNode xnToAdd in xnlNodeList)
                        sFlatten.Add(xnToAdd.InnerText);
                }
                catch (Exception e) {
                    // Any failure, whether malformed XML or an invalid XPath, is rethrown as
                    // FormatterException with the offending XPath appended to the message.
                    throw new FormatterException(FormatterHelpers.GetErrorMessage(e) + " For xpath = " + parameters[0]);
                }
            }

			// The collected list is wrapped as the single element of a second ObjectList, and that
			// outer list is what FormatterHelpers.Implode receives along with the separator and a
			// false flag.
			ObjectList FlattenString = new ObjectList();
			FlattenString.Add(sFlatten);
		    String sReturn = FormatterHelpers.Implode(FlattenString, sSeparator, false);
            return sReturn;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Rounds the numeric attribute down to an integer value.
    /// </summary>
    internal class FloorFormatter : FormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "()]' desc='Returns the largest integer less than or equal to the numeric attribute value.'>" +
                "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
                "<output desc='The largest integer greater than or equal to the specified attribute value.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            // ParseDouble is given 0d as its default value. Math.Floor rounds toward negative
            // infinity, so "3.7" becomes 3 and "-3.2" becomes -4 before DoubleToString produces
            // the text.
            String retVal = FormatterHelpers.DoubleToString(Math.Floor(FormatterHelpers.ParseDouble(attribute, 0d)));
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Interprets the attribute as a date and re-renders it with an optional format specifier.
    /// </summary>
    internal class FromFileTimeFormatter : FormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | fromfiletime([outputformat])]' desc='Converts a valid file time to a valid datetime value formatted as specified by the parameter if one was provided.'>" +
                "<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
                "<input name='outputformat' desc='The output format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T (long time pattern), file (windows file time), 'MM/dd/yy', etc.' />" +
                "<output desc='The filetime converted to a valid datetime string.'/>" +
            "</rsb:info>";

            return info;
        }

        public override String Format(String attribute, String[] parameters)
        {
            try {
                // DateFormatter.Now() is passed as ParseDate's default value.
                DateFormatter retVal = FormatterHelpers.ParseDate(attribute, DateFormatter.Now());
                // Without a parameter the format is null, which leaves the choice of rendering to
                // ToDefaultString.
                String format = (parameters != null && parameters.Length > 0) ? parameters[0] : null;
                return retVal.ToDefaultString(format);
            }
            catch (Exception e) {
                throw new RSBException(FormatterHelpers.GetFormatterName(this), FormatterHelpers.GetErrorMessage(e));
            }
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Resolves the attribute to a fully qualified path through FormatterHelpers.GetFullPath; empty
    /// input gives "".
    /// </summary>
    internal class AbsolutePathFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "()]' desc='Returns the absolute path for the specified path string.'>" +
                "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                "<output desc='The fully qualified location path.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            String retVal;
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = "";
            }
            else {
                retVal = FormatterHelpers.GetFullPath(attribute);
            }
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Adds no members; it inherits AbsolutePathFormatter.
    /// </summary>
    internal class AbsolutePathSubFormatter : AbsolutePathFormatter {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Returns the working directory of the process. It implements RSBFormatter directly and
    /// ignores both the attribute values and the parameters.
    /// </summary>
    internal class CurrentDirectoryFormatter : RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | getcwd()]' desc='Returns the current working directory.'>" +
                "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                "<output desc='The current working directory.'/>" +
            "</rsb:info>";

            return info;
        }

        public String Format(String[] attributes, String[] parameters) {
            String retVal;
            try {
                // The working directory is process-wide state, so a change made elsewhere in the
                // process changes what later calls return.
                retVal = Directory.GetCurrentDirectory();
            }
            catch (System.IO.IOException e) {
                throw new RSBException(FormatterHelpers.GetFormatterName(this), "Could not get current directory: " + FormatterHelpers.GetErrorMessage(e));
            }
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Returns the attribute's character count as text.
    /// </summary>
    internal class LengthFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | getlength()]' desc='Returns the number of characters in the attribute value.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<output desc='The number of characters.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            String retVal;
            // Empty input returns "0" without reading Length. Length counts UTF-16 code units, so
            // a character outside the Basic Multilingual Plane counts as 2.
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = FormatterHelpers.IntToString(0);
            } else {
                retVal = FormatterHelpers.IntToString(attribute.Length);
            }
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Returns the root portion of a path through FormatterHelpers.GetPathRoot; empty input gives
    /// "".
    /// </summary>
    internal class RootDirectoryFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "()]' desc='Returns the root directory for the specified path string.'>" +
                "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
                "<output desc='The root directory path.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            String retVal;
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = "";
            }
            else {
                retVal = FormatterHelpers.GetPathRoot(attribute);
            }
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Builds one HTML img tag per attribute value, whose source is a gauge-chart request to an
    /// external chart service.
    /// </summary>
    internal class GoogleMeterFormatter : RSBFormatter {
        public string Info() {
            string sReturn =
            "<rsb:info title='[rss:attr | googlemeter([label][, width][, height])]' desc='Returns a Google-o-meter chart pointing to the specified attr value.'>" +
                "<ns prefix='Graphic'    name='http://www.rssbus.com/formatters/graphics' />" +
                "<input name='label'  desc='Chart Label' default='' />" +
                "<input name='width'  desc='The width of the chart.' default='400' />" +
                "<input name='height' desc='The height of the chart.' default='600' />" +
                "<output desc='Google-o-meter chart pointing to the specified attr value.'/>" +
            "</rsb:info>";

            return sReturn;
        }

        public String Format(String[] values, String[] parameters) {
            // Parameters are positional: label, width, height. The defaults used here are width
            // 225 and height 125.
            String sLabel = "";
            String width = "225";
            String height = "125";

            if (parameters.Length > 1)
                width = parameters[1];

            if (parameters.Length > 2)
                height = parameters[2];

            // Each value produces its own img tag, appended in order with nothing between them, so
            // an empty values array returns "".
            for (int i = 0; i < values.Length; i++) {
                // The label defaults to the value followed by a percent sign, but a first
                // parameter replaces it for every value alike.
                String s = values[i] + "%";
                if (parameters.Length > 0)
                    s = parameters[0];

                sLabel += "<img src='";
                // For value "40" with no parameters, the query becomes
                // chs=225x125&cht=gom&chd=t:40&chl=40%. Values, labels and sizes are inserted
                // verbatim, with no URL or HTML encoding.
                sLabel += "http://chart.apis.google.com/chart?chs=" + width + "x" + height + "&cht=gom&chd=t:" + values[i] + "&chl=" + s;
                sLabel += "'>";
            }

            return sLabel;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Builds one img tag per attribute value, each requesting a QR code of that value from the
    /// same external chart service.
    /// </summary>
    internal class GoogleQrCodeFormatter : RSBFormatter {
        public string Info() {
            string sReturn =
            "<rsb:info title='[rss:attr | googleqrcode([width][, height][, encoding])]' desc='Returns a QR code that encodes the attribute value.'>" +
                "<ns prefix='Graphic'    name='http://www.rssbus.com/formatters/graphics' />" +
                "<input name='width'  desc='The width of the chart.' default='400' />" +
                "<input name='height' desc='The height of the chart.' default='600' />" +
                "<input name='encoding' desc='Specifies how the output is encoded. Available encodings are Shift_JIS, UTF-8, or ISO-8859-1.' />" +
                "<output desc='Google-o-meter chart pointing to the specified attr value.'/>" +
            "</rsb:info>";

            return sReturn;
        }

        public String Format(String[] values, String[] parameters) {
            String content = "";
            // Parameters are positional: width, height, output encoding. Without them the image is
            // 150 by 150 and requests UTF-8.
            String width = "150";
            String height = "150";
            String encoding = "UTF-8";

            if (parameters.Length > 0)
                width = parameters[0];

            if (parameters.Length > 1)
                height = parameters[1];

            if (parameters.Length > 2)
                encoding = parameters[2];

            // For values ["abc"] with the defaults, the query is
            // chs=150x150&cht=qr&chl=abc&choe=UTF-8; as with the gauge chart, values are inserted
            // verbatim.
            for (int i = 0; i < values.Length; i++) {
                content += "<img src='";
                content += "http://chart.apis.google.com/chart?chs=" + width + "x" + height + "&cht=qr&chl=" + values[i] + "&choe=" + encoding;
                content += "'>";
            }

            return content;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Compares the attribute with the first parameter numerically and returns one of two strings.
    /// </summary>
    internal class GreaterThanFormatter : FormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "(value[, ifgreater][, ifnotgreater])]' desc='Returns true (or ifgreater) if the attribute value is greater than the parameter value, false (or ifnotgreater) otherwise.'>" +
                "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
                "<input name='value' desc='The numeric value to compare with the attribute value.' required='true' />" +
                "<input name='ifgreater'    desc='The value returned if the attribute value is greater than the parameter value.' default='true'  />" +
                "<input name='ifnotgreater' desc='The value returned if the attribute value is not greater than the parameter value.' default='false' />" +
                "<output desc='The string true/false or ifgreater/ifnotgreater as described.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            // The comparison value is required, and a missing one throws before any parsing.
            if(parameters.Length < 1) {
                throw new RSBException(FormatterHelpers.GetFormatterName(this), "You must set one parameter.");		
            }

            // Both sides go through ParseDouble with 0d as the default, so the comparison is
            // numeric: "10" against "9" yields the positive result, though "10" sorts before "9"
            // as text.
            double nval1 = FormatterHelpers.ParseDouble(attribute, 0d);
            double nval2 = FormatterHelpers.ParseDouble(parameters[0], 0d);
            String ifT = (parameters != null && parameters.Length > 1) ? parameters[1] : "true";
            String ifF = (parameters != null && parameters.Length > 2) ? parameters[2] : "false";
            // The test is strict, so equal values such as "5" and "5.0" take the ifnotgreater
            // branch.
            String retVal = (nval1 > nval2) ? ifT : ifF;

            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Adds no members; it inherits GreaterThanFormatter.
    /// </summary>
    internal class GreaterThanSubFormatter : GreaterThanFormatter {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Returns a freshly generated GUID; the attribute is ignored.
    /// </summary>
    internal class GuidFormatter : ContextFormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | guid([printslashes])]' desc='Returns a new GUID.  If true is specified as a parameter, the slashes will be included.'>" +
                "<ns prefix=Miscellaneous    name=http://www.rssbus.com/formatters/misc />" +
                "<input name='printslashes' desc='Whether to include slashes in the new GUID.' default='False'/>" +
                "<output desc='The new GUID.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            bool printslashes = false;
            if (parameters != null && parameters.Length > 0) {
                // The optional flag goes through ParseBoolean with false as the default.
                printslashes = FormatterHelpers.ParseBoolean(parameters[0], false);
            }

            // Guid.ToString() produces the 36-character hyphenated form. Unless the flag is true,
            // its four hyphens are removed, leaving 32 hexadecimal digits; these hyphens are what
            // the flag keeps.
            String sGUID = Guid.NewGuid().ToString();
            if (!printslashes)
                sGUID = sGUID.Replace("-", "");

            String result = sGUID;
            return result;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Turns markup-like script text into HTML: tags, element names, attributes, quoted values and
    /// comments go into colored spans, and all other text is HTML-encoded.
    /// </summary>
    internal class SyntaxColorizerFormatter : FormatterBase, RSBFormatter {
        /// <summary>
        /// Tag matcher built in the constructor; replaceMatch reads its named groups starttag,
        /// element, args and endtag.
        /// </summary>
        private Regex myReg;
        /// <summary>
        /// Matches an assignment inside a tag's args: an equals sign, optional whitespace, then
        /// text between delimiters from the class ["|'], which holds a double quote, a bar and a
        /// single quote. Singleline lets a value span line breaks.
        /// </summary>
        private Regex myArgReg;
        /// <summary>
        /// Color per syntax category, keyed by the names that replaceMatch and printArgsReplace
        /// look up; the constructor fills it before any Format call.
        /// </summary>
        private NameValueCollection myColors;

        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "()]' desc='Colorizes RSBScript for easier viewing.'>" +
                "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
                "<output desc='The colorized HTML string.' />" +
            "</rsb:info>";

            return info;
        }

        /// <summary>
        /// The whole attribute passes through one replaceEncoded pass: text outside tags is
        /// HTML-encoded, and each tag match is rebuilt by replaceMatch. For "a&lt;b&gt;c" the
        /// result is "a", then colored spans for "&lt;", "b" and "&gt;", then "c".
        /// </summary>
        public override string Format(string attribute, string[] parameters) {
            string sColorized = attribute;

            //Handle xml-type tag elements.
            sColorized = replaceEncoded(myReg, sColorized, new MatchEvaluator(replaceMatch));

            string retVal = sColorized;

            return retVal;
        }

        public SyntaxColorizerFormatter() {
            myColors = new NameValueCollection();

            myColors.Add("tag", "#0000FF");
            myColors.Add("element", "#0000FF");
            myColors.Add("args", "#0000A0");
            myColors.Add("arg value", "#FF0080");
            myColors.Add("comment", "#008000");

            myColors.Add("equals", "#000000");

            // starttag is "<" plus any slashes and question marks. element runs to the first
            // whitespace, '?' or '>'. args lazily takes everything up to the shortest closing run
            // of slashes, question marks and hyphens before '>'.
            myReg = new Regex("(?<starttag></*\\?*)(?<element>[^\\s?>]+)(?<args>\\s*[^>]*?)(?<endtag>/*\\?*-*>)", RegexOptions.Singleline);
            myArgReg = new Regex("=\\s*[\"|'].*?[\"|']", RegexOptions.Compiled | RegexOptions.Singleline);

        }

        private string replaceMatch(Match m) {
            String sRet = "";

            String starttag = m.Groups["starttag"].Value;
            String element = m.Groups["element"].Value;
            String args = m.Groups["args"].Value;
            String endtag = m.Groups["endtag"].Value;

            // A comment is recognized only when element is exactly "!--", which needs whitespace
            // right after the opening marker. "<!-- note -->" takes the comment branch with args "
            // note ", while "<!--note-->" gives element "!--note--" and is colored as an ordinary
            // tag.
            if (element == "!--" && endtag == "-->") {
                // comment
                sRet += "<span style='color:" + myColors["comment"] + "'>&lt;!--" + WebUtility.HtmlEncode(args) + "--&gt; </span>";
            } else {
                // The tag markers are escaped by replacing only '<' and '>', which covers every
                // character those two groups can hold besides slashes, question marks and hyphens.
                sRet += "<span style='color:" + myColors["tag"] + "'>" + starttag.Replace("<", "&lt;").Replace(">", "&gt;") + "</span>";

                sRet += "<span style='color:" + myColors["element"] + "'>" + WebUtility.HtmlEncode(element) + "</span>";

                // The args text is itself split by replaceEncoded with myArgReg, so quoted values
                // are recolored and the rest of the args is HTML-encoded.
                if (args != "")
                    sRet += "<span style='color:" + myColors["args"] + "'>" + replaceEncoded(myArgReg, args, new MatchEvaluator(printArgsReplace)) + "</span>";

                sRet += "<span style='color:" + myColors["tag"] + "'>" + endtag.Replace("<", "&lt;").Replace(">", "&gt;") + "</span>";
            }

            return sRet;
        }

        private string printArgsReplace(Match m) {
            // Substring(1) drops the leading '=', which is emitted separately in the equals color;
            // any whitespace and the quote characters stay in the encoded value. For = "x" the
            // value span holds a space and &quot;x&quot;.
            return "<span style='color:" + myColors["equals"] + "'>=</span><span style='color:" + myColors["arg value"] + "'>" + WebUtility.HtmlEncode(m.Value.Substring(1)) + "</span>";
        }

        /// <summary>
        /// Walks the regex matches left to right; Regex.Matches yields non-overlapping matches in
        /// ascending position, so m.Index is never before last. Gaps are HTML-encoded but evaluator
        /// output is appended as is, so each evaluator must encode its own content.
        /// </summary>
        private string replaceEncoded(Regex reg, string input, MatchEvaluator evaluator) {
            StringBuilder sb = new StringBuilder();
            int last = 0;
            foreach (Match m in reg.Matches(input)) {
                sb.Append(WebUtility.HtmlEncode(input.Substring(last, m.Index - last)));
                sb.Append(evaluator(m));
                last = m.Index + m.Length;
            }
            // The tail after the final match, or the whole input when nothing matched, is encoded
            // as well.
            sb.Append(WebUtility.HtmlEncode(input.Substring(last)));
            return sb.ToString();
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Wraps each whole-word, case-insensitive occurrence of a keyword in a yellow-background span;
    /// the surrounding value is not encoded.
    /// </summary>
    internal class HighlightFormatter : FormatterBase, RSBFormatter {
        public string Info()
        {
            string sReturn =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "(keyword)]' desc='Highlights occurences of the specified keyword for easier viewing.'>" +
                "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
                "<input name='keyword' desc='The keyword to highlight.' required='true'/>" +
                "<output desc='The highlighted HTML string.' />" +
            "</rsb:info>";

            return sReturn;
        }

        public override string Format(string value, string[] parameters) {
            String retVal;
            // The keyword parameter is required.
            if (parameters.Length < 1) {
                throw new RSBException(FormatterHelpers.GetFormatterName(this), "You must set one parameter.");
            }

            // An empty keyword returns the value unchanged.
            if (FormatterHelpers.IsEmpty(parameters[0])) {
                retVal = value;
            }
            else {
                // The replacement is built from the HTML-encoded keyword rather than the matched
                // text, so every match takes the keyword's casing. "$" is doubled because
                // Regex.Replace reads "$" in a replacement as a substitution token.
                String sReplacement = "<span style='background-color:FFFF00'>" + WebUtility.HtmlEncode(parameters[0]).Replace("$", "$$") + "</span>";
                // The keyword is escaped and anchored with \b on both ends. With keyword "cat",
                // "Cat catalog cat" becomes a span, " catalog ", and another span; "catalog" is
                // left alone.
                String sPattern = @"\b" + FormatterHelpers.EscapePattern(parameters[0]) + @"\b";
                retVal = Regex.Replace(value, sPattern, sReplacement, RegexOptions.IgnoreCase);
            }

            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// HTML-decodes the attribute through FormatterHelpers.HtmlDecode; empty input gives "".
    /// </summary>
    internal class HtmlDecodeFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title = '[rss:attr | htmldecode()]' desc='Converts the attribute value to an HTML-decoded string.'>" +
                "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
                "<output desc='The result of HTML decoding.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            String retVal;
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = "";
            } else {
                retVal = FormatterHelpers.HtmlDecode(attribute);
            }
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// HTML-encodes the attribute through FormatterHelpers.ToHtml, with an optional flag about
    /// spaces; empty input gives "".
    /// </summary>
    internal class HtmlEncodeFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title = '[rss:attr | htmlencode()]' desc='Converts the attribute value to an HTML-encoded string.'>" +
                "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
                "<input name='escapespaces' desc='Whether or not to encode spaces in the value. The default value is false.'>" +
                "<output desc='The result of HTML encoding.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            String retVal;
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = "";
            } else {
                if (parameters != null && parameters.Length > 0) {
                    // The flag is true only for the text "true" in any letter case: "TRUE" enables
                    // it, while "yes" or "1" do not.
                    retVal = FormatterHelpers.ToHtml(attribute, parameters[0].ToLower().Equals("true"));
                }
                else {
                    retVal = FormatterHelpers.ToHtml(attribute, false);
                }
            }
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Adds no members to DefaultFormatterBaseType.
    /// </summary>
    internal class DefaultFormatterBase : DefaultFormatterBaseType {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Chooses between two strings according to whether MatchHelper.Matches accepts the attribute
    /// against the first parameter.
    /// </summary>
    internal class IfMatchesFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | ifmatches(value[, ifmatch][, ifnotmatch])]' desc='Returns the second parameter if the attribute value matches the first parameter, otherwise the third.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='value'      desc='The value that will be compared with the attribute value.' required='true' />" +
                "<input name='ifmatch'    desc='The value returned if the attribute value matches with the parameter value.' default='true'  />" +
                "<input name='ifnotmatch' desc='The value returned if the attribute value does not match the parameter value.' default='false' />" +
                "<output desc='The result of the match.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(string attribute, string[] parameters) {
            String ifT = "true";
            String ifF = "false";
            if (parameters.Length < 1) {
                throw new RSBException(FormatterHelpers.GetFormatterName(this), "You must set at least one parameter.");
            }

            // Only the comparison value is required; the result strings default to "true" and
            // "false", and each can be overridden in turn.
            if (parameters.Length > 1)
                ifT = parameters[1];

            if (parameters.Length > 2)
                ifF = parameters[2];
            String value = (MatchHelper.Matches(attribute, parameters[0])) ? ifT : ifF;

            return value;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Joins every attribute value into one string. It implements RSBFormatter directly, so it
    /// receives all values at once.
    /// </summary>
    internal class ImplodeFormatter : RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "([separator])]' desc='Implodes multiple values to a string separated by a separator.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='separator' desc='The separator.' default=' ' />" +
                "<output desc='All the values of the attribute concatenated using the separator.'/>.'" +
            "</rsb:info>";

            return info;
        }

        public String Format(String[] values, String[] parameters) {
            const String DEFAULT_SEPARATOR = " ";
            String separator = DEFAULT_SEPARATOR;
            String returnValue = "";

            // A null values array throws, while an empty one returns "".
            if(values == null) {
                throw new RSBException(FormatterHelpers.GetFormatterName(this), "The attribute must exist for it to be exploded.");
            }

            if (parameters != null && parameters.Length > 0) {
                separator = parameters[0];
            }

            // The separator goes only between values. ["a","b","c"] with "," gives "a,b,c", a
            // single value comes back unchanged, and empty values still add separators, so
            // ["a","","c"] gives "a,,c".
            for (int i = 0; i < values.Length; i++) {
                if (i != 0)
                    returnValue += separator;

                returnValue += values[i];
            }

            return returnValue;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Inserts a string into the attribute at an index clamped to the attribute's bounds.
    /// </summary>
    internal class InsertFormatter : FormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | insert(index, string)]' desc='Inserts the specified string at the specified index.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='index' desc='The index of the position in the original value where the new string should be inserted.' required='true' />" +
                "<input name='string' desc='The string to insert into the original value.' required='true' />" +
                "<output desc='The updated string.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            // Both the index and the string to insert are required.
            if(parameters.Length < 2) {
                throw new RSBException(FormatterHelpers.GetFormatterName(this), "Not enough arguments.");
            }

            // ParseInt gets 0 as its default value.
            int pos = FormatterHelpers.ParseInt(parameters[0], 0);
            // The index is clamped into the range 0 to the attribute's length: for "abc", "-5"
            // becomes 0, and "10" becomes 3, so the new text goes at the end.
            pos = Math.Max(pos, 0);
            pos = Math.Min(pos, attribute.Length);

            String newString = parameters[1];
            String retVal = StringHelper.Left(attribute, 0, pos) + newString + StringHelper.Right(attribute, pos);
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Returns one of two strings depending on whether every character of a non-empty attribute is
    /// a letter.
    /// </summary>
    internal class IfAlphaFormatter : FormatterBase, RSBFormatter {
        public string Info()
        {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "([ifalpha][, ifnotalpha])]' desc='Returns true (or ifalpha) if all characters in the attribute value are alphabetic and there is at least one character, false (or ifnotalpha) otherwise.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='ifalpha' desc='The value returned if the attribute value is alphabetic.' default= 'true' />" +
                "<input name='ifnotalpha' desc='The value returned if the attribute value is not alphabetic.' default= 'false' />" +
                "<output desc='The string true/false or ifalpha/ifnotalpha as described.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            // With no parameters the results are "true" and "false"; one parameter replaces only
            // the positive result.
            String ifT = (parameters != null && parameters.Length > 0) ? parameters[0] : "true";
            String ifF = (parameters != null && parameters.Length > 1) ? parameters[1] : "false";

            String retVal;

            // Empty input takes the negative result.
            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = ifF;
            } else {
                retVal = ifT;
                // Scans until the first non-letter and stops there. Char.IsLetter tests each
                // UTF-16 unit, so "é" passes and "abc" is positive, while "ab c" is negative. A
                // surrogate pair fails because neither half is a letter on its own.
                for (int i = 0; i < attribute.Length; ++i) {
                    char ch = attribute[i];
                    if (!Char.IsLetter(ch)) {
                        retVal = ifF;
                        break;
                    }
                }
            }
            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Adds no members; it inherits IfAlphaFormatter.
    /// </summary>
    internal class IfAlphaSubFormatter : IfAlphaFormatter {
    }
}

namespace RssFormatters {
    /// <summary>
    /// Works like IfAlphaFormatter but accepts digits as well as letters; empty input still takes
    /// the negative result.
    /// </summary>
    internal class IfAlphaNumFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string info =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GetFormatterName(this) + "([ifalphanum][, ifnotalphanum]) ]' desc='Returns true (or ifalphanum) if all characters in the attribute value are alphanumeric and there is at least one character, false (or ifnotalphanum) otherwise.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='ifalphanum' desc='The value returned if the attribute value is alphabetic or numeric.' default= 'true' />" +
                "<input name='ifnotalphanum' desc='The value returned if the attribute value is not alphabetic or numeric.' default= 'false' />" +
                "<output desc='The string true/false or ifalphanum/ifnotalphanum as described.'/>" +
            "</rsb:info>";

            return info;
        }

        public override string Format(String attribute, String[] parameters) {
            String ifT = (parameters != null && parameters.Length > 0) ? parameters[0] : "true";
            String ifF = (parameters != null && parameters.Length > 1) ? parameters[1] : "false";

            String retVal;

            if (FormatterHelpers.IsEmpty(attribute)) {
                retVal = ifF;
            } else {
                retVal = ifT;
                // Char.IsLetterOrDigit accepts any Unicode letter or decimal digit, so "a1b2"
                // gives the positive result, "a-b" and "a b" the negative one, and non-Latin
                // decimal digits count as digits too.
                for (int i = 0; i < attribute.Length; ++i) {
                    char ch = attribute[i];
                    if (!Char.IsLetterOrDigit(ch)) {
                        retVal = ifF;
                        break;
                    }
                }
            }

            return retVal;
        }
    }
}

namespace RssFormatters {
    /// <summary>
    /// Adds no members; it inherits IfAlphaNumFormatter.
    /// </summary>
    internal class IfAlphaNumSubFormatter : IfAlphaNumFormatter {
    }
}
