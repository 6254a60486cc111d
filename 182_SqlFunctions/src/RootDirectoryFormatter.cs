using System.IO;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getroot()]' desc='Returns the root directory for the specified path string.'>
    /// <ns prefix='Path'           name=http://www.melmetro.com/formatters/path />
    /// <output desc='The root directory path.'/>
    /// </rsb:info>    
    internal class RootDirectoryFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "()]' desc='Returns the root directory for the specified path string.'>"

                 + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
                 + "<output desc='The root directory path.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Returns the root directory for the given path. */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            if (CoreHelpers.IsNullOrEmpty(original)) val = "";
            else val = CoreHelpers.GetPathRoot(original);

            return val;
        }
    }
}
