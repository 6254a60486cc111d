using System.IO;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getlastaccesstime()]' desc='Returns the last modification time of the file represented by the attribute value.'>
    ///  <ns prefix='Path'           name=http://www.melmetro.com/formatters/path />
    /// <output desc='The last modification time of a file.'/>
    /// </rsb:info> 
    internal class ModifiedTimeFormatter : SingleValueFormatterBase, IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "()]' desc='Returns the last modification time of the file represented by the attribute value.'>"

                 + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
                 + "<output desc='The last modification time of a file.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Returns the last modification time of the file. */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            if (CoreHelpers.IsNullOrEmpty(original)) val = "";
            else
            {
                FileInfo fi = new FileInfo(original);
                SmartDate ft = new SmartDate(fi.LastWriteTime);
                val = ft.Format("s");
            }

            return val;
        }
    }

    class ModifiedTimeFormatterAlias : ModifiedTimeFormatter { }
}
