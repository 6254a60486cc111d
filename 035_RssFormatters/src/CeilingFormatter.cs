/*
 * Rounds the attribute value up to a whole number. The value goes to FormatterHelpers.E with 0D as
 * its second argument, Math.Ceiling is applied to that double, and FormatterHelpers.Vk produces
 * the returned string. Info builds its title from FormatterHelpers.GD(this).
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class CeilingFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Returns the smallest integer greater than or equal to a numeric attribute value.'>" +
				"<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
				"<output desc='The smallest integer greater than or equal to the specified attribute value.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{
			return FormatterHelpers.Vk(Math.Ceiling(FormatterHelpers.E(s, 0D)));
		}
	}
}
