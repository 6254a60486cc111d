/*
 * Defines the event data raised around a backup, and a helper that stamps DateTime "ModifiedOn"
 * and "CreatedOn" columns on new rows. The helper goes over every table in a DataSet and changes
 * only columns with those exact names and the DateTime type.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Configuration.Types
{
  [Serializable()]
  [DataContract]
  public class BackupCompleteEventArgs : EventArgs
  {
    [DataMember]
    public Messages.BackupResponse Response { get; set; }

    /// <summary>
    /// The parameterless constructor guarantees a non-null Response; the other one stores whatever
    /// it is given, null included.
    /// </summary>
    public BackupCompleteEventArgs()
    {
      Response = new Messages.BackupResponse();
    }

    public BackupCompleteEventArgs(Messages.BackupResponse aResponse)
    {
      Response = aResponse;
    }
  }

  [Serializable()]
  [DataContract]
  public class BackupStartedEventArgs : EventArgs
  {
  }

  public static class ConfigUtil
  {
    public static void AddDefaultsForModifiedOnAndCreatedOn(DataSet aDataSet)
    {
      foreach (DataTable table in aDataSet.Tables)
      {
        if (table.Columns.Contains("ModifiedOn") && table.Columns["ModifiedOn"].DataType == typeof(DateTime))
        {
          // This default is fixed at the moment the helper runs, so the handler below overwrites
          // it with the actual creation time.
          table.Columns["ModifiedOn"].DefaultValue = DateTime.Now;
          // TableNewRow fires on NewRow, so a row made an hour after this call gets the later
          // time. Each call adds another handler.
          table.TableNewRow += (sender, e) => e.Row["ModifiedOn"] = DateTime.Now;
        }
        if (table.Columns.Contains("CreatedOn") && table.Columns["CreatedOn"].DataType == typeof(DateTime))
        {
          table.Columns["CreatedOn"].DefaultValue = DateTime.Now;
          table.TableNewRow += (sender, e) => e.Row["CreatedOn"] = DateTime.Now;
        }
      }
    }
  }
}
