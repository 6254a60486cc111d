/*
 * Builds a read-only licence summary once, in the constructor, from per-feature maximum counts,
 * two status codes and two expiry dates. Each feature flag comes from testing whether its maximum
 * is above zero, and a few combined flags (voice-only, cost-allocation-only, multimedia) come from
 * several counts together. Expiry flags and day counts use the clock at construction time and are
 * not recalculated later, so an instance kept alive past an expiry date keeps reporting its old
 * state. The properties mostly return these stored fields; IsDemoLicense, IsLicensed, IsDebug,
 * IsLicenseNotActivated and IsLicensedForCostAllocationWithVoice instead read status codes or
 * other properties.
 */
using System;
using jaltaRen.Common;

namespace jaltaRen.Enterprise.Business
{
    public class LicenseInfo
    {
        #region Private_Fields
        private int _DaysRemainingBeforeWarrantyExpirey;
        private int _DaysRemainingBeforeExpirey;
        private bool _IsOnlyVoiceEnterprise;
        private bool _IsOnlyCostAllocationEnterprise;
        private bool _IsLicensedForCostAllocationWithVoice;
        private bool _IsLicensedForChat;
        private bool _IsLicensedForEMail;
        private bool _IsLicensedForFax;
        private bool _IsLicensedForKnowledgeBase;
        private bool _IsLicensedForWebCollaboration;
        private bool _IsLicensedForVoiceMiTAI;
        private bool _IsLicensedForVoice;
        private bool _IsLicensedForiQueue;
        private bool _IsMultimediaEnterprise;
        private bool _IsLicensedFor6120;
        /// <summary>
        /// Status code rather than a flag: IsDemoLicense is true only for 1 and
        /// IsLicenseNotActivated only for 2, while any nonzero value turns on the demo-expiry check
        /// in the constructor.
        /// </summary>
        private int _IsDemo;
        private DateTime _DemoExpiresDate;
        private bool _DemoIsExpired;
        private bool _IsWarrantyExpired;
        private DateTime _LicenseMaintenanceExpires;
        private int _LicensesUsed;
        private int _LicensesRemaining;
        private int _LicensesPurchased;
        /// <summary>
        /// Status code: 1 makes IsLicensed true and -1 makes IsDebug true; any other value leaves
        /// both false.
        /// </summary>
        private int _IsLicensed;
        private bool _IsLicensedForCostAllocation;
        private bool _IsLicensedFor6125;
        private int _Max6110Employees;
        private int _Max6120Employees;
        #endregion

