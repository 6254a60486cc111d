using System;
using System.Windows.Forms;

namespace QueueMonitor
{
    /// <summary>
    /// Written: the program's start, which no file of the tree holds. Main reads its own switches
    /// (/server: /port: /username: /password: /queue:) from the command line.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
