/*
 * Declares a class with no members other than a parameterless constructor.
 */
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class PlaceholderFormatter 
  {
	public PlaceholderFormatter()
	{
	}
  }
}