        #region Constructors
        /// <summary>
        /// Every maximum is treated only as zero or positive. iMaxCostAllocationEmployees feeds
        /// only the multimedia count, and iMaxVoiceMaIAI feeds only the MiTAI flag.
        /// </summary>
        public LicenseInfo(int iMaxEmail, int iMaxFax, int iMaxKnowledgeBase, int iMaxChat, int iMaxWebColloboration, int iMaxVoiceMaIAI, int iMaxVoice, int iMaxiQueue, int iMax6120Employees, int iIsDemo, DateTime datDemoExpiresDate, DateTime LicenseMaintenanceExpires, int iLicensesPurchased, int iLicensesUsed, int iIsLicensed, int iMaxCostAllocationEmployees, int iMaxCostAllocationMediaServers, bool bIsLicensedFor6125, int iMax6110Employees)
        {
            _Max6120Employees = iMax6120Employees;
            _Max6110Employees = iMax6110Employees;
            _IsLicensedFor6125 = bIsLicensedFor6125;

            _IsDemo = iIsDemo;
            _IsLicensed = iIsLicensed;
            _DemoExpiresDate = datDemoExpiresDate;
            _LicenseMaintenanceExpires = LicenseMaintenanceExpires;

            // True when all the listed non-voice maxima are zero. iMaxVoice is not tested, so a
            // licence with every count at 0 is still reported as voice-only.
            _IsOnlyVoiceEnterprise = (iMaxEmail == 0) & (iMaxFax == 0) & (iMaxKnowledgeBase == 0) & (iMaxChat == 0) & (iMaxWebColloboration == 0) & (iMaxCostAllocationMediaServers == 0) & (iMax6120Employees == 0) & (iMaxiQueue == 0);
            // Requires cost-allocation media servers above zero and no 6110 employees. iMaxVoice
            // and iMaxiQueue are not part of this test.
            _IsOnlyCostAllocationEnterprise = (iMaxEmail == 0) & (iMaxFax == 0) & (iMaxKnowledgeBase == 0) & (iMaxChat == 0) & (iMaxWebColloboration == 0) & (iMaxCostAllocationMediaServers > 0) & (iMax6120Employees == 0) & (iMax6110Employees == 0);
            _IsLicensedForCostAllocation = iMaxCostAllocationMediaServers > 0;
            _IsLicensedForChat = iMaxChat > 0;
            _IsLicensedForEMail = iMaxEmail > 0;
            _IsLicensedForFax = iMaxFax > 0;
            _IsLicensedForKnowledgeBase = iMaxKnowledgeBase > 0;
            _IsLicensedForWebCollaboration = iMaxWebColloboration > 0;
            _IsLicensedForVoiceMiTAI = iMaxVoiceMaIAI > 0;
            // Voice needs both counts to be positive: for example, iMaxVoice 10 with
            // iMax6110Employees 0 gives false, which also keeps voice out of the multimedia count.
            _IsLicensedForVoice = (iMaxVoice > 0) & (iMax6110Employees > 0);
            _IsLicensedForiQueue = iMaxiQueue > 0;
            _IsLicensedFor6120 = iMax6120Employees > 0;
            _LicensesPurchased = iLicensesPurchased;
            _LicensesUsed = iLicensesUsed;
            // Can be negative when more licences are used than purchased: 5 purchased and 7 used
            // gives -2.
            _LicensesRemaining = _LicensesPurchased - _LicensesUsed;

            // Counts how many kinds of media are enabled. Voice is counted through the combined
            // voice flag, and MiTAI and cost-allocation media servers are not counted. With email
            // 5 and chat 3 the count is 2, so the licence is multimedia; email alone gives 1,
            // which is not multimedia.
            int iMediaCount = default(int);
            if (iMaxEmail > 0)
                iMediaCount++;
            if (iMaxFax > 0)
                iMediaCount++;
            if (iMaxKnowledgeBase > 0)
                iMediaCount++;
            if (iMaxChat > 0)
                iMediaCount++;
            if (iMaxWebColloboration > 0)
                iMediaCount++;
            if(_IsLicensedForVoice)
                iMediaCount++;
            if (iMaxiQueue > 0)
                iMediaCount++;
            if (iMax6120Employees > 0)
                iMediaCount++;
            if (iMaxCostAllocationEmployees > 0)
                iMediaCount++;
            _IsMultimediaEnterprise = iMediaCount > 1;

            // Also runs for code 2. It compares the full current timestamp with the expiry value,
            // so the demo is only expired once that exact moment has passed.
            if (_IsDemo != 0)
            {
                _DemoIsExpired = (DateTime.Compare(DateTime.Now, _DemoExpiresDate) > 0);
            }
            else
            {
                _DemoIsExpired = false;
            }
            // Checked whatever the demo code is, using the same timestamp comparison.
            _IsWarrantyExpired = (DateTime.Compare(DateTime.Now, _LicenseMaintenanceExpires) > 0);
            // Both calculations read the dates assigned above, so they must stay after those
            // assignments.
            CalculateDaysRemaining();
            CalculateDaysWarrantyRemaining();
        }
        #endregion

        private void CalculateDaysWarrantyRemaining()
        {
            TimeSpan ts = default(TimeSpan);
            // Subtracts today's midnight, not the current time, and TimeSpan.Days drops any
            // partial day. An expiry 2 days 18 hours after midnight gives 2, and an expiry at
            // 00:00 today gives 0 while IsWarrantyExpired is already true. The result turns
            // negative once the date has passed.
            ts = _LicenseMaintenanceExpires.Subtract(DateTime.Now.Date);
            _DaysRemainingBeforeWarrantyExpirey = ts.Days;
        }

