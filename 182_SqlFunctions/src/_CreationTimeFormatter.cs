using System.IO;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getcreationtime()]' desc='Returns the creation time of the file represented by the attribute value.'>
    ///  <ns prefix='Path'           name=http://www.melmetro.com/formatters/path />
    /// <output desc='The creation time of a file.'/>
    /// </rsb:info> 
    internal class CreationTimeFormatter : SingleValueFormatterBase, IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this)
                 + "()]' desc='Returns the creation time of the file represented by the attribute value.'>"

                 + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
                 + "<output desc='The creation time of a file.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Returns the file creation time. */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            if (CoreHelpers.IsNullOrEmpty(original)) val = "";
            else
            {
                FileInfo fi = new FileInfo(original);
                SmartDate ft = new SmartDate(fi.CreationTime);
                val = ft.Format("s");
            }

            return val;
        }

    }

    class CreationTimeFormatterAlias : CreationTimeFormatter {}
}
