/*
 * Rewrites an Elasticsearch logging.yml file in place. The file is loaded into a YAML node tree,
 * and the console output is removed from rootLogger. Then four named file appenders are switched
 * to rollingFile, with default size and backup limits and without a datePattern. The edited tree
 * is serialized back over the same file. All edits act on the one root mapping, and the file is
 * written only when an appender mapping exists.
 */
using System;
using System.IO;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using YamlDotNet.RepresentationModel;
using YamlDotNet.Serialization;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
  public class ElasticsearchLoggingYamlWrapper : IElasticsearchLoggingYamlWrapper
  {
    #region Public Methods

    public void ConfigureElasticsearchLogging(string loggingFilePath)
    {
      Logger.Log(Level.Info, "Updating Elasticsearch logging.yml file..");

      YamlStream yaml = new YamlStream();
      Logger.Log(Level.Info, "Loading logging.yml file from: {0}", loggingFilePath);
      // The whole file is parsed before any change; a missing file or invalid YAML throws to the
      // caller.
      using (StreamReader sr = new StreamReader(loggingFilePath))
      {
        yaml.Load(sr);
      }

      if (yaml.Documents != null)
      {
        // Only the first YAML document is edited; an empty file has no documents, so nothing is
        // written.
        YamlDocument doc = yaml.Documents.FirstOrDefault();

        if (doc != null)
        {
          YamlMappingNode root = doc.RootNode as YamlMappingNode;

          // Remove "console" from rootLogger
          Logger.Log(Level.Info, "Removing console from root logging settings in logging.yml file..");
          RemoveConsoleFromRootLogger(root);

          YamlScalarNode appender = FindChild(root, "appender");
          YamlNode appenderNode = null;

          if (appender != null)
          {
            // Find appender children
            root.Children.TryGetValue(appender, out appenderNode);
            YamlMappingNode appenderRoot = appenderNode as YamlMappingNode;

            // If there is no appender mapping, the file is not written, so the rootLogger edit
            // above is not kept either.
            if (appenderRoot != null)
            {
              // Update "file" appender to rollingFile
              Logger.Log(Level.Info, "Updating file appender rollingFile in logging.yml file..");
              UpdateAppenderTypeToRollingFile(appenderRoot, "file");

              // Update "deprecation_log_file" appender to rollingFile
              Logger.Log(Level.Info, "Updating deprecation_log_file appender to rollingFile type in logging.yml file..");
              UpdateAppenderTypeToRollingFile(appenderRoot, "deprecation_log_file");

              // Update "index_search_slow_log_file" appender to rollingFile
              Logger.Log(Level.Info, "Updating index_search_slow_log_file appender to rollingFile type in logging.yml file..");
              UpdateAppenderTypeToRollingFile(appenderRoot, "index_search_slow_log_file");

              // Update "index_indexing_slow_log_file" appender to rollingFile
              Logger.Log(Level.Info, "Updating index_indexing_slow_log_file appender to rollingFile type in logging.yml file..");
              UpdateAppenderTypeToRollingFile(appenderRoot, "index_indexing_slow_log_file");

              // Serialize root to yaml
              var serializer = new SerializerBuilder().Build();
              // Only the node tree is written back, so anything the tree does not hold, such as
              // the original comments, is not kept.
              string yamlOutput = serializer.Serialize(root);

              // Overwrites the original file; no backup copy is made.
              System.IO.File.WriteAllText(loggingFilePath, yamlOutput);
            }
          }
        }
      }
      else
      {
        Logger.Log(Level.Info, "Unable to parse logging.yml file: {0}", loggingFilePath);
      }
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Edits the rootLogger scalar text, such as "INFO, console, file", instead of removing a node.
    /// </summary>
    private void RemoveConsoleFromRootLogger(YamlMappingNode root)
    {
      YamlScalarNode root_logger = FindChild(root, "rootLogger");

      YamlNode rootLoggerNode = null;

      if (root_logger != null)
      {
        // Find rootLogger children
        root.Children.TryGetValue(root_logger, out rootLoggerNode);
        YamlScalarNode rootLoggerScalarNode = rootLoggerNode as YamlScalarNode;

        // This node is the "console" node inside rootLogger. Verify that it exists before removing it.
        if ( rootLoggerScalarNode != null && rootLoggerScalarNode.Value.Contains(" console,") )
        {
          // remove the node from root YamlMappingNode "rootLogger"
          rootLoggerScalarNode.Value = rootLoggerScalarNode.Value.Replace(" console,", "");
        }
        else if (rootLoggerScalarNode != null && rootLoggerScalarNode.Value.Contains("console,"))
        {
          // remove the node from root YamlMappingNode "rootLogger"
          rootLoggerScalarNode.Value = rootLoggerScalarNode.Value.Replace("console,", "");
        }
        else if (rootLoggerScalarNode != null && rootLoggerScalarNode.Value.Contains(" console"))
        {
          // remove the node from root YamlMappingNode "rootLogger"
          rootLoggerScalarNode.Value = rootLoggerScalarNode.Value.Replace(" console", "");
        }
        else if (rootLoggerScalarNode != null && rootLoggerScalarNode.Value.Contains("console"))
        {
          // remove the node from root YamlMappingNode "rootLogger"
          rootLoggerScalarNode.Value = rootLoggerScalarNode.Value.Replace("console", "");
        }
      }
    }

    /// <summary>
    /// Returns the first scalar key whose text equals nodeName exactly, case-sensitively;
    /// non-scalar keys are skipped, and null is returned when nothing matches.
    /// </summary>
    private YamlScalarNode FindChild(YamlMappingNode root, string nodeName)
    {
      return root.Children.Keys.OfType<YamlScalarNode>().FirstOrDefault(ysn => ysn.Value == nodeName);
    }

    /// <summary>
    /// Changes nothing unless the named appender exists as a mapping with a "type" key; when it
    /// does, existing maxFileSize and maxBackupIndex values are kept, so running it again adds no
    /// duplicates.
    /// </summary>
    public void UpdateAppenderTypeToRollingFile(YamlMappingNode appenderRoot, string appenderName)
    {
      YamlScalarNode type;
      type = FindChild(appenderRoot, appenderName);

      if (type != null)
      {
        YamlNode typeNode = null;
        if (appenderRoot.Children.TryGetValue(type, out typeNode))
        {
          YamlMappingNode typeRoot = typeNode as YamlMappingNode;

          if (typeRoot != null)
          {
            // update type to rollingFile
            YamlScalarNode fileType = FindChild(typeRoot, "type");
            if (fileType != null)
            {
              YamlNode fileTypeNode = null;
              typeRoot.Children.TryGetValue(fileType, out fileTypeNode);
              YamlScalarNode fileTypeScalarNode = fileTypeNode as YamlScalarNode;

              if (fileTypeScalarNode != null && fileTypeScalarNode.Value != "rollingFile")
              {
                fileTypeScalarNode.Value = "rollingFile";
              }

              if (!typeRoot.Children.ContainsKey(new YamlScalarNode("maxFileSize")))
              {
                typeRoot.Children.Add(new YamlScalarNode ("maxFileSize"), new YamlScalarNode("10MB"));
              }

              if (!typeRoot.Children.ContainsKey(new YamlScalarNode("maxBackupIndex")))
              {
                typeRoot.Children.Add(new YamlScalarNode("maxBackupIndex"), new YamlScalarNode("10"));
              }

              // datePattern is dropped, presumably because it belongs to the date-based file
              // appender and not to rollingFile.
              YamlScalarNode datePattern = FindChild(typeRoot, "datePattern");
              if (datePattern != null)
              {
                typeRoot.Children.Remove(datePattern);
              }
            }
          }
        }
      }
    }

    #endregion
  }
}
