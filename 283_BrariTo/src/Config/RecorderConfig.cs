/*
 * Loads the "recorder" section from an exe-style configuration file at any path and exposes it as
 * a two-level tree. At the top is a RecorderGroup of LogicalRecorder elements keyed by integer id.
 * Each LogicalRecorder holds PhysicalRecorder elements keyed by IP address, with optional user
 * name and password. GetConfig maps the path, opens it and casts the section. Each collection
 * builds its children through CreateNewElement and identifies them through GetElementKey. The list
 * properties copy the current elements out through interface types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using static BrariTo.CTI.CTICmds;

namespace BrariTo.Config {
  public class RecorderConfig : ConfigurationSection, IRecorderConfig {
    /// <summary>
    /// The private accessor reads the "recorders" child element by its configuration name, and
    /// Recorders below hands out that same object through its interface type.
    /// </summary>
    [ConfigurationProperty("recorders")]
    private RecorderGroup _Recorders { get { return (RecorderGroup)this["recorders"]; } }

    public IRecorderGroup Recorders { get { return _Recorders; } }

    /// <summary>
    /// Held in memory only: it has no ConfigurationProperty attribute, so GetConfig never fills it
    /// from the file.
    /// </summary>
    public CTI_SUPPORTED_FEATURES SupportedFeatures { get; set; }



    #region Retrieval Methods

    public static RecorderConfig GetConfig(string configFilepath) {
      RecorderConfig myConfig = null;

      // Get a config object to the specified file.
      System.Configuration.ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
      configFile.ExeConfigFilename = configFilepath;

      System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(
          configFile,
          ConfigurationUserLevel.None);

      // The as cast yields null when the file has no "recorder" section or the section is of
      // another type, so callers must check the result.
      myConfig = config.GetSection("recorder") as RecorderConfig;

      return myConfig;
    }

    #endregion




  }

  // RecorderGroup 
  // main collection of elements
  [ConfigurationCollection(typeof(LogicalRecorder), CollectionType = ConfigurationElementCollectionType.AddRemoveClearMap)]
  public class RecorderGroup : ConfigurationElementCollection, IRecorderGroup {
    protected override ConfigurationElement CreateNewElement() {
      return new LogicalRecorder();
    }

    protected override Object GetElementKey(ConfigurationElement element) {
      // Logical recorders are keyed by their integer Id, so add, remove and clear entries in the
      // file match on that value.
      return ((LogicalRecorder)element).Id;
    }


    /// <summary>
    /// Builds a new list on each read, so changes to the returned list leave the configuration
    /// collection as it is.
    /// </summary>
    public List<ILogicalRecorder> LogicalRecorders { get { return this.Cast<ILogicalRecorder>().ToList(); } }
  }

  // LogicalRecorder
  // a collection of ElementConfigs
  [ConfigurationCollection(typeof(PhysicalRecorder), CollectionType = ConfigurationElementCollectionType.AddRemoveClearMap)]
  public class LogicalRecorder : ConfigurationElementCollection, ILogicalRecorder {
    /// <summary>
    /// Required; the getter turns the stored value into a string and parses it back as an int.
    /// </summary>
    [ConfigurationProperty("logicalRecorderId", IsRequired = true)]
    public int Id { get { return int.Parse(this["logicalRecorderId"].ToString()); } set { this["logicalRecorderId"] = value; } }

    protected override ConfigurationElement CreateNewElement() {
      return new PhysicalRecorder();
    }

    protected override Object GetElementKey(ConfigurationElement element) {
      // Within one logical recorder, physical recorders are keyed by their IP address string.
      return ((PhysicalRecorder)element).IpAddress;
    }


    public List<IPhysicalRecorder> PhysicalRecorders { get { return this.Cast<IPhysicalRecorder>().ToList(); } }
  }

  public class PhysicalRecorder : ConfigurationElement, IPhysicalRecorder {
    [ConfigurationProperty("recorderIpAddress", IsRequired = true)]
    public string IpAddress { get { return this["recorderIpAddress"] as string; } set { this["recorderIpAddress"] = value; } }

    /// <summary>
    /// Optional; when the attribute is absent from the file, the declared default is returned.
    /// </summary>
    [ConfigurationProperty("userName", IsRequired = false, DefaultValue = "admin")]
    public string UserName { get { return this["userName"] as string; } set { this["userName"] = value; } }

    [ConfigurationProperty("password", IsRequired = false, DefaultValue="recorder")]
    public string Password { get { return this["password"] as string; } set { this["password"] = value; } }
  }
}
