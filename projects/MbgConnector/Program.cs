using System;

namespace jaltaRen.MbgConnector
{
   /// <summary>
   /// The connector's start: its App shows MainForm.
   /// </summary>
   internal static class Program
   {
      [STAThread]
      private static void Main()
      {
         new App().Run();
      }
   }
}
