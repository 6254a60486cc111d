using System;
using System.Windows.Forms;

namespace DeviceMonitor
{
	/// <summary>
	/// Written: the program's start, which no file of the tree holds. Main takes the arguments (the
	/// first names the auto-load file of devices, default autoload.txt).
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new Main(args));
		}
	}
}
