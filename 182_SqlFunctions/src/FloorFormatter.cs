using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getfloor()]' desc='Returns the largest integer less than or equal to the numeric attribute value.'>
    /// <ns prefix=Math             name=http://www.melmetro.com/formatters/math />
    /// <output desc='The largest integer greater than or equal to the specified attribute value.'/>
    /// </rsb:info>
    internal class FloorFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "()]' desc='Returns the largest integer less than or equal to the numeric attribute value.'>"

                 + "<ns prefix=Math             name=http://www.melmetro.com/formatters/math />"
                 + "<output desc='The largest integer greater than or equal to the specified attribute value.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Returns the floor of the attribute referenced. */
        public override string Evaluate(string original, string[] args)
        {
            string val = CoreHelpers.DoubleToString(Math.Floor(CoreHelpers.ParseDoubleOrDefault(original, 0d)));
            return val;
        }
    }
}
