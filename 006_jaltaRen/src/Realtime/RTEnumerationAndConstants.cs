/*
 * Collects the fixed string names of the realtime tasks as public constants, one for each
 * statistics view.
 */
namespace jaltaRen.Realtime
{
    /// <summary>
    /// Holds only const members. Their values are copied into calling assemblies at compile time,
    /// so a changed value takes effect in another assembly only after that assembly is rebuilt.
    /// </summary>
    public class RTEnumerationAndConstants
    {
        /// <summary>
        /// Each value is the view name with a Task suffix, and no two values are the same.
        /// </summary>
        public const string c_AGENTSTATEBYPOSITION_TASK = "AgentStateByPositionTask";
        public const string c_EMPLOYEESTATEBYPOSITION_TASK = "EmployeeStateByPositionTask";
        public const string c_EXTENSIONSTATEBYPOSITION_TASK = "ExtensionStateByPositionTask";
        public const string c_AGENTSTATEBYTIME_TASK = "AgentStateByTimeTask";
        public const string c_EMPLOYEESTATEBYTIME_TASK = "EmployeeStateByTimeTask";
        public const string c_EXTENSIONSTATEBYTIME_TASK = "ExtensionStateByTimeTask";
        public const string c_AGENTSHIFT_TASK = "AgentShiftTask";
	    public const string c_QUEUEBYPERIOD_TASK = "QueueByPeriodTask";
        public const string c_QUEUENOW_TASK = "QueueNowTask";
        public const string c_QUEUEGROUPNOW_TASK = "QueueGroupNowTask";
        public const string c_CALLCOUNT_TASK = "CallCountTask";
        public const string c_SERVICELEVEL_TASK = "ServiceLevelTask";
        public const string c_QUEUESTATUS_TASK = "QueueStatusTask";
        public const string c_MULTIMEDIA_TASK = "MultimediaTask";
        public const string c_QUEUE_PERFORMANCE_TASK = "QueuePerformanceTask";

    } // RTEnumerationAndConstants
} // End of jaltaRen.Realtime namespace.
