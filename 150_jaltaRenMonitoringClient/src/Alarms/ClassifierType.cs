using System.ComponentModel;

namespace jaltaRen.Monitoring.Client.Alarms
{
   /// <summary>
   /// What kind of classifier is associated with this configuration?
   /// The alert will be raised in the UI (highlighted) 
   /// if the type is appropriate given the overall context of the alert overview.
   /// 
   /// For example, if the config is a MediaServer alarm,
   /// and the alert overview is a Machine monitoring service,
   /// then we shouldn't display that alarm
   /// </summary>
   [TypeConverter ( typeof ( LocalizedEnumConverter ) )]
   public enum ClassifierType
   {
      /// <summary>
      /// No DataContract attribute here, so the names and order are the only contract; keep them
      /// stable.
      /// </summary>
      Machine,
      MediaServer,
      General,
      MachineRegisteredServices,
      // The classifier the alarm configuration starts with; it had no member.
      PingMonitor,
      // The classifiers the backup transformers (122) write for the alarms they create.
      Counter,
      CounterWithSchedule,
      None,
      Instance,
      System,
      External,
      ScriptRunner,
   }
}
