/*
 * Four outcomes a check can report: success, failure, checking or warning.
 */
namespace DraleLio.Installer.Core.Data
{
    public enum TestResult
    {
        Success,
        Failure,
        Checking,
        Warning
    }
}
