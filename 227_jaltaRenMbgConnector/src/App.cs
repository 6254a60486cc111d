using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;

namespace jaltaRen.MbgConnector
{
   /// <summary>
   /// The connector's application. Its files (the connection list and each connection's tunnel
   /// file) stand in one folder of the machine's common application data, which an administrator
   /// writes and every user of the machine reads.
   /// </summary>
   public class App : System.Windows.Application
   {
      public static FileInfo GetFile(string aName)
      {
         DirectoryInfo lFolder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "jaltaRen", "MbgConnector"));
         return new FileInfo(Path.Combine(lFolder.FullName, aName));
      }

      public static bool IsAdministrator
      {
         get { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
      }

      /// <summary>
      /// Lets the machine's users change a file that an administrator wrote.
      /// </summary>
      public static void AssignFileRights(FileInfo aFile)
      {
         FileSecurity lSecurity = aFile.GetAccessControl();
         lSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.Modify, AccessControlType.Allow));
         aFile.SetAccessControl(lSecurity);
      }

      protected override void OnStartup(StartupEventArgs aArgs)
      {
         base.OnStartup(aArgs);
         new MainForm().Show();
      }
   }
}
