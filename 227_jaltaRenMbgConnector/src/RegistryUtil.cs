using System;
using Microsoft.Win32;

namespace jaltaRen.MbgConnector
{
   /// <summary>
   /// The current user's Run key, which starts a program at log-on.
   /// </summary>
   internal static class RegistryUtil
   {
      public static void OpenRunKey(Action<RegistryKey> aAction)
      {
         using (RegistryKey lRunKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
         {
            aAction(lRunKey);
         }
      }
   }
}
