/*
 * License kinds as single-bit flags, so a value of 9 means Workgroup plus Ivr.
 */
using System;

namespace YourSiteExplorer.Workflow.Definitions
{
    [Flags]
    public enum IvrLicenseType
    {
        None = 0,
        Workgroup = 1,
        ContactCentre = 2,
        MessagingAndRouting = 4,
        Ivr = 8,
        Standalone = 16,
        Multimedia = 32,
    }
}
