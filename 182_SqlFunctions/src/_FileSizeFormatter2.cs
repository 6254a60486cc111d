using System.IO;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getsize()]' desc='Returns the file size from the path represented by the attribute value.'>
    ///  <ns prefix='Path'           name=http://www.melmetro.com/formatters/path />
    /// <output desc='The size of the file.'/>
    /// </rsb:info>
    internal class FileSizeFormatter2 : SingleValueFormatterBase, IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "()]' desc='Returns the file size from the path represented by the attribute value.'>"

                 + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
                 + "<output desc='The size of the file.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Returns the size of the file pointed to by the given
         * attribute value. */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            if (CoreHelpers.IsNullOrEmpty(original)) val = "";
            else
            {
                FileInfo fi = new FileInfo(original);
                val = fi.Length + "";
            }

            return val;
        }

    }

    class FileSizeFormatterAlias : FileSizeFormatter2 { }
}
