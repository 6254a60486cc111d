/*
 * Carries an Agent and a flag telling whether a license violation applies; both are set once in
 * the constructor and are read-only outside the class.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class AgentLoginLicensedEventArgs : EventArgs
    {
        public Agent Agent { get; private set; }

        public bool LicenseViolation { get; private set; }

        public AgentLoginLicensedEventArgs(Agent agent, bool licenseViolation)
        {
            Agent = agent;
            LicenseViolation = licenseViolation;
        }
    }
}
