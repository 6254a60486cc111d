using System.IO;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getextension()]' desc='Returns the file extension from the path represented by the attribute value.'>
    /// <ns prefix='Path'           name=http://www.melmetro.com/formatters/path />
    /// <output desc=\"The extension of the file; i.e., '.htm'.\"/>
    /// </rsb:info>
    internal class ExtensionFormatter : SingleValueFormatterBase, IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "()]' desc='Returns the file extension from the path represented by the attribute value.'>"

                 + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
                 + "<output desc=\"The extension of the file; i.e., '.htm'.\"/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Returns the extension component of the file path. */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            if (CoreHelpers.IsNullOrEmpty(original)) val = "";
            else val = Path.GetExtension(original);

            return val;
        }

    }

    class ExtensionFormatterAlias : ExtensionFormatter {}
}
