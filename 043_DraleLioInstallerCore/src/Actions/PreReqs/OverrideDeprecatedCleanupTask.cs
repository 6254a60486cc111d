/*
 * Replaces the old cleanup executable under the install directory with a blank executable embedded
 * in this assembly. If the file is absent, nothing happens and no message is added. If it exists,
 * its attributes are reset, it is deleted, and the embedded resource bytes are written to the same
 * path. Any exception is logged and turned into a retry message. Every outcome is reported at
 * Warning severity.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.FileReaderWriter;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Actions.PreReqs
{
  /// <summary>
  /// Checks if the Cleanup server is still installed. We are overriding it because the Cleanup is being deprecated and should also be removed from the target host.
  /// </summary>
  public class OverrideDeprecatedCleanupTask : BaseActionTask
  {
    /// <summary>
    /// Relative to SettingsCommonWrapper.InstallDir; with an install dir of C:\App the target
    /// becomes C:\App\Scripts\CleanupServer.exe.
    /// </summary>
    public static string cleanupSubDir = @"Scripts\CleanupServer.exe";
    /// <summary>
    /// Manifest resource name that must match the embedded resource exactly;
    /// GetManifestResourceStream returns null for an unknown name, and the resulting exception
    /// lands in the catch block.
    /// </summary>
    public static string uriToBlankAssembly = @"DraleLio.Installer.Core.Supplemental.BlankAssembly.exe";

    private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
    private readonly IManifestStreamReader mManifestStreamReader;
    private readonly IFileReaderWriter mFileReaderWriter;

    /// <summary>
    /// Default constructor wires concrete implementations; the three-argument overload lets callers
    /// inject substitutes.
    /// </summary>
    public OverrideDeprecatedCleanupTask() : this(new FileAndDirectoryManager(),
                                                 new ManifestStreamReader(),
                                                 new FileReaderWriter())
    {
    }

    public OverrideDeprecatedCleanupTask(IFileAndDirectoryManager aFileAndDirectoryManager,
      IManifestStreamReader aManifestStreamReader,
                                        IFileReaderWriter aFileReaderWriter)
    {
      mFileAndDirectoryManager = aFileAndDirectoryManager;
      mManifestStreamReader = aManifestStreamReader;
      mFileReaderWriter = aFileReaderWriter;
    }

    public override void Process()
    {
      ClearErrorDetail();

      try
      {
        // Despite its name, exeDir holds the full file path, not a directory.
        string exeDir = Path.Combine(SettingsCommonWrapper.InstallDir, cleanupSubDir);
        if (mFileAndDirectoryManager.FileExists(exeDir))
        {
          // ensure that the directory isn't readonly
          mFileAndDirectoryManager.SetAttributes(exeDir, FileAttributes.Normal);
          //delete it!
          mFileAndDirectoryManager.DeleteFile(exeDir);

          // copy in our blank assembly, use the blank assembly for the old cleanup.exe path
          using (Stream blankAssembly = typeof(OverrideDeprecatedCleanupTask).Assembly.GetManifestResourceStream(uriToBlankAssembly))
          using (MemoryStream blankBytes = new MemoryStream())
          {
            // The resource is buffered in memory so it can be written in a single
            // File.WriteAllBytes call, which creates or overwrites the file at the path just
            // deleted.
            blankAssembly.CopyTo(blankBytes);
            File.WriteAllBytes(exeDir, blankBytes.ToArray());
          }
        }

      }
      catch (Exception e)
      {
        Logger.Log(Level.Error, "Exception caught while attempting to override deprecated cleanup: {0}", e);
        mErrors.AppendLine("An error was encountered while attempting to override deprecated cleanup. Please click Retry, and if the problem persists check the log for more details.");
      }
      finally
      {
        // Runs in finally, so whatever mErrors holds after a success or a caught exception is
        // reported, always as a Warning.
        ConfigureErrorDetail(ErrorSeverity.Warning, null);
      }
    }
  }
}
