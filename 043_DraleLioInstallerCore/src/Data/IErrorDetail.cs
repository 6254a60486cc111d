/*
 * Severity levels and the fields of an error report: message, task name, link and severity.
 */
namespace DraleLio.Installer.Core.Data
{
    public enum ErrorSeverity { Warning, Error };

    public interface IErrorDetail
    {
        string Message { get; set; }
        string TaskName { get; set; }
        string Link { get; set; }
        string ToString();
        ErrorSeverity ErrorSeverity { get; set; }
    }
}
