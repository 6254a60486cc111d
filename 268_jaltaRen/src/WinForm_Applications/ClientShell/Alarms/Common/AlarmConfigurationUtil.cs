/*
 * Declares an empty utility class and a property bag that groups everything an alarm configuration
 * works with, from devices and performance variables to existing, allowed and default alarms. The
 * bag has no logic; callers set and read its properties directly.
 */
using System.Collections.Generic;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Monitoring;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Alarms.Client;

namespace jaltaRen.WinForm_Applications.ClientShell.Alarms.Common
{
    public class AlarmConfigurationUtil
    {
    }

    public class AlarmConfigurationData
    {
        public List<DeviceIDItem> DeviceItems { get; set; }
        public PerformanceVariable[] PerformanceVariables { get; set; }
        public AlarmItemCollection AlarmCollection { get; set; }
        public List<AlarmActionType> AllowedAlarms { get; set; }
        public AlarmItem DefaultAlarm { get; set; }
        public VariableValueMappings ValueMapping { get; set; }
        public eVARIABLE_TYPE VariableType { get; set; }
        /// <summary>
        /// Callback used to create new alarm items. Nothing here calls it, so whoever fills this
        /// object supplies it.
        /// </summary>
        public CreateAlarmItemHandler AlarmCreateHandler { get; set; }
    }
}
