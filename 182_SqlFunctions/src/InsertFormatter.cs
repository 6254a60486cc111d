using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | insert(index, string)]' desc='Inserts the specified string at the specified index.'>
    /// <ns prefix=String         name=http://www.melmetro.com/formatters/string />
    /// <input name='index' desc='The index of the position in the original value where the new string should be inserted.' required='true' />
    /// <input name='string' desc='The string to insert into the original value.' required='true' />
    /// <output desc='The updated string.'/>
    /// </rsb:info> 
    internal class InsertFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | insert(index, string)]' desc='Inserts the specified string at the specified index.'>"

                 + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                 + "<input name='index' desc='The index of the position in the original value where the new string should be inserted.' required='true' />"
                 + "<input name='string' desc='The string to insert into the original value.' required='true' />"
                 + "<output desc='The updated string.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Inserts text at an index in the original string. */
        public override string Evaluate(string original, string[] args)
        {
            int i;
            string val;

            if (args.Length < 2)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "Not enough arguments.");
            }

            i = CoreHelpers.ParseIntOrDefault(args[0], 0);
            i = Math.Max(i, 0);
            i = Math.Min(i, original.Length);
            
            String newText = args[1];

            val = original.Substring(0, i) + newText + original.Substring(i);

            return val;
        }
    }
}
