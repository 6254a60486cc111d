/*
 * Sends database restore and backup requests to the enterprise configuration service through one
 * shared client facade, asking it to work on local files. Both calls log the request, turn an
 * error response into an exception that is logged and then thrown, and log success otherwise.
 */
using System;
using System.IO;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
  public class EnterpriseConfigServiceWrapper : IEnterpriseConfigServiceWrapper
  {
    /// <summary>
    /// Static and created with the type, so every wrapper instance shares this one facade.
    /// </summary>
    private static readonly Facade mFacade = new Facade();

    public void RestoreDB(FileInfo aRestoreFile, bool aRepair)
    {
      // A null file throws NullReferenceException at FullName below, after this log line.
      Logger.Log(Level.Info, "Restoring DB from file " + aRestoreFile);

      RestoreRequest request = new RestoreRequest
      {
        FileName = aRestoreFile.FullName,
        IsLocal = true,
        IsRepair = aRepair
      };

      RestoreResponse response = mFacade.EnterpriseConfigService.Restore(request);

      if (response.HasErrors)
      {
        var ex = ESException.FromESException(response.Error);
        Logger.Log(Level.Error, "Error during restore {0}", ex);
        // The converted exception is thrown after logging, so callers must handle it.
        throw ex;
      }

      Logger.Log(Level.Info, "Restore successful");
    }

    public FileInfo BackupDB(string aBackupFileName, Version aSchemaVersion)
    {
      Logger.Log(Level.Info, "Requesting backup DB to file " + aBackupFileName);

      // This is how the server detects whether to upgrade or not
      Version serverVersion = new Version(aSchemaVersion.Major, aSchemaVersion.Minor, 999999998, 0);

      BackupRequest request = new BackupRequest
      {
        IsLocal = true,
        FileName = aBackupFileName,
        SchemaVersion = aSchemaVersion,
        BackupAll = true,
        SaveAllReports = true,
        ServerVersion = serverVersion.ToString()
      };

      BackupResponse response = mFacade.EnterpriseConfigService.Backup(request);

      if (response.HasErrors)
      {
        var ex = ESException.FromESException(response.Error);
        Logger.Log(Level.Error, "Error during 5.5 backup {0}", ex);
        throw ex;
      }

      Logger.Log(Level.Info, "Backup successful");

      // The server reports its default backup folder and the file name separately; the returned
      // FileInfo is the two joined.
      return new FileInfo(Path.Combine(response.DefaultServerBackupPath, response.BackedupFileFullName));
    }
  }
}
