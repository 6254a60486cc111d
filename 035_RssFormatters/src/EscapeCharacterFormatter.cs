/*
 * Prefixes each lone occurrence of one character in the attribute value with an escape character.
 * Both characters are the first characters of the two required, non-empty parameters; fewer
 * parameters or an empty one throw an RSBException.
 */
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class EscapeCharacterFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | escapecharacter(toescape, escapewith)]' desc='Escapes toescape with escapewith.'>" +
				"<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
				"<input name='toescape' desc='The character to escape.' required='true' />" +
				"<input name='escapewith' desc='The character to escape the character.' required='true' />" +
				"<output desc='The escaped string.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{
			if(parameters.Length < 2)
			{
				throw new RSBException(FormatterHelpers.GD(this), "You passed an incorrect number of arguments to " + FormatterHelpers.GD(this));
			}
			if(parameters[0].Length <= 0 || parameters[1].Length <= 0)
			{
				throw new RSBException(FormatterHelpers.GD(this), "You passed incorrect arguments to " + FormatterHelpers.GD(this));
			}

			string formatted = "";

			char toescape = parameters[0][0];
			char escapewith = parameters[1][0];

			for(int i = 0; i < s.Length; i++)
			{
				if(s[i] == toescape)
				{
					if(i+1 < s.Length)
					{
						if(s[i+1] != toescape)
						{
							formatted += escapewith;
							formatted += s[i];
						}
						else
						{
							// A doubled toescape is treated as already escaped: the pair becomes a
							// single unescaped character, and both characters are consumed. With '
							// and \, the input a''b gives a'b, while a'b gives a\'b.
							formatted += s[i];
							i++;
						}
					}
					else
					{
						formatted += escapewith;
						formatted += s[i];
					}
				}
				else
				{
					formatted += s[i];
				}
			}

			return formatted;
		}
	}
}
