using System;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// Resource Workload exclusion, hold
    /// </summary>
    public class EmployeeWorkLoadInformation
    {
        /// <summary>
        /// Is the resource excluded due to Workload for Voice?
        /// </summary>
        public Boolean IsExcludedForVoice { get; set; }

        /// <summary>
        /// Is the resource excluded due to Workload for Chat?
        /// </summary>
        public Boolean IsExcludedForChat { get; set; }

        /// <summary>
        /// Is the resource excluded due to Workload for Email?
        /// </summary>
        public Boolean IsExcludedForEmail { get; set; }

        /// <summary>
        /// Is the resource excluded due to Workload for OpenMedia?
        /// </summary>
        public Boolean IsExcludedForOpenMedia { get; set; }

        /// <summary>
        /// Is the resource excluded due to Workload for SMS?
        /// </summary>
        public Boolean IsExcludedForSMS { get; set; }

        /// <summary>
        /// Is the resource on hold in Workload table for Voice?
        /// </summary>
        public Boolean IsOnHoldForVoice { get; set; }

        /// <summary>
        /// Is the resource on hold in Workload table for Chat?
        /// </summary>
        public Boolean IsOnHoldForChat { get; set; }

        /// <summary>
        /// Is the resource on hold in Workload table for Email?
        /// </summary>
        public Boolean IsOnHoldForEmail { get; set; }

        /// <summary>
        /// Is the resource on hold in Workload table for OpenMedia?
        /// </summary>
        public Boolean IsOnHoldForOpenMedia { get; set; }

        /// <summary>
        /// Is the resource on hold in Workload table for SMS?
        /// </summary>
        public Boolean IsOnHoldForSMS { get; set; }

        /// <summary>
        /// All ten flags start as false, because that is the default for Boolean, so a new instance
        /// means the resource is neither excluded nor on hold for any channel until a caller sets a
        /// flag. The exclusion and hold flags are independent; nothing here stops both being true
        /// for one channel, or keeps channels in step. Declaring this constructor keeps a public
        /// parameterless one even if other constructors are added.
        /// </summary>
        public EmployeeWorkLoadInformation()
        {

        }


    }
}