        private void CalculateDaysRemaining()
        {
            TimeSpan ts = default(TimeSpan);
            // Runs even when the licence is not a demo, so the result then simply reflects
            // whatever demo date was passed in.
            ts = _DemoExpiresDate.Subtract(DateTime.Now.Date);
            _DaysRemainingBeforeExpirey = ts.Days;
        }

        #region publicProperties
        public int Max6120Employees
        {
            get
            {
                return _Max6120Employees;
            }
        }

        public int Max6110Employees
        {
            get
            {
                return _Max6110Employees;
            }
        }

        /// <summary>
        /// Is licensed for MiARD Live Agent(Sys 6.1.2.5 and above)
        /// </summary>
        public bool IsLicensedFor6125
        {
            get
            {
                return _IsLicensedFor6125;
            }
        }

        /// <summary>
        /// Licensed for CostAllocation with the multimedia with a Voice.
        /// </summary>
        public bool IsLicensedForCostAllocationWithVoice
        {
            get
            {
                // Recomputed on every read from the two public flags.
                return IsLicensedForCostAllocation && IsLicensedForVoice;
            }
        }

        public bool IsOnlyCostAllocationEnterprise
        {
            get
            {
                return _IsOnlyCostAllocationEnterprise;
            }
        }

        public int LicensesPurchased
        {
            get
            {
                return _LicensesPurchased;
            }
        }

        public int LicensesUsed
        {
            get
            {
                return _LicensesUsed;
            }
        }

        public int LicensesRemaining
        {
            get
            {
                return _LicensesRemaining;
            }
        }

        public bool IsLicensedForVoice
        {
            get
            {
                return _IsLicensedForVoice;
            }
        }

        public bool IsOnlyVoiceEnterprise
        {
            get
            {
                return _IsOnlyVoiceEnterprise;
            }
        }

        public bool IsLicensedForChat
        {
            get
            {
                return _IsLicensedForChat;
            }
        }

        public bool IsLicensedForEMail
        {
            get
            {
                return _IsLicensedForEMail;
            }
        }

        public bool IsLicensedForFax
        {
            get
            {
                return _IsLicensedForFax;
            }
        }

        public bool IsLicensedForKnowledgeBase
        {
            get
            {
                return _IsLicensedForKnowledgeBase;
            }
        }

        public bool IsLicensedForWebCollaboration
        {
            get
            {
                return _IsLicensedForWebCollaboration;
            }
        }

        public bool IsLicensedForVoiceMiTAI
        {
            get
            {
                return _IsLicensedForVoiceMiTAI;
            }
        }

        public bool IsLicensedForiQueue
        {
            get
            {
                return _IsLicensedForiQueue;
            }
        }

        public bool IsMultimediaEnterprise
        {
            get
            {
                return _IsMultimediaEnterprise;
            }
        }

        /// <summary>
        /// Returns the boolean boxed as object, so callers must cast it to bool to test it.
        /// </summary>
        public object IsLicensedFor6120
        {
            get
            {
                return _IsLicensedFor6120;
            }
        }

        public bool IsDemoLicense
        {
            get
            {
                return _IsDemo == 1;
            }
        }

        public bool IsLicensed
        {
            get
            {
                return _IsLicensed == 1;
            }
        }

        public bool IsDebug
        {
            get
            {
                return _IsLicensed == -1;
            }
        }

        /// <summary>
        /// Returns true if the license can be upgraded by running the FirstAidCLI utility
        /// </summary>
        public bool IsLicenseNotActivated
        {
            get
            {
                return _IsDemo == 2;
            }
        }

        public bool DemoIsExpired
        {
            get
            {
                return _DemoIsExpired;
            }
        }

        public int DaysRemainingBeforeExpirey
        {
            get
            {
                return _DaysRemainingBeforeExpirey;
            }
        }

        public bool IsWarrantyExpired
        {
            get
            {
                return _IsWarrantyExpired;
            }
        }

        public int DaysRemainingBeforeWarrantyExpirey
        {
            get
            {
                return _DaysRemainingBeforeWarrantyExpirey;
            }
        }

        public bool IsLicensedForCostAllocation
        {
            get
            {
                return _IsLicensedForCostAllocation;
            }
        }
        #endregion
    }

}
