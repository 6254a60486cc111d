/*
 * Exposes DivideFormatter's behaviour under another class name without changing it.
 */
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
	internal class DivideAliasFormatter : DivideFormatter
	{
		public DivideAliasFormatter()
		{
		}
	}
}
