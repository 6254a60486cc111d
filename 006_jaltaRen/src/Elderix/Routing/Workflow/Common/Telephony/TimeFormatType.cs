/*
 * Time formats, with None at -1, so AMPM is 0 and is the default value.
 */
namespace Elderix.Routing.Workflow.Common.Telephony
{
    public enum TimeFormatType
    {
        None = -1,
        AMPM,
        Military,
        CustomTimeFormat = 2,
        Time = 3,
    }
}
