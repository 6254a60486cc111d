using System.IO;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getfilename()]' desc='Returns the file name from the path represented by the attribute value.'>
    /// <ns prefix='Path'           name=http://www.melmetro.com/formatters/path />
    /// <output desc='The name of the file including the file extension.'/>
    /// </rsb:info>
    internal class FileNameFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "()]' desc='Returns the file name from the path represented by the attribute value.'>"

                 + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
                 + "<output desc='The name of the file including the file extension.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Returns the resulting file name (included the file extension) from the given path. */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            if (CoreHelpers.IsNullOrEmpty(original) || CoreHelpers.IsDirectory(original)) val = "";
            else val = Path.GetFileName(original);

            return val;
        }
    }

    class FileNameFormatterAlias : FileNameFormatter {}
}
