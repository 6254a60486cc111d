/*
 * Shows a field's value as currency when its text parses as a decimal, and otherwise leaves the
 * text unchanged.
 */
using System;
using Xceed.Grid;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace jaltaRen.WinForms.CustomControls
{
	[Serializable]
	class MoneyField : StringField
	{
		public MoneyField(string aFieldName, Rectangle aPosition, Font aFont, Color aForeColor)
			: base (aFieldName, aPosition, aFont, aForeColor)
        {

        }

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected MoneyField(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
        /// <summary>
        /// Parsing and the "c" format both use the current culture, so under en-US "12.5" becomes
        /// "$12.50".
        /// </summary>
        public override object ExtractValue(object data)
        {
            string aString = base.ExtractValue(data).ToString();
            decimal numValue;
            if(!decimal.TryParse(aString, out numValue))
            {
                // Non-numeric text, such as a name, is returned as extracted.
                return aString;
            }
            else
            {
                return numValue.ToString("c");

            }
        }
	}
}
