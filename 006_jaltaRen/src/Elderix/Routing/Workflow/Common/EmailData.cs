/*
 * Email priority and body-format choices; Normal and Text are zero, so they are the defaults.
 */
namespace Elderix.Routing.Workflow.Common
{
    public enum EmailPriorityType
    {
        Normal = 0,
        Low = 1,
        High = 2
    }

    public enum EmailFormatType
    {
        Text = 0,
        Html = 1,
    }
}
