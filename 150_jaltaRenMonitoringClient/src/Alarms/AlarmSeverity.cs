/*
 * Defines the alarm severity levels carried by the alarm data contracts; Unknown through Critical
 * take the implicit values 0 to 4, and the rest are numbered explicitly.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.Alarms
{
   [DataContract ( Namespace = "http://jaltaRen.com/Alarms/" )]
   [TypeConverter ( typeof ( LocalizedEnumConverter ) )]
   public enum AlarmSeverity
   {
      [EnumMember]
      Unknown,

      [EnumMember]
      Normal,

      [EnumMember]
      Minor,

      [EnumMember]
      Major,

      [EnumMember]
      Critical,
      Info = 5,
      Severe = 6,
      None = 7,
      Clear = 8,
   }
}
