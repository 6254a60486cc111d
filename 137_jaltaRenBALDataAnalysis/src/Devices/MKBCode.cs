/*
 * Represents a make-busy reason code as a device tied to an optional site, and sorts its ID
 * against a fixed set of reserved string codes. The instance checks compare the device's own ID.
 * The static members expose the same reserved values to callers that only hold a raw code string.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class MKBCode: Device
    {
        /// <summary>
        /// The reserved codes are the strings "0" through "-6". Each comparison below is plain
        /// string equality, so "-1" matches but " -1" or "01" does not.
        /// </summary>
        public const string NO_MAKE_BUSY_CODE = "0";
        public const string SYSTEM_MKB_CODE = "-1";
        public const string RESEIZETIMER_MKBSYCODE = "-2";
        public const string PF_WORKTIMER_MKBSYCODE = "-3";
        public const string MKB_IS_OVERLOADED_CODE = "-4";
        public const string EXTERNAL_MKB_CODE = "-5";
        public const string EXTERNAL_MKB_ONCALL_CODE = "-6";

        public MKBCode(Guid pKey, string iD, string name, StatisticMgr deviceMgr,Guid? sitepkey)
            : base(DeviceTypes.MakeBusyReasonCode, pKey, null, iD, name, deviceMgr)
        {
            // The site key may be null. It is only stored here, not checked.
            Site = sitepkey;
        }
        public bool IsDefaultMKBCode { get { return (NO_MAKE_BUSY_CODE == base.ID); }  }
        public bool IsExternalBusyCode { get { return (EXTERNAL_MKB_CODE == base.ID); } }
        public bool IsExternalBusyInCallCode { get { return (EXTERNAL_MKB_ONCALL_CODE == base.ID); } }
        /// <summary>
        /// This is the only check that also accepts the literal ID "SM". A device with that ID
        /// counts as a system code even though IsPredefinedCode("SM") returns false.
        /// </summary>
        public bool IsSystemMKBCode { get { return ((SYSTEM_MKB_CODE == base.ID) || ("SM" == base.ID)); } }
        public bool IsReseizeTimerCode { get { return (ID == RESEIZETIMER_MKBSYCODE); } }
        public bool IsPFWorkTimerCode { get { return (ID == PF_WORKTIMER_MKBSYCODE); } }
        public static string PFWorkTimerCode { get { return PF_WORKTIMER_MKBSYCODE; } }
        public static string EHDAReseizeTimerCode { get { return RESEIZETIMER_MKBSYCODE; } }
        public bool IsOverloadedCode { get { return (ID == MKB_IS_OVERLOADED_CODE); } }
        public static string OverloadedCode { get { return MKB_IS_OVERLOADED_CODE; } }
        public static string SystemMakeBusyCode { get { return SYSTEM_MKB_CODE; } }
        public static string ExternalBusyCode { get { return EXTERNAL_MKB_CODE; } }
        public static string ExternalBusyInCallCode { get { return EXTERNAL_MKB_ONCALL_CODE; } }
        public Guid? Site { get; protected set; }

        /// <summary>
        /// Returns true for exactly the seven reserved constants. A null code matches none of them
        /// and returns false.
        /// </summary>
        public static bool IsPredefinedCode(string code)
        {
            return (code == NO_MAKE_BUSY_CODE ||
                code == SYSTEM_MKB_CODE ||
                code == RESEIZETIMER_MKBSYCODE ||
                code == PF_WORKTIMER_MKBSYCODE ||
                code == MKB_IS_OVERLOADED_CODE ||
                code == EXTERNAL_MKB_CODE ||
                code == EXTERNAL_MKB_ONCALL_CODE);
        }
    }
}
