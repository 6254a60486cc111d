/*
 * Carries one error report from a named task; ToString joins task and message, so TaskName "Copy"
 * and Message "failed" give "Copy: failed".
 */
namespace DraleLio.Installer.Core.Data
{
    public class ErrorDetail : IErrorDetail
    {       
        public string Message { get; set; }
        public ErrorSeverity ErrorSeverity {get; set;}
        public string TaskName { get; set; }
        public string Link { get; set; }

        public override string ToString()
        {
            return string.Format("{0}: {1}", TaskName, Message);
        }
    }
}
