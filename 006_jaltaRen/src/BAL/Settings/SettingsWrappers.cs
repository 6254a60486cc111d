/*
 * Routes each named setting to one of two places: a static backing property on Common, Server,
 * ArchiveServer, RemoteServer or Client, or, once SetOverride has been given a dictionary, an
 * entry in that dictionary whose key is spelled exactly like the property. Each wrapper class
 * holds its own override field, so switching one class to a dictionary leaves the others reading
 * their backing class. The mode is checked again on every get and set, so the current source is
 * used each time. In override mode a read needs the key to be present and to hold a value of the
 * right type. A write inserts or replaces the entry in the caller's dictionary.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.Settings
{
  /// <summary>
  /// Wraps the settings backed by Common, and every property here has one shape: it reads from
  /// Common unless an override dictionary is set, and otherwise reads or upserts the key with the
  /// same name.
  /// </summary>
  public static class SettingsCommonWrapper
  {
    /// <summary>
    /// Null means pass-through mode. Once this is non-null, every property in this class reads and
    /// writes only this dictionary and touches Common no more until the field is set back to null.
    /// </summary>
    private static IDictionary<string, object> mSettingsOverride = null;

    /// <summary>
    /// Call this before the first property access that should see the substitute values; passing
    /// null restores the Common path. Nothing is checked here, so a dictionary that lacks a key
    /// only fails later, when that property is read.
    /// </summary>
    public static void SetOverride(IDictionary<string, object> aSettingsOverride)
    {
      // The dictionary is stored as given and is neither filled nor checked. Entries the caller
      // adds or removes afterwards are seen by the next property access, and the setters below
      // write back into this same object.
      mSettingsOverride = aSettingsOverride;
    }

    /// <summary>
    /// Example of the shared shape: with no override, InstallDir reads and writes
    /// Common.InstallDir; after SetOverride(d) it reads d["InstallDir"] and writes d["InstallDir"].
    /// </summary>
    public static string InstallDir
    {
      get
      {
        // Pass-through branch: the value is returned exactly as Common supplies it.
        if (mSettingsOverride == null)
          return Common.InstallDir;
        // A missing key makes the indexer throw KeyNotFoundException rather than fall back to
        // Common. A value that is not a string fails the cast with InvalidCastException, while a
        // null stored under the key is returned as null.
        return (string)mSettingsOverride["InstallDir"];
      }
      // The setter writes to exactly one place, never both: the override dictionary when one is
      // set, otherwise Common.
      set
      {
        if (mSettingsOverride != null)
        {
          // Checking for the key first means an existing entry is replaced through the indexer and
          // a new one is added. Either way d["InstallDir"] then holds the value, so a following
          // get returns it instead of throwing.
          if (mSettingsOverride.ContainsKey("InstallDir"))
            mSettingsOverride["InstallDir"] = value;
          else
            mSettingsOverride.Add("InstallDir", value);
        }
        else
          Common.InstallDir = value;
      }
    }
    /// <summary>
    /// Same override-or-Common routing, under the key "ElasticDataDir".
    /// </summary>
    public static string ElasticDataDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.ElasticDataDir;
        return (string)mSettingsOverride["ElasticDataDir"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ElasticDataDir"))
            mSettingsOverride["ElasticDataDir"] = value;
          else
            mSettingsOverride.Add("ElasticDataDir", value);
        }
        else
          Common.ElasticDataDir = value;
      }
    }
    /// <summary>
    /// Same routing, under "ElasticLogsDir"; a write in override mode leaves Common.ElasticLogsDir
    /// unchanged.
    /// </summary>
    public static string ElasticLogsDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.ElasticLogsDir;
        return (string)mSettingsOverride["ElasticLogsDir"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ElasticLogsDir"))
            mSettingsOverride["ElasticLogsDir"] = value;
          else
            mSettingsOverride.Add("ElasticLogsDir", value);
        }
        else
          Common.ElasticLogsDir = value;
      }
    }


    /// <summary>
    /// Boolean flag routed like the string settings; the override value must be stored as a boxed
    /// bool.
    /// </summary>
    public static bool CustomWorkHasBeenDone
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.CustomWorkHasBeenDone;
        // The unboxing cast throws if the entry is null or holds anything other than a bool. For
        // example, the string "true" stored under this key raises InvalidCastException rather than
        // being parsed.
        return (bool)mSettingsOverride["CustomWorkHasBeenDone"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("CustomWorkHasBeenDone"))
            mSettingsOverride["CustomWorkHasBeenDone"] = value;
          else
            mSettingsOverride.Add("CustomWorkHasBeenDone", value);
        }
        else
          Common.CustomWorkHasBeenDone = value;
      }
    }

    /// <summary>
    /// Boolean routed through Common or the "GCPInstance" entry, with the same unboxing rule as
    /// CustomWorkHasBeenDone.
    /// </summary>
    public static bool GCPInstance
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.GCPInstance;
        return (bool)mSettingsOverride["GCPInstance"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("GCPInstance"))
            mSettingsOverride["GCPInstance"] = value;
          else
            mSettingsOverride.Add("GCPInstance", value);
        }
        else
          Common.GCPInstance = value;
      }
    }

    /// <summary>
    /// String routed through Common or the "GCPZone" entry.
    /// </summary>
    public static string GCPZone
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.GCPZone;
        return (string)mSettingsOverride["GCPZone"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("GCPZone"))
            mSettingsOverride["GCPZone"] = value;
          else
            mSettingsOverride.Add("GCPZone", value);
        }
        else
          Common.GCPZone = value;
      }
    }


    /// <summary>
    /// String routed through Common or the "GCPProject" entry.
    /// </summary>
    public static string GCPProject
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.GCPProject;
        return (string)mSettingsOverride["GCPProject"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("GCPProject"))
            mSettingsOverride["GCPProject"] = value;
          else
            mSettingsOverride.Add("GCPProject", value);
        }
        else
          Common.GCPProject = value;
      }
    }

    /// <summary>
    /// Same contract as the other string settings; only the setter is written with an early return
    /// instead of an else branch.
    /// </summary>
    public static string IVRSharedDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.IVRSharedDir;
        return (string)mSettingsOverride["IVRSharedDir"];
      }
      set
      {
        // The pass-through write goes to Common and returns at once, so the dictionary code below
        // runs only in override mode.
        if (mSettingsOverride == null)
        {
          Common.IVRSharedDir = value;
          return;
        }

        // Reached only with a non-null override; it inserts or replaces "IVRSharedDir" just as the
        // other setters do.
        if (mSettingsOverride.ContainsKey("IVRSharedDir"))
          mSettingsOverride["IVRSharedDir"] = value;
        else
          mSettingsOverride.Add("IVRSharedDir", value);
      }
    }

    /// <summary>
    /// Holds a map from feature to an on/off flag. The getter hands back the stored dictionary
    /// object itself, so changes a caller makes to the returned map are changes to whatever Common
    /// or the override entry holds.
    /// </summary>
    public static Dictionary<jaltaRen.ZENVAFEN.DraleLioFeature, bool> FeatureList
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.FeatureList;
        // The entry must be exactly a Dictionary of DraleLioFeature to bool; any other IDictionary
        // implementation, or a different key type, fails this cast.
        return (Dictionary<jaltaRen.ZENVAFEN.DraleLioFeature, bool>)mSettingsOverride["FeatureList"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("FeatureList"))
            mSettingsOverride["FeatureList"] = value;
          else
            mSettingsOverride.Add("FeatureList", value);
        }
        else
          Common.FeatureList = value;
      }
    }

    /// <summary>
    /// String routed through Common or the "ProductVersion" entry; neither path checks its format.
    /// </summary>
    public static string ProductVersion
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.ProductVersion;
        return (string)mSettingsOverride["ProductVersion"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ProductVersion"))
            mSettingsOverride["ProductVersion"] = value;
          else
            mSettingsOverride.Add("ProductVersion", value);
        }
        else
          Common.ProductVersion = value;
      }
    }

    /// <summary>
    /// String routed through Common or the "ServerVersion" entry.
    /// </summary>
    public static string ServerVersion
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.ServerVersion;
        return (string)mSettingsOverride["ServerVersion"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ServerVersion"))
            mSettingsOverride["ServerVersion"] = value;
          else
            mSettingsOverride.Add("ServerVersion", value);
        }
        else
          Common.ServerVersion = value;
      }
    }

    /// <summary>
    /// String routed through Common or the "PreviousVersion" entry.
    /// </summary>
    public static string PreviousVersion
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.PreviousVersion;
        return (string)mSettingsOverride["PreviousVersion"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("PreviousVersion"))
            mSettingsOverride["PreviousVersion"] = value;
          else
            mSettingsOverride.Add("PreviousVersion", value);
        }
        else
          Common.PreviousVersion = value;
      }
    }

    /// <summary>
    /// String routed through Common or the "LogsDir" entry.
    /// </summary>
    public static string LogsDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.LogsDir;
        return (string)mSettingsOverride["LogsDir"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("LogsDir"))
            mSettingsOverride["LogsDir"] = value;
          else
            mSettingsOverride.Add("LogsDir", value);
        }
        else
          Common.LogsDir= value;
      }
    }

    /// <summary>
    /// String routed through Common or the "DataDir" entry.
    /// </summary>
    public static string DataDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.DataDir;
        return (string)mSettingsOverride["DataDir"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("DataDir"))
            mSettingsOverride["DataDir"] = value;
          else
            mSettingsOverride.Add("DataDir", value);
        }
        else
          Common.DataDir = value;
      }
    }

    /// <summary>
    /// String routed through Common or the "BackupDir" entry.
    /// </summary>
    public static string BackupDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.BackupDir;
        return (string)mSettingsOverride["BackupDir"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("BackupDir"))
            mSettingsOverride["BackupDir"] = value;
          else
            mSettingsOverride.Add("BackupDir", value);
        }
        else
          Common.BackupDir = value;
      }
    }

    /// <summary>
    /// String routed through Common or the "MultimediaStoragePath" entry.
    /// </summary>
    public static string MultimediaStoragePath
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.MultimediaStoragePath;
        return (string)mSettingsOverride["MultimediaStoragePath"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("MultimediaStoragePath"))
            mSettingsOverride["MultimediaStoragePath"] = value;
          else
            mSettingsOverride.Add("MultimediaStoragePath", value);
        }
        else
          Common.MultimediaStoragePath = value;
      }
    }

    /// <summary>
    /// Routed through Common or the "ComputerName" entry. In override mode the value read is
    /// whatever the dictionary holds, not anything taken from the machine.
    /// </summary>
    public static string ComputerName
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.ComputerName;
        return (string) mSettingsOverride["ComputerName"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ComputerName"))
            mSettingsOverride["ComputerName"] = value;
          else
            mSettingsOverride.Add("ComputerName", value);
        }
        else
          Common.ComputerName = value;
      }
    }

    /// <summary>
    /// Boolean routed through Common or the "IsServer" entry; the override value must be a boxed
    /// bool.
    /// </summary>
    public static bool IsServer
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.IsServer;
        // Same unboxing rule as the other flags: a missing key throws KeyNotFoundException, and a
        // null or non-bool value throws too.
        return (bool)mSettingsOverride["IsServer"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("IsServer"))
            mSettingsOverride["IsServer"] = value;
          else
            mSettingsOverride.Add("IsServer", value);
        }
        else
          Common.IsServer = value;
      }
    }

    /// <summary>
    /// Readable in both modes but writable only in override mode.
    /// </summary>
    public static string WorkflowCompiledDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.WorkflowCompiledDir;
        return (string)mSettingsOverride["WorkflowCompiledDir"];
      }
      set
      {
        // With an override set, the value is upserted like any other. Without one, the setter
        // throws NotImplementedException instead of writing to Common, so code that assigns this
        // property must run only after SetOverride has been given a dictionary.
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("WorkflowCompiledDir"))
            mSettingsOverride["WorkflowCompiledDir"] = value;
          else
            mSettingsOverride.Add("WorkflowCompiledDir", value);
        }
        else
          throw new NotImplementedException("Cannot set the WorkflowCompiledDir, it has no setter.");
      }
    }

    /// <summary>
    /// Same one-sided setter as WorkflowCompiledDir; reads come from Common or the "MediaDir"
    /// entry.
    /// </summary>
    public static string MediaDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.MediaDir;
        return (string)mSettingsOverride["MediaDir"];
      }
      // Outside override mode an assignment throws NotImplementedException, so Common.MediaDir
      // cannot be changed through this wrapper.
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("MediaDir"))
            mSettingsOverride["MediaDir"] = value;
          else
            mSettingsOverride.Add("MediaDir", value);
        }
        else
          throw new NotImplementedException("Cannot set the MediaDir, it has no setter.");
      }
    }

    /// <summary>
    /// String routed through Common or the "ReportingDir" entry, with a working setter in both
    /// modes.
    /// </summary>
    public static string ReportingDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.ReportingDir;
        return (string)mSettingsOverride["ReportingDir"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ReportingDir"))
            mSettingsOverride["ReportingDir"] = value;
          else
            mSettingsOverride.Add("ReportingDir", value);
        }
        else
          Common.ReportingDir = value;
      }
    }

    /// <summary>
    /// Readable in both modes; writable only while an override dictionary is set.
    /// </summary>
    public static string EnterpriseServicesUrl
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.EnterpriseServicesUrl;
        return (string)mSettingsOverride["EnterpriseServicesUrl"];
      }
      // Here the pass-through case throws InvalidOperationException, while WorkflowCompiledDir and
      // MediaDir throw NotImplementedException. Code that catches the failed write for all three
      // must allow for both exception types.
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("EnterpriseServicesUrl"))
            mSettingsOverride["EnterpriseServicesUrl"] = value;
          else
            mSettingsOverride.Add("EnterpriseServicesUrl", value);
        }
        else
          throw new InvalidOperationException("EnterpriseServicesUrl has no setter.");
      }
    }

    /// <summary>
    /// String routed through Common or the "EnterpriseIPAddress" entry; no address parsing happens
    /// here.
    /// </summary>
    public static string EnterpriseIPAddress
    {
      get
      {
        if( mSettingsOverride == null )
          return Common.EnterpriseIPAddress;
        return (string)mSettingsOverride["EnterpriseIPAddress"];
      }
      set
      {
        if( mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("EnterpriseIPAddress"))
            mSettingsOverride["EnterpriseIPAddress"] = value;
          else
            mSettingsOverride.Add("EnterpriseIPAddress", value);
        }
        else
          Common.EnterpriseIPAddress = value;
      }
    }

    /// <summary>
    /// Boolean routed through Common or the "SSL" entry.
    /// </summary>
    public static bool SSL
    {
      get
      {
        if( mSettingsOverride == null )
          return Common.SSL;
        // In override mode a missing "SSL" key throws KeyNotFoundException; the getter falls back
        // neither to false nor to Common.
        return (bool)mSettingsOverride["SSL"];
      }
      set
      {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("SSL"))
            mSettingsOverride["SSL"] = value;
          else
            mSettingsOverride.Add("SSL", value);
        }
        else
          Common.SSL = value;
      }
    }

    /// <summary>
    /// Integer port routed through Common or the "CloudLinkGatewayListeningPortYSE" entry; neither
    /// read nor write checks its range.
    /// </summary>
    public static int CloudLinkGatewayListeningPortYSE {
      get {
        if( mSettingsOverride == null )
          return Common.CloudLinkGatewayListeningPortYSE;
        // Unboxing needs exactly a boxed int. An entry added as 8080 returns 8080, but one added
        // as 8080L (a long) or "8080" (a string) throws InvalidCastException.
        return (int)mSettingsOverride["CloudLinkGatewayListeningPortYSE"];
      }
      set {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("CloudLinkGatewayListeningPortYSE"))
            mSettingsOverride["CloudLinkGatewayListeningPortYSE"] = value;
          else
            mSettingsOverride.Add("CloudLinkGatewayListeningPortYSE", value);
        }
        else
          Common.CloudLinkGatewayListeningPortYSE = value;
      }
    }

    /// <summary>
    /// Port routed through Common or the "CloudLinkGatewayListeningPortCCC" entry, with the same
    /// boxed-int rule.
    /// </summary>
    public static int CloudLinkGatewayListeningPortCCC {
      get {
        if( mSettingsOverride == null )
          return Common.CloudLinkGatewayListeningPortCCC;
        return (int)mSettingsOverride["CloudLinkGatewayListeningPortCCC"];
      }
      set {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("CloudLinkGatewayListeningPortCCC"))
            mSettingsOverride["CloudLinkGatewayListeningPortCCC"] = value;
          else
            mSettingsOverride.Add("CloudLinkGatewayListeningPortCCC", value);
        }
        else
          Common.CloudLinkGatewayListeningPortCCC = value;
      }
    }

    /// <summary>
    /// Port routed through Common or the "CloudLinkGatewayListeningPortFLEX" entry. A value set
    /// through this property is boxed as an int, so it reads back without a cast error.
    /// </summary>
    public static int CloudLinkGatewayListeningPortFLEX {
      get {
        if( mSettingsOverride == null )
          return Common.CloudLinkGatewayListeningPortFLEX;
        return (int)mSettingsOverride["CloudLinkGatewayListeningPortFLEX"];
      }
      set {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("CloudLinkGatewayListeningPortFLEX"))
            mSettingsOverride["CloudLinkGatewayListeningPortFLEX"] = value;
          else
            mSettingsOverride.Add("CloudLinkGatewayListeningPortFLEX", value);
        }
        else
          Common.CloudLinkGatewayListeningPortFLEX = value;
      }
    }

    /// <summary>
    /// Port routed through Common or the "CloudLinkGatewayListeningPortWFS" entry.
    /// </summary>
    public static int CloudLinkGatewayListeningPortWFS {
      get {
        if( mSettingsOverride == null )
          return Common.CloudLinkGatewayListeningPortWFS;
        return (int)mSettingsOverride["CloudLinkGatewayListeningPortWFS"];
      }
      set {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("CloudLinkGatewayListeningPortWFS"))
            mSettingsOverride["CloudLinkGatewayListeningPortWFS"] = value;
          else
            mSettingsOverride.Add("CloudLinkGatewayListeningPortWFS", value);
        }
        else
          Common.CloudLinkGatewayListeningPortWFS = value;
      }
    }

    /// <summary>
    /// Port routed through Common or the "CloudLinkGatewayListeningPortInspectors" entry.
    /// </summary>
    public static int CloudLinkGatewayListeningPortInspectors {
      get {
        if( mSettingsOverride == null )
          return Common.CloudLinkGatewayListeningPortInspectors;
        return (int)mSettingsOverride["CloudLinkGatewayListeningPortInspectors"];
      }
      set {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("CloudLinkGatewayListeningPortInspectors"))
            mSettingsOverride["CloudLinkGatewayListeningPortInspectors"] = value;
          else
            mSettingsOverride.Add("CloudLinkGatewayListeningPortInspectors", value);
        }
        else
          Common.CloudLinkGatewayListeningPortInspectors = value;
      }
    }

    /// <summary>
    /// Port routed through Common or the "CloudLinkGatewayListeningPortForecasting" entry; negative
    /// or out-of-range numbers pass through unchanged.
    /// </summary>
    public static int CloudLinkGatewayListeningPortForecasting {
      get {
        if( mSettingsOverride == null )
          return Common.CloudLinkGatewayListeningPortForecasting;
        return (int)mSettingsOverride["CloudLinkGatewayListeningPortForecasting"];
      }
      set {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("CloudLinkGatewayListeningPortForecasting"))
            mSettingsOverride["CloudLinkGatewayListeningPortForecasting"] = value;
          else
            mSettingsOverride.Add("CloudLinkGatewayListeningPortForecasting", value);
        }
        else
          Common.CloudLinkGatewayListeningPortForecasting = value;
      }
    }
  }

  /// <summary>
  /// Wraps the settings backed by Server. Its override field is separate from
  /// SettingsCommonWrapper's, so each class must be given its dictionary on its own.
  /// </summary>
  public static class SettingsServerWrapper
  {
    /// <summary>
    /// Null keeps this class on the Server path; SettingsCommonWrapper.SetOverride does not affect
    /// it.
    /// </summary>
    private static IDictionary<string, object> mSettingsOverride = null;

    /// <summary>
    /// Switches only this class. Giving the same dictionary object to several wrappers makes them
    /// share any keys whose names match, such as Installed.
    /// </summary>
    public static void SetOverride(IDictionary<string, object> aSettingsOverride)
    {
      mSettingsOverride = aSettingsOverride;
    }

    /// <summary>
    /// Boolean routed through Server or the "Installed" entry; the Archive, RemoteServer and Client
    /// wrappers use the same key name.
    /// </summary>
    public static bool Installed
    {
      get
      {
        if (mSettingsOverride == null)
          return Server.Installed;
        return (bool)mSettingsOverride["Installed"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("Installed"))
            mSettingsOverride["Installed"] = value;
          else
            mSettingsOverride.Add("Installed", value);
        }
        else
          Server.Installed= value;
      }
    }

    /// <summary>
    /// String routed through Server or the "BackupFilePath" entry.
    /// </summary>
    public static string BackupFilePath
    {
      get
      {
        if (mSettingsOverride == null)
          return Server.BackupFilePath;
        // Uses as instead of a cast, so a non-string value reads as null rather than throwing. A
        // missing key still throws KeyNotFoundException from the indexer.
        return mSettingsOverride["BackupFilePath"] as string;
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("BackupFilePath"))
            mSettingsOverride["BackupFilePath"] = value;
          else
            mSettingsOverride.Add("BackupFilePath", value);
        }
        else
          Server.BackupFilePath = value;
      }
    }

    /// <summary>
    /// Read-only: there is no setter, so the value changes only through Server or by editing the
    /// override dictionary directly.
    /// </summary>
    public static string SqlDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Server.SqlDir;
        // Same as-based read as BackupFilePath: a wrong type gives null, and a missing key throws.
        return mSettingsOverride["SqlDir"] as string;
      }
    }

    /// <summary>
    /// String routed through Server or the "ADUsername" entry.
    /// </summary>
    public static string ADUsername
    {
      get
      {
        if (mSettingsOverride == null)
          return Server.ADUsername;
        return (string)mSettingsOverride["ADUsername"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ADUsername"))
            mSettingsOverride["ADUsername"] = value;
          else
            mSettingsOverride.Add("ADUsername", value);
        }
        else
          Server.ADUsername = value;
      }
    }

    /// <summary>
    /// String routed through Server or the "ElasticsearchUsername" entry.
    /// </summary>
    public static string ElasticsearchUsername
    {
      get
      {
        if (mSettingsOverride == null)
          return Server.ElasticsearchUsername;
        return (string)mSettingsOverride["ElasticsearchUsername"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ElasticsearchUsername"))
            mSettingsOverride["ElasticsearchUsername"] = value;
          else
            mSettingsOverride.Add("ElasticsearchUsername", value);
        }
        else
          Server.ElasticsearchUsername = value;
      }
    }

    /// <summary>
    /// Kept as a string on both paths; nothing here converts it to a time zone object.
    /// </summary>
    public static string TimeZone
    {
      get
      {
        if (mSettingsOverride == null)
          return Server.TimeZone;
        return (string)mSettingsOverride["TimeZone"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("TimeZone"))
            mSettingsOverride["TimeZone"] = value;
          else
            mSettingsOverride.Add("TimeZone", value);
        }
        else
          Server.TimeZone = value;
      }
    }

    /// <summary>
    /// String routed through Server or the "Country" entry.
    /// </summary>
    public static string Country
    {
      get
      {
        if (mSettingsOverride == null)
          return Server.Country;
        return (string)mSettingsOverride["Country"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("Country"))
            mSettingsOverride["Country"] = value;
          else
            mSettingsOverride.Add("Country", value);
        }
        else
          Server.Country = value;
      }
    }

    /// <summary>
    /// String routed through Server or the "LastScriptRun" entry; the wrapper does not interpret
    /// its contents.
    /// </summary>
    public static string LastScriptRun
    {
      get
      {
        if( mSettingsOverride == null )
          return Server.LastScriptRun;
        return (string)mSettingsOverride["LastScriptRun"];
      }
      set
      {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("LastScriptRun"))
            mSettingsOverride["LastScriptRun"] = value;
          else
            mSettingsOverride.Add("LastScriptRun", value);
        }
        else
          Server.LastScriptRun = value;
      }
    }

    /// <summary>
    /// Read-only. The pass-through branch reads Common, not Server, while override mode reads the
    /// "WorkflowCompiledDir" key from this class's own dictionary.
    /// </summary>
    public static string WorkflowCompiledDir
    {
      get
      {
        if (mSettingsOverride == null)
          return Common.WorkflowCompiledDir;
        // This lookup uses SettingsServerWrapper's dictionary. An override set only on
        // SettingsCommonWrapper does not change what this returns, and an override set only here
        // needs the key in this dictionary.
        return (string)mSettingsOverride["WorkflowCompiledDir"];
      }
    }

    /// <summary>
    /// String routed through Server or the "ADPassword" entry, passed through unchanged on either
    /// path.
    /// </summary>
    public static string ADPassword
    {
      get
      {
        if (mSettingsOverride == null)
          return Server.ADPassword;
        return (string)mSettingsOverride["ADPassword"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ADPassword"))
            mSettingsOverride["ADPassword"] = value;
          else
            mSettingsOverride.Add("ADPassword", value);
        }
        else
          Server.ADPassword = value;
      }
    }

    /// <summary>
    /// String routed through Server or the "ElasticsearchPassword" entry, passed through unchanged.
    /// </summary>
    public static string ElasticsearchPassword
    {
      get
      {
        if (mSettingsOverride == null)
          return Server.ElasticsearchPassword;
        return (string)mSettingsOverride["ElasticsearchPassword"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("ElasticsearchPassword"))
            mSettingsOverride["ElasticsearchPassword"] = value;
          else
            mSettingsOverride.Add("ElasticsearchPassword", value);
        }
        else
          Server.ElasticsearchPassword = value;
      }
    }
      
    /// <summary>
    /// String routed through Server or the "ConnectionString" entry; nothing here parses it or
    /// opens a connection.
    /// </summary>
    public static string ConnectionString
    {
      get
      {
        if( mSettingsOverride == null )
          return Server.ConnectionString;
        return (string)mSettingsOverride["ConnectionString"];
      }
      set
      {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("ConnectionString"))
            mSettingsOverride["ConnectionString"] = value;
          else
            mSettingsOverride.Add("ConnectionString", value);
        }
        else
          Server.ConnectionString = value;
      }
    }

    /// <summary>
    /// String routed through Server or the "MCCConnectionString" entry, under a key separate from
    /// ConnectionString.
    /// </summary>
    public static string MCCConnectionString {
      get {
        if( mSettingsOverride == null )
          return Server.MCCConnectionString;
        return (string)mSettingsOverride["MCCConnectionString"];
      }
      set {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("MCCConnectionString"))
            mSettingsOverride["MCCConnectionString"] = value;
          else
            mSettingsOverride.Add("MCCConnectionString", value);
        }
        else
          Server.MCCConnectionString = value;
      }
    }

    /// <summary>
    /// String routed through Server or the "LanguageCode" entry; no culture lookup is done here.
    /// </summary>
    public static string LanguageCode {
      get {
        if (mSettingsOverride == null)
          return Server.LanguageCode;
        return (string)mSettingsOverride["LanguageCode"];
      }
      set {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("LanguageCode"))
            mSettingsOverride["LanguageCode"] = value;
          else
            mSettingsOverride.Add("LanguageCode", value);
        }
        else
          Server.LanguageCode = value;
      }
    }
  }

  /// <summary>
  /// Wraps only the Installed flag of ArchiveServer, using the same override pattern with its own
  /// dictionary field.
  /// </summary>
  public static class SettingsArchiveWrapper
  {
    /// <summary>
    /// Independent of the other wrappers' override fields; null keeps reads and writes on
    /// ArchiveServer.
    /// </summary>
    private static IDictionary<string, object> mSettingsOverride = null;

    public static void SetOverride(IDictionary<string, object> aSettingsOverride)
    {
      mSettingsOverride = aSettingsOverride;
    }

    /// <summary>
    /// In override mode this reads the "Installed" key, so a dictionary shared with another wrapper
    /// yields the same flag for both.
    /// </summary>
    public static bool Installed
    {
      get
      {
        if (mSettingsOverride == null)
          return ArchiveServer.Installed;
        return (bool)mSettingsOverride["Installed"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("Installed"))
            mSettingsOverride["Installed"] = value;
          else
            mSettingsOverride.Add("Installed", value);
        }
        else
          ArchiveServer.Installed = value;
      }
    }
  }

  /// <summary>
  /// Wraps only the Installed flag of RemoteServer, with its own override field.
  /// </summary>
  public static class SettingsRemoteServerWrapper
  {
    private static IDictionary<string, object> mSettingsOverride = null;

    public static void SetOverride(IDictionary<string, object> aSettingsOverride)
    {
      mSettingsOverride = aSettingsOverride;
    }

    /// <summary>
    /// Boolean routed through RemoteServer or the "Installed" entry; the override value must be a
    /// boxed bool.
    /// </summary>
    public static bool Installed
    {
      get
      {
        if (mSettingsOverride == null)
          return RemoteServer.Installed;
        return (bool)mSettingsOverride["Installed"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("Installed"))
            mSettingsOverride["Installed"] = value;
          else
            mSettingsOverride.Add("Installed", value);
        }
        else
          RemoteServer.Installed = value;
      }
    }
  }

  /// <summary>
  /// Wraps the Client flags, with its own override field that is set apart from the other wrappers.
  /// </summary>
  public static class SettingsClientWrapper
  {
    private static IDictionary<string, object> mSettingsOverride = null;

    public static void SetOverride(IDictionary<string, object> aSettingsOverride)
    {
      mSettingsOverride = aSettingsOverride;
    }

    /// <summary>
    /// Boolean routed through Client or the "Installed" entry.
    /// </summary>
    public static bool Installed
    {
      get
      {
        if (mSettingsOverride == null)
          return Client.Installed;
        return (bool)mSettingsOverride["Installed"];
      }
      set
      {
        if (mSettingsOverride != null)
        {
          if (mSettingsOverride.ContainsKey("Installed"))
            mSettingsOverride["Installed"] = value;
          else
            mSettingsOverride.Add("Installed", value);
        }
        else
          Client.Installed = value;
      }
    }

    /// <summary>
    /// Boolean routed through Client or the "RememberCredentials" entry; in override mode a missing
    /// key throws rather than defaulting.
    /// </summary>
    public static bool RememberCredentials {
      get {
        if( mSettingsOverride == null )
          return Client.RememberCredentials;
        return (bool)mSettingsOverride["RememberCredentials"];
      }
      set {
        if( mSettingsOverride != null )
        {
          if (mSettingsOverride.ContainsKey("RememberCredentials"))
            mSettingsOverride["RememberCredentials"] = value;
          else
            mSettingsOverride.Add("RememberCredentials", value);
        }
        else
          Client.RememberCredentials= value;
      }
    }
  }
}
