using System.IO;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | fileexists([ifexist][, ifnotexist])]' desc='Returns true (or ifexist) if the file exists, false (or ifnotexist) otherwise.'>
    ///   <ns prefix = 'Path' name=http://www.melmetro.com/formatters/path />
    ///   <output desc='The string true/false or ifexist/ifnotexist as described.'/>
    /// </rsb:info>
    internal class FileExistsFormatter : SingleValueFormatterBase, IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | fileexists([ifexist][, ifnotexist])]' desc='Returns true (or ifexist) if the file exists, false (or ifnotexist) otherwise.'>"

                 + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
                 + "<input name='ifexist' desc='The value returned if the file exists.' default= 'true' />"
                 + "<input name='ifnotexist' desc='The value returned if the file does not exist.' default= 'false' />"
                 + "<output desc='The string true/false or ifexist/ifnotexist as described.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Return whether the file given exists. */
        public override string Evaluate(string original, string[] args)
        {
            string ifTrue = (args != null && args.Length > 0) ? args[0] : "true";
            string ifFalse = (args != null && args.Length > 1) ? args[1] : "false";
            string val;

            if ((!CoreHelpers.IsNullOrEmpty(original)) && (CoreHelpers.FileExists(original)))
            {
                val = ifTrue;
            }
            else
            {
                val = ifFalse;
            }

            return val;
        }

    }

}
