using System;

namespace Ignite
{
    /// <summary>
    /// The client's start: IgniteApplication.Main (the single-copy check, the culture, App).
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            IgniteApplication.Main(args);
        }
    }
}
