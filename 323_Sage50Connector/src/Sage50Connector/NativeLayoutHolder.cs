/*
 * Declares an empty class with sequential layout and automatic character set, exposed to COM.
 */
using System.Runtime.InteropServices;

namespace Sage50Connector
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	[ComVisible(true)]
	internal class NativeLayoutHolder
	{
		public NativeLayoutHolder()
		{
		}
	}
}
