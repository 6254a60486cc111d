/*
 * Describes one configured alarm for WCF transfer. It holds the alarm's id, name and data source
 * path, its classifier type and thresholds, and its enabled flag and EnableOn time. It also holds
 * whether actions execute on value change and a list of disabled classifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.Alarms.Configuration
{
   [DataContract ( Namespace = "http://jaltaRen.com/Alarms/" )]
   public class AlarmConfiguration
   {
      /// <summary>
      /// This parameterless constructor leaves Thresholds and DisabledClassifiers null.
      /// </summary>
      public AlarmConfiguration()
      { }

      public AlarmConfiguration ( Guid aId, string aName, string aDataSourcePath, ClassifierType aClassifierType, IEnumerable<Threshold<double>> aThresholds, bool aEnabled, DateTimeOffset aEnableOn, bool aExecuteActionsOnValueChange, IEnumerable<string> aDisabledClassifiers)
      {
         Id = aId;
         Name = aName;
         DataSourcePath = aDataSourcePath;
         // A null sequence becomes an empty list. Otherwise ToList copies the items into a new
         // list, so later changes to the caller's collection do not show up here.
         Thresholds = aThresholds == null ? new List<Threshold<double>>() : aThresholds.ToList ();
         Enabled = aEnabled;
         EnableOn = aEnableOn;
         ExecuteActionsOnValueChange = aExecuteActionsOnValueChange;
         // Uses the same null-to-empty rule as Thresholds.
         DisabledClassifiers = aDisabledClassifiers == null ? new List<string> () : aDisabledClassifiers.ToList ();
         ClassifierType = aClassifierType;
      }

      [DataMember]
      public Guid Id
      { get; set; }

      [DataMember]
      public string DataSourcePath
      { get; set; }

      [DataMember]
      public string Name
      { get; set; }
      
      [DataMember]
      public List<Threshold<double>> Thresholds
      { get; set; }

      [DataMember]
      public bool Enabled
      { get; set; }

      [DataMember]
      public DateTimeOffset EnableOn
      { get; set; }

      [DataMember]
      public bool ExecuteActionsOnValueChange
      { get; set; }

      [DataMember]
      public List<string> DisabledClassifiers
      { get; set; }

      [DataMember]
      public ClassifierType ClassifierType
      { get; set; }
   }
}
