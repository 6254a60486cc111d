/*
 * Extension methods on LicenseInformation decide whether each real-time monitor, and screen pop,
 * may be used. Most monitor checks refuse installations that are Business Reporter and/or
 * call-accounting only. Some use the narrower call-accounting-only test instead, and some add
 * feature flags on top. IsLicensedForMonitor maps a monitor's display name to the matching check,
 * and HasSupervisorLicense turns the supervisor license number into a yes or no.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    public static class LicenseExtensions
    {
        public static bool IsLicensedForPortMonitor(this LicenseInformation allocation)
        {
            // This simplifies to ElderixCC being licensed, since the IVR flag appears in both
            // branches, and not being Business Reporter or call-accounting only.
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly &&
                (allocation.IsLicensedForIVR && allocation.IsLicensedForElderixCC || (!allocation.IsLicensedForIVR && allocation.IsLicensedForElderixCC));
        }

        public static bool IsLicensedForCallbackMonitor(this LicenseInformation allocation)
        {
            // Requires the premium IVR license in particular; the plain IVR flag is not consulted.
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly && allocation.HasPremiumIvrLicense;
        }

        public static bool IsLicensedForVisualQueueMonitor(this LicenseInformation allocation, bool aHasEmployeeLicense, int aSupervisorLicense)
        {
            // Because && binds tighter than ||, this reads as (visual queue licensed and employee
            // license) or supervisor license, all under the Business Reporter and call-accounting
            // gate. Example: visual queue not licensed and aSupervisorLicense 3 gives true on a
            // full installation. aSupervisorLicense 0 with no employee license gives false.
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly && (allocation.IsLicensedForVisualQueue && aHasEmployeeLicense || HasSupervisorLicense(aSupervisorLicense));
        }

        public static bool IsLicensedForExtensionNowMonitor(this LicenseInformation allocation)
        {
            // These use the narrower call-accounting-only check, so a Business Reporter
            // installation can still use them if ElderixCC is licensed.
            return !allocation.IsCallAccountingOnly && allocation.IsLicensedForElderixCC;
        }

        public static bool IsLicensedForExtensionByPositionMonitor(this LicenseInformation allocation)
        {
            // Same test as IsLicensedForExtensionNowMonitor.
            return !allocation.IsCallAccountingOnly && allocation.IsLicensedForElderixCC;
        }

        public static bool IsLicensedForAdherenceDetailGridMonitor(this LicenseInformation allocation)
        {
            // Depends only on the real-time schedule adherence flag. Unlike most checks here,
            // being a Business Reporter or call-accounting-only installation does not by itself
            // refuse this monitor; the adherence timebar below works the same way.
            return allocation.IsLicensedForRealTimeScheduleAherence;
        }

        public static bool IsLicensedForAdherenceTimebarGridMonitor(this LicenseInformation allocation)
        {
            return allocation.IsLicensedForRealTimeScheduleAherence;
        }

        public static bool IsLicensedForEmployeeByPositionMonitor(this LicenseInformation allocation)
        {
            // This check, and every other check that has only the
            // !IsBusinessReporterAndOrCallAccountingOnly test, passes on any installation that is
            // neither Business Reporter nor call-accounting only. No feature flag is needed.
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForAgentStateByTimeMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForEmployeeStateByTimeMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForAgentShiftMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForQueueByPeriodMonitorMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForMultimediaEmployeeMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForMarqueeMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForQueueByPeriodChartMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForQueueGroupNowMonitorMonitor(this LicenseInformation allocation)
        {
            // Uses the narrower call-accounting-only test, so a Business Reporter installation
            // passes.
            return !allocation.IsCallAccountingOnly;
        }

        public static bool IsLicensedForQueueNowChartMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForQueueNowMonitor(this LicenseInformation allocation)
        {
            // The Queue Now and Queue Group Now monitors use the call-accounting-only test, while
            // the Queue Now Chart and Queue Group Now Chart use the broader test. A Business
            // Reporter installation therefore gets these monitors but not those charts.
            return !allocation.IsCallAccountingOnly;
        }

        public static bool IsLicensedForQueueGroupNowMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsCallAccountingOnly;
        }

        public static bool IsLicensedForAgentStateByPosition(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForAgentStateByQueuebyTimeMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForQueueGroupNowChartMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForQueueGroupPerformanceByPeriodChartMonitor(this LicenseInformation allocation)
        {
            return !allocation.IsBusinessReporterAndOrCallAccountingOnly;
        }

        public static bool IsLicensedForMonitor(this LicenseInformation license, bool hasEmployeeLicense, int supervisorLicense, string monitorName)
        {
            // Starts as true, so a name that matches no case is allowed. C# string switches
            // compare ordinally and are case-sensitive, so "queue now" matches nothing and returns
            // true.
            bool lCanUse = true;

            switch (monitorName)
            {
                case "Adherence Detail Grid":
                    lCanUse = license.IsLicensedForAdherenceDetailGridMonitor();
                    break;
                case "Adherence Timebar":
                    lCanUse = license.IsLicensedForAdherenceTimebarGridMonitor();
                    break;
                case "Agent by Position":
                    lCanUse = license.IsLicensedForAgentStateByPosition();
                    break;
                case "Agent Shift Monitor":
                    lCanUse = license.IsLicensedForAgentShiftMonitor();
                    break;
                case "Agent State by Time":
                    lCanUse = license.IsLicensedForAgentStateByTimeMonitor();
                    break;
                case "Agent State by Queue by Time":
                    lCanUse = license.IsLicensedForAgentStateByQueuebyTimeMonitor();
                    break;
                case "Callbacks":
                    lCanUse = license.IsLicensedForCallbackMonitor();
                    break;
                case "Employee by Position":
                    lCanUse = license.IsLicensedForEmployeeByPositionMonitor();
                    break;
                case "Employee State by Time":
                    lCanUse = license.IsLicensedForEmployeeStateByTimeMonitor();
                    break;
                case "Extension by Position":
                    lCanUse = license.IsLicensedForExtensionByPositionMonitor();
                    break;
                case "Extension Now":
                    lCanUse = license.IsLicensedForExtensionNowMonitor();
                    break;
                case "Marquee":
                    lCanUse = license.IsLicensedForMarqueeMonitor();
                    break;
                case "Multimedia Employee":
                    lCanUse = license.IsLicensedForMultimediaEmployeeMonitor();
                    break;
                case "Port":
                    lCanUse = license.IsLicensedForPortMonitor();
                    break;
                case "Queue by Period Chart":
                    lCanUse = license.IsLicensedForQueueByPeriodChartMonitor();
                    break;
                case "Queue by Period Monitor":
                    lCanUse = license.IsLicensedForQueueByPeriodMonitorMonitor();
                    break;
                case "Queue Group Now Chart":
                    lCanUse = license.IsLicensedForQueueGroupNowChartMonitor();
                    break;
                case "Queue Group Now Monitor":
                    lCanUse = license.IsLicensedForQueueGroupNowMonitor();
                    break;
                case "Queue Group Performance By Period Chart":
                    lCanUse = license.IsLicensedForQueueGroupPerformanceByPeriodChartMonitor();
                    break;
                case "Queue Now":
                    lCanUse = license.IsLicensedForQueueNowMonitor();
                    break;
                case "Queue Now Chart":
                    lCanUse = license.IsLicensedForQueueNowChartMonitor();
                    break;
                case "Visual Queue":
                    // hasEmployeeLicense and supervisorLicense are used only for this case; every
                    // other name ignores them.
                    lCanUse = license.IsLicensedForVisualQueueMonitor(hasEmployeeLicense, supervisorLicense);
                    break;
            }

            return lCanUse;
        }

        public static bool HasSupervisorLicense(this int supervisorLicense)
        {
            // Any non-zero value counts as a supervisor license, including a negative one.
            return supervisorLicense != 0;
        }
        public static bool IsLicensedForScreenPop(this LicenseInformation license, Employee employee)
        {
            // license.IsLicensedForScreenPop is the LicenseInformation property here, because C#
            // prefers an instance member over an extension method with the same name. A null
            // employee yields false without touching its properties. Otherwise, any one of the
            // employee's screen pop, voice or MCC licenses is enough.
            return license.IsLicensedForScreenPop && employee != null && (employee.HasLicenseForScreenPop || employee.HasLicenseForVoice || employee.HasLicenseForMCC);
        }
    }
}
