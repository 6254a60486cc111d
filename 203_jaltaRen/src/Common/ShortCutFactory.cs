using System;
using System.IO;

namespace jaltaRen.Common
{
    /// <summary>
    /// Creates and deletes "location\shortcutName.lnk" shortcuts through the Windows Script Host
    /// shell object. Where that object is not registered, CreateShortCut throws and the caller's
    /// own error handling reports it.
    /// </summary>
    public class ShortCutFactory : IShortCutFactory
    {
        public void CreateShortCut(string location, string shortcutName, string targetApplicationPath, string workingDirectory, string iconPath, string arguments, bool forceCreateDestinationFolder = false)
        {
            if (forceCreateDestinationFolder && !Directory.Exists(location))
            {
                Directory.CreateDirectory(location);
            }

            var shellType = Type.GetTypeFromProgID("WScript.Shell");
            if (shellType == null)
            {
                throw new InvalidOperationException("The Windows Script Host shell object is not available to create " + shortcutName);
            }

            dynamic shell = Activator.CreateInstance(shellType);
            dynamic shortcut = shell.CreateShortcut(Path.Combine(location, shortcutName + ".lnk"));
            shortcut.TargetPath = targetApplicationPath;
            shortcut.WorkingDirectory = workingDirectory ?? string.Empty;
            shortcut.Arguments = arguments ?? string.Empty;
            if (!string.IsNullOrEmpty(iconPath))
            {
                shortcut.IconLocation = iconPath;
            }
            shortcut.Save();
        }

        public void DeleteShortCut(string location, string shortcutName)
        {
            var path = Path.Combine(location, shortcutName + ".lnk");
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
