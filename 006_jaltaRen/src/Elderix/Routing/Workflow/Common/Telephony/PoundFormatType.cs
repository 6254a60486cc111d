/*
 * Pound amount formats; the first two take 0 and 1 by position, and the rest are set to 2 and 3.
 */
namespace Elderix.Routing.Workflow.Common.Telephony
{
    
    public enum PoundFormatType
    {
        PoundsOnly,
        PoundsAndCents,
        Euro = 2,
        Pound = 3,
    }
}
