/*
 * Handler signature carrying AgentLoginLicensedEventArgs for ACD license login alarms.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public delegate void ACDLicenseLoginAlarmEventHandler(object sender, AgentLoginLicensedEventArgs e);
}
