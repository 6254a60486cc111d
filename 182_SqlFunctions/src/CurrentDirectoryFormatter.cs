using System.IO;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getcwd()]' desc='Returns the current working directory.'>
    ///  <ns prefix='Path'           name=http://www.melmetro.com/formatters/path />
    /// <output desc='The current working directory.'/>
    /// </rsb:info>    
    internal class CurrentDirectoryFormatter : IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | getcwd()]' desc='Returns the current working directory.'>"

                 + "<ns prefix='Path'           name=http://www.melmetro.com/formatters/path />"
                 + "<output desc='The current working directory.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Gets the current directory. */
        public string Evaluate(string[] original, string[] args)
        {
            try
            {
                return Directory.GetCurrentDirectory();
            }
            catch (IOException e)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "Could not get current directory: " + CoreHelpers.GetExceptionMessage(e));
            }
        }
    }
}
