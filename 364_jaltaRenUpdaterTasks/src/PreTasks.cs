/*
 * Prepares an installation before an update. When the .NET Framework release check fails, it
 * overwrites four launcher executables in the install's Applications\AppStart folder with one
 * embedded executable. It then deletes zero-length files from the Updater\Registry folder. Both
 * steps find the install directory through the same InstallDir registry value, trying the
 * Wow6432Node path before the plain SOFTWARE path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace jaltaRen.Updater.Tasks
{
    [Serializable]
    public class PreTasks
    {
        /// <summary>
        /// This key is tried first because on 64-bit Windows it holds a 32-bit program's keys; the
        /// next constant is the fallback path.
        /// </summary>
        private const string mCommonRegKey = @"SOFTWARE\Wow6432Node\jaltaRen Software Inc\ZENVAFEN\Common";
        private const string mCommon32BitRegKey = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        private const string mInstallDirKey = @"InstallDir";
        private const string mAppStartSubdir = @"Applications\AppStart";
        private const string mUpdaterRegistrySubdir = @"Updater\Registry";
        private const string mCccstart = @"CCCStart.exe";
        private const string mCcsstart = @"CCSStart.exe";
        private const string mFlexstart = @"FlexStart.exe";
        private const string mYsestart = @"YSEStart.exe";


        /// <summary>
        /// The cache cleanup runs on every call, after any launcher replacement.
        /// </summary>
        public void Execute()
        {
            if (!IsDotNet45Installed())
            {
                // The ?? operator opens the 32-bit path only when the Wow6432Node key is absent.
                using (RegistryKey Key = Registry.LocalMachine.OpenSubKey(mCommonRegKey, false) ?? Registry.LocalMachine.OpenSubKey(mCommon32BitRegKey, false))
                {
                    String installDir = Key.GetValue(mInstallDirKey).ToString();
                    installDir = Path.Combine(installDir, mAppStartSubdir);

                    if (!String.IsNullOrEmpty(installDir))
                    {
                        // The same embedded resource is written under each of the four launcher
                        // names, replacing whatever file was there.
                        ExtractResourceStream("jaltaRen.Updater.Tasks.Resources.dotNetNeeded.exe", Path.Combine(installDir, mCccstart));
                        ExtractResourceStream("jaltaRen.Updater.Tasks.Resources.dotNetNeeded.exe", Path.Combine(installDir, mCcsstart));
                        ExtractResourceStream("jaltaRen.Updater.Tasks.Resources.dotNetNeeded.exe", Path.Combine(installDir, mFlexstart));
                        ExtractResourceStream("jaltaRen.Updater.Tasks.Resources.dotNetNeeded.exe", Path.Combine(installDir, mYsestart));
                    }
                }
            }

            RemoveCorruptedRegistryCache();
        }

        private static void RemoveCorruptedRegistryCache()
        {
            //Force the removal of blank registry caches.  If the server was power cycled during a transaction it is possible that there is
            //a blank registry cache file.  This should stop the service from starting properly, so remove the blank files here.
            using (RegistryKey Key = Registry.LocalMachine.OpenSubKey(mCommonRegKey, false) ?? Registry.LocalMachine.OpenSubKey(mCommon32BitRegKey, false))
            {
                // This is the same InstallDir value that Execute reads, with the updater's
                // registry folder appended.
                String registryDir = Key.GetValue(mInstallDirKey).ToString();
                registryDir = Path.Combine(registryDir, mUpdaterRegistrySubdir);

                if (Directory.Exists(registryDir))
                {
                    // Only files whose length is zero are selected, and the query is lazy, so each
                    // length is read as the foreach reaches it.
                    var emptyRegistryFiles = Directory.GetFiles(registryDir).Where((fileInfo) => new FileInfo(fileInfo).Length == 0);

                    foreach (var registryFile in emptyRegistryFiles)
                    {
                        // Attributes are cleared first because File.Delete fails on a read-only
                        // file.
                        File.SetAttributes(registryFile, FileAttributes.Normal);
                        File.Delete(registryFile);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the NDP v4 Full key is missing, when its Release value is below
        /// 378389, or when any read throws. A missing Release value converts to 0, and errors are
        /// only traced.
        /// </summary>
        private static Boolean IsDotNet45Installed()
        {
            Boolean dotNet45Installed = false;

            try
            {
                using (RegistryKey installedVersions = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full"))
                {
                    if (installedVersions != null)
                    {
                        Int32 releaseKey = Convert.ToInt32(installedVersions.GetValue("Release"));

                        if (releaseKey >= 378389)
                        {
                            dotNet45Installed = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }

            return dotNet45Installed;
        }

        /// <summary>
        /// Copies an embedded resource to a file. Any failure, such as a missing resource, is
        /// appended to a log file instead of being thrown.
        /// </summary>
        private static void ExtractResourceStream(String resourceName, String targetFile)
        {
            try
            {
                using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    // Attributes are reset so that FileMode.Create, which truncates an existing
                    // file, can open a read-only or hidden target.
                    if (File.Exists(targetFile))
                    {
                        File.SetAttributes(targetFile, FileAttributes.Normal);
                    }

                    using (FileStream fs = new FileStream(targetFile, FileMode.Create, FileAccess.Write))
                    using (BinaryWriter writer = new BinaryWriter(fs))
                    {
                        Int32 bytesRead;
                        Byte[] buffer = new Byte[1024];

                        // The copy runs in 1024-byte chunks and writes exactly the count each Read
                        // returns; any read shorter than 1024 ends the loop.
                        do
                        {
                            bytesRead = resourceStream.Read(buffer, 0, 1024);
                            writer.Write(buffer, 0, bytesRead);
                        }

                        while (bytesRead >= 1024);
                    }
                }
            }
            catch (Exception ex)
            {
                String assemblyLocation = Assembly.GetExecutingAssembly().Location;
                // An empty location is kept as it is, so Path.Combine yields a bare file name and
                // the log goes to the current directory.
                String logDir = String.IsNullOrEmpty(assemblyLocation) ? assemblyLocation : Path.GetDirectoryName(assemblyLocation);

                // The log is opened in append mode, so repeated failures collect in one file.
                using (StreamWriter sw = new StreamWriter(Path.Combine(logDir, "UpdaterServicePreTaskExtractResourceError.txt"), true))
                {
                    sw.WriteLine("Exception:  {0}", ex);
                }
            }
        }
    }
}
