/*
 * Output formats numbered implicitly from zero, so Noformat is the default value.
 */
namespace Elderix.Routing.Workflow.Common
{
    public enum FormatType
    {
        Noformat,
        Text,
        Html,
        EmailHtml
    }
}
