using System;
using System.Windows.Forms;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written: the package wizard's start, which no file of the tree holds (the part has its
    /// wizard form and no Main).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
